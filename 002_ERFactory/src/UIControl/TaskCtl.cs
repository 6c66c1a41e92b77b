using System.Drawing;
using System.Windows.Forms;

namespace UIControl
{
    /// <summary>
    /// Box of one machine task in a process flow, run _num times in a row.
    /// </summary>
    public class TaskCtl : Label
    {
        public CMachine_part.CTask _task;
        public int _num;
        /// <summary>
        /// Position in its head's _ListTaskCtl; flow lines are saved by these indexes.
        /// </summary>
        public int _Index;

        public TaskCtl(CMachine_part.CTask task, int num, int index)
        {
            _task = task;
            _num = num;
            _Index = index;
            Text = task._machineName + ":" + task._name + " x" + num;
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleCenter;
            Size = new Size(130, 40);
        }
    }
}
