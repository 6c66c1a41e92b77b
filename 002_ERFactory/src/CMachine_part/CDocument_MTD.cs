using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ER_Factory;
using Tag_Project.Tag;

namespace CMachine_part
{
    /// <summary>
    /// Reads and writes machine library files (.mtd), loads .dmtco model packages (a zip holding the mesh as ER.dmt) into resource
    /// blocks and adds machine nodes under the tree root it is given.
    /// </summary>
    public class CDocument_MTD
    {
        ViewportLayout _vp;
        TreeNode _RootNode;

        public CDocument_MTD(ViewportLayout vp, TreeNode rootNode)
        {
            _vp = vp;
            _RootNode = rootNode;
        }

        /// <summary>
        /// Loads the model of a .dmtco package (a zip holding ER.dmt) into the block of a
        /// resource: the model becomes the block "&lt;resource name&gt;.dmt", referenced from the
        /// resource block by a DmtBr. A missing or empty file name leaves the block as it is.
        /// </summary>
        public void AddDmtcoModel2Block(Block block, string dmtfile)
        {
            if (string.IsNullOrEmpty(dmtfile) || !File.Exists(dmtfile))
            {
                return;
            }
            string dmtPath = new ER_Factory.Zip.ZipOperation().UnZipDmpcoAndGetDmtFile(dmtfile);
            if (dmtPath == "")
            {
                return;
            }
            // ER.dmt holds the model's mesh as STL.
            ReadSTL reader = new ReadSTL(dmtPath);
            reader.DoWork();

            Block model = new Block();
            foreach (Entity ent in reader.Entities)
            {
                model.Entities.Add(ent);
            }
            string modelName = ResourceName(block) + ".dmt";
            if (_vp.Blocks.ContainsKey(modelName))
            {
                _vp.Blocks.Remove(modelName);
            }
            _vp.Blocks.Add(modelName, model);
            block.Entities.Add(new DmtBr(new Identity(), modelName));
        }

        /// <summary>NAME of the resource (DrawLight keeps it in _name).</summary>
        static string ResourceName(Block block)
        {
            Type type = block.GetType();
            PropertyInfo property = type.GetProperty("NAME");
            if (property != null)
            {
                return (string)property.GetValue(block, null);
            }
            FieldInfo field = type.GetField("NAME") ?? type.GetField("_name");
            return field != null ? (string)field.GetValue(block) : type.Name;
        }

        /// <summary>Adds the node of the machine under the root, with its icon and its children.</summary>
        public void AddMachineTreeNode(CMachine machine)
        {
            int imgIndex = MachineImageIndex(machine._machineType);
            TreeNode node = new TreeNode(machine.NAME, imgIndex, imgIndex);
            node.Tag = new TreenodeTag(machine.NAME, machine, machine._br, imgIndex);
            _RootNode.Nodes.Add(node);
            AssemblyBrowser.PopulateMachineTreeNode(ref _RootNode);
        }

        /// <summary>Icon of a machine type in the world tree's image list (14 when it has none of its own).</summary>
        static int MachineImageIndex(CMachine.MachineType type)
        {
            switch (type)
            {
                case CMachine.MachineType.ROBOT: return 19;
                case CMachine.MachineType.DELTA: return 37;
                case CMachine.MachineType.ABB: return 38;
                case CMachine.MachineType.ABB_K: return 19;
                case CMachine.MachineType.FANUC_SMT: return 36;
                case CMachine.MachineType.DELTA_SMT: return 36;
                case CMachine.MachineType.ABB_SMT: return 20;
                case CMachine.MachineType.Kawasaki_SMT: return 21;
                case CMachine.MachineType.RV_M1: return 58;
                case CMachine.MachineType.ABBNEW: return 32;
                case CMachine.MachineType.ABB1410: return 33;
                case CMachine.MachineType.KUKA: return 65;
                case CMachine.MachineType.KUKA_SPM: return 66;
                case CMachine.MachineType.SimuRV_M1: return 22;
                default: return 14;
            }
        }

        /// <summary>Parses comma separated numbers into values; an empty or bad entry gives 0.</summary>
        public void GetValueArrayFromString(string str, ref double[] values)
        {
            string[] items = str.Split(',');
            values = new double[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                double v;
                double.TryParse(items[i], out v);
                values[i] = v;
            }
        }

        /// <summary>
        /// Reads a machine from a library file into the block blockname; with mach given, its
        /// saved state (placement, tasks, tools ...) is put back on the loaded machine.
        /// </summary>
        /// <remarks>
        /// The machine gets blockname, or the next free name, and its links the blocks
        /// "&lt;machine&gt;.&lt;link&gt;". Given a live machine (clone), a copy of it is taken first. Returns
        /// null when the file can't be read.
        /// </remarks>
        public CMachine ReadMtdFile(string filename, string blockname, CMachine mach)
        {
            string machineType, strDH, strCylinder, strCoupling;
            CMachine library;
            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new FactoryFrm.ProjectFileBinder();
                    machineType = (string)bf.Deserialize(fs);
                    strDH = (string)bf.Deserialize(fs);
                    strCylinder = (string)bf.Deserialize(fs);
                    strCoupling = (string)bf.Deserialize(fs);
                    library = (CMachine)bf.Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }

