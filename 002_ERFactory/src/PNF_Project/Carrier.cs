using System;
using System.Linq;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace PNF_Project
{
    /// <summary>
    /// A carrier (pallet) on a PNF path. Its block holds the DMT model; _br places it inside the
    /// path block.
    /// </summary>
    [Serializable]
    public class Carrier : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public string _dmtfile;
        public CarrierBr _br;
        [NonSerialized]
        public LeaderAndText _Label;
        public PNF_Path_System _owned_PnfPath;
        /// <summary>
        /// Where the carrier stands: the curve of its path and the fraction along it.
        /// </summary>
        public int _iNowAtSegmentId = 0;
        public double _dNowAtCurve_t = 0;

        public Carrier(string name, ViewportLayout vp)
        {
            _name = name;
            _vp = vp;
        }

        /// <summary>
        /// Restores what GetObjectData saved; _owned_PnfPath is set again by the loader.
        /// </summary>
        protected Carrier(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _dmtfile = info.GetString("_dmtfile");
            _br = (CarrierBr)info.GetValue("_br", typeof(CarrierBr));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_dmtfile", _dmtfile);
            info.AddValue("_br", _br);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        /// <summary>
        /// Copies the saved settings of source (its model file) onto target.
        /// </summary>
        public static void Copy_Carrier(Carrier source, Carrier target)
        {
            target._dmtfile = source._dmtfile;
        }

        /// <summary>
        /// Takes the parts off the carrier.
        /// </summary>
        public void ClearPart()
        {
            foreach (Part.CPart part in Entities.OfType<Part.CPart>().ToList())
            {
                Entities.Remove(part);
            }
            _vp.Entities.Regen();
        }
    }

    /// <summary>
    /// Places a Carrier block inside its path block; _Position is the carrier origin in the path
    /// frame.
    /// </summary>
    [Serializable]
    public class CarrierBr : BlockReference
    {
        public Carrier _carrier;
        public double[] _Position = new double[3];

        public CarrierBr(Transformation t, string blockName) : base(t, blockName) { }

        protected CarrierBr(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Puts the carrier at the start of the first curve of its path (left as it is when the
        /// path has no curves).
        /// </summary>
        public void InitialLocation()
        {
            CalculatePosition_For_SegmentId_T(0, 0);
        }

        /// <summary>
        /// Puts the carrier on curve segmentId of its path at fraction t, facing along the curve.
        /// </summary>
        public void CalculatePosition_For_SegmentId_T(int segmentId, double t)
        {
            Transformation pose = _carrier._owned_PnfPath.PoseAt(segmentId, t);
            if (pose != null)
            {
                Transformation = pose;
                _Position = new double[] { pose[0, 3], pose[1, 3], pose[2, 3] };
                _carrier._iNowAtSegmentId = segmentId;
                _carrier._dNowAtCurve_t = t;
            }
        }
    }
}
