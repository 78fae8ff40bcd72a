/*
 * Lists the names from ProjectStart.xml. When Open is pressed, it checks that the project's .xml
 * file exists and that its name isn't already among the open projects, then records the name and
 * shows the project window inside the main window.
 */
using System;
using System.Windows.Forms;

namespace Blogging_Interface
{
	/// <summary>
	/// Opens a project of ProjectStart.xml in its "Blog and Ping" window (urlrecord), which reads
	/// the name from flg_openproject. A project already in frmMain.link_openproject is not opened again.
	/// </summary>
	public class OpenProject : System.Windows.Forms.Form
	{
		public static string flg_openproject;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button bttn_open;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmb_openpro;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		public OpenProject()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			// Clearing frmMain.openpro makes the next Open Project menu click build a fresh form
			// instead of reusing this disposed one.
			frmMain.openpro=null;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.bttn_open = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cmb_openpro = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.bttn_open);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cmb_openpro);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 112);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(176, 72);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(64, 24);
			this.button1.TabIndex = 6;
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// bttn_open
			// 
			this.bttn_open.Location = new System.Drawing.Point(104, 72);
			this.bttn_open.Name = "bttn_open";
			this.bttn_open.Size = new System.Drawing.Size(64, 24);
			this.bttn_open.TabIndex = 5;
			this.bttn_open.Text = "Open";
			this.bttn_open.Click += new System.EventHandler(this.bttn_open_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Project Name";
			// 
			// cmb_openpro
			// 
			this.cmb_openpro.Location = new System.Drawing.Point(104, 32);
			this.cmb_openpro.Name = "cmb_openpro";
			this.cmb_openpro.Size = new System.Drawing.Size(224, 21);
			this.cmb_openpro.TabIndex = 3;
			this.cmb_openpro.Text = "Select the project";
			// 
			// OpenProject
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 133);
			this.Controls.Add(this.groupBox1);
			this.Name = "OpenProject";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open  Project";
			this.Load += new System.EventHandler(this.OpenProject_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void OpenProject_Load(object sender, System.EventArgs e)
		{
			System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
			xmldoc.Load(System.Windows.Forms.Application.StartupPath + "\\ProjectStart.xml");
			System.Xml.XmlNode pdetails = xmldoc.FirstChild;
			for (int cnt = 0; cnt < pdetails.ChildNodes.Count; cnt++)
			{
				cmb_openpro.Items.Add(pdetails.ChildNodes[cnt].InnerText);
			}
		}

		private void bttn_open_Click(object sender, System.EventArgs e)
		{
			System.IO.FileInfo xmlfile = new System.IO.FileInfo(System.Windows.Forms.Application.StartupPath + "\\" + cmb_openpro.Text + ".xml");
			if (xmlfile.Exists == false)
				System.Windows.Forms.MessageBox.Show("File not present");
			else if (frmMain.link_openproject.Contains(cmb_openpro.Text))
				System.Windows.Forms.MessageBox.Show("Project already open");
			else
			{
				flg_openproject = cmb_openpro.Text;
				frmMain.link_openproject.Add(flg_openproject);
				urlrecord frmurl = new urlrecord();
				// Taking this form's MdiParent puts the project window into the same main window;
				// this dialog then closes.
				frmurl.MdiParent = this.MdiParent;
				frmurl.Show();
				this.Close();
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
