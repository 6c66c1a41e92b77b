/*
 * Holds descriptive and loading details for one add-in as plain public string fields, with no
 * behavior of its own.
 */
using System.Security.Permissions;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

namespace ER_Factory
{
    public class CAddin
    {
        public string _DisplayName = "";
        /// <summary>
        /// Fields without an initializer, like this one, start as null instead of empty.
        /// </summary>
        public string _DisplayVersion;
        public string _Description = "";
        public string _Image;
        public string _StartPage = "";
        public string _AddInType;
        public string _FileName = "";
        public string _Path;
        public string _Entrypoint;
        public string _Exitpoint;
        public string _Dependencies;
        public string _Platform;
    }
}
