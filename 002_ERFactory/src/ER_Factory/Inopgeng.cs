using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Form type that only names its language resources for FactoryFrm.LoadAll.
    /// </summary>
    public class Inopgeng : Form
    {
    }
}
