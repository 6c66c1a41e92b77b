/*
 * Handles the machine-related menu actions of the main ribbon form. It rebuilds the
 * tool-center-point dropdown from the tool frames of every machine in
 * gRoboxFram._CMachineDictionary, and the motion-profile dropdown from a machine's profile
 * dictionary; clicks on those items are sent back to _CurrentMachine. The controller connect
 * handlers share one toggle pattern: connect when offline, then show the controller's
 * _bOnline_Connected flag in a menu item's check mark and text. MTD export collects values from a
 * dialog as comma-joined strings, writes them through CDocument_MTD, copies them back into the
 * machine, picks a tree icon and writes a serialized preview file. Most actions do nothing when
 * _CurrentMachine (or _CurrentBuffer) is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraBars;

using devDept.Geometry;
using devDept.Eyeshot;

using devDept.Eyeshot.Entities;
using CMachine_part;
using CMachine_Controller;
using CAxis;
using Command_Project;

namespace ER_Factory
{
   public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
   {
      #region Part menu
      #region Port

      /// <summary>
      /// Reads _CurrentMachine._CurrentTcpData[0..5] with no null check, so it needs a current
      /// machine with at least six TCP values. The dropdown is rebuilt from scratch each time: the
      /// fixed items come first, then one item for each tool frame of every machine.
      /// </summary>
      public void UpdateToolProfileListMenu()
      {
         // Clearing also removes the fixed items, which is why they are added again further down.
         MachineTCP_Menu.DropDownItems.Clear();
         // F2 gives two decimals, e.g. 12.3456 is shown as "X:12.35".
         xToolStripMenuItem.Text = "X:" + _CurrentMachine._CurrentTcpData[0].ToString("F2");
         yToolStripMenuItem.Text = "Y:" + _CurrentMachine._CurrentTcpData[1].ToString("F2");
         zToolStripMenuItem.Text = "Z:" + _CurrentMachine._CurrentTcpData[2].ToString("F2");
         aToolStripMenuItem.Text = "A:" + _CurrentMachine._CurrentTcpData[3].ToString("F2");
         bToolStripMenuItem.Text = "B:" + _CurrentMachine._CurrentTcpData[4].ToString("F2");
         cToolStripMenuItem.Text = "C:" + _CurrentMachine._CurrentTcpData[5].ToString("F2");
         MachineTCP_Menu.DropDownItems.AddRange(new ToolStripItem[] { nowTCPTool_Menu,
																	  setFlangeTCPToolStripMenuItem,
																	  seperateToolStripMenuItem});

         int i;
         System.Windows.Forms.ToolStripMenuItem NewIO_ProfileMenu;
         foreach (CMachine machine in gRoboxFram._CMachineDictionary.Values)
         {
            // Counts tool frames within each machine and restarts at 0 for the next machine, so
            // the number equals the frame's position in _ToolFrame_List.
            i = 0; //Tool Id
            foreach (var toolFrame in machine._ToolFrame_List)
            {
               NewIO_ProfileMenu = new System.Windows.Forms.ToolStripMenuItem();
               // Name and text use "NAME.index", e.g. the third frame of machine "R1" gives
               // "R1.2". Menu_SelTool_Profile_Click parses this text back, so the two formats must
               // stay in step.
               NewIO_ProfileMenu.Name = machine.NAME + "." + i;
               NewIO_ProfileMenu.Size = new System.Drawing.Size(119, 22);  
			   
               NewIO_ProfileMenu.Text = machine.NAME + "." + i;
               NewIO_ProfileMenu.Click += new System.EventHandler(Menu_SelTool_Profile_Click);
               MachineTCP_Menu.DropDownItems.Add(NewIO_ProfileMenu);
	           if(_CurrentMachine != null)
	           {
		          // Checks only the item whose machine name and frame index both match the current
		          // TCP reference.
		          if(_CurrentMachine._CurrentTcpRefer._ToolReferMachineName == machine.NAME &&
					 _CurrentMachine._CurrentTcpRefer._ToolFrame_Id == i)
				  {
		             NewIO_ProfileMenu.Checked = true;
				  }
		       }
               i++;
            }
         }
      }

      /// <summary>
      /// Splits the clicked item's text on '.', uses piece 0 as the machine name and piece 1 as the
      /// frame id, and stores both in _CurrentTcpRefer. For example, "R1.2" gives "R1" and 2.
      /// Convert.ToInt32 throws if the second piece is not a number.
      /// </summary>
      private void Menu_SelTool_Profile_Click(object sender, EventArgs e)
      {
	     if(_CurrentMachine != null)
		 {
		    ToolStripMenuItem clickedMenu = (ToolStripMenuItem)sender;
		    string strProfileName = clickedMenu.Text;
            string[] strText = new string[2];
		    strText = strProfileName.Split('.');
		    _CurrentMachine._CurrentTcpRefer._ToolReferMachineName = strText[0];
		    _CurrentMachine._CurrentTcpRefer._ToolFrame_Id = Convert.ToInt32(strText[1]);
            // SetTcpFrame is called only after both reference fields have been updated.
            _CurrentMachine.SetTcpFrame();
	     }
      }

      #endregion

      #region Motion profile

      /// <summary>
      /// Adds one item for each profile of the given machine, using _ProfileName as the text. The
      /// click handler uses that text as a key into _CurrentMachine's dictionary, so the lookup
      /// works only when the menu was built for the current machine.
      /// </summary>
      public void UpdateMotionProfileListMenu(CMachine machine)
      {
		 //清除所有的菜單內容
		 MotionProfileList_Menu.DropDownItems.Clear();
		 System.Windows.Forms.ToolStripMenuItem NewIO_ProfileMenu;

		 foreach(CMotionProfile  motionProfile in machine._DictionaryMotionProfile.Values)
		 {
            NewIO_ProfileMenu = new ToolStripMenuItem();
            NewIO_ProfileMenu.Size = new Size(119, 22);
            NewIO_ProfileMenu.Text = motionProfile._ProfileName;
            NewIO_ProfileMenu.Click += new System.EventHandler(Menu_SelMotion_Profile_Click);
            MotionProfileList_Menu.DropDownItems.Add(NewIO_ProfileMenu);
	     }
      }
      private void Menu_SelMotion_Profile_Click(object sender, EventArgs e)
      {
	     if(_CurrentMachine != null)
		 {
		    ToolStripMenuItem clickedMenu = (ToolStripMenuItem)sender;
		    string strProfileName = clickedMenu.Text;
            // The dictionary indexer throws KeyNotFoundException if no profile has this name.
            CMotionProfile  motionProfile = _CurrentMachine._DictionaryMotionProfile[strProfileName];
            MotionProfileFrm motionProfileFrm = new MotionProfileFrm(motionProfile, _CurrentMachine);
            motionProfileFrm.ShowDialog();
	     }
      }

      /// <summary>
      /// Without a current machine, it shows a "please select" message and stops. Otherwise it
      /// opens an empty profile dialog and, on OK, builds a new profile from the dialog's text
      /// fields.
      /// </summary>
      private void Machine_NewMotionProfile()
      {
	     if(_CurrentMachine == null)
		 {
            AreYouSureFrm SureFrm = new AreYouSureFrm(true);
            SureFrm.Content =  ER_Factory.Properties.Resources.Please_Select +  ER_Factory.Properties.Resources.Resource_Machine;
            SureFrm.ShowDialog();
		    return;
	     }

	     MotionProfileFrm profileFrm = new MotionProfileFrm( );
	     if( DialogResult.OK == profileFrm.ShowDialog() ) 
	     {
            CMotionProfile profile = new CMotionProfile();
            profile._ProfileName        = profileFrm.textEdit_Name.Text;
            profile._LinearSpeed        =  Convert.ToDouble(profileFrm.Absolute_Value.Text);
            // The percentage is typed as a whole number and stored as a fraction: "50" becomes
            // 0.5.
            profile._Percent            =  0.01 * Convert.ToDouble(profileFrm.Percent_Value.Text);
            profile._Second             =  Convert.ToDouble(profileFrm.Time_Value.Text);

            // Radio index 0 means Linear, 1 Percent and 2 Cycle. Any other index, including -1
            // when nothing is selected, falls back to Percent.
            switch(profileFrm.radioGroup_Type.SelectedIndex) 
	        {
		       case 0:
                   profile._SpeedBasic = CMotionProfile.SpeedType.Linear;
			       break;
		       case 1:
                   profile._SpeedBasic = CMotionProfile.SpeedType.Percent;
			       break;
		       case 2:
                   profile._SpeedBasic = CMotionProfile.SpeedType.Cycle;
			       break;
               default:
                   profile._SpeedBasic = CMotionProfile.SpeedType.Percent;
			       break;
	        }	

		    // A duplicate name never replaces the existing profile. The user is told and the new
		    // profile is dropped, which also avoids the exception Dictionary.Add throws on a
		    // duplicate key.
		    if(_CurrentMachine._DictionaryMotionProfile.ContainsKey(profile._ProfileName))
		    {
               AreYouSureFrm SureFrm = new AreYouSureFrm(true);
               SureFrm.Content = profile._ProfileName + ER_Factory.Properties.Resources.Has_Existed;
               SureFrm.ShowDialog();
		    }
		    else
		    {
		       _CurrentMachine._DictionaryMotionProfile.Add( profile._ProfileName, profile );
		    }
	     }
      }
      #endregion
      #endregion
      #region Online
      #region ABB Control
      
      /// <summary>
      /// For ABB, this only opens the controller form through _TCP. No connection state or menu
      /// text is changed here.
      /// </summary>
      private void ABBController_Connect()
      {
         if(_CurrentMachine != null)
		 {
            if(_CurrentMachine._Controller != null)
			{
		       _CurrentMachine._Controller._TCP.ABBControllerFrmShow();
			}
		 }
      }
      
      #endregion
      #region ROBOX
      
      /// <summary>
      /// Toggles the ROBOX connection. When offline, it connects and then reads _bOnline_Connected
      /// again, so the menu changes only if the attempt worked; a failed attempt leaves the item
      /// unchecked. When online, it disconnects and resets the menu without checking the result.
      /// </summary>
      private void RoboxController_Connect()
      {
         if(_CurrentMachine != null)
		 {
            if(_CurrentMachine._Controller != null)
			{
			   if(!_CurrentMachine._Controller._bOnline_Connected)
			   {
                  _CurrentMachine._Controller.Controller_Connect(Machine_Controller.ControllerBrand.ROBOX);
			      if(_CurrentMachine._Controller._bOnline_Connected)
			      {
                     RoboxOnline_Menu.Checked = true;
                     RoboxOnline_Menu.Text = "Disconnect (192.168.96.240)";
			      }
			   }
			   else
			   {
			      _CurrentMachine._Controller.Controller_DisConnect();
                  RoboxOnline_Menu.Checked = false;
                  RoboxOnline_Menu.Text = "Connect To Local Controller (192.168.96.240)";
			   }
			}
	     }   
      }

      #endregion
      #region Keba Control
      
      /// <summary>
      /// Same toggle as the ROBOX handler, but uses the KEBA brand and the Keba menu item.
      /// </summary>
      private void KebaController_Connect()
      {
         if(_CurrentMachine != null)
		 {
            if(_CurrentMachine._Controller != null)
			{
			   if(!_CurrentMachine._Controller._bOnline_Connected)
			   {
                  _CurrentMachine._Controller.Controller_Connect(Machine_Controller.ControllerBrand.KEBA);
			      if(_CurrentMachine._Controller._bOnline_Connected)
			      {
                     KebaOnline_Menu.Checked = true;
                     KebaOnline_Menu.Text = "Disconnect (192.168.1.20)";
			      }
			   }
			   else
			   {
			      _CurrentMachine._Controller.Controller_DisConnect();
                  KebaOnline_Menu.Checked = false;
                  KebaOnline_Menu.Text = "Connect To Local Controller (192.168.1.20)";
			   }
			}
	     }   
      }

      #endregion
      #region Googol Control
      
      /// <summary>
      /// Same toggle pattern for the GOOGOL brand and its own menu item.
      /// </summary>
      private void GoogolController_Connect()
      {
         if(_CurrentMachine != null)
		 {
            if(_CurrentMachine._Controller != null)
			{
			   if(!_CurrentMachine._Controller._bOnline_Connected)
			   {
                  _CurrentMachine._Controller.Controller_Connect(Machine_Controller.ControllerBrand.GOOGOL);
			      if(_CurrentMachine._Controller._bOnline_Connected)
			      {
                     GoogolOnline_Menu.Checked = true;
                     GoogolOnline_Menu.Text = "Disconnect (192.168.1.33)";
			      }
			   }
			   else
			   {
			      _CurrentMachine._Controller.Controller_DisConnect();
                  GoogolOnline_Menu.Checked = false;
                  GoogolOnline_Menu.Text = "Connect To Local Controller (192.168.1.33)";
			   }
			}
	     }   
      }

      #endregion

      #region Googol WUHU Control
      
      /// <summary>
      /// Same toggle pattern for the GOOGOL_WUHU brand. Its menu item is separate from the plain
      /// Googol one.
      /// </summary>
      private void GoogolWUHUController_Connect()
      {
         if(_CurrentMachine != null)
		 {
            if(_CurrentMachine._Controller != null)
			{
			   if(!_CurrentMachine._Controller._bOnline_Connected)
			   {
                  _CurrentMachine._Controller.Controller_Connect(Machine_Controller.ControllerBrand.GOOGOL_WUHU);
			      if(_CurrentMachine._Controller._bOnline_Connected)
			      {
                     GoogolWUHUOnline_Menu.Checked = true;
                     GoogolWUHUOnline_Menu.Text = "Disconnect (192.168.1.34)";
			      }
			   }
			   else
			   {
			      _CurrentMachine._Controller.Controller_DisConnect();
                  GoogolWUHUOnline_Menu.Checked = false;
                  GoogolWUHUOnline_Menu.Text = "Connect To Local Controller (192.168.1.34)";
			   }
			}
	     }   
      }

      #endregion
      #endregion
      #region Menu File
      #region MTD
      #region Export
      
      /// <summary>
      /// Works on the node selected in treeView_World, not on _CurrentMachine. The node's Tag must
      /// be a TreenodeTag, or the cast throws. Export goes ahead only if the named block's exact
      /// runtime type is CMachine, since GetType().Equals excludes subclasses, and only if the
      /// dialog returns OK with a non-empty file name.
      /// </summary>
      private void Menu_ExportMtdFile()
      {
         //获取tree view中被选中的条目
	     System.Windows.Forms.TreeNode SelectedNode = treeView_World.SelectedNode;
		 
         if(SelectedNode != null)
	     {
	        TreenodeTag tag = (TreenodeTag)SelectedNode.Tag;
		    string strResouceName = tag._Name;
            Block block = AssemblyBrowser.FindBlock(strResouceName);
		    if(block != null)
		    {
		       if(block.GetType().Equals(typeof(CMachine)))
		       {
		           CMachine machine = (CMachine)block;
                   SaveMachineMtdFrm MtdFrm = new SaveMachineMtdFrm(machine);
                   if(MtdFrm.ShowDialog()  == DialogResult.OK)
		           {
	                  // An empty file name ends the export silently, with no message.
	                  if(MtdFrm.textEdit_MtdName.Text != "") 
                      {
                         //获取类型				    
			             string strMachType = MtdFrm.Combo_MachType.Text; 
                   
			             //获取DH组数据
                         string strDH_List = MtdFrm.textBox_a1.Text + "," + 
                                             MtdFrm.textBox_a2.Text + "," + 
                                             MtdFrm.textBox_a3.Text + "," + 
                                             MtdFrm.textBox_a4.Text + "," + 
                                             MtdFrm.textBox_a5.Text + "," + 
                                             MtdFrm.textBox_a6.Text + "," +
                                             MtdFrm.textBox_d1.Text + "," +
                                             MtdFrm.textBox_d2.Text + "," +
                                             MtdFrm.textBox_d3.Text + "," +
                                             MtdFrm.textBox_d4.Text + "," +
                                             MtdFrm.textBox_d5.Text + "," +
                                             MtdFrm.textBox_d6.Text + "," +
                                             MtdFrm.textBox_d7.Text;
                         
			             //获取气缸组数据
                         string strCylinder_List = MtdFrm.textBox_x1.Text + "," + 
                                                   MtdFrm.textBox_y1.Text + "," + 
                                                   MtdFrm.textBox_x2.Text + "," + 
                                                   MtdFrm.textBox_y2.Text;
                   
			             //获取耦合数据
			             string strCp_List = MtdFrm.textBox_Couple_Min1.Text + "," + 
					                         MtdFrm.textBox_Couple_Max1.Text + "," +
					                         MtdFrm.textBox_Couple_Min2.Text + "," + 
					                         MtdFrm.textBox_Couple_Max2.Text;
                   
			             //获取文件名
			             string strFileName = MtdFrm.textEdit_MtdName.Text;
			             // The DH string holds 13 values (a1..a6, then d1..d7), the cylinder
			             // string 4 (x1, y1, x2, y2) and the coupling string 4 (min/max pairs).
			             // WriteMtdFile receives the resource root folder, the brand and a
			             // relative "Brand\Name\" folder. The path it returns is later stored in
			             // machine._mtdfile.
			             CDocument_MTD MTDFile = new CDocument_MTD(viewportLayout1, _MachinesRootNode);
			             string strPath = MTDFile.WriteMtdFile(block, ER_Factory.Properties.Resources.Machine_File_Path,
				                                               MtdFrm._Brand,
				                                               MtdFrm._Brand + @"\" + strFileName + @"\",
                                                               strMachType,
                                                               strDH_List,
                                                               strCylinder_List,
                                                               strCp_List);
			             // The success message is shown as soon as WriteMtdFile returns, before
			             // the machine's own fields are updated.
			             WarningShow(strFileName + ER_Factory.Properties.Resources.Export_Success, 0);
			             //刷新当前MTD中的参数
			             MTDFile.GetValueArrayFromString(strDH_List, ref machine._DHPara);
                         // Together with the DH call above, this parses the strings just written
                         // back into the machine's arrays, so the machine in memory matches the
                         // exported file.
                         MTDFile.GetValueArrayFromString(strCylinder_List,ref machine._CylinderPara);
                         MTDFile.GetValueArrayFromString(strCp_List,ref machine._CouplingPara);
                         
						 //赋值文件路径
						 machine._mtdfile = strPath;
			             machine._brand = MtdFrm._Brand;
                         // Path and brand are assigned before AssignMachineController is called
                         // with the chosen type text.
                         machine.AssignMachineController(strMachType);
		                 // 14 is the fallback icon index, and LOADER uses the same value. VPF and
		                 // VACUUM_ROBOT share 36. Any type not listed falls back to 14.
		                 int imgIndex = 14;						 
		                 //根据不同类型读取图片(切换到不同的tab蔟)
						 switch(machine._machineType)
						 {
						    case CMachine.MachineType.LOADER: //Index of load_male.png
		                       imgIndex = 14;
					           break;
						    case CMachine.MachineType.QC: //Index of QC.png
		                       imgIndex = 19;
					           break;
						    case CMachine.MachineType.PRESS: //Index of Press.jpg
		                       imgIndex = 37;
					           break;
                            case CMachine.MachineType.LID_LOADER: //Index of Lid_Loader.jpg
		                       imgIndex = 38;
					           break;
							 case CMachine.MachineType.VPF:
							 case CMachine.MachineType.VACUUM_ROBOT: // Index of VPF.jpg					         
							    imgIndex = 36;
					           break;
							 case CMachine.MachineType.CONVEYER: //Index of Conveyer.jpg
							    imgIndex = 32;
					        break;
					        case CMachine.MachineType.RMTBASE: //Index of Rmt_base.jpg
							    imgIndex = 33;
					        break;
                            case CMachine.MachineType.OC_MACHINE:
							 imgIndex = 20;
					        break;
                            case CMachine.MachineType.STAGE: //Index of Stage.png
							 imgIndex = 21;
					        break;
                            case CMachine.MachineType.DRYSTACK: //Index of DRY_STACK.png
							 imgIndex = 22;
					           break;
							case CMachine.MachineType.OPERATING_TABLE:
							 imgIndex = 61;
					        break;
							 
						    default:
		                       imgIndex = 14;
					           break;
						 }
						 //根据不同类型修改树形图的图标
						 //树形图的文字不用更改，在树形图的加载中会自动获取机器的类型
                         SelectedNode.ImageIndex = imgIndex;
						 // Both indexes are set so that the node's icon does not change when it is
						 // selected.
						 SelectedNode.SelectedImageIndex = imgIndex;

                         //保存文件中的信息
                         machine._RobotInfo.Brand = MtdFrm.textBox_Brand.Text;
                         // Copies the descriptive dialog fields into _RobotInfo. Note that the
                         // field Readch receives the Reach text box.
                         machine._RobotInfo.Payload = MtdFrm.textBox_Payload.Text;
                         machine._RobotInfo.Weight = MtdFrm.textBox_Weight.Text;
                         machine._RobotInfo.Type = MtdFrm.textBox_Type.Text;
                         machine._RobotInfo.Readch = MtdFrm.textBox_Reach.Text;
                         machine._RobotInfo.Axes = MtdFrm.textBox_Axes.Text;
                         machine._RobotInfo.Repeat = MtdFrm.textBox_Repeat.Text;

                         //保存图片   --------截取图片使用下面
			             Image readyImage = CreateResourceImage(machine._br);
                         //创建
                         System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                         // The preview file goes in the same Brand\Name folder under the
                         // application's startup path as the relative folder passed to
                         // WriteMtdFile. FileMode.Create replaces any existing file. Despite the
                         // .jpg name, the content is a BinaryFormatter stream, not a plain image.
                         string sImgFileName = Application.StartupPath + @"\" + ER_Factory.Properties.Resources.Machine_File_Path + @"\" + MtdFrm._Brand + @"\" + strFileName + @"\" + "IMAGE.jpg";
                         using (FileStream file = new FileStream(sImgFileName, FileMode.Create))
                         {
                            // Writes nine objects in order: image, mtd file name, Brand, Type,
                            // Axes, Payload, Reach, Repeat, Weight. Any reader must deserialize
                            // them in exactly this order.
                            serializer.Serialize(file, readyImage);
                            serializer.Serialize(file, strFileName + ".mtd");
                            serializer.Serialize(file, MtdFrm.textBox_Brand.Text);
                            serializer.Serialize(file, MtdFrm.textBox_Type.Text);
                            serializer.Serialize(file, MtdFrm.textBox_Axes.Text);
                            serializer.Serialize(file, MtdFrm.textBox_Payload.Text);
                            serializer.Serialize(file, MtdFrm.textBox_Reach.Text);
                            serializer.Serialize(file, MtdFrm.textBox_Repeat.Text);
                            serializer.Serialize(file, MtdFrm.textBox_Weight.Text);
                         }

		             }					  
		          }
		       }
		    }
	     }
      }
      
      /// <summary>
      /// Asks for confirmation, then builds a RemoveMachineCommand over a one-element list holding
      /// the current machine.
      /// </summary>
      private void Machine_Delete()
      {
         if(_CurrentMachine != null)
		 {
		    AreYouSureFrm aFrm = new AreYouSureFrm();
            aFrm.Content = ER_Factory.Properties.Resources.Are_YourSure_Delete + _CurrentMachine.NAME;
		 
		    if(DialogResult.OK == aFrm.ShowDialog())
		    {
               List<CMachine> machines_List = new List<CMachine>();
		       machines_List.Add(_CurrentMachine);
               Command_Project.Command.RemoveMachineCommand command = new Command_Project.Command.RemoveMachineCommand(gRoboxFram, machines_List);
            }	
         }
      }
      
      /// <summary>
      /// If the machine's father name is in the dictionary, it first detaches the machine from that
      /// father at its stack point. It then removes the block reference from the viewport, the
      /// dictionary entry and the first tree node whose text equals the name, and regenerates the
      /// view.
      /// </summary>
      public void Remove_Machine(CMachine machine)
      {       
         //从父机械人对象中删除
         if(_CMachineDictionary.ContainsKey(machine._FatherMachineName))
         {
            CMachine fatherMachine = _CMachineDictionary[machine._FatherMachineName];
            fatherMachine.DetachTool(machine, machine._FatherMachineStackPointId);
         } 
	     //Remove the block and block reference form list.
         viewportLayout1.Entities.Remove( machine._br );

	     _CMachineDictionary.Remove(machine.NAME);

         //从Tree Node中删除
         foreach(TreeNode aNode1 in _MachinesRootNode.Nodes)
         {
            if(string.Equals(aNode1.Text, machine.NAME))
            {
               _MachinesRootNode.Nodes.Remove(aNode1);
               // Breaking out right after Remove is needed: changing Nodes while the foreach still
               // enumerates it would make the enumerator throw.
               break;
            }
         }
	     viewportLayout1.Entities.Regen();
      }
            
      /// <summary>
      /// Resets the current machine's TCP to its default, then regenerates the viewport so the
      /// change shows.
      /// </summary>
      public void Robot_SetDefaultTcp()
      {
	     if(_CurrentMachine != null)
		 {
		     _CurrentMachine.SetDefaultTcp();
             viewportLayout1.Entities.Regen();
	     }
      }
            
      private void Machine_ClearParts()
      {
         if(_CurrentMachine != null)
         {
		    _CurrentMachine.ClearParts();
	 	 }
      }
      
      /// <summary>
      /// Detaches every tool named in _ListToolName that exists in _CMachineDictionary; names not
      /// found are skipped. The list is cleared at the end in every case.
      /// </summary>
      private void Machine_ClearTools()
      {
         if(_CurrentMachine != null)
         {
            // Loops over a copy of the names, so the loop is unaffected if detaching changes
            // _ListToolName.
            List<string> tmpList = new List<string>();
            foreach(string str in _CurrentMachine._ListToolName)
            {
               tmpList.Add(str);
            }
            foreach(string s in tmpList)
            {
               if(this._CMachineDictionary.ContainsKey(s))
               {
                   CMachine machine = _CMachineDictionary[s];
                   _CurrentMachine.DetachTool( machine, machine._FatherMachineStackPointId);
               }
            }
            _CurrentMachine._ListToolName.Clear();
         }
      }
      
      /// <summary>
      /// Unlike most helpers here, this acts on the machine passed in, not on _CurrentMachine.
      /// </summary>
      private void Machine_HomingAnimation(CMachine machine)
      {
         if(machine != null)
         {
		    machine.HomingAnimation();
	 	 }
      }
      
      private void Machine_AxisVisible(bool bvisible)
      {
         if(_CurrentMachine != null)
         {
		    _CurrentMachine.AXESVISIBLE = bvisible;
	 	 }
      }
      
      private void Machine_AxisBoxVisible(bool bvisible)
      {
         if(_CurrentMachine != null)
         {
		    _CurrentMachine.AXESBOXVISIBLE = bvisible;
	 	 }
      }
      
      /// <summary>
      /// Refreshes the assembly browser's axis entries for the current machine.
      /// </summary>
      private void Machine_AxesUpdate()
      {
         if(_CurrentMachine != null)
         {
		    AssemblyBrowser.PopulateAxis(_CurrentMachine);
	     }
      }
      
      private void Machine_SetLableName(string strname)
      {
         if(_CurrentMachine != null)
         {
            _CurrentMachine._LabelName = strname;
         }
      }
      #endregion
      #region Add Flange Stack Point
      private void Add_Flange_StackPoint()
      {
	     if(_CurrentMachine != null)
		 {
            _CurrentMachine.Add_Flange_StackPoint();
         }
      }
      #endregion
      #region Clone machine
      /// <summary>
      /// Loads the current machine's MTD file again under its name, passing the current machine as
      /// the last argument.
      /// </summary>
      private void Clone_Machine()
      {
	     if(_CurrentMachine != null)
	     {
	        CMachine newMachine = LoadMtdMachineFile(_CurrentMachine._mtdfile, _CurrentMachine.NAME, _CurrentMachine); 
	     }
      }
      #endregion
      #region Buffer
      /// <summary>
      /// Same approach for buffers, using the buffer's _dmtfile and name.
      /// </summary>
      private void CloneBuffer()
      {
	     if(_CurrentBuffer != null)
	     {
	        CreateBuffer(_CurrentBuffer._dmtfile, _CurrentBuffer.NAME, _CurrentBuffer);
	     }
      }
      
      private void Buffer_ClearParts()
      {
         if(_CurrentBuffer != null)
         {
		    _CurrentBuffer.ClearParts();
	 	 }
      }
      #endregion
      #region Monitor Frm
      /// <summary>
      /// Assigns the current machine and calls UpdateFrm before Show, so the form opens with that
      /// machine's data.
      /// </summary>
      private void Machine_Monitor()
      {
         _monitorFrm._machine = _CurrentMachine;
         _monitorFrm.UpdateFrm();
         _monitorFrm.Show();
      }
      #endregion
      #region Build Kinematic Chain
      /// <summary>
      /// Removes a block and, depth-first, every block it links to through CAxis entities; each
      /// axis names a child block. For example, if A holds an axis to B and B an axis to C, C is
      /// removed first, then B, then A. The indexer at the start needs blockName to exist.
      /// </summary>
      private void RemoveBlock(string blockName)
      {
         Block block = viewportLayout1.Blocks[blockName];

         //检查模块内是否有其它子块
         for(int i = block.Entities.Count - 1; i >= 0; i--)
         {
            Entity ent = block.Entities[i];
		    if(ent is CAxis.CAxis)
            {
               CAxis.CAxis axis = (CAxis.CAxis)ent;
               string childBlockName = axis.BlockName;
               RemoveBlock(childBlockName);
            }
         }
         viewportLayout1.Blocks.Remove(blockName);
      }
      #endregion

      #endregion
      #endregion
   }
}
