/*
 * A WinForms dialog that holds the list of scene objects to be checked for collision, plus the
 * chosen check level and collision handling mode. Objects arrive by dragging tree nodes onto the
 * list box; each accepted object goes into _List_CollisionObject_Block and its name into the list
 * box at the same position. The code here keeps index i in both lists pointing to the same entry.
 * Removing entries first resets the collision flag and color of machines and pieces. Closing the
 * form only hides it, so the list and settings survive between openings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using CMachine_part;
using CAxis;
using Part;
using Command_Project;
using FrmBase;
using devDept.Eyeshot.Entities;
using Accessory_Project;
using AGV_Project;
using Buffer_Project;
using ConveyorProject;
using Light_Project;
using PNF_Project;

namespace ER_Factory
{
	public class Collision_DectectFrm : frmBase
	{
		public enum collisionHandle : byte
		{
			None = 0,
			Simulation_Off = 1
		}

		public enum collisionLevel : byte
		{
			Box_Level1,
			Box_Level2,
			Exact
		}

		/// <summary>
		/// Set only from the check-level combo box index; the default matches the combo's initial
		/// "Box Level1" text.
		/// </summary>
		public collisionLevel _CheckLevel=collisionLevel.Box_Level1;
		private IContainer components;
		public ListBox Collision_ObjectList;
		private DevExpress.XtraEditors.SimpleButton Btn_Delete;
		private DevExpress.XtraEditors.SimpleButton Btn_AllObject_Clear;
		private DevExpress.XtraEditors.LabelControl label_CheckLevel;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox_CheckLevel;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox_CollisionHandle;
		private DevExpress.XtraEditors.LabelControl label_Collision_Handle;
		/// <summary>
		/// Set only from the collision-handle combo box index; the default matches its initial
		/// "None" text.
		/// </summary>
		public collisionHandle _CollisionHandle= collisionHandle.None;
		/// <summary>
		/// Parallel to Collision_ObjectList.Items: the delete handler removes the same index from
		/// both lists, so they must stay in step.
		/// </summary>
		public List<Block> _List_CollisionObject_Block = new List<Block>();


		public Collision_DectectFrm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds the dropped node's object when it is one of the listed types. Contains skips
		/// objects already listed, so dropping one twice adds nothing.
		/// </summary>
		private void Collision_ObjectList_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode treeNode = null;
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				treeNode = (TreeNode)(e.Data.GetData(typeof(TreeNode)));
			}
			if (treeNode != null)
			{
				// Assumes every dragged TreeNode carries a TreenodeTag; any other tag type makes
				// this cast throw.
				TreenodeTag tag = (TreenodeTag)treeNode.Tag;
				object objTag = tag._Object;

				if (objTag != null)
				{
					if (objTag is CMachine)
					{
						CMachine droppedObject = (CMachine)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
					else if (objTag is CPiece)
					{
						CPiece droppedObject = (CPiece)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
					else if (objTag is Accessory)
					{
						Accessory droppedObject = (Accessory)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
					else if (objTag is Agv_Path_System)
					{
						Agv_Path_System droppedObject = (Agv_Path_System)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
					else if (objTag is Buffer_Project.Buffer)
					{
						Buffer_Project.Buffer droppedObject = (Buffer_Project.Buffer)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
					else if (objTag is Conveyor)
					{
						Conveyor droppedObject = (Conveyor)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
					else if(objTag is DrawLight)
					{
						DrawLight droppedObject = (DrawLight)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							// DrawLight supplies its display name through _name rather than NAME.
							Collision_ObjectList.Items.Add(droppedObject._name);
						}
					}
					else if(objTag is PNF_Path_System)
					{
						PNF_Path_System droppedObject = (PNF_Path_System)objTag;

						if (!_List_CollisionObject_Block.Contains(droppedObject))
						{
							_List_CollisionObject_Block.Add(droppedObject);
							Collision_ObjectList.Items.Add(droppedObject.NAME);
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the Move cursor only for the supported object types; any other data gets None, so
		/// DragDrop is not raised for it.
		/// </summary>
		private void Collision_ObjectList_DragEnter(object sender, DragEventArgs e)
		{
			TreeNode treeNode = null;
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				treeNode = (TreeNode)(e.Data.GetData(typeof(TreeNode)));

				TreenodeTag tag = (TreenodeTag)treeNode.Tag;

				if (tag._Object is CMachine || tag._Object is BlockReference || tag._Object is CPiece 
					|| tag._Object is Accessory || tag._Object is Agv_Path_System || tag._Object is Buffer_Project.Buffer 
					|| tag._Object is Conveyor || tag._Object is DrawLight || tag._Object is PNF_Path_System)
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
				e.Effect = DragDropEffects.None;
		}

		private void Collision_DectectFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
            // Cancelling the close and hiding keeps this instance alive, so the object list and
            // settings remain for the next Show.
            e.Cancel = true;
			Hide();
		}

		private void Btn_Delete_Click(object sender, EventArgs e)
		{
			int selectedCount = Collision_ObjectList.SelectedIndices.Count;

			// Removes selected rows from the highest index down, so each removal leaves the lower
			// indices unchanged. For selections 1 and 3, row 3 is removed first and row 1 is still
			// row 1. Going upward, removing row 1 would shift the intended row 3 to index 2.
			for (int i = 0; i < selectedCount; i++)
			{
				int selectIdx = Collision_ObjectList.SelectedIndices[(selectedCount - 1 - i)];
				Collision_ObjectList.Items.RemoveAt(selectIdx);
				// Must run before RemoveAt, because it reads the entry that is still at selectIdx.
				UpdateRemovedObject(_List_CollisionObject_Block[selectIdx]);
				_List_CollisionObject_Block.RemoveAt(selectIdx);
            }
        }
        /// <summary>
        /// Clears collision state only for a CMachine (on each axis in _AllAxisList) or a CPiece,
        /// and recolors them. Objects of any other type are left untouched.
        /// </summary>
        public void UpdateRemovedObject(Block obj)
        {
			if (obj is CMachine)
			{
				CMachine _obj = (CMachine)obj;

				foreach (CAxis.CAxis i in _obj._AllAxisList)
				{
					i._bCollisioned = false;
					i.SetAxisCollisionColor();
				}
			}
			else if (obj is CPiece)
			{
				CPiece _obj = (CPiece)obj;
				_obj._bCollisioned = false;
				_obj.SetCollisionColor();
			}
		}

		private void Btn_AllObject_Clear_Click(object sender, EventArgs e)
		{
			CLear_AllOBject();
		}

		/// <summary>
		/// Resets every listed object before the list is emptied; clearing
		/// _List_CollisionObject_Block first would leave nothing to reset.
		/// </summary>
		public void CLear_AllOBject()
		{
			Collision_ObjectList.Items.Clear();

			foreach (Block i in _List_CollisionObject_Block)
			{
				UpdateRemovedObject(i);
			}

			_List_CollisionObject_Block.Clear();
        }

		private void comboBox_CheckLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The case numbers follow the combo item order: Box Level1, Box Level2, Exact. An
			// index of -1 or any other value falls back to Box_Level1.
			switch (comboBox_CheckLevel.SelectedIndex)
			{
				case 0:
					_CheckLevel = collisionLevel.Box_Level1;
					break;
				case 1:
					_CheckLevel = collisionLevel.Box_Level2;
					break;
				case 2:
					_CheckLevel = collisionLevel.Exact;
					break;
				default:
					_CheckLevel = collisionLevel.Box_Level1;
					break;
			}
		}

		private void comboBox_CollisionHandle_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is "None" and 1 is "Simulation Off"; any other index, including -1, falls
			// back to None.
			switch (comboBox_CollisionHandle.SelectedIndex)
			{
				case 0:
					_CollisionHandle = collisionHandle.None;
					break;
				case 1:
					_CollisionHandle = collisionHandle.Simulation_Off;
					break;
				default:
					_CollisionHandle = collisionHandle.None;
					break;
			}
		}

		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Collision_DectectFrm));
            this.Collision_ObjectList = new System.Windows.Forms.ListBox();
            this.Btn_Delete = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_AllObject_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.label_CheckLevel = new DevExpress.XtraEditors.LabelControl();
            this.comboBox_CheckLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBox_CollisionHandle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label_Collision_Handle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_CheckLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_CollisionHandle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Collision_ObjectList
            // 
            this.Collision_ObjectList.AllowDrop = true;
            this.Collision_ObjectList.Dock = System.Windows.Forms.DockStyle.Left;
            this.Collision_ObjectList.FormattingEnabled = true;
            this.Collision_ObjectList.ItemHeight = 14;
            this.Collision_ObjectList.Location = new System.Drawing.Point(0, 0);
            this.Collision_ObjectList.Name = "Collision_ObjectList";
            this.Collision_ObjectList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.Collision_ObjectList.Size = new System.Drawing.Size(281, 357);
            this.Collision_ObjectList.TabIndex = 1;
            this.Collision_ObjectList.DragDrop += new System.Windows.Forms.DragEventHandler(this.Collision_ObjectList_DragDrop);
            this.Collision_ObjectList.DragEnter += new System.Windows.Forms.DragEventHandler(this.Collision_ObjectList_DragEnter);
            // 
            // Btn_Delete
            // 
            this.Btn_Delete.Location = new System.Drawing.Point(294, 301);
            this.Btn_Delete.Name = "Btn_Delete";
            this.Btn_Delete.Size = new System.Drawing.Size(75, 23);
            this.Btn_Delete.TabIndex = 2;
            this.Btn_Delete.Text = "삭  제";
            this.Btn_Delete.Click += new System.EventHandler(this.Btn_Delete_Click);
            // 
            // Btn_AllObject_Clear
            // 
            this.Btn_AllObject_Clear.Location = new System.Drawing.Point(294, 330);
            this.Btn_AllObject_Clear.Name = "Btn_AllObject_Clear";
            this.Btn_AllObject_Clear.Size = new System.Drawing.Size(75, 23);
            this.Btn_AllObject_Clear.TabIndex = 3;
            this.Btn_AllObject_Clear.Text = "전체 삭제";
            this.Btn_AllObject_Clear.Click += new System.EventHandler(this.Btn_AllObject_Clear_Click);
            // 
            // label_CheckLevel
            // 
            this.label_CheckLevel.Location = new System.Drawing.Point(287, 12);
            this.label_CheckLevel.Name = "label_CheckLevel";
            this.label_CheckLevel.Size = new System.Drawing.Size(60, 14);
            this.label_CheckLevel.TabIndex = 13;
            this.label_CheckLevel.Text = "Check Level";
            // 
            // comboBox_CheckLevel
            // 
            this.comboBox_CheckLevel.EditValue = "Box Level1";
            this.comboBox_CheckLevel.Location = new System.Drawing.Point(283, 32);
            this.comboBox_CheckLevel.Name = "comboBox_CheckLevel";
            this.comboBox_CheckLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboBox_CheckLevel.Properties.Items.AddRange(new object[] {
            "Box Level1",
            "Box Level2",
            "Exact"});
            this.comboBox_CheckLevel.Size = new System.Drawing.Size(96, 20);
            this.comboBox_CheckLevel.TabIndex = 14;
            this.comboBox_CheckLevel.SelectedIndexChanged += new System.EventHandler(this.comboBox_CheckLevel_SelectedIndexChanged);
            // 
            // comboBox_CollisionHandle
            // 
            this.comboBox_CollisionHandle.EditValue = "None";
            this.comboBox_CollisionHandle.Location = new System.Drawing.Point(283, 95);
            this.comboBox_CollisionHandle.Name = "comboBox_CollisionHandle";
            this.comboBox_CollisionHandle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboBox_CollisionHandle.Properties.Items.AddRange(new object[] {
            "None",
            "Simulation Off"});
            this.comboBox_CollisionHandle.Size = new System.Drawing.Size(96, 20);
            this.comboBox_CollisionHandle.TabIndex = 16;
            this.comboBox_CollisionHandle.SelectedIndexChanged += new System.EventHandler(this.comboBox_CollisionHandle_SelectedIndexChanged);
            // 
            // label_Collision_Handle
            // 
            this.label_Collision_Handle.Location = new System.Drawing.Point(287, 75);
            this.label_Collision_Handle.Name = "label_Collision_Handle";
            this.label_Collision_Handle.Size = new System.Drawing.Size(60, 14);
            this.label_Collision_Handle.TabIndex = 15;
            this.label_Collision_Handle.Text = "Collision Handle";
            // 
            // Collision_DectectFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 357);
            this.Controls.Add(this.comboBox_CollisionHandle);
            this.Controls.Add(this.label_Collision_Handle);
            this.Controls.Add(this.comboBox_CheckLevel);
            this.Controls.Add(this.label_CheckLevel);
            this.Controls.Add(this.Btn_AllObject_Clear);
            this.Controls.Add(this.Btn_Delete);
            this.Controls.Add(this.Collision_ObjectList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Collision_DectectFrm";
            this.Text = "충돌 대상 리스트";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Collision_DectectFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_CheckLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_CollisionHandle.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
