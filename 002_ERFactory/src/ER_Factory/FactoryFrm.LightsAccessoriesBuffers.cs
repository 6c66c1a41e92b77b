/*
 * Creates, edits, deletes, removes and reloads five kinds of scene object in the main form:
 * lights, accessories, pictures, fences and buffers. Each kind is tracked in three places that
 * must stay in step: a block reference entity in viewportLayout1, a child node under that kind's
 * tree root whose TreenodeTag points back to the object, and a name-keyed dictionary. Create
 * methods give a template a unique name through gRoboxFram.CheckNAME, build and register a new
 * block, then add its reference, tree node and dictionary entry. The *_New handlers chain a
 * selection dialog into an edit dialog, and Browser_* methods rebuild a tree root from a
 * dictionary or from the viewport's block table.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory.Properties;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AGV_Project;
using Command_Project;
using CMachine_part;
using Picture_Project;
using Part;
using Fence_Project;
using Accessory_Project;
using Buffer_Project;
using Light_Project;

namespace ER_Factory
{
    /**  
    * 建立時間：2021/07/
    * 功能說明：主介面FACTORY FORM
    */
    public partial class FactoryFrm : RibbonForm
    {
        // 建立照明設備
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Light_New()
        {
            // 選擇照明設備
            SelectLight_Frm selectLight_Frm = new SelectLight_Frm();
            // Setting Owner keeps the dialog tied to the main form, so it stays above it and
            // minimizes with it.
            selectLight_Frm.Owner = this;
            // The selection dialog's result chooses the path. OK starts a new light in the draw
            // dialog, and Yes edits the light held in _SelectedLight. Any other result, such as
            // Cancel, leaves the scene unchanged.
            DialogResult dialogResult = selectLight_Frm.ShowDialog();

            // The draw dialog receives the viewport and the lights root node it works against.
            if (DialogResult.OK == dialogResult)
            {
                DrawLightFrm drawLightFrm = new DrawLightFrm(viewportLayout1, _LightsRootNode);
                drawLightFrm.Owner = this;
                if (DialogResult.OK == drawLightFrm.ShowDialog())
                {
                    // New_Light runs only when the second dialog also returns OK, so cancelling
                    // either dialog creates nothing.
                    drawLightFrm.New_Light();
                }
            }
            if (DialogResult.Yes == dialogResult)
            {
                // In the Yes branch the picked light is loaded into the dialog before it opens.
                // When nothing was picked, the dialog opens without a light loaded.
                DrawLightFrm drawLightFrm = new DrawLightFrm(viewportLayout1, _LightsRootNode);
                if (selectLight_Frm._SelectedLight != null)
                    drawLightFrm.UpdateLight(selectLight_Frm._SelectedLight);
                drawLightFrm.Owner = this;
                drawLightFrm.ShowDialog();
            }
        }

        // 刪除照明設備
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Light_Delete()
        {
            // Only the currently selected light can be deleted. With no selection, no prompt
            // appears and nothing changes.
            if (_CurrentLight != null)
            {
                AreYouSureFrm areYou_Frm = new AreYouSureFrm();
                // The prompt text is the resource string followed directly by the light's name,
                // for example the resource text plus "Light1".
                areYou_Frm.Content = ER_Factory.Properties.Resources.Are_YourSure_Delete + _CurrentLight._name;
                if (areYou_Frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The command takes a list, and here that list holds just the current light.
                    List<DrawLight> light_List = new List<DrawLight>();
                    light_List.Add(_CurrentLight);
                    // The removal goes through a command built with gRoboxFram and the one-item
                    // list; this method calls nothing further on it.
                    Command_Project.Command.RemoveLightCommand command_RemoveLight = new Command_Project.Command.RemoveLightCommand(gRoboxFram, light_List);
                }
            }
        }

        // Remove照明設備
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_Light(DrawLight light)
        {
            string blockname = light._LightBr.BlockName;
            // Only the block reference leaves the viewport, and the block definition stays in
            // viewportLayout1.Blocks. Reload_Light re-adds only the reference, so it depends on
            // that block still being registered.
            viewportLayout1.Entities.Remove(light._LightBr);

            TreenodeTag Node_Tag;
            // Nodes are matched by object reference on the tag's _Object, not by name. The loop
            // breaks right after removing, because changing the collection would invalidate the
            // running foreach.
            foreach(TreeNode node in _LightsRootNode.Nodes)
            {
                // Every child of the lights root must carry a TreenodeTag. A tag of another type
                // makes this cast throw, and a null tag leads to a NullReferenceException on the
                // next line.
                Node_Tag = (TreenodeTag)node.Tag;
                if (Node_Tag._Object == light)
                {
                    _LightsRootNode.Nodes.Remove(node);
                    break;
                }
            }
            // The dictionary key is _name, so the light must still carry the name it was
            // registered under. An absent key makes Remove return false and change nothing.
            _LightDictionary.Remove(light._name);
        }

        // Reload照明設備
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reload_Light(DrawLight light)
        {
            // 加入視窗
            viewportLayout1.Entities.Add(light._LightBr, 0);
            // Regen builds the re-added entity's geometry before it is drawn.
            viewportLayout1.Entities.Regen();

            // 加入Browser
            TreeNode treenode_a = new TreeNode(light._name, LightNodeImageIndex, LightNodeImageIndex);
            // The tag links the node to both the light and its block reference, which is how
            // Remove_Light later finds this node by object.
            treenode_a.Tag = new TreenodeTag(light._name, light, light._LightBr, treenode_a.ImageIndex);
            // The node is appended at the end, so a reloaded light moves to the bottom of the
            // list. The dictionary Add below throws if the name is already a key, so a light must
            // be removed before it is reloaded again.
            _LightsRootNode.Nodes.Add(treenode_a);
            // 加入字典
            _LightDictionary.Add(light._name, light);
        }

        // 建立配件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateAccessory(string filename,string blockname, Accessory_Project.Accessory access)
        {
            // The static _vp is shared by all Accessory instances and is pointed at this viewport
            // before any accessory is built.
            Accessory_Project.Accessory._vp = viewportLayout1;
            // The checked name is written through NAME but read back from _name. The two must
            // agree for the block key, tree node and dictionary key to share one name.
            access.NAME = gRoboxFram.CheckNAME(access.NAME);
            string name_Str = access._name;

            // 建立block
            Accessory_Project.Accessory accessory = new Accessory_Project.Accessory(name_Str, viewportLayout1);

            // The reference starts with an identity transformation, so it sits at the origin. It
            // names block name_Str, which is only registered in Blocks a few lines later.
            AccessoryBr accessoryBr = new AccessoryBr(new Identity(), name_Str);
            accessory._br = accessoryBr;

            // Settings are copied from the template into the fresh block. The template itself is
            // never added to the viewport, tree or dictionary.
            Accessory_Project.Accessory.Copy_Accessory(access, accessory);
            CDocument_MTD cDocument_MTD = new CDocument_MTD(viewportLayout1, _AccessoriesRootNode);

            // 附加dmt model
            accessory._dmtfile = access._dmtfile;
            // The dmt model geometry is loaded into the block before the block is registered.
            cDocument_MTD.AddDmtcoModel2Block(accessory, access._dmtfile);
            // Registering under name_Str is what lets the reference created above resolve its
            // BlockName to this block.
            viewportLayout1.Blocks.Add(name_Str, accessory);

            // This back-link lets code holding only the reference reach the accessory block.
            accessoryBr._accessory = accessory;
            
            viewportLayout1.Entities.UpdateBoundingBox();
            // RegenAlways makes this reference regenerate on every Regen call, not only when it is
            // marked for update.
            accessoryBr.RegenMode = regenType.RegenAlways;
            viewportLayout1.Entities.Add(accessoryBr, 0);
            viewportLayout1.Entities.Regen();

            // 加入Browser
            TreeNode treenode_a = new TreeNode(name_Str, 26, 26);
            // Image index 26 is the accessory icon, and Browser_AccessoryRootNode and
            // Reload_Accessory reuse it.
            treenode_a.Tag = new TreenodeTag(name_Str, accessory, accessory._br, treenode_a.ImageIndex);
            // The entry is stored in gRoboxFram._AccessoryDictionary keyed by _name, so a
            // duplicate name would throw there.
            _AccessoriesRootNode.Nodes.Add(treenode_a);

            // 加入字典
            gRoboxFram._AccessoryDictionary.Add(accessory._name, accessory);
        }

        // 建立配件事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Accessory_New()
        {
            // 選擇設備模型
            SelectAccessory_Frm select_AccessoryPath_Frm = new SelectAccessory_Frm();
            // This follows the same dialog chain as Light_New: OK creates a new accessory, Yes
            // edits the picked one, and any other result does nothing.
            select_AccessoryPath_Frm.Owner = this;
            DialogResult dialogResult = select_AccessoryPath_Frm.ShowDialog();

            if (DialogResult.OK == dialogResult)
            {
                Accessory_Project.AccessoryClassFrm accessoryForm = new Accessory_Project.AccessoryClassFrm(viewportLayout1, _AccessoriesRootNode);
                accessoryForm.Owner = this;
                if (DialogResult.OK == accessoryForm.ShowDialog())
                {
                    // New_Accessory runs only when the class dialog also returns OK.
                    accessoryForm.New_Accessory();
                }
            }
            if (DialogResult.Yes == dialogResult)
            {
                Accessory_Project.AccessoryClassFrm accessoryForm = new Accessory_Project.AccessoryClassFrm(viewportLayout1, _AccessoriesRootNode);
                // Without a picked accessory, the dialog opens with nothing loaded into it.
                if (select_AccessoryPath_Frm._SelectedAccessory != null)
                    accessoryForm.UpdateAccessory(select_AccessoryPath_Frm._SelectedAccessory);
                accessoryForm.Owner = this;
                accessoryForm.ShowDialog();
            }
        }

        /// <summary>
        /// Rebuilds the accessory nodes entirely from _AccessoryDictionary. Tree order follows the
        /// dictionary's enumeration order, and any node without a dictionary entry disappears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Browser_AccessoryRootNode()
        {
            _AccessoriesRootNode.Nodes.Clear();
            foreach (Accessory accessory in _AccessoryDictionary.Values)
            {
                // 加入Browser
                TreeNode treenode_a = new TreeNode(accessory.NAME, 26, 26);
                treenode_a.Tag = new TreenodeTag(accessory.NAME, accessory, accessory._br, treenode_a.ImageIndex);
                _AccessoriesRootNode.Nodes.Add(treenode_a);
            }
        }

        // 刪除Accessory
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Accessory_Delete()
        {
            // Only acts on a current accessory, and asks for confirmation before building the
            // removal command.
            if (_CurrentAccessory != null)
            {
                AreYouSureFrm areYou_Frm = new AreYouSureFrm();
                areYou_Frm.Content = ER_Factory.Properties.Resources.Are_YourSure_Delete + _CurrentAccessory.NAME;
                if (areYou_Frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    List<Accessory> accessory_List = new List<Accessory>();
                    accessory_List.Add(_CurrentAccessory);
                    // The command gets gRoboxFram and a one-item list; this method calls nothing
                    // else on it.
                    Command_Project.Command.RemoveAccessoryCommand command_RemoveAccessory = new Command_Project.Command.RemoveAccessoryCommand(gRoboxFram, accessory_List);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_Accessory(Accessory accessory)
        {
            // 移除Blockreference
            string blockname = accessory._br.BlockName;
            // Only the reference is removed, and the block stays in Blocks for Reload_Accessory to
            // reuse.
            viewportLayout1.Entities.Remove(accessory._br);

            // remove Dictionary中的name, entity
            _AccessoryDictionary.Remove(accessory.NAME);

            // The rebuild must come after the dictionary removal, since the tree is regenerated
            // from the dictionary; calling it first would leave this accessory's node in place.
            Browser_AccessoryRootNode();
        }

        // Reload配件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reload_Accessory(Accessory accessory)
        {

            // The stored reference and its block are reused as they are, so the object must have
            // been removed from the dictionary first or the Add below throws.
            viewportLayout1.Entities.Add(accessory._br, 0);
            viewportLayout1.Entities.Regen();
            
            // 加入Browser
            TreeNode treenode_a = new TreeNode(accessory.NAME, 26, 26);
            treenode_a.Tag = new TreenodeTag(accessory.NAME, accessory, accessory._br, treenode_a.ImageIndex);
            _AccessoriesRootNode.Nodes.Add(treenode_a);

            // 加入字典
            _AccessoryDictionary.Add(accessory._name, accessory);
        }

        // 建立Picture
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatePicture(Picture_Project.ERPicture picture)
        {
            // The static _vp shared by every ERPicture is set to this viewport first.
            ERPicture._vp = viewportLayout1;
            // The unique name is written straight into the template's _name and then reused for
            // the block, node and dictionary key.
            picture._name = gRoboxFram.CheckNAME(picture._name);
            string name_Str = picture._name;

            //建立block
            ERPicture erPicture = new ERPicture(name_Str, viewportLayout1);

            // Unlike accessories, the new reference copies the template reference's
            // transformation, so the copy appears where the template was placed. The template must
            // therefore already have a _br.
            ERPictureBr erPictureBr = new ERPictureBr(picture._br.Transformation, name_Str);
            erPicture._br = erPictureBr;

            // Settings, including _Width and _Height used below, are copied into the new block.
            ERPicture.Copy_ERPicture(picture, erPicture);


            // 加入圖片
            Image image = Image.FromFile(picture._Picturefile);
            // Image.FromFile on the line above throws if the file is missing or unreadable, and
            // that happens before anything is registered, so a failure leaves the viewport, tree
            // and dictionary untouched. The picture lies on the XY plane at the block origin,
            // sized _Width by _Height.
            devDept.Eyeshot.Entities.Picture picture_a = new devDept.Eyeshot.Entities.Picture(Plane.XY, new Point3D(0, 0, 0), erPicture._Width, erPicture._Height, image);
            // Turning off edges and lighting shows the image without a border and without shading
            // from scene lights.
            picture_a.DrawEdge = false;
            picture_a.Lighted = false;
            // The picture entity goes into the block before the block is registered.
            erPicture.Add_Picture(picture_a);

            viewportLayout1.Blocks.Add(name_Str, erPicture);
            erPictureBr._er_Picture = erPicture;

            // The reference is added and regenerated only after its block exists in Blocks.
            viewportLayout1.Entities.Add(erPictureBr, 0);
            viewportLayout1.Entities.Regen();

            // 加入Browser
            TreeNode treenode_a = new TreeNode(name_Str, 60, 60);
            // Image index 60 is the picture icon.
            treenode_a.Tag = new TreenodeTag(name_Str, erPicture, erPicture._br, treenode_a.ImageIndex);
            _PicturesRootNode.Nodes.Add(treenode_a);

            // 加入字典
            _PictureDictionary.Add(erPicture._name, erPicture);
        }

        // 建立圖片顯示
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Picture_New()
        {
            // 選擇Picture
            SelectPicture_Frm selectPictureForm = new SelectPicture_Frm();
            // Same chain as the other New handlers: OK leads to a new picture, Yes edits the
            // picked one.
            selectPictureForm.Owner = this;
            DialogResult dialogResult = selectPictureForm.ShowDialog();

            if (DialogResult.OK == dialogResult)
            {
                ERPictureClassFrm erPictureclassFrm = new ERPictureClassFrm(viewportLayout1, _PicturesRootNode);
                erPictureclassFrm.Owner = this;
                if (DialogResult.OK == erPictureclassFrm.ShowDialog())
                {
                    // New_Picture runs only on a second OK.
                    erPictureclassFrm.New_Picture();
                }
            }
            if (DialogResult.Yes == dialogResult)
            {
                ERPictureClassFrm erPictureclassFrm = new ERPictureClassFrm(viewportLayout1, _PicturesRootNode);
                if (selectPictureForm._SelectedPicture != null)
                    erPictureclassFrm.UpdatePicture(selectPictureForm._SelectedPicture);
                erPictureclassFrm.Owner = this;
                erPictureclassFrm.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the picture nodes and rebuilds them from _PictureDictionary. Indexing by each key
        /// yields the same objects as enumerating Values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Browser_PictureRootNode()
        {
            _PicturesRootNode.Nodes.Clear();
            ERPicture erPicture;
            foreach (string key in _PictureDictionary.Keys)
            {
                erPicture = _PictureDictionary[key];
                // 加入Browser
                TreeNode treenode_a = new TreeNode(erPicture._name, 60, 60);
                treenode_a.Tag = new TreenodeTag(erPicture._name, erPicture, erPicture._br, treenode_a.ImageIndex);
                _PicturesRootNode.Nodes.Add(treenode_a);
            }
        }

        // 刪除Picture
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Picture_Delete()
        {
            // Asks for confirmation for the current picture, then hands it to a removal command.
            if (_CurrentPicture != null)
            {
                AreYouSureFrm areYou_Frm = new AreYouSureFrm();
                areYou_Frm.Content = ER_Factory.Properties.Resources.Are_YourSure_Delete + _CurrentPicture._name;
                if (areYou_Frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    List<ERPicture> picture_List = new List<ERPicture>();
                    picture_List.Add(_CurrentPicture);
                    Command_Project.Command.RemovePictureCommand command_RemovePicture = new Command_Project.Command.RemovePictureCommand(gRoboxFram, picture_List);
                }
            }
        }

        // 設定Picture設備可否被選起
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Picture_Selectable(object sender)
        {
            // Dispatches on which menu item raised the event and inverts the Selectable flag of
            // the current object of that kind. With no current object, nothing changes.
            if (sender == Selectable_Picture)
            {
                // For pictures the flag is toggled on the ERPicture itself, not on its block
                // reference as in the other branches.
                if (_CurrentPicture != null)
                    _CurrentPicture.Selectable = !_CurrentPicture.Selectable;
            }
            else if (sender == Selectable_Machine)
            {
                if (_CurrentMachine != null)
                    _CurrentMachine._br.Selectable = !_CurrentMachine._br.Selectable;
            }
            else if (sender == Selectable_Conveyor)
            {
                if (_CurrentConveyor != null)
                    _CurrentConveyor._br.Selectable = !_CurrentConveyor._br.Selectable;
            }
            else if (sender == Selectable_AGV)
            {
                if (_CurrentAgv != null)
                    _CurrentAgv._br.Selectable = !_CurrentAgv._br.Selectable;
            }
            else if (sender == Selectable_PNF)
            {
                if (_CurrentPnfPath != null)
                    _CurrentPnfPath._br.Selectable = !_CurrentPnfPath._br.Selectable;
            }
            else if (sender == Selectable_Piece)
            {
                if (_CurrentPiece != null)
                    _CurrentPiece._br.Selectable = !_CurrentPiece._br.Selectable;
            }
            else if (sender == Selectable_PartList)
            {
                // Each part's flag is inverted on its own, not set to one shared value. For
                // example, parts that are selectable, not selectable become not selectable,
                // selectable.
                if (_CurrentPiece != null)
                {
                    foreach (CPart part in _CurrentPiece._Part_List)
                    {
                        part.Selectable = !part.Selectable;
                    }
                }     
            }
            else if (sender == Selectable_Accessory)
            {
                if (_CurrentAccessory != null)
                    _CurrentAccessory._br.Selectable = !_CurrentAccessory._br.Selectable;
            }
            else if (sender == Selectable_AGVPath)
            {
                if (_CurrentAgvPath != null)
                    _CurrentAgvPath._br.Selectable = !_CurrentAgvPath._br.Selectable;
            }
            else if (sender == Selectable_Buffer)
            {
                if (_CurrentBuffer != null)
                    _CurrentBuffer._br.Selectable = !_CurrentBuffer._br.Selectable;
            }
            else if (sender == Selectable_Fence)
            {
                if (_CurrentFence != null)
                    _CurrentFence._br.Selectable = !_CurrentFence._br.Selectable;
            }
            else if (sender == Selectable_Light)
            {
                // Lights keep their reference in _LightBr rather than _br.
                if (_CurrentLight != null)
                    _CurrentLight._LightBr.Selectable = !_CurrentLight._LightBr.Selectable;
            }
        }


        // Remove Picture
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_Picture(ERPicture picture)
        {
            // 移除Blockreference
            string blockname = picture._br.BlockName;
            // Only the reference leaves the viewport, so Reload_Picture can re-add it with its
            // block still registered.
            viewportLayout1.Entities.Remove(picture._br);

            // remove Dictionary中的name, entity
            _PictureDictionary.Remove(picture._name);

            // The tree is rebuilt after the dictionary removal, so the removed picture's node is
            // dropped.
            Browser_PictureRootNode();
        }

        // Reload Picture
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reload_Picture(ERPicture picture)
        {

            // Reuses the picture's existing reference and block. The dictionary Add below throws
            // if the name is still present.
            viewportLayout1.Entities.Add(picture._br, 0);
            viewportLayout1.Entities.Regen();

            // 加入Browser
            TreeNode treenode_a = new TreeNode(picture._name, 60, 60);
            treenode_a.Tag = new TreenodeTag(picture._name, picture, picture._br, treenode_a.ImageIndex);
            _PicturesRootNode.Nodes.Add(treenode_a);


            // 加入字典
            _PictureDictionary.Add(picture._name, picture);
        }

        // 建立護欄
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateFence(Fence_Project.Fence fence)
        {
            // Sets the viewport shared by all Fence instances before building one.
            Fence_Project.Fence._vp = viewportLayout1;
            // The checked name goes through NAME and is read back from _name, so both must agree.
            fence.NAME = gRoboxFram.CheckNAME(fence.NAME);
            string name_Str = fence._name;


            // 建立block
            Fence_Project.Fence Fence = new Fence_Project.Fence(fence._Height, fence._MaxWidthOfWall, fence._Track, name_Str, viewportLayout1);
            // Unlike accessories, the fence block is registered before its reference is created.
            // Its geometry comes from the template's height, maximum wall width and track.
            viewportLayout1.Blocks.Add(name_Str, Fence);

            // 建立blockReference
            Fence_Project.FenceBr FenceBr = new Fence_Project.FenceBr(fence._br.Transformation, name_Str);
            // byEntity makes the reference use the template's own Color instead of its layer
            // colour.
            FenceBr.ColorMethod = colorMethodType.byEntity;
            FenceBr.Color = fence._br.Color;
            // The fence and its reference point at each other, and the tree tag and removal code
            // use that link.
            Fence._br = FenceBr;
            FenceBr._fence = Fence;

            viewportLayout1.Entities.Add(FenceBr, 0);
            viewportLayout1.Entities.Regen();

            // 加入Browser
            TreeNode treenode_a = new TreeNode(name_Str, 27, 27);
            // Image index 27 is the fence icon.
            treenode_a.Tag = new TreenodeTag(name_Str, Fence, Fence._br, treenode_a.ImageIndex);
            _FencesRootNode.Nodes.Add(treenode_a);

            // The dictionary is keyed by name_Str through gRoboxFram._FenceDictionary, so a
            // duplicate name throws here.
            gRoboxFram._FenceDictionary.Add(name_Str, Fence);
        }

        // 建立護欄事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fence_New()
        {
            // 選擇Fence
            SelectFence_Frm selectFenceForm = new SelectFence_Frm();
            // Same chain as the other New handlers: OK leads to a new fence, Yes edits the picked
            // one.
            selectFenceForm.Owner = this;
            DialogResult dialogResult = selectFenceForm.ShowDialog();

            if (DialogResult.OK == dialogResult)
            {
                Fence_EditFrm fenceclassFrm = new Fence_EditFrm(viewportLayout1, _FencesRootNode);
                fenceclassFrm.Owner = this;
                if (DialogResult.OK == fenceclassFrm.ShowDialog())
                {
                    // New_Fence runs only on a second OK.
                    fenceclassFrm.New_Fence();
                }
            }
            if (DialogResult.Yes == dialogResult)
            {
                Fence_EditFrm fenceclassFrm = new Fence_EditFrm(viewportLayout1, _FencesRootNode);
                if (selectFenceForm._SelectedFence != null)
                    fenceclassFrm.UpdateFence(selectFenceForm._SelectedFence);
                fenceclassFrm.Owner = this;
                fenceclassFrm.ShowDialog();
            }
        }

        // 刪除Fence
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Fence_Delete()
        {
            // Unlike the light, accessory and picture deletes, this removes at once, with no
            // prompt and no command. Both the reference and the block definition go.
            if (_CurrentFence != null)
            {
                // 移除Blockreference
                string blockname = _CurrentFence._br.BlockName;
                viewportLayout1.Entities.Remove(_CurrentFence._br);
                // Removing the block before rebuilding matters, because Browser_FenceRootNode
                // lists fences from Blocks and would otherwise still show this one.
                viewportLayout1.Blocks.Remove(blockname);
                // 搜尋Fence nodes，重製，否則會找不到block.

                // remove Dictionary中的name, entity
                Browser_FenceRootNode();
                // The dictionary removal can come after the rebuild because the rebuild reads
                // Blocks, not the dictionary.
                _FenceDictionary.Remove(_CurrentFence.NAME);
            }
        }

        // Remove Fence
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_Fence(Fence_Project.Fence fence)
        {
            // 移除Blockreference
            string blockname = fence._br.BlockName;
            // The reference leaves the viewport, but the block stays in Blocks, which Reload_Fence
            // relies on since it re-adds only the reference.
            viewportLayout1.Entities.Remove(fence._br);

            // 搜尋Fence nodes，重製，否則會找不到block.
            Browser_FenceRootNode();

            // remove Dictionary中的name, entity
            _FenceDictionary.Remove(fence.NAME);
        }

        // Reload Fence
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reload_Fence(Fence_Project.Fence fence)
        {

            // The tree is rebuilt from Blocks rather than by appending a node, so its order
            // follows the block table.
            viewportLayout1.Entities.Add(fence._br, 0);
            viewportLayout1.Entities.Regen();

            // 搜尋Fence nodes，重製，否則會找不到block.
            Browser_FenceRootNode();

            // 加入字典
            _FenceDictionary.Add(fence.NAME, fence);
        }

        // 設定FenceRootNode
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Browser_FenceRootNode()
        {
            // Rebuilds fence nodes from every block in viewportLayout1.Blocks, independent of
            // _FenceDictionary.
            _FencesRootNode.Nodes.Clear();
            Fence_Project.Fence fence;
            foreach (Block block in viewportLayout1.Blocks.Values)
            {
                // The type test skips blocks of every other kind sharing the table.
                if (block is Fence_Project.Fence)
                {
                    fence = (Fence_Project.Fence)block;

                    // 加入Browser
                    TreeNode treenode_a = new TreeNode(fence.NAME, 27, 27);
                    treenode_a.Tag = new TreenodeTag(fence.NAME, fence, fence._br, treenode_a.ImageIndex);
                    _FencesRootNode.Nodes.Add(treenode_a);
                }
            }
        }

        // 建立DrawBuffer
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateBuffer(string filename, string blockname, Buffer_Project.Buffer buf)
        {
            // 建立block
            Buffer_Project.Buffer buffer = new Buffer_Project.Buffer(buf.NAME, viewportLayout1);
            // The block is built under the template's name and then renamed. The checked NAME
            // becomes the reference's BlockName, the Blocks key and the dictionary key.
            buffer.NAME = gRoboxFram.CheckNAME(buffer.NAME);

            // An identity transformation places the buffer at the origin.
            BufferBr bufferBr = new BufferBr(new Identity(), buffer.NAME);
            buffer._br = bufferBr;

            Buffer_Project.Buffer.Copy_Buffer(buf, buffer);

            // dmt model
            CDocument_MTD cDocument_MTD = new CDocument_MTD(viewportLayout1, _BuffersRootNode);
            buffer._dmtfile = buf._dmtfile;
            // The dmt model is loaded into the block before it is registered in Blocks.
            cDocument_MTD.AddDmtcoModel2Block(buffer, buf._dmtfile);

            viewportLayout1.Blocks.Add(buffer.NAME, buffer);
            // The back-link from the reference to the buffer is set once the block exists.
            bufferBr._buffer = buffer;

            viewportLayout1.Entities.Add(bufferBr, 0);
            // The buffer's frame is hidden once it is added to the scene.
            buffer.FRAMEVISIBLE = false;

            // After the block and reference are in the scene, _InitialPartCount parts are added
            // one by one. A count of 3 calls AddPart three times, and a count of zero or less adds
            // none.
            for (int i = 0; i < buffer._InitialPartCount; i++)
            {
                buffer.AddPart();
            }

            // One Regen after all parts are added rebuilds everything together.
            viewportLayout1.Entities.Regen();

            // 加入Browser
            TreeNode treenode_a = new TreeNode(buffer.NAME, 24, 24);
            // Image index 24 is the buffer icon.
            treenode_a.Tag = new TreenodeTag(buffer.NAME, buffer, buffer._br, treenode_a.ImageIndex);
            _BuffersRootNode.Nodes.Add(treenode_a);

            // 加入字典
            gRoboxFram._BufferDictionary.Add(buffer.NAME, buffer);
        }

        // 建立Buffer架事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void New_Buffer()
        {
            // 選擇Buffer
            SelectBuffer_Frm selectBuffer_Frm = new SelectBuffer_Frm();
            // Same chain as the other New handlers, except this one also updates _CurrentBuffer.
            selectBuffer_Frm.Owner = this;
            DialogResult dialogResult = selectBuffer_Frm.ShowDialog();

            if (DialogResult.OK == dialogResult)
            {
                BufferClassFrm bufferclassFrm = new BufferClassFrm(viewportLayout1, _BuffersRootNode);
                bufferclassFrm.Owner = this;
                if (DialogResult.OK == bufferclassFrm.ShowDialog())
                {
                    bufferclassFrm.New_Buffer();
                    // The new buffer becomes current, so Buffer_AddPart and Buffer_RemovePart act
                    // on it straight away.
                    _CurrentBuffer = bufferclassFrm._Buffer;
                }
            }
            if (DialogResult.Yes == dialogResult)
            {
                BufferClassFrm bufferclassFrm = new BufferClassFrm(viewportLayout1, _BuffersRootNode);
                if (selectBuffer_Frm._SelectedBuffer != null)
                {
                    bufferclassFrm.UpdateBuffer(selectBuffer_Frm._SelectedBuffer);
                    // With no picked buffer, _CurrentBuffer keeps its previous value.
                    _CurrentBuffer = selectBuffer_Frm._SelectedBuffer;
                }                    
                bufferclassFrm.Owner = this;
                bufferclassFrm.ShowDialog();
            }
        }

        // 自動加入零件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Buffer_AddPart()
        {
            // Adds one part to the current buffer. With no current buffer it does nothing.
            if (_CurrentBuffer != null)
            {
                _CurrentBuffer.AddPart();
            }
        }

        // 自動移除零件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Buffer_RemovePart()
        {
            if (_CurrentBuffer != null)
            {
                // The last part is removed by index Count - 1. For example, 3 parts removes index
                // 2, and an empty list removes nothing.
                int Count = _CurrentBuffer._ListParts.Count;
                if (Count > 0)
                {
                    _CurrentBuffer.RemovePart(Count - 1);
                }
            }
        }

        // 設定BufferRootNode
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Browser_BufferRootNode()
        {
            // Rebuilds buffer nodes from the Buffer blocks in viewportLayout1.Blocks, the same way
            // fences are rebuilt.
            _BuffersRootNode.Nodes.Clear();
            Buffer_Project.Buffer buffer;
            foreach (Block block in viewportLayout1.Blocks.Values)
            {
                if (block is Buffer_Project.Buffer)
                {
                    buffer = (Buffer_Project.Buffer)block;

                    // 加入Browser
                    TreeNode treenode_a = new TreeNode(buffer.NAME, 24, 24);
                    treenode_a.Tag = new TreenodeTag(buffer.NAME, buffer, buffer._br, treenode_a.ImageIndex);
                    _BuffersRootNode.Nodes.Add(treenode_a);
                }
            }
        }

        // 刪除Buffer
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Buffer_Delete()
        {
            // Removes at once, with no prompt and no command. The block is removed before the
            // rebuild so the tree drops this buffer.
            if (_CurrentBuffer != null)
            {
                // 移除Blockreference
                string blockname = _CurrentBuffer._br.BlockName;
                viewportLayout1.Entities.Remove(_CurrentBuffer._br);
                viewportLayout1.Blocks.Remove(blockname);
                // 搜尋Buffer nodes，重製，否則會找不到block.

                // remove Dictionary中的name, entity
                Browser_BufferRootNode();
                // The rebuild does not read the dictionary, so removing the entry afterwards is
                // enough.
                _BufferDictionary.Remove(_CurrentBuffer.NAME);
            }
        }

        // Remove Buffer
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_Buffer(Buffer_Project.Buffer buffer)
        {
            // 移除Blockreference
            string blockname = buffer._br.BlockName;
            viewportLayout1.Entities.Remove(buffer._br);
            // Unlike Remove_Fence, the block definition is removed too, so Reload_Buffer has to
            // register it again.
            viewportLayout1.Blocks.Remove(blockname);

            // 搜尋Buffer nodes，重製，否則會找不到block.
            Browser_BufferRootNode();

            // remove Dictionary中的name, entity
            _BufferDictionary.Remove(buffer.NAME);
        }

        // Reload Buffer
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reload_Buffer(Buffer_Project.Buffer buffer)
        {

            // The block goes back under the reference's BlockName before the reference is added,
            // so the reference resolves when regenerated.
            viewportLayout1.Blocks.Add(buffer._br.BlockName, buffer);
            viewportLayout1.Entities.Add(buffer._br, 0);
            viewportLayout1.Entities.Regen();

            // 搜尋Buffer nodes，重製，否則會找不到block.
            Browser_BufferRootNode();

            // 加入字典
            _BufferDictionary.Add(buffer.NAME, buffer);
        }
    }
}
