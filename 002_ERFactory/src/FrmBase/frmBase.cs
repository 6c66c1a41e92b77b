namespace FrmBase
{
    /// <summary>
    /// Base of the program's dialogs: a DevExpress form, so they share its Appearance and
    /// FormBorderEffect settings.
    /// </summary>
    public class frmBase : DevExpress.XtraEditors.XtraForm
    {
    }
}
