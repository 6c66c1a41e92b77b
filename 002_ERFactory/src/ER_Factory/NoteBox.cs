using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Text box of the project note and save time; TEXT is its text.
    /// </summary>
    public class NoteBox : TextBox
    {
        public string TEXT
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
