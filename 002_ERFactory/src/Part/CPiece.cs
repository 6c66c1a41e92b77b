using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Part
{
    /// <summary>
    /// A workpiece: a block made of parts of the part library. _br places it in the scene; a
    /// machine may hold it on a stack point (_AttachedMachineName, _AssignedBr_Id), and user
    /// coordinate frames may be bound to it.
    /// </summary>
    [Serializable]
    public class CPiece : Block
    {
        static ViewportLayout _vp;

        public string NAME;
        public CPieceBr _br;
        public List<CPart> _Part_List = new List<CPart>();

        public string _AttachedMachineName = "";
        public int _AssignedBr_Id = -1;
        public List<int> _ListBounded_UserCoorId = new List<int>();
        public List<BlockReference> _ListBoundedWorldBlockReference = new List<BlockReference>();

        public bool _bShow = true;
        public bool _bCollisioned = false;

        /// <summary>Corner of the bounding box in the piece's own frame.</summary>
        public Point3D _BoundBox_Offset = new Point3D(0, 0, 0);
        /// <summary>Box lengths along X, Y and Z.</summary>
        public Point3D _BoundVolume = new Point3D(0, 0, 0);

        bool _bBoxVisible = false;
        [NonSerialized]
        LinearPath _BoxEntity;

        public CPiece(string name, ViewportLayout vp)
        {
            NAME = name;
            _vp = vp;
        }

        protected CPiece(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CPiece), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CPiece), info);
        }

        /// <summary>Shows or hides the bounding box drawn inside the piece.</summary>
        public bool BOXVISIBLE
        {
            get { return _bBoxVisible; }
            set
            {
                _bBoxVisible = value;
                if (_BoxEntity != null)
                {
                    _BoxEntity.Visible = value;
                }
            }
        }

        /// <summary>Adds a copy of each library part to the piece.</summary>
        public void AddListPart(List<CPart> listPart)
        {
            foreach (CPart part in listPart)
            {
                CPart newPart = new CPart(part.Transformation, part._name, part.BlockName);
                newPart.Color = part.Color;
                newPart.ColorMethod = part.ColorMethod;
                _Part_List.Add(newPart);
                Entities.Add(newPart);
            }
        }

        /// <summary>Rebuilds the parts of a piece read from a project file.</summary>
        public void LoadListPart(List<CPart> listPart)
        {
            AddListPart(listPart);
        }

        /// <summary>
        /// Measures the piece at the origin (a temporary reference is added to the viewport) and
        /// redraws the bounding box.
        /// </summary>
        public void CalculateBoundingBox()
        {
            if (_BoxEntity != null)
            {
                Entities.Remove(_BoxEntity);
                _BoxEntity = null;
            }

            BlockReference tmp = new BlockReference(new Identity(), NAME);
            _vp.Entities.Add(tmp);
            _vp.Entities.Regen();
            // An empty piece has no box; it keeps a zero volume at the origin.
            if (tmp.BoxMin != null && tmp.BoxMax != null && tmp.BoxMin.X <= tmp.BoxMax.X)
            {
                _BoundBox_Offset = new Point3D(tmp.BoxMin.X, tmp.BoxMin.Y, tmp.BoxMin.Z);
                _BoundVolume = tmp.BoxMax - tmp.BoxMin;
            }
            _vp.Entities.Remove(tmp);

            _BoxEntity = CMachine_part.CMachine.BoxPath(_BoundBox_Offset, _BoundVolume);
            _BoxEntity.ColorMethod = colorMethodType.byEntity;
            _BoxEntity.Color = Color.Orange;
            _BoxEntity.Visible = _bBoxVisible;
            Entities.Add(_BoxEntity);
        }

        /// <summary>
        /// Placement of the piece in the world, with its animated offset. While a machine's stack
        /// point or an AGV holds the piece, its reference is placed in that block, whose world
        /// placement comes first.
        /// </summary>
        public Transformation Get_WorldTransformation()
        {
            return HolderWorld() * _br.Transformation * _br._AnimateTransformation;
        }

        /// <summary>World placement of the block that holds the piece's reference.</summary>
        Transformation HolderWorld()
        {
            CMachine_part.CMachine machine = CMachine_part.AssemblyBrowser.FindMachine(_AttachedMachineName);
            if (machine != null)
            {
                return machine.StackBlockWorld(machine._ListStackPoints[_AssignedBr_Id]);
            }
            foreach (AGV_Project.Agv_Path_System path in ER_Factory.FactoryFrm.gRoboxFram._AGV_PathSystemDictionary.Values)
            {
                AGV_Project.AGV agv = path._ListAGV.Find(a => a.Entities.Contains(_br));
                if (agv != null)
                {
                    return path._br.Transformation * agv._br.Transformation;
                }
            }
            return new Identity();
        }

        /// <summary>Frame that the tag groups owned by this piece hang on.</summary>
        public Transformation TagFather_Transformation
        {
            get { return Get_WorldTransformation(); }
        }

        /// <summary>Moves a world reference (a user frame) into the piece, keeping its world pose.</summary>
        public void BoundBlockRefrence_FromWorld(BlockReference br)
        {
            Transformation inv = Get_WorldTransformation();
            inv.Invert();
            br.Transformation = inv * br.Transformation;
            _vp.Entities.Remove(br);
            Entities.Add(br);
            _ListBoundedWorldBlockReference.Add(br);
            _vp.Entities.Regen();
        }

        /// <summary>Gives a bound reference back to the world, keeping its world pose.</summary>
        public void UnBoundBlockRefrence_ToWorld(BlockReference br)
        {
            br.Transformation = Get_WorldTransformation() * br.Transformation;
            Entities.Remove(br);
            _ListBoundedWorldBlockReference.Remove(br);
            _vp.Entities.Add(br);
            _vp.Entities.Regen();
        }

        /// <summary>Red while colliding, the parts' own colours otherwise.</summary>
        public void SetCollisionColor()
        {
            if (_bCollisioned)
            {
                _br.Color = Color.Red;
                _br.ColorMethod = colorMethodType.byEntity;
            }
            else
            {
                _br.ColorMethod = colorMethodType.byLayer;
            }
        }
    }
}
