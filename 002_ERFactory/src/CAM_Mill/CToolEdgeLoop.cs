using System.Collections.Generic;

namespace CAM_Mill
{
    /// <summary>
    /// A closed or open chain of picked edges machined one after the other, in the order they were
    /// added.
    /// </summary>
    public class CToolEdgeLoop
    {
        public string _name;
        public List<CToolEdgeBr> _ListToolEdges = new List<CToolEdgeBr>();
        /// <summary>
        /// Sum of the edge lengths, as last computed by GetLoopEdgesLength.
        /// </summary>
        public double _LoopLength = 0;

        public CToolEdgeLoop(string name)
        {
            _name = name;
        }

        public void Add_ToolEdgeBr(CToolEdgeBr toolEdge)
        {
            _ListToolEdges.Add(toolEdge);
        }

        /// <summary>
        /// Recomputes and returns the total length of the loop's edges.
        /// </summary>
        public double GetLoopEdgesLength()
        {
            double length = 0;
            foreach (CToolEdgeBr toolEdge in _ListToolEdges)
            {
                length += toolEdge._Curve.Length();
            }
            _LoopLength = length;
            return length;
        }

        public override string ToString()
        {
            return _name + "  (" + _ListToolEdges.Count + " edges, " + _LoopLength.ToString("0.00") + ")";
        }
    }
}