            CMachine machine = library;
            if (mach == null)
            {
                machine._br = new CMachineBr(new Identity(), "");
            }
            else
            {
                if (_vp.Blocks.ContainsKey(mach.NAME) && _vp.Blocks[mach.NAME] == mach)
                {
                    mach = Copy(mach);
                }
                TakeLinks(mach, library);
                machine = mach;
            }

            string name = FactoryFrm.gRoboxFram.CheckNAME(blockname);
            Rename(machine, name);
            _vp.Blocks.Add(name, machine);
            RegisterLinks(machine);
            machine._br.BlockName = name;
            machine._br._machine = machine;
            _vp.Entities.Add(machine._br, 0);

            machine._mtdfile = filename;
            GetValueArrayFromString(strDH, ref machine._DHPara);
            GetValueArrayFromString(strCylinder, ref machine._CylinderPara);
            GetValueArrayFromString(strCoupling, ref machine._CouplingPara);
            AssemblyBrowser.PopulateAxis(machine);
            machine.AssignMachineController(machineType);
            machine.Set_JointValues(machine._Cur_Angle);

            FactoryFrm.gRoboxFram._CMachineDictionary.Add(name, machine);
            AddMachineTreeNode(machine);
            _vp.Entities.Regen();
            return machine;
        }

        /// <summary>A copy of the machine with its own links, frames and tasks.</summary>
        static CMachine Copy(CMachine machine)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, machine);
                ms.Position = 0;
                return (CMachine)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// Puts the links of the library machine in place of the machine's own; the stack points
        /// and tool frames on a link go to the link of the same index.
        /// </summary>
        static void TakeLinks(CMachine machine, CMachine library)
        {
            List<CAxis.CAxis> oldAxes = Axes(machine), newAxes = Axes(library);
            for (int i = 0; i < newAxes.Count; i++)
            {
                EntityList entities = newAxes[i]._MachinePart._block.Entities;
                foreach (Entity frame in entities.Where(IsFrame).ToList())
                {
                    entities.Remove(frame);
                }
                if (i < oldAxes.Count)
                {
                    foreach (Entity frame in oldAxes[i]._MachinePart._block.Entities.Where(IsFrame))
                    {
                        entities.Add(frame);
                    }
                }
            }
            foreach (Entity axis in machine.Entities.OfType<CAxis.CAxis>().ToList())
            {
                machine.Entities.Remove(axis);
            }
            foreach (CAxis.CAxis axis in library.Entities.OfType<CAxis.CAxis>())
            {
                axis._MachinePart._FatherBlock = machine;
                machine.Entities.Add(axis);
            }
        }

        static bool IsFrame(Entity ent)
        {
            return ent is Coordinate.AssignedBr || ent is CTcpBr;
        }

        /// <summary>The axes under the block, depth first, found through their links.</summary>
        static List<CAxis.CAxis> Axes(Block block)
        {
            List<CAxis.CAxis> axes = new List<CAxis.CAxis>();
            foreach (CAxis.CAxis axis in block.Entities.OfType<CAxis.CAxis>())
            {
                axes.Add(axis);
                axes.AddRange(Axes(axis._MachinePart._block));
            }
            return axes;
        }

        /// <summary>Gives the machine, its link blocks, frames and IO the new machine name.</summary>
        static void Rename(CMachine machine, string name)
        {
            machine.NAME = name;
            foreach (CAxis.CAxis axis in Axes(machine))
            {
                axis.BlockName = name + "." + axis._MachinePart.NAME;
            }
            machine._ListStackPoints.ForEach(s => s._MachineName = name);
            machine._ToolFrame_List.ForEach(t => t._machineName = name);
            foreach (IO io in machine._DIoInputList.Concat<IO>(machine._DIoOutputList).Concat(machine._AIoInputList).Concat(machine._AIoOutputList))
            {
                io._FatherName = name;
            }
        }

        void RegisterLinks(CMachine machine)
        {
            foreach (CAxis.CAxis axis in Axes(machine))
            {
                _vp.Blocks[axis.BlockName] = axis._MachinePart._block;
            }
        }

        /// <summary>
        /// Writes the machine block to the library as libraryPath\subPath\&lt;last folder of subPath&gt;.mtd
        /// beside the program: a BinaryFormatter stream of the machine type, the DH, cylinder and
        /// coupling lists and the machine with its links. Returns the file path written.
        /// </summary>
        public string WriteMtdFile(Block block, string libraryPath, string brand, string subPath, string machineType,
                                   string strDH, string strCylinder, string strCoupling)
        {
            string[] folders = subPath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            string folder = Path.Combine(Application.StartupPath, (libraryPath + "\\" + subPath).Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, folders[folders.Length - 1] + ".mtd");
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, machineType);
                bf.Serialize(fs, strDH);
                bf.Serialize(fs, strCylinder);
                bf.Serialize(fs, strCoupling);
                bf.Serialize(fs, block);
            }
            return file;
        }
    }
}
