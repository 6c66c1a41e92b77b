using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace CMachine_part
{
    /// <summary>
    /// A link of a machine's kinematic chain: its own block (_block, holding the link model and
    /// the child axes) and the block it hangs in (_FatherBlock).
    /// </summary>
    [Serializable]
    public class Machine_part
    {
        public static ViewportLayout _vp;

        public string NAME;
        public Block _block;
        public Block _FatherBlock;
        /// <summary>Model file the link geometry was read from.</summary>
        public string _ModelFile = "";

        public Machine_part(string name, Block block, Block fatherBlock)
        {
            NAME = name;
            _block = block;
            _FatherBlock = fatherBlock;
        }

        /// <summary>The axis that places this link in its father block.</summary>
        public CAxis.CAxis Axis
        {
            get
            {
                foreach (Entity ent in _FatherBlock.Entities)
                {
                    CAxis.CAxis axis = ent as CAxis.CAxis;
                    if (axis != null && axis._MachinePart == this)
                    {
                        return axis;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Measures the link model (its own entities, not the references to child links, frames
        /// or symbols) into the bounding box of its axis, and redraws the box wireframe, hidden.
        /// </summary>
        public void CalculateBoundingBox()
        {
            CAxis.CAxis axis = Axis;
            if (axis == null)
            {
                return;
            }
            _block.Entities.Remove(axis._BoxEntity);
            Point3D min = Point3D.MaxValue, max = Point3D.MinValue;
            foreach (Entity ent in _block.Entities)
            {
                if (ent is BlockReference)
                {
                    continue;
                }
                min = new Point3D(Math.Min(min.X, ent.BoxMin.X), Math.Min(min.Y, ent.BoxMin.Y), Math.Min(min.Z, ent.BoxMin.Z));
                max = new Point3D(Math.Max(max.X, ent.BoxMax.X), Math.Max(max.Y, ent.BoxMax.Y), Math.Max(max.Z, ent.BoxMax.Z));
            }
            // A link without geometry keeps a zero box at its origin.
            if (min.X <= max.X)
            {
                axis._BoundBox_Offset = min;
                axis._BoundVolume = max - min;
            }
            axis._BoxEntity = CMachine.BoxPath(axis._BoundBox_Offset, axis._BoundVolume);
            axis._BoxEntity.ColorMethod = colorMethodType.byEntity;
            axis._BoxEntity.Color = System.Drawing.Color.Yellow;
            axis._BoxEntity.Visible = false;
            _block.Entities.Add(axis._BoxEntity);
        }
    }
}
