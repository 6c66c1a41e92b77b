/*
 * Holds three strings, _english, _chinese and _chinese_cht, which the constructor sets from its
 * three arguments in that order; the fields stay public and writable.
 */
using DevExpress.Utils;
using DevExpress.XtraNavBar;

namespace ER_Factory
{
    public class Menu_Language
    {
        public string _english;
        public string _chinese;
        public string _chinese_cht;

        public Menu_Language(string eng, string cn, string cht)
        {
            _english = "";
            _chinese = "";
            _chinese_cht = "";

            _english = eng;
            _chinese = cn;
            _chinese_cht = cht;
        }
    }
}
