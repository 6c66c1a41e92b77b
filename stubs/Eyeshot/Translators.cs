// Stand-in for devDept Eyeshot (CAD engine and renderer): file translators - ReadSTL reads ASCII and binary STL into a Mesh; the readers that need a CAD kernel or Eyeshot's own format (DWG, STEP, Eyeshot files) read nothing and add nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>Reads an STL file (ASCII or binary) into one Mesh, with shared vertices merged.</summary>
    public class ReadSTL : WorkUnit
    {
        readonly Func<Stream> open;

        public ReadSTL(string fileName)
        {
            open = () => File.OpenRead(fileName);
        }

        public ReadSTL(Stream stream)
        {
            open = () => stream;
        }

        public Entity[] Entities { get; private set; } = new Entity[0];

        protected override void DoWork(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
        {
            byte[] data;
            using (Stream s = open())
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                data = m.ToArray();
            }
            List<Point3D> corners = IsBinary(data) ? ReadBinary(data) : ReadAscii(data);
            List<Point3D> vertices = new List<Point3D>();
            Dictionary<Tuple<double, double, double>, int> index = new Dictionary<Tuple<double, double, double>, int>();
            int[] ids = corners.Select(p =>
            {
                var key = Tuple.Create(p.X, p.Y, p.Z);
                int id;
                if (!index.TryGetValue(key, out id))
                {
                    id = vertices.Count;
                    index.Add(key, id);
                    vertices.Add(p);
                }
                return id;
            }).ToArray();
            List<IndexTriangle> triangles = new List<IndexTriangle>();
            for (int i = 0; i + 2 < ids.Length; i += 3)
                triangles.Add(new IndexTriangle(ids[i], ids[i + 1], ids[i + 2]));
            Entities = new Entity[] { new Mesh(vertices, triangles, Mesh.natureType.Plain) };
        }

        /// <summary>Binary when the size matches the triangle count in the header, or when it does not start with "solid".</summary>
        static bool IsBinary(byte[] data)
        {
            if (data.Length >= 84 && 84 + 50L * BitConverter.ToUInt32(data, 80) == data.Length)
                return true;
            return !Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 5)).Equals("solid", StringComparison.OrdinalIgnoreCase);
        }

        static List<Point3D> ReadBinary(byte[] data)
        {
            if (data.Length < 84)
                throw new EyeshotException("The STL file is too short.");
            uint count = BitConverter.ToUInt32(data, 80);
            if (84 + 50L * count > data.Length)
                throw new EyeshotException("The STL file is truncated.");
            List<Point3D> corners = new List<Point3D>();
            for (int t = 0; t < count; t++)
                for (int v = 0; v < 3; v++)
                {
                    int o = 84 + t * 50 + 12 + v * 12;
                    corners.Add(new Point3D(BitConverter.ToSingle(data, o), BitConverter.ToSingle(data, o + 4), BitConverter.ToSingle(data, o + 8)));
                }
            return corners;
        }

        static List<Point3D> ReadAscii(byte[] data)
        {
            List<Point3D> corners = new List<Point3D>();
            foreach (string raw in Encoding.ASCII.GetString(data).Split('\n'))
            {
                string[] f = raw.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 4 && f[0].Equals("vertex", StringComparison.OrdinalIgnoreCase))
                    corners.Add(new Point3D(Parse(f[1]), Parse(f[2]), Parse(f[3])));
            }
            if (corners.Count % 3 != 0)
                throw new EyeshotException("The STL file has an incomplete facet.");
            return corners;
        }

        static double Parse(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>DWG/DXF reader: reading AutoCAD drawings needs the real library, so nothing is read.</summary>
    public class ReadAutodesk : WorkUnit
    {
        public ReadAutodesk(string fileName, string password, bool fixErrors, bool skipProxies, bool skipHatches)
        {
        }

        /// <summary>Would add the drawing as one block reference; there is nothing to add.</summary>
        public void AddToSceneAsSingleObject(ViewportLayout viewportLayout, string blockName, int layerIndex) { }

        /// <summary>Releases the reader's resources at application exit (none are held).</summary>
        public static void OnApplicationExit(object sender, EventArgs e) { }
    }

    /// <summary>STEP reader: STEP needs a CAD kernel, so nothing is read.</summary>
    public class ReadSTEP : WorkUnit
    {
        /// <summary>Would add the model to the scene; there is nothing to add.</summary>
        public void AddToScene(ViewportLayout viewportLayout, bool asSingleObject) { }
    }

    /// <summary>Reader of Eyeshot's own file format, which only the real library knows: nothing is read.</summary>
    public class ReadFile : WorkUnit
    {
        readonly string fileName;

        public ReadFile(string fileName)
        {
            this.fileName = fileName;
        }

        protected override void DoWork(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("File not found.", fileName);
        }

        public Entity[] Entities { get; } = new Entity[0];

        public BlockDictionary Blocks { get; } = new BlockDictionary();
    }
}
