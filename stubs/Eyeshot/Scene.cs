// Stand-in for devDept Eyeshot (CAD engine and renderer): the scene's contents - entity lists with the current block reference, blocks, layers, materials and the camera.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>Named group of entities, placed in the scene by block references.</summary>
    [Serializable]
    public class Block : ISerializable
    {
        EntityList entities = new EntityList();
        Point3D basePoint;

        public Block() : this(Point3D.Origin) { }

        /// <summary>Block whose basePoint lands on the insertion point of its references.</summary>
        public Block(Point3D basePoint)
        {
            this.basePoint = (Point3D)basePoint.Clone();
        }

        protected Block(SerializationInfo info, StreamingContext context)
        {
            Serial.Load(this, info);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Serial.Save(this, info);
        }

        public EntityList Entities => entities;

        internal Point3D BasePoint => basePoint;
    }

    /// <summary>Blocks by name.</summary>
    public class BlockDictionary : Dictionary<string, Block>
    {
    }

    /// <summary>
    /// List of entities. The viewport's list also knows the block reference being edited
    /// (CurrentBlockReference), whose block's entities are then the current level for picking.
    /// </summary>
    [Serializable]
    public class EntityList : Collection<Entity>
    {
        [NonSerialized] ViewportLayout viewport;
        [NonSerialized] List<BlockReference> currentPath;

        public EntityList() { }

        internal EntityList(ViewportLayout viewport)
        {
            this.viewport = viewport;
        }

        BlockDictionary Blocks => viewport?.Blocks;

        List<BlockReference> Path => currentPath ?? (currentPath = new List<BlockReference>());

        /// <summary>Adds an entity on the layer with the given index.</summary>
        public void Add(Entity entity, int layerIndex)
        {
            if (viewport != null)
                entity.LayerName = viewport.Layers[layerIndex].Name;
            Add(entity);
        }

        /// <summary>Adds an entity on the named layer.</summary>
        public void Add(Entity entity, string layerName)
        {
            entity.LayerName = layerName;
            Add(entity);
        }

        public void AddRange(IEnumerable<Entity> collection)
        {
            foreach (Entity e in collection.ToList())
                Add(e);
        }

        protected override void InsertItem(int index, Entity item)
        {
            base.InsertItem(index, item);
            if (viewport != null)
                Link(item);
        }

        protected override void SetItem(int index, Entity item)
        {
            base.SetItem(index, item);
            if (viewport != null)
                Link(item);
        }

        void Link(Entity e)
        {
            BlockReference br = e as BlockReference;
            if (br != null)
                br.Blocks = Blocks;
            e.UpdateBoundingBox(Blocks);
        }

        /// <summary>Recomputes the bounding boxes of the scene's entities.</summary>
        public void Regen()
        {
            if (viewport == null)
            {
                foreach (Entity e in this)
                    e.UpdateBoundingBox(null);
                return;
            }
            foreach (Block b in Blocks.Values)
                foreach (BlockReference br in b.Entities.OfType<BlockReference>())
                    br.Blocks = Blocks;
            foreach (Entity e in this)
                Link(e);
        }

        public void UpdateBoundingBox() => Regen();

        /// <summary>The block reference being edited, or null at the top level.</summary>
        public BlockReference CurrentBlockReference => Path.Count == 0 ? null : Path[Path.Count - 1];

        /// <summary>
        /// Makes a block reference current (null returns to the top level). Each reference on the
        /// path from the top gets its accumulated block-to-world transformation.
        /// </summary>
        public void SetCurrent(BlockReference blockReference)
        {
            Path.Clear();
            if (blockReference == null)
                return;
            List<BlockReference> found = FindPath(this, blockReference, new HashSet<string>()) ?? new List<BlockReference> { blockReference };
            Transformation acc = new Identity();
            foreach (BlockReference br in found)
            {
                acc = acc * br.BlockToParent(Blocks);
                br.AccumulatedParentsTransform = acc;
            }
            Path.AddRange(found);
        }

        List<BlockReference> FindPath(IEnumerable<Entity> level, BlockReference target, HashSet<string> visited)
        {
            foreach (BlockReference br in level.OfType<BlockReference>())
            {
                if (ReferenceEquals(br, target))
                    return new List<BlockReference> { br };
                Block b;
                if (Blocks == null || !visited.Add(br.BlockName) || !Blocks.TryGetValue(br.BlockName, out b))
                    continue;
                List<BlockReference> sub = FindPath(b.Entities, target, visited);
                visited.Remove(br.BlockName);
                if (sub != null)
                {
                    sub.Insert(0, br);
                    return sub;
                }
            }
            return null;
        }

        /// <summary>Makes the first selected block reference of the current level current.</summary>
        public void SetSelectionAsCurrent()
        {
            BlockReference br = CurrentEntities.OfType<BlockReference>().FirstOrDefault(e => e.Selected);
            if (br != null)
                SetCurrent(br);
        }

        /// <summary>Deselects every entity of the scene and of its blocks.</summary>
        public void ClearSelection()
        {
            foreach (Entity e in this)
                e.Selected = false;
            if (Blocks != null)
                foreach (Block b in Blocks.Values)
                    foreach (Entity e in b.Entities)
                        e.Selected = false;
        }

        /// <summary>Entities of the current level.</summary>
        internal IList<Entity> CurrentEntities
        {
            get
            {
                Block b;
                BlockReference br = CurrentBlockReference;
                return br != null && Blocks.TryGetValue(br.BlockName, out b) ? (IList<Entity>)b.Entities : this;
            }
        }

        /// <summary>Transformation from the current level to the world.</summary>
        internal Transformation CurrentTransformation => CurrentBlockReference?.AccumulatedParentsTransform ?? new Identity();
    }

    /// <summary>Named layer with a color and visibility.</summary>
    [Serializable]
    public class Layer
    {
        internal const string DefaultName = "Default";

        public string Name;
        public Color Color;
        public bool Visible = true;

        public Layer(string name, Color color)
        {
            Name = name;
            Color = color;
        }
    }

    /// <summary>Layers; the first is the default layer.</summary>
    public class LayerList : List<Layer>
    {
        internal LayerList()
        {
            Add(new Layer(Layer.DefaultName, Color.Black));
        }

        /// <summary>Adds a layer and returns its index.</summary>
        public int Add(string name, Color color)
        {
            Add(new Layer(name, color));
            return Count - 1;
        }

        internal bool IsVisible(string name)
        {
            Layer l = Find(x => x.Name == name);
            return l == null || l.Visible;
        }
    }

    /// <summary>Surface appearance: colors and an optional texture image.</summary>
    [Serializable]
    public class Material
    {
        public Color Diffuse = Color.White;
        public float Environment;
        internal Image TextureImage;

        public Material(Image textureImage)
        {
            TextureImage = textureImage;
        }

        Material(Color diffuse, float environment)
        {
            Diffuse = diffuse;
            Environment = environment;
        }

        /// <summary>Shared presets.</summary>
        public static readonly Material Chrome = new Material(Color.FromArgb(200, 200, 210), 0.5f);
        public static readonly Material Emerald = new Material(Color.FromArgb(20, 155, 70), 0.2f);
        public static readonly Material Gold = new Material(Color.FromArgb(212, 175, 55), 0.3f);
    }

    /// <summary>Materials by name.</summary>
    public class MaterialDictionary : Dictionary<string, Material>
    {
    }

    /// <summary>
    /// Viewing parameters. Rotation turns the camera frame into the world: its X axis points
    /// right on screen, Y up and Z back toward the eye, which stands Distance from Target.
    /// </summary>
    public class Camera
    {
        public Point3D Target;
        public double Distance;
        public Quaternion Rotation;
        public projectionType ProjectionMode;
        /// <summary>Vertical field of view of the perspective projection, in degrees.</summary>
        public double FocalLength;
        public double ZoomFactor;
        public bool Anaglyph3D;

        public Camera(Point3D target, double distance, Quaternion rotation, projectionType projectionMode, double focalLength, double zoomFactor, bool anaglyph3D)
        {
            Target = target;
            Distance = distance;
            Rotation = rotation;
            ProjectionMode = projectionMode;
            FocalLength = focalLength;
            ZoomFactor = zoomFactor;
            Anaglyph3D = anaglyph3D;
        }

        internal Camera Copy() => new Camera((Point3D)Target.Clone(), Distance, new Quaternion(Rotation.X, Rotation.Y, Rotation.Z, Rotation.W), ProjectionMode, FocalLength, ZoomFactor, Anaglyph3D);

        internal Vector3D AxisX => Rotation.Rotate(Vector3D.AxisX);
        internal Vector3D AxisY => Rotation.Rotate(Vector3D.AxisY);
        internal Vector3D AxisZ => Rotation.Rotate(Vector3D.AxisZ);
        internal Point3D Location => Target + AxisZ * Distance;

        /// <summary>Half the visible height at the target, in world units.</summary>
        internal double HalfHeightAtTarget => Distance * Math.Tan(FocalLength * Math.PI / 360) / ZoomFactor;
    }
}
