/*
 * Resolves factory objects by name through the lookup dictionaries and block table of the single
 * form held in FactoryFrm.gRoboxFram, and rebuilds the machine part of the world tree.
 * PopulateAxis and AddAxisNodes walk the same chain: a machine block's CAxis entities, then the
 * block named by each axis's BlockName, recursively. Because the walks match, tree order matches
 * _AllAxisList order. PopulateAxis stores on each axis the reference chain and node path that
 * other code reads later. The tree builders tag each node with a TreenodeTag so
 * FindAxisFromMachineRoot and Browser_MachineTaskNode can identify nodes again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using Coordinate;
using ER_Factory;
using Tag_Project.Tag;

namespace CMachine_part
{
    /// <summary>
    /// Finds the scene objects of the factory by name and keeps the machine part of the world
    /// tree (axes, stack points, tool frames, tasks) in step with the machines.
    /// </summary>
    public class AssemblyBrowser
    {
        /// <summary>
        /// Indices into the world tree's image list; each node built here uses the same index for
        /// its normal and selected image.
        /// </summary>
        const int AxisImageIndex = 16;
        const int StackImageIndex = 17;
        const int TcpImageIndex = 18;
        const int TaskImageIndex = 23;
        const int TaskUnitImageIndex = 24;

        /// <summary>
        /// Every lookup reads whatever this form instance holds at the moment of the call.
        /// </summary>
        static FactoryFrm Frm
        {
            get { return FactoryFrm.gRoboxFram; }
        }

        /// <summary>
        /// The null check comes first because Dictionary throws on a null key; a null or unknown
        /// name both give null.
        /// </summary>
        static T Find<T>(Dictionary<string, T> dictionary, string name) where T : class
        {
            T value;
            if (name != null && dictionary.TryGetValue(name, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Same null guard as Find, but on the viewport's block table, looked up twice
        /// (ContainsKey, then the indexer).
        /// </summary>
        public static Block FindBlock(string name)
        {
            if (name != null && Frm.viewportLayout1.Blocks.ContainsKey(name))
            {
                return Frm.viewportLayout1.Blocks[name];
            }
            return null;
        }

        public static CMachine FindMachine(string name)
        {
            return Find(Frm._CMachineDictionary, name);
        }

        public static ConveyorProject.Conveyor FindConveyor(string name)
        {
            return Find(Frm._ConveyorDictionary, name);
        }

        public static AGV_Project.Agv_Path_System FindAGV_Path(string name)
        {
            return Find(Frm._AGV_PathSystemDictionary, name);
        }

        /// <summary>
        /// AGVs have no dictionary of their own, so every path system's list is scanned and the
        /// first NAME match is returned; with duplicate names, dictionary enumeration order decides
        /// which one wins.
        /// </summary>
        public static AGV_Project.AGV FindAGV(string name)
        {
            foreach (AGV_Project.Agv_Path_System pathSystem in Frm._AGV_PathSystemDictionary.Values)
            {
                foreach (AGV_Project.AGV agv in pathSystem._ListAGV)
                {
                    if (agv.NAME == name)
                    {
                        return agv;
                    }
                }
            }
            return null;
        }

        public static Buffer_Project.Buffer FindBuffer(string name)
        {
            return Find(Frm._BufferDictionary, name);
        }

        public static Part.CPiece FindPiece(string name)
        {
            return Find(Frm._CPieceDictionary, name);
        }

        public static Picture_Project.ERPicture FindPicture(string name)
        {
            return Find(Frm._PictureDictionary, name);
        }

        public static Accessory_Project.Accessory FindAccessory(string name)
        {
            return Find(Frm._AccessoryDictionary, name);
        }

        public static Fence_Project.Fence FindFence(string name)
        {
            return Find(Frm._FenceDictionary, name);
        }

        public static PNF_Project.PNF_Path_System FindPNF(string name)
        {
            return Find(Frm._PNF_PathSystemDictionary, name);
        }

        /// <summary>
        /// Linear scan like FindAGV, over the carriers of every PNF path system.
        /// </summary>
        public static PNF_Project.Carrier FindCarrier(string name)
        {
            foreach (PNF_Project.PNF_Path_System pathSystem in Frm._PNF_PathSystemDictionary.Values)
            {
                foreach (PNF_Project.Carrier carrier in pathSystem._ListCarrier)
                {
                    if (carrier.NAME == name)
                    {
                        return carrier;
                    }
                }
            }
            return null;
        }

        public static Light_Project.DrawLight FindDrawLight(string name)
        {
            return Find(Frm._LightDictionary, name);
        }

        /// <summary>Scene reference of the model resource (accessory, buffer, conveyor, piece, picture, fence) of that name.</summary>
        public static BlockReference FindResource(string name)
        {
            // The order of checks decides which resource wins when a name is in several
            // dictionaries: accessory first, fence last. Each hit costs a second lookup to read
            // _br.
            if (FindAccessory(name) != null) return FindAccessory(name)._br;
            if (FindBuffer(name) != null) return FindBuffer(name)._br;
            if (FindConveyor(name) != null) return FindConveyor(name)._br;
            if (FindPiece(name) != null) return FindPiece(name)._br;
            if (FindPicture(name) != null) return FindPicture(name)._br;
            if (FindFence(name) != null) return FindFence(name)._br;
            return null;
        }

        /// <summary>Device owning IO signals (machine, conveyor or PNF system) of that name.</summary>
        public static Block GetDeviceFromName(string name)
        {
            // Machine is checked before conveyor and PNF system, so a machine shadows any other
            // device with the same name.
            if (FindMachine(name) != null) return FindMachine(name);
            if (FindConveyor(name) != null) return FindConveyor(name);
            if (FindPNF(name) != null) return FindPNF(name);
            return null;
        }

        /// <summary>The animated references of the scene with their current animation, for a camera bookmark.</summary>
        public static List<Er_Br_CameraAnimation> Find_All_ER_BR_Animation()
        {
            // Only entities directly in the viewport's list are scanned; references nested inside
            // blocks, such as those mounted on stack points, are not visited.
            List<Er_Br_CameraAnimation> list = new List<Er_Br_CameraAnimation>();
            foreach (Entity ent in Frm.viewportLayout1.Entities)
            {
                ER_Br br = ent as ER_Br;
                if (br != null)
                {
                    list.Add(new Er_Br_CameraAnimation(br, br._AnimateTransformation));
                }
            }
            return list;
        }

        /// <summary>
        /// Rebuilds the axis lists of the machine from its block tree (fixed axes are left out of
        /// the moving ones); every axis gets the chain of references from the machine reference
        /// down to itself and its link path.
        /// </summary>
        public static void PopulateAxis(CMachine machine)
        {
            // Both lists are cleared so repeated calls don't duplicate axes. The path starts with
            // the machine's own reference, so every _Br_Hierarchy begins with machine._br;
            // SetTcpFrame skips that first entry.
            machine._AllAxisList.Clear();
            machine._AxisList.Clear();
            List<BlockReference> path = new List<BlockReference>();
            path.Add(machine._br);
            CollectAxes(machine, machine, path, machine.NAME);
        }

        /// <summary>
        /// Depth first: each axis is followed by its descendants before its next sibling. With axes
        /// A (whose block holds B) and C, _AllAxisList becomes A, B, C; if all three move, joint
        /// order in _AxisList is the same.
        /// </summary>
        static void CollectAxes(CMachine machine, Block block, List<BlockReference> path, string nodePath)
        {
            foreach (Entity ent in block.Entities)
            {
                CAxis.CAxis axis = ent as CAxis.CAxis;
                if (axis == null)
                {
                    continue;
                }
                // A fresh copy per axis, so sibling axes don't share and keep growing one list.
                List<BlockReference> axisPath = new List<BlockReference>(path);
                axisPath.Add(axis);
                axis._Br_Hierarchy = axisPath;
                // The node path runs from the axis up to the machine. Example: machine "R1", axis
                // "J1" gives "J1/R1"; its child "J2" gives "J2/J1/R1".
                axis._Nodepath = AxisName(axis) + "/" + nodePath;
                machine._AllAxisList.Add(axis);
                if (axis._AxisType != CAxis.CAxis.AxisType.Fixed)
                {
                    machine._AxisList.Add(axis);
                }
                // Recursion stops at an axis whose BlockName has no block in the viewport.
                Block child = FindBlock(axis.BlockName);
                if (child != null)
                {
                    CollectAxes(machine, child, axisPath, axis._Nodepath);
                }
            }
        }

        /// <summary>
        /// This is also the tree label AddAxisNodes uses, which keeps node texts and axis names in
        /// step.
        /// </summary>
        static string AxisName(CAxis.CAxis axis)
        {
            return axis._MachinePart != null ? axis._MachinePart.NAME : axis.BlockName;
        }

        /// <summary>
        /// The axis whose tree node has the given path, written from the node up to the root and
        /// separated by "\" or " / ".
        /// </summary>
        public static CAxis.CAxis FindAxisFromMachineRoot(TreeNode machinesRoot, string nodeFullName)
        {
            // Searches each machine's subtree in turn and returns the first match.
            foreach (TreeNode node in machinesRoot.Nodes)
            {
                CAxis.CAxis axis = FindAxisNode(node, nodeFullName);
                if (axis != null)
                {
                    return axis;
                }
            }
            return null;
        }

        static CAxis.CAxis FindAxisNode(TreeNode node, string nodeFullName)
        {
            // Both path forms include every ancestor up to the tree's top. Example: node "J2"
            // under "J1" under "Robot1" under "Machines" matches "J2 / J1 / Robot1 / Machines" or
            // "J2\J1\Robot1\Machines".
            TreenodeTag tag = node.Tag as TreenodeTag;
            if (tag != null && tag._Object is CAxis.CAxis)
            {
                string slashPath = node.Text;
                string backslashPath = node.Text;
                for (TreeNode father = node.Parent; father != null; father = father.Parent)
                {
                    slashPath += " / " + father.Text;
                    backslashPath += "\\" + father.Text;
                }
                if (nodeFullName == slashPath || nodeFullName == backslashPath)
                {
                    return (CAxis.CAxis)tag._Object;
                }
            }
            // Children are still searched when this node is an axis that didn't match, since axes
            // nest.
            foreach (TreeNode child in node.Nodes)
            {
                CAxis.CAxis axis = FindAxisNode(child, nodeFullName);
                if (axis != null)
                {
                    return axis;
                }
            }
            return null;
        }

        /// <summary>Rebuilds the children of every machine node under the machines root.</summary>
        public static void PopulateMachineTreeNode(ref TreeNode machinesRoot)
        {
            // Nodes whose tag is not a machine are skipped. Each machine node's children are
            // cleared and rebuilt in the order axes, stack points, tool frames, tasks.
            foreach (TreeNode machineNode in machinesRoot.Nodes)
            {
                TreenodeTag tag = machineNode.Tag as TreenodeTag;
                CMachine machine = tag == null ? null : tag._Object as CMachine;
                if (machine == null)
                {
                    continue;
                }
                machineNode.Nodes.Clear();
                AddAxisNodes(machineNode, machine);

                for (int i = 0; i < machine._ListStackPoints.Count; i++)
                {
                    AssignedBr stack = machine._ListStackPoints[i];
                    // Labels come from the list position, not from the stack point's _id.
                    TreeNode node = new TreeNode("Stack" + i, StackImageIndex, StackImageIndex);
                    node.Tag = new TreenodeTag("Stack" + i, stack, stack, StackImageIndex);
                    machineNode.Nodes.Add(node);
                }
                foreach (CTcpBr tcp in machine._ToolFrame_List)
                {
                    TreeNode node = new TreeNode(tcp._name, TcpImageIndex, TcpImageIndex);
                    node.Tag = new TreenodeTag(tcp._name, tcp, tcp, TcpImageIndex);
                    machineNode.Nodes.Add(node);
                }
                foreach (CTask task in machine._TaskList)
                {
                    TreeNode node = new TreeNode(task._name, TaskImageIndex, TaskImageIndex);
                    // Task and unit tags carry the machine reference; axis, stack and tool-frame
                    // tags carry their own object.
                    node.Tag = new TreenodeTag(task._name, task, machine._br, TaskImageIndex);
                    AddTaskUnitNodes(node, machine, task);
                    machineNode.Nodes.Add(node);
                }
            }
        }

        static void AddAxisNodes(TreeNode fatherNode, Block block)
        {
            foreach (Entity ent in block.Entities)
            {
                CAxis.CAxis axis = ent as CAxis.CAxis;
                if (axis == null)
                {
                    continue;
                }
                string name = AxisName(axis);
                TreeNode node = new TreeNode(name, AxisImageIndex, AxisImageIndex);
                // The tag is named by BlockName while the node text is AxisName, so the two can
                // differ.
                node.Tag = new TreenodeTag(axis.BlockName, axis, axis, AxisImageIndex);
                fatherNode.Nodes.Add(node);
                Block child = FindBlock(axis.BlockName);
                if (child != null)
                {
                    AddAxisNodes(node, child);
                }
            }
        }

        static void AddTaskUnitNodes(TreeNode taskNode, CMachine machine, CTask task)
        {
            // Clearing first lets the same method refresh a task node that already has units.
            taskNode.Nodes.Clear();
            foreach (TaskUnit unit in task._ListTaskUnit)
            {
                TreeNode node = new TreeNode(unit._name, TaskUnitImageIndex, TaskUnitImageIndex);
                node.Tag = new TreenodeTag(unit._name, unit, machine._br, TaskUnitImageIndex);
                taskNode.Nodes.Add(node);
            }
        }

        /// <summary>Rebuilds the units under the node of one task of one machine.</summary>
        public static void Browser_MachineTaskNode(ref TreeNode machinesRoot, string machineName, string taskName)
        {
            CMachine machine = FindMachine(machineName);
            // A missing machine or task leaves the tree unchanged.
            if (machine == null || !machine._TaskDictionary.ContainsKey(taskName))
            {
                return;
            }
            foreach (TreeNode machineNode in machinesRoot.Nodes)
            {
                // Nodes are matched by their text, so every task node with that name under every
                // machine node with that name is rebuilt.
                if (machineNode.Text != machineName)
                {
                    continue;
                }
                foreach (TreeNode node in machineNode.Nodes)
                {
                    TreenodeTag tag = node.Tag as TreenodeTag;
                    if (tag != null && tag._Object is CTask && node.Text == taskName)
                    {
                        AddTaskUnitNodes(node, machine, machine._TaskDictionary[taskName]);
                    }
                }
            }
        }
    }
}
