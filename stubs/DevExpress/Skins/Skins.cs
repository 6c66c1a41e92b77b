// Stand-in for DevExpress WinForms (skins): skin registration and form skinning switches; they change nothing.
namespace DevExpress.Skins
{
    /// <summary>Skinned form frames are not drawn by the stand-in; enabling them changes nothing.</summary>
    public static class SkinManager
    {
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the bonus skin set; the stand-in has no skins, so nothing changes.</summary>
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }

    /// <summary>Registers the Office skin set; the stand-in has no skins, so nothing changes.</summary>
    public static class OfficeSkins
    {
        public static void Register()
        {
        }
    }
}
