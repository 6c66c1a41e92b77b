using System;

namespace UIControl
{
    /// <summary>
    /// Flow data stored in project files as a list (FactoryFrm._listFlowLineData).
    /// </summary>
    [Serializable]
    public class FlowLineData
    {
    }
}
