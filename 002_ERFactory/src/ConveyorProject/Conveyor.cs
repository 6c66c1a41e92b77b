using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using CMachine_part;

namespace ConveyorProject
{
    /// <summary>
    /// A conveyor. Its block holds the DMT model, the path points and the decision points, all in
    /// the conveyor's own frame; _br places the block in the scene.
    /// </summary>
    [Serializable]
    public class Conveyor : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public string _dmtfile;
        public bool _bShow = true;
        public ConvenyorBr _br;

        public List<Path_PointBr> _PathPointsList = new List<Path_PointBr>();
        public List<Cnv_Dec_PtBr> _DecidePointsList = new List<Cnv_Dec_PtBr>();

        /// <summary>
        /// 16 digital and 16 analog channels each way, read and written by the device IO calls.
        /// </summary>
        public List<DIO> _DIoInputList = new List<DIO>();
        public List<DIO> _DIoOutputList = new List<DIO>();
        public List<AIO> _AIoInputList = new List<AIO>();
        public List<AIO> _AIoOutputList = new List<AIO>();

        public Conveyor(string name, ViewportLayout vp)
        {
            _name = name;
            _vp = vp;
            for (int i = 0; i < 16; i++)
            {
                _DIoInputList.Add(new DIO(name, IO.IO_In_Out.Input, i));
                _DIoOutputList.Add(new DIO(name, IO.IO_In_Out.Output, i));
                _AIoInputList.Add(new AIO(name, IO.IO_In_Out.Input, i));
                _AIoOutputList.Add(new AIO(name, IO.IO_In_Out.Output, i));
            }
        }

        /// <summary>
        /// Restores what GetObjectData saved; the IO lists start empty.
        /// </summary>
        protected Conveyor(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _dmtfile = info.GetString("_dmtfile");
            _bShow = info.GetBoolean("_bShow");
            _br = (ConvenyorBr)info.GetValue("_br", typeof(ConvenyorBr));
            _PathPointsList = (List<Path_PointBr>)info.GetValue("_PathPointsList", typeof(List<Path_PointBr>));
            _DecidePointsList = (List<Cnv_Dec_PtBr>)info.GetValue("_DecidePointsList", typeof(List<Cnv_Dec_PtBr>));
        }

        /// <summary>
        /// Saves the settings that Copy_Conveyor hands on; IO values are not saved.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_dmtfile", _dmtfile);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_br", _br);
            info.AddValue("_PathPointsList", _PathPointsList);
            info.AddValue("_DecidePointsList", _DecidePointsList);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        /// <summary>
        /// Copies the settings of source onto target: visibility, placement, path points and
        /// decision points. target must already have its _br.
        /// </summary>
        public static void Copy_Conveyor(Conveyor source, Conveyor target)
        {
            target._bShow = source._bShow;
            target._br.Transformation.Matrix = source._br.Transformation.Matrix;
            foreach (Path_PointBr pt in source._PathPointsList)
            {
                Transformation t = new Transformation();
                t.Matrix = pt.Transformation.Matrix;
                target.InsertPathpointAt(target._PathPointsList.Count, t, pt._PointType);
            }
            foreach (Cnv_Dec_PtBr dp in source._DecidePointsList)
            {
                Transformation t = new Transformation();
                t.Matrix = dp.Transformation.Matrix;
                target.InsertDecidePointAt(target._DecidePointsList.Count, t, dp._name, dp._ListCommand);
            }
        }

        /// <summary>
        /// Inserts a path point at index; t is in the conveyor's frame.
        /// </summary>
        public void InsertPathpointAt(int index, Transformation t, Path_PointBr.PointType type)
        {
            Path_PointBr pt = new Path_PointBr(t, Path_PointBr.MarkerBlock);
            pt._PointType = type;
            _PathPointsList.Insert(index, pt);
            Entities.Add(pt);
        }

        /// <summary>
        /// Inserts a named decision point at index; t is in the conveyor's frame. Its label is
        /// added to the viewport and follows the label show/hide setting.
        /// </summary>
        public void InsertDecidePointAt(int index, Transformation t, string name, List<Command> listCommand)
        {
            Cnv_Dec_PtBr dp = new Cnv_Dec_PtBr(t, Path_PointBr.MarkerBlock);
            dp._name = name;
            dp._ListCommand = listCommand;
            dp._Label = new LeaderAndText(new Point3D(), name, new Font("宋体", 8.25F), Color.Black, new Vector2D(0, 50));
            _vp.Labels.Add(dp._Label);
            dp._Label.Visible = ER_Factory.FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked;
            _DecidePointsList.Insert(index, dp);
            Entities.Add(dp);
        }

        /// <summary>
        /// Takes the parts off the conveyor.
        /// </summary>
        public void ClearParts()
        {
            foreach (Part.CPart part in Entities.OfType<Part.CPart>().ToList())
            {
                Entities.Remove(part);
            }
            _vp.Entities.Regen();
        }
    }

    /// <summary>
    /// Places a Conveyor block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class ConvenyorBr : BlockReference
    {
        public Conveyor _conveyor;

        public ConvenyorBr(Transformation t, string blockName) : base(t, blockName) { }

        protected ConvenyorBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A path point of a conveyor: a stop, decision or end point.
    /// </summary>
    [Serializable]
    public class Path_PointBr : BlockReference
    {
        public enum PointType : byte
        {
            Stop_Point = 0,
            Dec_Point = 1,
            End_Point = 2
        }

        /// <summary>
        /// Marker block drawn for path and decision points (created at startup).
        /// </summary>
        public const string MarkerBlock = "CartesianBlock";

        public PointType _PointType;

        public Path_PointBr(Transformation t, string blockName) : base(t, blockName) { }

        protected Path_PointBr(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _PointType = (PointType)info.GetValue("_PointType", typeof(PointType));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_PointType", _PointType);
        }
    }

    /// <summary>
    /// A named decision point of a conveyor with the commands run there. _Label is rebuilt when the
    /// point is inserted, so it is not saved.
    /// </summary>
    [Serializable]
    public class Cnv_Dec_PtBr : BlockReference
    {
        public string _name;
        public List<Command> _ListCommand;
        [NonSerialized]
        public LeaderAndText _Label;

        public Cnv_Dec_PtBr(Transformation t, string blockName) : base(t, blockName) { }

        protected Cnv_Dec_PtBr(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _ListCommand = (List<Command>)info.GetValue("_ListCommand", typeof(List<Command>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_ListCommand", _ListCommand);
        }
    }

    /// <summary>
    /// One command of a decision point (conveyor, AGV or PNF path); the decision-point dialogs
    /// collect them in their _ListCommand.
    /// </summary>
    [Serializable]
    public class Command
    {
    }
}
