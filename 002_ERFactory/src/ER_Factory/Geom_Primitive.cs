/*
 * Block that holds one generated solid: a box, cone, cylinder, sphere or torus, sized by stored
 * fields. The public constructor records the sizes for every kind, though only those of the chosen
 * kind are used. It then calls Create_Primitive to replace the block's entities with the new
 * solid. GetObjectData and the protected constructor carry the sizes, kind, linked block reference
 * and colour through serialization. The solid is not in that data and is only rebuilt by
 * Create_Primitive. The static Viewport is shared by all instances and holds whatever the latest
 * public constructor received.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;

namespace ER_Factory
{
    [Serializable]
    public class Geom_Primitive : Block
    {
        /// <summary>
        /// The enum is byte-backed with explicit numbers, so each kind keeps a fixed underlying
        /// value; any value outside 0 to 4 falls to the box case in Create_Primitive.
        /// </summary>
        public enum Geom_PrimitiveType : byte
        {
            Box = 0,
            Cone = 1,
            Cylinder = 2,
            Sphere = 3,
            Torus = 4
        }

        /// <summary>
        /// This field is static and set by every call to the public constructor, so it holds the
        /// viewport given to the most recently created primitive; deserialization leaves it
        /// untouched.
        /// </summary>
        public static ViewportLayout Viewport = null;

        //Common Property:
        public string _name;
        public double _BoxLength;
        public double _BoxWidth;
        public double _BoxHeight;

        public double _ConeBaseRadius;
        public double _ConeTopRadius;
        public double _ConeHeight;

        public double _CylinderRadius;
        public double _CylinderHeight;

        public double _SphereRadius;

        public double _TorusMajorRadius;
        public double _TorusMinorRadius;

        /// <summary>
        /// Block reference that inserts this block; here it is only kept, written to the serialized
        /// data and read back from it.
        /// </summary>
        public Geom_PrimitiveBr _br;

        /// <summary>
        /// The colour is stored and serialized, but nothing here applies it to the solid, which
        /// takes its colour from its parent.
        /// </summary>
        public System.Drawing.Color _Color;

        public Geom_PrimitiveType _PrimitiveType;

        //Common Display Property:
        public bool _bShow;

        /// <summary>
        /// Last solid built by Create_Primitive; it is null until that method runs, including after
        /// deserialization.
        /// </summary>
        public Solid3D _Solid3D;

        /// <summary>
        /// Stores the name, colour, type and all sizes, then builds the solid of that type.
        /// </summary>
        public Geom_Primitive(string name, ViewportLayout viewport, System.Drawing.Color color, Geom_PrimitiveType primitiveType,
            double boxLength, double boxWidth, double boxHeight, double coneBaseRadius, double coneTopRadius, double coneHeight,
            double cylinderRadius, double cylinderHeight, double sphereRadius, double torusMajorRadius, double torusMinorRadius)
        {
            _name = name;
            Viewport = viewport;
            _Color = color;
            _PrimitiveType = primitiveType;
            _BoxLength = boxLength;
            _BoxWidth = boxWidth;
            _BoxHeight = boxHeight;
            _ConeBaseRadius = coneBaseRadius;
            _ConeTopRadius = coneTopRadius;
            _ConeHeight = coneHeight;
            _CylinderRadius = cylinderRadius;
            _CylinderHeight = cylinderHeight;
            _SphereRadius = sphereRadius;
            _TorusMajorRadius = torusMajorRadius;
            _TorusMinorRadius = torusMinorRadius;
            Create_Primitive();
        }

        /// <summary>
        /// Reads back what GetObjectData writes; the block's own entities are not stored, so the
        /// solid is rebuilt from these values by the new primitive that the loader creates.
        /// </summary>
        protected Geom_Primitive(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            _name = info.GetString("_name");
            _BoxLength = info.GetDouble("_BoxLength");
            _BoxWidth = info.GetDouble("_BoxWidth");
            _BoxHeight = info.GetDouble("_BoxHeight");
            _ConeBaseRadius = info.GetDouble("_ConeBaseRadius");
            _ConeTopRadius = info.GetDouble("_ConeTopRadius");
            _ConeHeight = info.GetDouble("_ConeHeight");
            _CylinderRadius = info.GetDouble("_CylinderRadius");
            _CylinderHeight = info.GetDouble("_CylinderHeight");
            _SphereRadius = info.GetDouble("_SphereRadius");
            _TorusMajorRadius = info.GetDouble("_TorusMajorRadius");
            _TorusMinorRadius = info.GetDouble("_TorusMinorRadius");
            // The enum, the block reference and the colour are read back as typed objects,
            // matching the AddValue calls in GetObjectData; Viewport, _bShow and _Solid3D have no
            // entries.
            _PrimitiveType = (Geom_PrimitiveType)info.GetValue("_PrimitiveType", typeof(Geom_PrimitiveType));
            _br = (Geom_PrimitiveBr)info.GetValue("_br", typeof(Geom_PrimitiveBr));
            _Color = (System.Drawing.Color)info.GetValue("_Color", typeof(System.Drawing.Color));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("_name", _name);
            info.AddValue("_BoxLength", _BoxLength);
            info.AddValue("_BoxWidth", _BoxWidth);
            info.AddValue("_BoxHeight", _BoxHeight);
            info.AddValue("_ConeBaseRadius", _ConeBaseRadius);
            info.AddValue("_ConeTopRadius", _ConeTopRadius);
            info.AddValue("_ConeHeight", _ConeHeight);
            info.AddValue("_CylinderRadius", _CylinderRadius);
            info.AddValue("_CylinderHeight", _CylinderHeight);
            info.AddValue("_SphereRadius", _SphereRadius);
            info.AddValue("_TorusMajorRadius", _TorusMajorRadius);
            info.AddValue("_TorusMinorRadius", _TorusMinorRadius);
            info.AddValue("_PrimitiveType", _PrimitiveType);
            info.AddValue("_br", _br);
            info.AddValue("_Color", _Color);
        }

        public void Create_Primitive()
        {
            // Example: type Cylinder with radius 5 and height 20 gives a cylinder of those sizes
            // and ignores every box, cone, sphere and torus field.
            switch (_PrimitiveType)
            {
                case Geom_PrimitiveType.Box:
                    _Solid3D = Solid3D.CreateBox(_BoxLength, _BoxWidth, _BoxHeight);
                    break;
                case Geom_PrimitiveType.Cone:
                    _Solid3D = Solid3D.CreateCone(_ConeBaseRadius, _ConeTopRadius, _ConeHeight);
                    break;
                case Geom_PrimitiveType.Cylinder:
                    _Solid3D = Solid3D.CreateCylinder(_CylinderRadius, _CylinderHeight);
                    break;
                case Geom_PrimitiveType.Sphere:
                    _Solid3D = Solid3D.CreateSphere(_SphereRadius);
                    break;
                case Geom_PrimitiveType.Torus:
                    _Solid3D = Solid3D.CreateTorus(_TorusMajorRadius, _TorusMinorRadius);
                    break;
                default:
                    _Solid3D = Solid3D.CreateBox(_BoxLength, _BoxWidth, _BoxHeight);
                    break;
            }

            // Clearing first keeps exactly one solid in the block, so calling this again after a
            // change of sizes or type swaps the shape rather than adding a second one.
            Entities.Clear();
            Entities.Add(_Solid3D);
            // byParent makes the solid draw in the colour of the entity that inserts the block
            // rather than a colour of its own.
            _Solid3D.ColorMethod = colorMethodType.byParent;

        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

    }

}
