/*
 * Edits one project's posting settings and its ping address list, reading and writing XML by fixed
 * child positions under the root element. On load, the project combo is filled from
 * ProjectStart.xml and the first tab is seeded from Templateblogger.xml. Choosing a project
 * reloads those fields from "<project>.xml" beside the executable. Entering the second tab fills
 * the ping list, which is written back under the blogger node or the other system's node. The Save
 * and "Save and Close" buttons share the static flgClose, which each button sets just before
 * calling the shared save method, so that method knows whether to close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Net;

namespace Blogging_Interface
{
	/// <summary>
	/// Summary description for frm_accountsetting.
	/// </summary>
	public class frm_accountsetting : System.Windows.Forms.Form
	{

		WebClient client = new WebClient ( );
		private System.Net.CookieCollection Cookies= new CookieCollection();
		private System.Net.CookieContainer cookieContainer = new CookieContainer();
		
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
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button bttn_delete;
		public System.Windows.Forms.RadioButton radio_uniquetags;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox checkBox_proxy;
		private System.Windows.Forms.TextBox txtbox_proxy;
		private System.Windows.Forms.Button bttn_save;
		private System.Windows.Forms.TextBox txtbox_Pport;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtbox_uniquetag;
		private System.Windows.Forms.ComboBox cmb_pagesetting;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblPrjName;
		
		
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
			// Runs outside the disposing check, so frmMain.a_setting is cleared on every dispose
			// path.
			frmMain.a_setting = null;
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frm_accountsetting));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_accountsetting = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.cmb_pagesetting = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtbox_Pport = new System.Windows.Forms.TextBox();
			this.txtbox_proxy = new System.Windows.Forms.TextBox();
			this.checkBox_proxy = new System.Windows.Forms.CheckBox();
			this.cmbox_timeinterval = new System.Windows.Forms.NumericUpDown();
			this.cmbox_noofpages = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtbox_uniquetag = new System.Windows.Forms.TextBox();
			this.radio_uniquetags = new System.Windows.Forms.RadioButton();
			this.radio_randomtext = new System.Windows.Forms.RadioButton();
			this.radio_description = new System.Windows.Forms.RadioButton();
			this.lbl_timeinterval = new System.Windows.Forms.Label();
			this.lbl_noofpages = new System.Windows.Forms.Label();
			this.bttn_save = new System.Windows.Forms.Button();
			this.tabPage_ping = new System.Windows.Forms.TabPage();
			this.bttn_delete = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.listView_ping = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmb_searcheng = new System.Windows.Forms.ComboBox();
			this.bttn_submit = new System.Windows.Forms.Button();
			this.txtbox_url = new System.Windows.Forms.TextBox();
			this.lbl_ping = new System.Windows.Forms.Label();
			this.lbl_url = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.lblPrjName = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage_accountsetting.SuspendLayout();
			this.groupBox2.SuspendLayout();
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
			this.tabControl1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(608, 504);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage_accountsetting
			// 
			this.tabPage_accountsetting.Controls.Add(this.button3);
			this.tabPage_accountsetting.Controls.Add(this.label3);
			this.tabPage_accountsetting.Controls.Add(this.cmb_pagesetting);
			this.tabPage_accountsetting.Controls.Add(this.groupBox2);
			this.tabPage_accountsetting.Controls.Add(this.cmbox_timeinterval);
			this.tabPage_accountsetting.Controls.Add(this.cmbox_noofpages);
			this.tabPage_accountsetting.Controls.Add(this.groupBox1);
			this.tabPage_accountsetting.Controls.Add(this.lbl_timeinterval);
			this.tabPage_accountsetting.Controls.Add(this.lbl_noofpages);
			this.tabPage_accountsetting.Controls.Add(this.bttn_save);
			this.tabPage_accountsetting.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.tabPage_accountsetting.Location = new System.Drawing.Point(4, 23);
			this.tabPage_accountsetting.Name = "tabPage_accountsetting";
			this.tabPage_accountsetting.Size = new System.Drawing.Size(600, 477);
			this.tabPage_accountsetting.TabIndex = 0;
			this.tabPage_accountsetting.Text = "Page Settings";
			this.tabPage_accountsetting.Click += new System.EventHandler(this.tabPage_accountsetting_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(48, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Open Project";
			// 
			// cmb_pagesetting
			// 
			this.cmb_pagesetting.Location = new System.Drawing.Point(152, 13);
			this.cmb_pagesetting.MaxDropDownItems = 100;
			this.cmb_pagesetting.Name = "cmb_pagesetting";
			this.cmb_pagesetting.Size = new System.Drawing.Size(168, 22);
			this.cmb_pagesetting.TabIndex = 4;
			this.cmb_pagesetting.Text = "Select the Project";
			this.cmb_pagesetting.SelectedIndexChanged += new System.EventHandler(this.cmb_pagesetting_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtbox_Pport);
			this.groupBox2.Controls.Add(this.txtbox_proxy);
			this.groupBox2.Controls.Add(this.checkBox_proxy);
			this.groupBox2.Location = new System.Drawing.Point(40, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(432, 136);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Proxy Setting";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 24);
			this.label2.TabIndex = 6;
			this.label2.Text = "Port";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(64, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "Proxy Address";
			// 
			// txtbox_Pport
			// 
			this.txtbox_Pport.Location = new System.Drawing.Point(192, 80);
			this.txtbox_Pport.Name = "txtbox_Pport";
			this.txtbox_Pport.Size = new System.Drawing.Size(176, 22);
			this.txtbox_Pport.TabIndex = 2;
			this.txtbox_Pport.Text = "";
			// 
			// txtbox_proxy
			// 
			this.txtbox_proxy.Location = new System.Drawing.Point(192, 48);
			this.txtbox_proxy.Name = "txtbox_proxy";
			this.txtbox_proxy.Size = new System.Drawing.Size(176, 22);
			this.txtbox_proxy.TabIndex = 1;
			this.txtbox_proxy.Text = "";
			// 
			// checkBox_proxy
			// 
			this.checkBox_proxy.Location = new System.Drawing.Point(64, 24);
			this.checkBox_proxy.Name = "checkBox_proxy";
			this.checkBox_proxy.TabIndex = 0;
			this.checkBox_proxy.Text = "Using Proxy";
			// 
			// cmbox_timeinterval
			// 
			this.cmbox_timeinterval.Location = new System.Drawing.Point(152, 80);
			this.cmbox_timeinterval.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.cmbox_timeinterval.Name = "cmbox_timeinterval";
			this.cmbox_timeinterval.Size = new System.Drawing.Size(88, 22);
			this.cmbox_timeinterval.TabIndex = 1;
			this.cmbox_timeinterval.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			// 
			// cmbox_noofpages
			// 
			this.cmbox_noofpages.Location = new System.Drawing.Point(152, 48);
			this.cmbox_noofpages.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.cmbox_noofpages.Name = "cmbox_noofpages";
			this.cmbox_noofpages.Size = new System.Drawing.Size(88, 22);
			this.cmbox_noofpages.TabIndex = 0;
			this.cmbox_noofpages.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtbox_uniquetag);
			this.groupBox1.Controls.Add(this.radio_uniquetags);
			this.groupBox1.Controls.Add(this.radio_randomtext);
			this.groupBox1.Controls.Add(this.radio_description);
			this.groupBox1.Location = new System.Drawing.Point(40, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 120);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Body Of Message";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// txtbox_uniquetag
			// 
			this.txtbox_uniquetag.Location = new System.Drawing.Point(192, 88);
			this.txtbox_uniquetag.Name = "txtbox_uniquetag";
			this.txtbox_uniquetag.Size = new System.Drawing.Size(152, 22);
			this.txtbox_uniquetag.TabIndex = 6;
			this.txtbox_uniquetag.Text = "";
			// 
			// radio_uniquetags
			// 
			this.radio_uniquetags.Location = new System.Drawing.Point(64, 88);
			this.radio_uniquetags.Name = "radio_uniquetags";
			this.radio_uniquetags.Size = new System.Drawing.Size(128, 24);
			this.radio_uniquetags.TabIndex = 5;
			this.radio_uniquetags.Text = "Unique Tags";
			this.radio_uniquetags.CheckedChanged += new System.EventHandler(this.radio_uniquetags_CheckedChanged);
			// 
			// radio_randomtext
			// 
			this.radio_randomtext.Location = new System.Drawing.Point(64, 56);
			this.radio_randomtext.Name = "radio_randomtext";
			this.radio_randomtext.Size = new System.Drawing.Size(136, 24);
			this.radio_randomtext.TabIndex = 4;
			this.radio_randomtext.Text = "Random Text";
			this.radio_randomtext.CheckedChanged += new System.EventHandler(this.radio_randomtext_CheckedChanged);
			// 
			// radio_description
			// 
			this.radio_description.Checked = true;
			this.radio_description.Location = new System.Drawing.Point(64, 24);
			this.radio_description.Name = "radio_description";
			this.radio_description.TabIndex = 3;
			this.radio_description.TabStop = true;
			this.radio_description.Text = "Description ";
			this.radio_description.CheckedChanged += new System.EventHandler(this.radio_description_CheckedChanged);
			// 
			// lbl_timeinterval
			// 
			this.lbl_timeinterval.Location = new System.Drawing.Point(48, 80);
			this.lbl_timeinterval.Name = "lbl_timeinterval";
			this.lbl_timeinterval.Size = new System.Drawing.Size(88, 32);
			this.lbl_timeinterval.TabIndex = 1;
			this.lbl_timeinterval.Text = "Time Interval";
			// 
			// lbl_noofpages
			// 
			this.lbl_noofpages.Location = new System.Drawing.Point(48, 48);
			this.lbl_noofpages.Name = "lbl_noofpages";
			this.lbl_noofpages.Size = new System.Drawing.Size(96, 24);
			this.lbl_noofpages.TabIndex = 0;
			this.lbl_noofpages.Text = "No. Of Pages";
			// 
			// bttn_save
			// 
			this.bttn_save.Location = new System.Drawing.Point(232, 424);
			this.bttn_save.Name = "bttn_save";
			this.bttn_save.Size = new System.Drawing.Size(64, 24);
			this.bttn_save.TabIndex = 4;
			this.bttn_save.Text = "Save";
			this.bttn_save.Click += new System.EventHandler(this.bttn_save_Click);
			// 
			// tabPage_ping
			// 
			this.tabPage_ping.Controls.Add(this.lblPrjName);
			this.tabPage_ping.Controls.Add(this.label4);
			this.tabPage_ping.Controls.Add(this.button4);
			this.tabPage_ping.Controls.Add(this.bttn_delete);
			this.tabPage_ping.Controls.Add(this.button2);
			this.tabPage_ping.Controls.Add(this.button1);
			this.tabPage_ping.Controls.Add(this.listView_ping);
			this.tabPage_ping.Controls.Add(this.cmb_searcheng);
			this.tabPage_ping.Controls.Add(this.bttn_submit);
			this.tabPage_ping.Controls.Add(this.txtbox_url);
			this.tabPage_ping.Controls.Add(this.lbl_ping);
			this.tabPage_ping.Controls.Add(this.lbl_url);
			this.tabPage_ping.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.tabPage_ping.Location = new System.Drawing.Point(4, 23);
			this.tabPage_ping.Name = "tabPage_ping";
			this.tabPage_ping.Size = new System.Drawing.Size(600, 477);
			this.tabPage_ping.TabIndex = 1;
			this.tabPage_ping.Text = "Posting Settings";
			this.tabPage_ping.Click += new System.EventHandler(this.tabPage_ping_Click);
			// 
			// bttn_delete
			// 
			this.bttn_delete.Location = new System.Drawing.Point(200, 440);
			this.bttn_delete.Name = "bttn_delete";
			this.bttn_delete.Size = new System.Drawing.Size(88, 24);
			this.bttn_delete.TabIndex = 10;
			this.bttn_delete.Text = "Delete";
			this.bttn_delete.Click += new System.EventHandler(this.bttn_delete_Click);
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(344, 16);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 32);
			this.button2.TabIndex = 10;
			this.button2.Text = "button2";
			this.button2.Visible = false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(416, 104);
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
			this.listView_ping.Size = new System.Drawing.Size(568, 240);
			this.listView_ping.TabIndex = 8;
			this.listView_ping.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "URL";
			this.columnHeader1.Width = 563;
			// 
			// cmb_searcheng
			// 
			this.cmb_searcheng.Items.AddRange(new object[] {
															   "Yahoo"});
			this.cmb_searcheng.Location = new System.Drawing.Point(136, 56);
			this.cmb_searcheng.Name = "cmb_searcheng";
			this.cmb_searcheng.Size = new System.Drawing.Size(144, 22);
			this.cmb_searcheng.TabIndex = 5;
			this.cmb_searcheng.Text = "Yahoo";
			this.cmb_searcheng.Click += new System.EventHandler(this.cmb_searcheng_Click);
			this.cmb_searcheng.SelectedIndexChanged += new System.EventHandler(this.cmb_searcheng_SelectedIndexChanged);
			// 
			// bttn_submit
			// 
			this.bttn_submit.Location = new System.Drawing.Point(296, 440);
			this.bttn_submit.Name = "bttn_submit";
			this.bttn_submit.Size = new System.Drawing.Size(88, 24);
			this.bttn_submit.TabIndex = 9;
			this.bttn_submit.Text = "Save";
			this.bttn_submit.Click += new System.EventHandler(this.bttn_submit_Click);
			// 
			// txtbox_url
			// 
			this.txtbox_url.Location = new System.Drawing.Point(136, 104);
			this.txtbox_url.Name = "txtbox_url";
			this.txtbox_url.Size = new System.Drawing.Size(272, 22);
			this.txtbox_url.TabIndex = 5;
			this.txtbox_url.Text = "";
			// 
			// lbl_ping
			// 
			this.lbl_ping.Location = new System.Drawing.Point(32, 56);
			this.lbl_ping.Name = "lbl_ping";
			this.lbl_ping.Size = new System.Drawing.Size(96, 32);
			this.lbl_ping.TabIndex = 1;
			this.lbl_ping.Text = "Ping To Search Engine";
			// 
			// lbl_url
			// 
			this.lbl_url.Location = new System.Drawing.Point(32, 104);
			this.lbl_url.Name = "lbl_url";
			this.lbl_url.Size = new System.Drawing.Size(88, 24);
			this.lbl_url.TabIndex = 0;
			this.lbl_url.Text = "URL To Ping";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(304, 424);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(112, 24);
			this.button3.TabIndex = 15;
			this.button3.Text = "Save and Close";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(392, 440);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(112, 24);
			this.button4.TabIndex = 11;
			this.button4.Text = "Save and Close";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(32, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 24);
			this.label4.TabIndex = 12;
			this.label4.Text = "Project Name :";
			// 
			// lblPrjName
			// 
			this.lblPrjName.Location = new System.Drawing.Point(136, 16);
			this.lblPrjName.Name = "lblPrjName";
			this.lblPrjName.Size = new System.Drawing.Size(176, 24);
			this.lblPrjName.TabIndex = 13;
			// 
			// frm_accountsetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 525);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frm_accountsetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Page Settings";
			this.Load += new System.EventHandler(this.frm_accountsetting_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage_accountsetting.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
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
			// Fills the project list first; until a project is chosen, the fields below show the
			// template file's values, not any project's.
			cmb_value();
			//account settings
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.Load(Application.StartupPath + "\\"+"Templateblogger.xml");
			XmlNode blogsystem=xmldoc.FirstChild;
						
			// Root child positions used throughout: 2 holds page count (0) and interval (1), 3
			// body type, 8 proxy (0 flag, 1 address, 2 port), 9 unique tags. Any extra child node
			// placed before these would shift every index.
			XmlNode accountsetting=blogsystem.ChildNodes[2];
			XmlNode noofpage=accountsetting.ChildNodes[0];
			XmlNode timeinterval=accountsetting.ChildNodes[1];
			cmbox_noofpages.Text =noofpage.InnerText;
			cmbox_timeinterval.Text =timeinterval.InnerText;

			XmlNode body=blogsystem.ChildNodes[3];
			
			XmlNode proxy=blogsystem.ChildNodes[8];	
			XmlNode chk=proxy.ChildNodes[0];
			XmlNode address=proxy.ChildNodes[1];
			XmlNode port=proxy.ChildNodes[2];

			XmlNode uniquetags=blogsystem.ChildNodes[9];

			// Any text other than the two known strings selects unique tags, which matches the
			// "uniquetag" value that proxySetting_save writes.
			if(body.InnerText=="randomtext")
				radio_randomtext.Checked=true;
			else if(body.InnerText=="description")
				radio_description.Checked =true;
			else
				radio_uniquetags.Checked =true;

			// The flag, address and port carry their data in a "Value" attribute rather than inner
			// text, so that attribute must exist.
			if(chk.Attributes["Value"].Value=="check")
				checkBox_proxy.Checked =true;

			txtbox_proxy.Text =address.Attributes["Value"].Value;
			txtbox_Pport.Text=port.Attributes["Value"].Value;

			txtbox_uniquetag.Text=uniquetags.InnerText;
			
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only entering the ping tab loads anything; switching back to the first tab does
			// nothing.
			if(this.tabControl1.SelectedTab.Name=="tabPage_ping")
			{
			
				// The combo's placeholder text, or a name with no project file, is what marks "no
				// project chosen".
				if(cmb_pagesetting.Text=="Select the Project" || !System.IO.File.Exists(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml"))
				{
					MessageBox.Show("Select the project first");
				}
				else
				{
					this.lblPrjName.Text=cmb_pagesetting.Text;
					XmlDocument xmldoc=new XmlDocument();
					xmldoc.Load(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");
					// Clearing first makes repeated tab visits reload the list instead of
					// appending to it.
					listView_ping.Items.Clear();

					XmlNode blogsystem=xmldoc.FirstChild;
					XmlNode blogger_ping,systemname,flg;

					

					// Further positions: 4 system name, 5 blogger ping list, 6 other system's ping
					// list, 7 flag.
					XmlNode wordpress=blogsystem.ChildNodes[6];
					
					blogger_ping=blogsystem.ChildNodes[5];
					
					flg=blogsystem.ChildNodes[7];

					systemname=blogsystem.ChildNodes[4];

					flg.InnerText="true";
					if(systemname.InnerText=="blogger")
					{
						int flgvalue=0;
						// Scans the engine combo so the second engine is added only once, however
						// many times the tab is entered, and only for blogger projects.
						for(int cnt=0;cnt<cmb_searcheng.Items.Count;cnt++)
						{
							if(cmb_searcheng.Items[cnt].ToString()=="Pingomatic")
							{
								flgvalue=1;
								break;
							}
						}

						if(flgvalue==0)
							cmb_searcheng.Items.Add("Pingomatic");

					
						for(int cnt=0;cnt<=blogger_ping.ChildNodes.Count -1;cnt++)
						{
							// Empty child elements are skipped, so they never appear as blank
							// rows.
							if(blogger_ping.ChildNodes[cnt].InnerText!="")
								listView_ping.Items.Add(blogger_ping.ChildNodes[cnt].InnerText);
						}
					}
					else
					{
						for(int cnt=0;cnt<=wordpress.ChildNodes.Count -1;cnt++)
						{
							if(wordpress.ChildNodes[cnt].InnerText!="")
								listView_ping.Items.Add(wordpress.ChildNodes[cnt].InnerText); 
						}

					}
					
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

		

		private void bttn_submit_Click(object sender, System.EventArgs e)
		{
			// Reset so this save leaves the form open even after an earlier "Save and Close"
			// attempt left flgClose at 1.
			flgClose=0;
			writeToxml();			 
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			string urlstring;
			// Add needs a bare prefix row at the end, which choosing an engine appends. Add
			// replaces that row with the prefix plus txtbox_url. Example: the list ends with
			// prefix P, the user types "myblog" and clicks Add, and the row becomes P + "myblog".
			// A completed address at the end is kept, and the user is asked to choose an engine.
			if(listView_ping.Items.Count>0 && listView_ping.Items[listView_ping.Items.Count-1].Text.EndsWith("?u="))
			{
				if(cmb_searcheng.Text=="Yahoo")
				{
					urlstring="http://api.my.yahoo.com/rss/ping?u=";
					// Remove-then-add keeps the row count unchanged.
					listView_ping.Items[listView_ping.Items.Count-1].Remove();
					listView_ping.Items.Add(urlstring +txtbox_url.Text );
				}
				else
				{
					listView_ping.Items[listView_ping.Items.Count-1].Remove();
					urlstring="http://rpc.pingomatic.com/ping?u=";
					listView_ping.Items.Add(urlstring +txtbox_url.Text );
				}
			}
				else
			{
				MessageBox.Show("Select any search engine to Ping first.");	
				
			}
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Rewrites the selected project's ping list. The node for the project's system type is
		/// emptied and refilled with one child per list row, in list order. The file is then saved,
		/// and the form closes only if flgClose is 1.
		/// </summary>
		private  void writeToxml()
		{
			if(cmb_pagesetting.Text =="Select the Project" || !System.IO.File.Exists(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml"))
			{
				MessageBox.Show("Select the project first");
			}
			else
			{
				XmlDocument xmldoc=new XmlDocument();
				xmldoc.Load(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");

				XmlNode blogsystem=xmldoc.FirstChild;
				XmlNode blogger_ping,systemname,flg;
				systemname=blogsystem.ChildNodes[4];
				if(systemname.InnerText=="blogger")
				{
					blogger_ping=blogsystem.ChildNodes[5];
					flg=blogsystem.ChildNodes[7];
					flg.InnerText="true";
					// RemoveAll drops the node's children and attributes, so rows deleted from the
					// list also disappear from the file; an empty list leaves an empty element.
					blogger_ping.RemoveAll();
					for(int cnt=0;cnt<=listView_ping.Items.Count-1;cnt++)
					{
						// The loader reads children by position, not by name, so the element name
						// here only has to differ between the two lists.
						XmlNode child=xmldoc.CreateNode(XmlNodeType.Element,"blogger_ping_child","");
						blogger_ping.AppendChild(child);
						child.InnerText=listView_ping.Items[cnt].Text;
						
					}

					xmldoc.Save(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");
					if(flgClose==1)
						this.Close();
				}
				else
				{
					XmlNode wordpress=blogsystem.ChildNodes[6];
					flg=blogsystem.ChildNodes[7];
					flg.InnerText="false";
					wordpress.RemoveAll();
					for(int cnt=0;cnt<=listView_ping.Items.Count-1;cnt++)
					{
						XmlNode child=xmldoc.CreateNode(XmlNodeType.Element,"wordpress_ping_child","");
						wordpress.AppendChild(child);
						child.InnerText=listView_ping.Items[cnt].Text;
					}

					xmldoc.Save(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");
					if(flgClose==1)
						this.Close();
				

				}
				
			}
			
		}
		
		private void radio_wordpress_Click(object sender, System.EventArgs e)
		{
		
		}

		private void bttn_select_Click(object sender, System.EventArgs e)
		{
			
		}

		private void bttn_delete_Click(object sender, System.EventArgs e)
		{
			// The count is captured before the loop, and SelectedItems[0] is removed each time
			// because each removal shrinks the selection. Example: with 3 items selected, nooflist
			// is 2 and the loop runs 3 times.
			int nooflist=listView_ping.SelectedItems.Count -1;
			for(int cnt=0;cnt<=nooflist;cnt++)
				listView_ping.SelectedItems[0].Remove();
		}

		/// <summary>
		/// Each selection change appends a bare prefix row for button1 to complete. Any text other
		/// than the first engine's name gets the second prefix.
		/// </summary>
		private void cmb_searcheng_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cmb_searcheng.Text =="Yahoo")
				listView_ping.Items.Add("http://api.my.yahoo.com/rss/ping?u="); 
			else
				listView_ping.Items.Add("http://rpc.pingomatic.com/ping?u=");
		}

		private void cmb_searcheng_Click(object sender, System.EventArgs e)
		{
			
		}

		private void radio_wordpress_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void radio_uniquetags_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void bttn_save_Click(object sender, System.EventArgs e)
		{
			flgClose=0;
			proxySetting_save();
		}
		
		/// <summary>
		/// Loads the selected project file and overwrites page count, interval, body type, proxy
		/// flag, address and port, and unique tags, then saves. The page count and the interval are
		/// written as their boxes show them.
		/// </summary>
		private void proxySetting_save()
		{
			if(cmb_pagesetting.Text =="Select the Project" || !System.IO.File.Exists(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml"))
			{
				MessageBox.Show("Select the project first");
			}
			else
			{
				XmlDocument xmldoc=new XmlDocument();
				xmldoc.Load(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");

				XmlNode blogsystem=xmldoc.FirstChild;
			
				XmlNode proxy=blogsystem.ChildNodes[8];	
				XmlNode chk=proxy.ChildNodes[0];
				XmlNode address=proxy.ChildNodes[1];
				XmlNode port=proxy.ChildNodes[2];
				
				XmlNode uniquetags=blogsystem.ChildNodes[9];

				XmlNode accountsetting=blogsystem.ChildNodes[2];
				XmlNode noofpage=accountsetting.ChildNodes[0];
				noofpage.InnerText =cmbox_noofpages.Text;
			
				XmlNode timeinterval=accountsetting.ChildNodes[1];
				timeinterval.InnerText =cmbox_timeinterval.Text;
			

				XmlNode body=blogsystem.ChildNodes[3];
				// The three radio buttons are mutually exclusive, so exactly one body string is
				// written.
				if(radio_description.Checked)
					body.InnerText ="description";
				else if(radio_randomtext.Checked )
					body.InnerText ="randomtext";
				else
					body.InnerText ="uniquetag";
			
				if(checkBox_proxy.Checked)
					chk.Attributes["Value"].Value="check";
				else
					chk.Attributes["Value"].Value="uncheck";

				// Address and port are stored exactly as typed.
				address.Attributes["Value"].Value=txtbox_proxy.Text;
				port.Attributes["Value"].Value=txtbox_Pport.Text ;
				uniquetags.InnerText=txtbox_uniquetag.Text ;

				xmldoc.Save(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");
				if(flgClose==1)
					this.Close();
			}

		}

		/// <summary>
		/// Each root child of ProjectStart.xml adds one item holding its inner text, and that text
		/// is also used as the project's file name. Items are appended, so a second call would
		/// duplicate them.
		/// </summary>
		private void cmb_value()
		{
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.Load(Application.StartupPath + "\\ProjectStart.xml");
			XmlNode pdetails=xmldoc.FirstChild;


			for(int cnt=0;cnt<pdetails.ChildNodes.Count;cnt++)
				cmb_pagesetting.Items.Add(pdetails.ChildNodes[cnt].InnerText);
		}

		/// <summary>
		/// Mirrors the load logic but reads the chosen project's file. It also clears the proxy
		/// checkbox explicitly, because a previously shown project may have checked it.
		/// </summary>
		private void cmb_pagesetting_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.Load(Application.StartupPath + "\\"+cmb_pagesetting.Text+".xml");
			XmlNode blogsystem=xmldoc.FirstChild;
						
			XmlNode accountsetting=blogsystem.ChildNodes[2];
			XmlNode noofpage=accountsetting.ChildNodes[0];
			XmlNode timeinterval=accountsetting.ChildNodes[1];
			cmbox_noofpages.Text =noofpage.InnerText;
			cmbox_timeinterval.Text =timeinterval.InnerText;

			XmlNode body=blogsystem.ChildNodes[3];
			
			XmlNode proxy=blogsystem.ChildNodes[8];	
			XmlNode chk=proxy.ChildNodes[0];
			XmlNode address=proxy.ChildNodes[1];
			XmlNode port=proxy.ChildNodes[2];

			XmlNode uniquetags=blogsystem.ChildNodes[9];

			if(body.InnerText=="description")
				radio_description.Checked=true;
			else if(body.InnerText=="randomtext")
				radio_randomtext.Checked =true;
			else
				radio_uniquetags.Checked =true;

			if(chk.Attributes["Value"].Value=="check")
				checkBox_proxy.Checked =true;
			else
				checkBox_proxy.Checked =false;

			txtbox_proxy.Text =address.Attributes["Value"].Value;
			txtbox_Pport.Text=port.Attributes["Value"].Value;

			txtbox_uniquetag.Text=uniquetags.InnerText;
			
		}

		/// <summary>
		/// Static, so every instance of this form shares it; each button sets it right before
		/// saving.
		/// </summary>
		public static int flgClose=0;
		
		private void button3_Click(object sender, System.EventArgs e)
		{
			// If no project is selected, the save only shows a message and flgClose stays 1 until
			// a plain Save resets it.
			flgClose=1;
			
				proxySetting_save();
			
			
		}

	
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Same close-after-save path as button3, but for the ping list.
			flgClose=1;
			writeToxml();

		}

		
	}
}
