/*
 * Edits posting settings held in one shared XmlDocument, addressing its nodes only by child
 * position under the document's first node. The constructor loads blogger.xml from the application
 * folder into frm_login.docXML. Every handler reads or writes that same static document. The page
 * count, the interval and the message-body choice are written to disk as soon as they change. The
 * ping list is edited only in the list view and reaches the file only when Save is pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace Blogging_Interface
{
	/// <summary>
	/// Account and posting settings form.
	/// </summary>
	public class frm_accountsetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage_accountsetting;
		private System.Windows.Forms.TabPage tabPage_ping;
		private System.Windows.Forms.Label lbl_noofpages;
		private System.Windows.Forms.Label lbl_timeinterval;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radio_description;
		public System.Windows.Forms.RadioButton radio_randomtext;
		private System.Windows.Forms.Label lbl_url;
		private System.Windows.Forms.Label lbl_ping;
		private System.Windows.Forms.TextBox txtbox_url;
		private System.Windows.Forms.Button bttn_submit;
		private System.Windows.Forms.NumericUpDown cmbox_noofpages;
		private System.Windows.Forms.NumericUpDown cmbox_timeinterval;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox cmb_searcheng;
		private System.Windows.Forms.ListView listView_ping;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.RadioButton radio_blogger;
		private System.Windows.Forms.RadioButton radio_wordpress;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frm_accountsetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces whatever document frm_login.docXML held before, so other forms that read
			// that static field see this freshly loaded copy.
			frm_login.docXML = new XmlDocument();
			// With no resolver, external resources that the file references are not fetched while
			// it loads.
			frm_login.docXML.XmlResolver = null;
			frm_login.docXML.Load(Application.StartupPath + "\\blogger.xml");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs on every dispose, including finalizer-path calls where disposing is false.
			frmMain.a_setting=null;
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_accountsetting = new System.Windows.Forms.TabPage();
			this.cmbox_timeinterval = new System.Windows.Forms.NumericUpDown();
			this.cmbox_noofpages = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radio_randomtext = new System.Windows.Forms.RadioButton();
			this.radio_description = new System.Windows.Forms.RadioButton();
			this.lbl_timeinterval = new System.Windows.Forms.Label();
			this.lbl_noofpages = new System.Windows.Forms.Label();
			this.tabPage_ping = new System.Windows.Forms.TabPage();
			this.radio_wordpress = new System.Windows.Forms.RadioButton();
			this.radio_blogger = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.listView_ping = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmb_searcheng = new System.Windows.Forms.ComboBox();
			this.bttn_submit = new System.Windows.Forms.Button();
			this.txtbox_url = new System.Windows.Forms.TextBox();
			this.lbl_ping = new System.Windows.Forms.Label();
			this.lbl_url = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage_accountsetting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbox_timeinterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbox_noofpages)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tabPage_ping.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_accountsetting);
			this.tabControl1.Controls.Add(this.tabPage_ping);
			this.tabControl1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(488, 504);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage_accountsetting
			// 
			this.tabPage_accountsetting.Controls.Add(this.cmbox_timeinterval);
			this.tabPage_accountsetting.Controls.Add(this.cmbox_noofpages);
			this.tabPage_accountsetting.Controls.Add(this.groupBox1);
			this.tabPage_accountsetting.Controls.Add(this.lbl_timeinterval);
			this.tabPage_accountsetting.Controls.Add(this.lbl_noofpages);
			this.tabPage_accountsetting.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabPage_accountsetting.Location = new System.Drawing.Point(4, 23);
			this.tabPage_accountsetting.Name = "tabPage_accountsetting";
			this.tabPage_accountsetting.Size = new System.Drawing.Size(480, 477);
			this.tabPage_accountsetting.TabIndex = 0;
			this.tabPage_accountsetting.Text = "Account Settings";
			this.tabPage_accountsetting.Click += new System.EventHandler(this.tabPage_accountsetting_Click);
			// 
			// cmbox_timeinterval
			// 
			this.cmbox_timeinterval.Location = new System.Drawing.Point(176, 64);
			this.cmbox_timeinterval.Name = "cmbox_timeinterval";
			this.cmbox_timeinterval.Size = new System.Drawing.Size(88, 22);
			this.cmbox_timeinterval.TabIndex = 6;
			this.cmbox_timeinterval.ValueChanged += new System.EventHandler(this.cmbox_timeinterval_ValueChanged);
			// 
			// cmbox_noofpages
			// 
			this.cmbox_noofpages.Location = new System.Drawing.Point(176, 32);
			this.cmbox_noofpages.Name = "cmbox_noofpages";
			this.cmbox_noofpages.Size = new System.Drawing.Size(88, 22);
			this.cmbox_noofpages.TabIndex = 5;
			this.cmbox_noofpages.ValueChanged += new System.EventHandler(this.cmbox_noofpages_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radio_randomtext);
			this.groupBox1.Controls.Add(this.radio_description);
			this.groupBox1.Location = new System.Drawing.Point(64, 112);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 88);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Body Of Message";
			// 
			// radio_randomtext
			// 
			this.radio_randomtext.Location = new System.Drawing.Point(64, 56);
			this.radio_randomtext.Name = "radio_randomtext";
			this.radio_randomtext.Size = new System.Drawing.Size(136, 24);
			this.radio_randomtext.TabIndex = 1;
			this.radio_randomtext.Text = "Random Text";
			this.radio_randomtext.Click += new System.EventHandler(this.radio_randomtext_Click);
			this.radio_randomtext.CheckedChanged += new System.EventHandler(this.radio_randomtext_CheckedChanged);
			// 
			// radio_description
			// 
			this.radio_description.Location = new System.Drawing.Point(64, 24);
			this.radio_description.Name = "radio_description";
			this.radio_description.TabIndex = 0;
			this.radio_description.Text = "Description ";
			this.radio_description.Click += new System.EventHandler(this.radio_description_Click);
			this.radio_description.CheckedChanged += new System.EventHandler(this.radio_description_CheckedChanged);
			// 
			// lbl_timeinterval
			// 
			this.lbl_timeinterval.Location = new System.Drawing.Point(72, 64);
			this.lbl_timeinterval.Name = "lbl_timeinterval";
			this.lbl_timeinterval.Size = new System.Drawing.Size(88, 32);
			this.lbl_timeinterval.TabIndex = 1;
			this.lbl_timeinterval.Text = "Time Interval";
			// 
			// lbl_noofpages
			// 
			this.lbl_noofpages.Location = new System.Drawing.Point(72, 32);
			this.lbl_noofpages.Name = "lbl_noofpages";
			this.lbl_noofpages.Size = new System.Drawing.Size(96, 24);
			this.lbl_noofpages.TabIndex = 0;
			this.lbl_noofpages.Text = "No. Of Pages";
			// 
			// tabPage_ping
			// 
			this.tabPage_ping.Controls.Add(this.radio_wordpress);
			this.tabPage_ping.Controls.Add(this.radio_blogger);
			this.tabPage_ping.Controls.Add(this.button1);
			this.tabPage_ping.Controls.Add(this.listView_ping);
			this.tabPage_ping.Controls.Add(this.cmb_searcheng);
			this.tabPage_ping.Controls.Add(this.bttn_submit);
			this.tabPage_ping.Controls.Add(this.txtbox_url);
			this.tabPage_ping.Controls.Add(this.lbl_ping);
			this.tabPage_ping.Controls.Add(this.lbl_url);
			this.tabPage_ping.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabPage_ping.Location = new System.Drawing.Point(4, 23);
			this.tabPage_ping.Name = "tabPage_ping";
			this.tabPage_ping.Size = new System.Drawing.Size(480, 477);
			this.tabPage_ping.TabIndex = 1;
			this.tabPage_ping.Text = "Posting Settings";
			this.tabPage_ping.Click += new System.EventHandler(this.tabPage_ping_Click);
			// 
			// radio_wordpress
			// 
			this.radio_wordpress.Location = new System.Drawing.Point(192, 16);
			this.radio_wordpress.Name = "radio_wordpress";
			this.radio_wordpress.TabIndex = 9;
			this.radio_wordpress.Text = "WordPress";
			this.radio_wordpress.Click += new System.EventHandler(this.radio_wordpress_Click);
			// 
			// radio_blogger
			// 
			this.radio_blogger.Location = new System.Drawing.Point(16, 16);
			this.radio_blogger.Name = "radio_blogger";
			this.radio_blogger.Size = new System.Drawing.Size(112, 24);
			this.radio_blogger.TabIndex = 8;
			this.radio_blogger.Text = "Blogger.com";
			this.radio_blogger.Click += new System.EventHandler(this.radio_blogger_Click);
			this.radio_blogger.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(280, 136);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 24);
			this.button1.TabIndex = 7;
			this.button1.Text = "Add";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listView_ping
			// 
			this.listView_ping.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeader1});
			this.listView_ping.Location = new System.Drawing.Point(24, 184);
			this.listView_ping.Name = "listView_ping";
			this.listView_ping.Size = new System.Drawing.Size(448, 240);
			this.listView_ping.TabIndex = 6;
			this.listView_ping.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "URL";
			this.columnHeader1.Width = 440;
			// 
			// cmb_searcheng
			// 
			this.cmb_searcheng.Items.AddRange(new object[] {
															   "Yahoo"});
			this.cmb_searcheng.Location = new System.Drawing.Point(144, 136);
			this.cmb_searcheng.Name = "cmb_searcheng";
			this.cmb_searcheng.Size = new System.Drawing.Size(120, 22);
			this.cmb_searcheng.TabIndex = 5;
			this.cmb_searcheng.Text = "Yahoo";
			// 
			// bttn_submit
			// 
			this.bttn_submit.Location = new System.Drawing.Point(304, 440);
			this.bttn_submit.Name = "bttn_submit";
			this.bttn_submit.Size = new System.Drawing.Size(91, 26);
			this.bttn_submit.TabIndex = 4;
			this.bttn_submit.Text = "Save";
			this.bttn_submit.Click += new System.EventHandler(this.bttn_submit_Click);
			// 
			// txtbox_url
			// 
			this.txtbox_url.Location = new System.Drawing.Point(136, 80);
			this.txtbox_url.Name = "txtbox_url";
			this.txtbox_url.Size = new System.Drawing.Size(272, 22);
			this.txtbox_url.TabIndex = 3;
			this.txtbox_url.Text = "";
			// 
			// lbl_ping
			// 
			this.lbl_ping.Location = new System.Drawing.Point(24, 136);
			this.lbl_ping.Name = "lbl_ping";
			this.lbl_ping.Size = new System.Drawing.Size(96, 32);
			this.lbl_ping.TabIndex = 1;
			this.lbl_ping.Text = "Ping To Search Engine";
			// 
			// lbl_url
			// 
			this.lbl_url.Location = new System.Drawing.Point(32, 80);
			this.lbl_url.Name = "lbl_url";
			this.lbl_url.Size = new System.Drawing.Size(88, 24);
			this.lbl_url.TabIndex = 0;
			this.lbl_url.Text = "URL To Ping";
			// 
			// frm_accountsetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 525);
			this.Controls.Add(this.tabControl1);
			this.Name = "frm_accountsetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Account Setting";
			this.Load += new System.EventHandler(this.frm_accountsetting_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage_accountsetting.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbox_timeinterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbox_noofpages)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tabPage_ping.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void tabPage_ping_Click(object sender, System.EventArgs e)
		{
			
		}

		private void frm_accountsetting_Load(object sender, System.EventArgs e)
		{
			// Child 2 holds the page count (its child 0) and the interval (its child 1); child 3
			// holds the body source. A file whose order differs will map the wrong values or
			// throw.
			XmlNode xn=frm_login.docXML.FirstChild;
			XmlNode accountsetting=xn.ChildNodes[2];
			XmlNode numOfpage=accountsetting.ChildNodes[0];
			XmlNode timeinterval=accountsetting.ChildNodes[1];
		
			cmbox_noofpages.Text=numOfpage.InnerText;
			cmbox_timeinterval.Text=timeinterval.InnerText;
			
			XmlNode body_of_msg=xn.ChildNodes[3];
			// Only the exact text "description" picks Description; any other value, including
			// empty, picks Random Text. Setting Checked does not raise Click, so this does not
			// save the file again.
			if (body_of_msg.InnerText=="description")
				radio_description.Checked=true;
			else
				radio_randomtext.Checked=true;
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuilt on every tab switch, so entries that were added but not saved are discarded.
			listView_ping.Items.Clear();
			XmlNode xn=frm_login.docXML.FirstChild;
			XmlNode wordpress,blog;
			XmlNode wordpresschild=xn.ChildNodes[6];
			wordpress=xn.ChildNodes[5];
			blog=xn.ChildNodes[7];
			// Child 7 is the platform flag; the exact text "true" selects the Blogger.com list,
			// which is stored in child 5 despite the variable name. Anything else selects child 6.
			if (blog.InnerText=="true")
				
			{
				radio_blogger.Checked=true;
				for (int i=0;i<=wordpress.ChildNodes.Count-1;i++)
				{
					listView_ping.Items.Add(wordpress.ChildNodes[i].InnerText);
				}
			}
			else
			{
				radio_wordpress.Checked=true;
				for (int i=0;i<=wordpresschild.ChildNodes.Count-1;i++)
				{
					listView_ping.Items.Add(wordpresschild.ChildNodes[i].InnerText);
				}
			}
		}

		private void radio_randomtext_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

		private void tabPage_accountsetting_Click(object sender, System.EventArgs e)
		{
		
		
		}

		private void radio_description_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void radio_randomtext_Click(object sender, System.EventArgs e)
		{
			radio_value("randomtext");
		}

		/// <summary>
		/// Stores the given word in child 3 and writes the whole document to disk at once. The
		/// Click handlers pass exactly the words the Load handler compares against.
		/// </summary>
		private void radio_value(string radio_text)
		{   XmlNode xn=frm_login.docXML.FirstChild;
			XmlNode body_of_msg=xn.ChildNodes[3];
			body_of_msg.InnerText=radio_text;
			frm_login.docXML.Save(Application.StartupPath + "\\blogger.xml");
		}

		private void radio_description_Click(object sender, System.EventArgs e)
		{
			radio_value("description");
		}

		private void cmbox_noofpages_ValueChanged(object sender, System.EventArgs e)
		{
		   XmlNode xn=frm_login.docXML.FirstChild;
		   XmlNode accountsetting=xn.ChildNodes[2];
		   XmlNode numOfpage=accountsetting.ChildNodes[0];
		   // Value is a decimal, so a value of 5 is stored as "5".
		   numOfpage.InnerText=cmbox_noofpages.Value.ToString();
			// Saves on every single step of the control, not only when the form closes.
			frm_login.docXML.Save(Application.StartupPath + "\\blogger.xml");

		}

		private void cmbox_timeinterval_ValueChanged(object sender, System.EventArgs e)
		{
			XmlNode xn=frm_login.docXML.FirstChild;
			XmlNode accountsetting=xn.ChildNodes[2];
			XmlNode timeinterval=accountsetting.ChildNodes[1];
			timeinterval.InnerText=cmbox_timeinterval.Value.ToString();
			frm_login.docXML.Save(Application.StartupPath + "\\blogger.xml");

		}

		private void bttn_submit_Click(object sender, System.EventArgs e)
		{
			writeToxml();


		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// An entry is added only when the combo text is exactly "Yahoo"; the typed URL is
			// appended unencoded. The list is not saved until Save is pressed.
			if (cmb_searcheng.Text=="Yahoo")
				listView_ping.Items.Add("http://api.my.yahoo.com/rss/ping?u="+txtbox_url.Text);
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void radio_blogger_Click(object sender, System.EventArgs e)
		{
			// Clicking reloads the list from the stored Blogger entries and drops any unsaved
			// additions.
			listView_ping.Items.Clear();
			XmlNode xn=frm_login.docXML.FirstChild;
			XmlNode wordpress;
			wordpress=xn.ChildNodes[5];
		    radio_blogger.Checked=true;
			for (int i=0;i<=wordpress.ChildNodes.Count-1;i++)
				{
					listView_ping.Items.Add(wordpress.ChildNodes[i].InnerText);
				
			}
		}
		private void writeToxml()
		{

			// The checked radio decides both the flag value and which of the two stored lists the
			// current list view replaces. The other list is left untouched.
			if (radio_blogger.Checked)
			{ 
				XmlNode xn=frm_login.docXML.FirstChild;
				XmlNode wordpress,blog;
				wordpress=xn.ChildNodes[5];
				blog=xn.ChildNodes[7];
			

				blog.InnerText="true";
				// RemoveAll also strips the element's attributes, not only its children. An empty
				// list view leaves an empty element.
				wordpress.RemoveAll();
				for (int i=0;i<=listView_ping.Items.Count-1;i++)
				{
					XmlNode wordpresschild=frm_login.docXML.CreateNode(XmlNodeType.Element, "blogger_ping_child", "");
					wordpress.AppendChild(wordpresschild);
					// Each row's text becomes one new child in list order, so saving and then
					// reloading keeps the same order.
					wordpresschild.InnerText=listView_ping.Items[i].Text;
				}
				frm_login.docXML.Save(Application.StartupPath + "\\blogger.xml");
			}
			else
			{
				XmlNode xn=frm_login.docXML.FirstChild;
				XmlNode wordpresschild=xn.ChildNodes[6];
				XmlNode blog=xn.ChildNodes[7];
			

				blog.InnerText="false";
				wordpresschild.RemoveAll();
				for (int i=0;i<=listView_ping.Items.Count-1;i++)
				{
					XmlNode wordpress=frm_login.docXML.CreateNode(XmlNodeType.Element, "wordpress_ping_child", "");
					wordpresschild.AppendChild(wordpress);
					wordpress.InnerText=listView_ping.Items[i].Text;
				}
				frm_login.docXML.Save(Application.StartupPath + "\\blogger.xml");
			}
		}

		private void radio_wordpress_Click(object sender, System.EventArgs e)
		{
			// Mirrors the Blogger click, but reads child 6.
			listView_ping.Items.Clear();
			XmlNode xn=frm_login.docXML.FirstChild;
			XmlNode wordpress;
			wordpress=xn.ChildNodes[6];
		    radio_wordpress.Checked=true;
			for (int i=0;i<=wordpress.ChildNodes.Count-1;i++)
			{
				listView_ping.Items.Add(wordpress.ChildNodes[i].InnerText);
				
			}
		}
	}
}
