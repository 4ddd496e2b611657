/*
 * Dialog for editing the scout's signing conditions. Each condition is one string
 * "level,position,ability,replacement", built from the three combo boxes and the text box, and the
 * list box holds them. On Load, each combo box selects its first entry and the saved strings from
 * Settings.Default.searchSET are appended to the list box. The context menu removes the selected
 * condition, and 确定 writes the list back to both settings stores before disposing the dialog.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace BasketballHelper
{
	[DesignerGenerated()]
	public class searchF : Form
	{
		internal Button Button1;
		internal Button Button2;
		internal ComboBox ComboBox1;
		internal ComboBox ComboBox2;
		internal ComboBox ComboBox3;
		internal ContextMenuStrip ContextMenuStrip1;
		internal GroupBox GroupBox1;
		internal Label Label1;
		internal Label Label2;
		internal Label Label3;
		internal Label Label4;
		internal Label Label5;
		internal ListBox ListBox1;
		internal TextBox TextBox1;
		internal ToolStripMenuItem 删除此条件ToolStripMenuItem;
		private IContainer components;

		public searchF()
		{
			// Load is raised only when the form is shown, so hooking it before InitializeComponent
			// is fine.
			Load += new EventHandler(search_Load);
			InitializeComponent();
		}

		// Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				// components is released only on an explicit dispose, and base.Dispose always
				// runs.
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(searchF));
			GroupBox1 = new GroupBox();
			ComboBox3 = new ComboBox();
			Label4 = new Label();
			Button2 = new Button();
			TextBox1 = new TextBox();
			ComboBox2 = new ComboBox();
			ComboBox1 = new ComboBox();
			Label3 = new Label();
			Label2 = new Label();
			Label1 = new Label();
			ListBox1 = new ListBox();
			ContextMenuStrip1 = new ContextMenuStrip(components);
			删除此条件ToolStripMenuItem = new ToolStripMenuItem();
			Button1 = new Button();
			Label5 = new Label();
			GroupBox1.SuspendLayout();
			ContextMenuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// GroupBox1
			// 
			GroupBox1.Controls.Add(ComboBox3);
			GroupBox1.Controls.Add(Label4);
			GroupBox1.Controls.Add(Button2);
			GroupBox1.Controls.Add(TextBox1);
			GroupBox1.Controls.Add(ComboBox2);
			GroupBox1.Controls.Add(ComboBox1);
			GroupBox1.Controls.Add(Label3);
			GroupBox1.Controls.Add(Label2);
			GroupBox1.Controls.Add(Label1);
			GroupBox1.Controls.Add(ListBox1);
			GroupBox1.Location = new Point(3, 1);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new Size(320, 134);
			GroupBox1.TabIndex = 0;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "目标球员条件";
			// 
			// ComboBox3
			// 
			ComboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBox3.FormattingEnabled = true;
			ComboBox3.Items.AddRange(new object[] { "不替换", "替换同位置最低能力", "替换全队最低能力" });
			ComboBox3.Location = new Point(56, 76);
			ComboBox3.Name = "ComboBox3";
			ComboBox3.Size = new Size(89, 20);
			ComboBox3.TabIndex = 9;
			// 
			// Label4
			// 
			Label4.AutoSize = true;
			Label4.Location = new Point(15, 79);
			Label4.Name = "Label4";
			Label4.Size = new Size(35, 12);
			Label4.TabIndex = 8;
			Label4.Text = "替换:";
			// 
			// Button2
			// 
			Button2.Location = new Point(17, 102);
			Button2.Name = "Button2";
			Button2.Size = new Size(75, 23);
			Button2.TabIndex = 7;
			Button2.Text = "+增加条件+";
			Button2.UseVisualStyleBackColor = true;
			Button2.Click += new EventHandler(Button2_Click);
			// 
			// TextBox1
			// 
			TextBox1.Location = new Point(56, 54);
			TextBox1.Name = "TextBox1";
			TextBox1.Size = new Size(89, 21);
			TextBox1.TabIndex = 6;
			TextBox1.Text = "0";
			// 
			// ComboBox2
			// 
			ComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBox2.FormattingEnabled = true;
			ComboBox2.Items.AddRange(new object[] { "任意", "控卫", "分卫", "小前", "大前", "中锋" });
			ComboBox2.Location = new Point(56, 35);
			ComboBox2.Name = "ComboBox2";
			ComboBox2.Size = new Size(89, 20);
			ComboBox2.TabIndex = 5;
			// 
			// ComboBox1
			// 
			ComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBox1.FormattingEnabled = true;
			ComboBox1.Items.AddRange(new object[] { "LV1", "LV2", "LV3", "LV4", "LV5", "LV6", "LV7", "LV8", "LV9" });
			ComboBox1.Location = new Point(56, 15);
			ComboBox1.Name = "ComboBox1";
			ComboBox1.Size = new Size(89, 20);
			ComboBox1.TabIndex = 4;
			// 
			// Label3
			// 
			Label3.AutoSize = true;
			Label3.Location = new Point(15, 57);
			Label3.Name = "Label3";
			Label3.Size = new Size(35, 12);
			Label3.TabIndex = 3;
			Label3.Text = "能力:";
			// 
			// Label2
			// 
			Label2.AutoSize = true;
			Label2.Location = new Point(15, 38);
			Label2.Name = "Label2";
			Label2.Size = new Size(35, 12);
			Label2.TabIndex = 2;
			Label2.Text = "位置:";
			// 
			// Label1
			// 
			Label1.AutoSize = true;
			Label1.Location = new Point(15, 18);
			Label1.Name = "Label1";
			Label1.Size = new Size(35, 12);
			Label1.TabIndex = 1;
			Label1.Text = "等级:";
			// 
			// ListBox1
			// 
			ListBox1.ContextMenuStrip = ContextMenuStrip1;
			ListBox1.Dock = DockStyle.Right;
			ListBox1.FormattingEnabled = true;
			ListBox1.ItemHeight = 12;
			ListBox1.Location = new Point(151, 17);
			ListBox1.Name = "ListBox1";
			ListBox1.Size = new Size(166, 112);
			ListBox1.TabIndex = 0;
			// 
			// ContextMenuStrip1
			// 
			ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { 删除此条件ToolStripMenuItem });
			ContextMenuStrip1.Name = "ContextMenuStrip1";
			ContextMenuStrip1.Size = new Size(131, 26);
			// 
			// 删除此条件ToolStripMenuItem
			// 
			删除此条件ToolStripMenuItem.Name = "删除此条件ToolStripMenuItem";
			删除此条件ToolStripMenuItem.Size = new Size(130, 22);
			删除此条件ToolStripMenuItem.Text = "删除此条件";
			删除此条件ToolStripMenuItem.Click += new EventHandler(删除此条件ToolStripMenuItem_Click);
			// 
			// Button1
			// 
			Button1.Location = new Point(261, 141);
			Button1.Name = "Button1";
			Button1.Size = new Size(62, 24);
			Button1.TabIndex = 2;
			Button1.Text = "确定";
			Button1.UseVisualStyleBackColor = true;
			Button1.Click += new EventHandler(Button1_Click);
			// 
			// Label5
			// 
			Label5.AutoSize = true;
			Label5.Location = new Point(4, 148);
			Label5.Name = "Label5";
			Label5.Size = new Size(257, 12);
			Label5.TabIndex = 3;
			Label5.Text = "注意:能力向上兼容,设置为签约目标的最低能力";
			// 
			// searchF
			// 
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(326, 171);
			Controls.Add(Label5);
			Controls.Add(Button1);
			Controls.Add(GroupBox1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "searchF";
			Text = "球探签约目标详细设置";
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			ContextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

        private void Button1_Click(object sender, EventArgs e)
        {
            // A new collection is assigned, since Mono saves a setting only when it is set, not
            // when the collection it holds is changed in place.
            StringCollection conditions = new StringCollection();
            // List order is kept, so saved conditions reload in the same order.
            foreach (object i in ListBox1.Items)
            {
                conditions.Add(Conversions.ToString(i));
            }
            BasketballHelper.Properties.Settings.Default.searchSET = conditions;
            BasketballHelper.Properties.Settings.Default.Save();
            AppSettings.Current.Save();
            // Dispose closes the dialog after both settings stores have been saved.
            this.Dispose();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                // LV3, 控卫, "45", 不替换 gives "LV3,控卫,45,不替换". Non-numeric ability text such as "abc"
                // makes Conversions.ToInteger throw, and nothing is added.
                ListBox1.Items.Add(ComboBox1.SelectedItem + "," + ComboBox2.SelectedItem + "," + Conversions.ToInteger(TextBox1.Text) + "," + ComboBox3.SelectedItem);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox("请输入正常的能力数值", MsgBoxStyle.OkOnly, "提示");
                ProjectData.ClearProjectError();
            }
        }

        private void search_Load(object sender, EventArgs e)
        {
            ComboBox1.SelectedIndex = 0;
            ComboBox2.SelectedIndex = 0;
            ComboBox3.SelectedIndex = 0;

            // searchSET is dereferenced directly, so it must hold a collection, even an empty one,
            // when the form loads.
            StringEnumerator conditions = BasketballHelper.Properties.Settings.Default.searchSET.GetEnumerator();
            while (conditions.MoveNext())
            {
                ListBox1.Items.Add(conditions.Current);
            }
        }

        private void 删除此条件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VB comparison treats Nothing as "", so having no item selected also shows this
            // message.
            if (Operators.ConditionalCompareObjectEqual(ListBox1.SelectedItem, "", false))
            {
                Interaction.MsgBox("请左键选中要删除的项目", MsgBoxStyle.OkOnly, "提示");
                return;
            }
            // Items.Remove deletes the first equal string, so with duplicate conditions the
            // earlier copy goes.
            ListBox1.Items.Remove(ListBox1.SelectedItem);
        }
	}
}
