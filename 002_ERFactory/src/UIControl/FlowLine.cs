namespace UIControl
{
    /// <summary>
    /// Arrow of a process flow from one task box (_Head) to the one run after it (_Tail).
    /// </summary>
    public class FlowLine
    {
        public TaskCtl _Head;
        public TaskCtl _Tail;

        public FlowLine(TaskCtl head, TaskCtl tail)
        {
            _Head = head;
            _Tail = tail;
        }
    }
}
