using System;
using System.IO;
using System.Reflection;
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
        public CMachine ReadMtdFile(string filename, string blockname, CMachine mach)
        {
            throw new NotImplementedException();
        }

        /// <summary>Writes the machine block to the library; returns the file path written.</summary>
        public string WriteMtdFile(Block block, string libraryPath, string brand, string subPath, string machineType,
                                   string strDH, string strCylinder, string strCoupling)
        {
            throw new NotImplementedException();
        }
    }
}
