/*
 * Handles the Create and Cancel buttons of the new-project dialog.
 */
using System;
using System.Windows.Forms;

namespace Blogging_Interface
{
	/// <summary>
	/// Creates a project: its name in ProjectStart.xml, "name.xml" copied from Templateblogger.xml
	/// and an empty "name.txt" for its URL list, all beside the executable.
	/// </summary>
	public class NewProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button bttn_create;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtbox_projectname;
		private System.Windows.Forms.Button button1;

		public NewProject()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.bttn_create = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtbox_projectname = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.bttn_create);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtbox_projectname);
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
			// bttn_create
			// 
			this.bttn_create.Location = new System.Drawing.Point(104, 72);
			this.bttn_create.Name = "bttn_create";
			this.bttn_create.Size = new System.Drawing.Size(64, 24);
			this.bttn_create.TabIndex = 5;
			this.bttn_create.Text = "Create";
			this.bttn_create.Click += new System.EventHandler(this.bttn_create_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Project Name";
			// 
			// txtbox_projectname
			// 
			this.txtbox_projectname.Location = new System.Drawing.Point(104, 32);
			this.txtbox_projectname.Name = "txtbox_projectname";
			this.txtbox_projectname.Size = new System.Drawing.Size(224, 21);
			this.txtbox_projectname.TabIndex = 3;
			this.txtbox_projectname.Text = "";
			// 
			// NewProject
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 133);
			this.Controls.Add(this.groupBox1);
			this.Name = "NewProject";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New  Project";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void bttn_create_Click(object sender, System.EventArgs e)
		{
			// Surrounding spaces are trimmed, so a name of only spaces counts as empty and is
			// refused before any file is touched.
			string name = txtbox_projectname.Text.Trim();
			if (name == "")
			{
				System.Windows.Forms.MessageBox.Show("Enter the project name");
				return;
			}
			System.Xml.XmlDocument oXML = new System.Xml.XmlDocument();
			oXML.Load(System.Windows.Forms.Application.StartupPath + "\\ProjectStart.xml");
			System.Xml.XmlNode oNd = oXML.FirstChild;
			// A second project with the same name is appended again as another entry.
			oNd.AppendChild(oXML.CreateElement("project")).InnerText = name;
			oXML.Save(System.Windows.Forms.Application.StartupPath + "\\ProjectStart.xml");
			// Passing true overwrites an existing name.xml, so the account settings of a project
			// with that name are replaced by the template.
			System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\Templateblogger.xml", System.Windows.Forms.Application.StartupPath + "\\" + name + ".xml", true);
			// Opening a StreamWriter creates the file, or empties an existing one, and closing it
			// at once leaves an empty URL list.
			new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + "\\" + name + ".txt").Close();
			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
