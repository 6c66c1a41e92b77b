using System.Globalization;
using System.Resources;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Menu 語言
        /// <summary>
        /// Fills _Menu_LanguageDictionary from the string resources that name the world tree: each
        /// node's name, as TreeViewInitial reads it, with that resource's text in English,
        /// Simplified and Traditional Chinese. The world root's entry is "Materials".
        /// </summary>
        public void Load_Menu_LanguageDictionary()
        {
            string[] keys = { "World", "Machine", "UserCoor", "Resource_Tag", "Resource_Piece", "Resource_Conveyor",
                "Resource_AGV", "Resource_Buffer", "Resource_accessory", "Resource_fence", "Resource_PNFSystem",
                "Resource_light", "Resource_picture" };
            ResourceManager resources = Properties.Resources.ResourceManager;
            foreach (string key in keys)
            {
                string name = key == "World" ? "Materials" : resources.GetString(key, Properties.Resources.Culture);
                _Menu_LanguageDictionary[name] = new Menu_Language(resources.GetString(key, new CultureInfo("en")),
                    resources.GetString(key, new CultureInfo("zh-CN")), resources.GetString(key, new CultureInfo("zh-HK")));
            }
        }
        #endregion
    }
}
