/*
 * Edits the Blogger and WordPress account details stored in a project's .xml file. The constructor
 * loads Templateblogger.xml into the shared docXML, and Load shows its values while listing the
 * projects of ProjectStart.xml in a combo box. Choosing a project reads that project's file into
 * the fields and decrypts the passwords. Save writes the fields back into the chosen file,
 * encrypting the passwords, then closes the form. All reads and the write address nodes by
 * position: root child 0 holds the Blogger id, name, password and URL, child 1 the WordPress name,
 * password and URL, and child 4 the default service.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace Blogging_Interface
{
	public class frm_login : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the template document loaded by each new form; as a static field it is shared by
		/// every instance and replaced when another form is constructed.
		/// </summary>
		public static System.Xml.XmlDocument docXML;
		public System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radio_blogger;
		private System.Windows.Forms.RadioButton radio_wordpress;
		private System.Windows.Forms.Button bttn_login;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label lblusername;
		private System.Windows.Forms.Label lbl_wordusername;
		private System.Windows.Forms.Label lbl_wordblogurl;
		private System.Windows.Forms.Label lbl_blogid;
		private System.Windows.Forms.Label lbl_password;
		private System.Windows.Forms.Label lbl_wordpassword;
		public System.Windows.Forms.Label lbl_blogurl;
		public System.Windows.Forms.TextBox txtbox_wordusername;
		public System.Windows.Forms.TextBox txtbox_blogid;
		public System.Windows.Forms.TextBox txtbox_wordblogurl;
		public System.Windows.Forms.TextBox txtwordpassword;
		public System.Windows.Forms.TextBox txtbox_blogurl;
		public System.Windows.Forms.TextBox txtbox_password;
		public System.Windows.Forms.TextBox txtbox_username;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ComboBox cmb_accountsetting;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frm_login()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.ActivateMdiChild(this);
			docXML = new System.Xml.XmlDocument();
			docXML.Load(System.Windows.Forms.Application.StartupPath + "\\Templateblogger.xml");

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Clearing frmMain.login makes the next Account Settings menu click create a new form
			// rather than reuse this disposed one.
			frmMain.login=null;
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frm_login));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblusername = new System.Windows.Forms.Label();
			this.lbl_blogid = new System.Windows.Forms.Label();
			this.lbl_password = new System.Windows.Forms.Label();
			this.lbl_blogurl = new System.Windows.Forms.Label();
			this.txtbox_blogid = new System.Windows.Forms.TextBox();
			this.txtbox_username = new System.Windows.Forms.TextBox();
			this.txtbox_password = new System.Windows.Forms.TextBox();
			this.txtbox_blogurl = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtwordpassword = new System.Windows.Forms.TextBox();
			this.txtbox_wordblogurl = new System.Windows.Forms.TextBox();
			this.txtbox_wordusername = new System.Windows.Forms.TextBox();
			this.lbl_wordpassword = new System.Windows.Forms.Label();
			this.lbl_wordblogurl = new System.Windows.Forms.Label();
			this.lbl_wordusername = new System.Windows.Forms.Label();
			this.radio_blogger = new System.Windows.Forms.RadioButton();
			this.radio_wordpress = new System.Windows.Forms.RadioButton();
			this.bttn_login = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.cmb_accountsetting = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblusername);
			this.groupBox1.Controls.Add(this.lbl_blogid);
			this.groupBox1.Controls.Add(this.lbl_password);
			this.groupBox1.Controls.Add(this.lbl_blogurl);
			this.groupBox1.Controls.Add(this.txtbox_blogid);
			this.groupBox1.Controls.Add(this.txtbox_username);
			this.groupBox1.Controls.Add(this.txtbox_password);
			this.groupBox1.Controls.Add(this.txtbox_blogurl);
			this.groupBox1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(496, 168);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Blogger.com Account Information";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// lblusername
			// 
			this.lblusername.Location = new System.Drawing.Point(40, 56);
			this.lblusername.Name = "lblusername";
			this.lblusername.Size = new System.Drawing.Size(80, 24);
			this.lblusername.TabIndex = 0;
			this.lblusername.Text = "User Name";
			// 
			// lbl_blogid
			// 
			this.lbl_blogid.Location = new System.Drawing.Point(64, 24);
			this.lbl_blogid.Name = "lbl_blogid";
			this.lbl_blogid.Size = new System.Drawing.Size(56, 24);
			this.lbl_blogid.TabIndex = 3;
			this.lbl_blogid.Text = "Blog ID";
			// 
			// lbl_password
			// 
			this.lbl_password.Location = new System.Drawing.Point(48, 88);
			this.lbl_password.Name = "lbl_password";
			this.lbl_password.Size = new System.Drawing.Size(72, 24);
			this.lbl_password.TabIndex = 4;
			this.lbl_password.Text = "Password";
			// 
			// lbl_blogurl
			// 
			this.lbl_blogurl.Location = new System.Drawing.Point(56, 120);
			this.lbl_blogurl.Name = "lbl_blogurl";
			this.lbl_blogurl.Size = new System.Drawing.Size(64, 24);
			this.lbl_blogurl.TabIndex = 6;
			this.lbl_blogurl.Text = "Blog URL";
			// 
			// txtbox_blogid
			// 
			this.txtbox_blogid.Location = new System.Drawing.Point(128, 24);
			this.txtbox_blogid.Name = "txtbox_blogid";
			this.txtbox_blogid.Size = new System.Drawing.Size(144, 22);
			this.txtbox_blogid.TabIndex = 2;
			this.txtbox_blogid.Text = "";
			// 
			// txtbox_username
			// 
			this.txtbox_username.Location = new System.Drawing.Point(128, 56);
			this.txtbox_username.Name = "txtbox_username";
			this.txtbox_username.Size = new System.Drawing.Size(144, 22);
			this.txtbox_username.TabIndex = 3;
			this.txtbox_username.Text = "";
			// 
			// txtbox_password
			// 
			this.txtbox_password.Location = new System.Drawing.Point(128, 88);
			this.txtbox_password.Name = "txtbox_password";
			this.txtbox_password.PasswordChar = '*';
			this.txtbox_password.Size = new System.Drawing.Size(144, 22);
			this.txtbox_password.TabIndex = 4;
			this.txtbox_password.Text = "";
			// 
			// txtbox_blogurl
			// 
			this.txtbox_blogurl.Location = new System.Drawing.Point(128, 120);
			this.txtbox_blogurl.Name = "txtbox_blogurl";
			this.txtbox_blogurl.Size = new System.Drawing.Size(360, 22);
			this.txtbox_blogurl.TabIndex = 5;
			this.txtbox_blogurl.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtwordpassword);
			this.groupBox2.Controls.Add(this.txtbox_wordblogurl);
			this.groupBox2.Controls.Add(this.txtbox_wordusername);
			this.groupBox2.Controls.Add(this.lbl_wordpassword);
			this.groupBox2.Controls.Add(this.lbl_wordblogurl);
			this.groupBox2.Controls.Add(this.lbl_wordusername);
			this.groupBox2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(16, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(496, 152);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "WordPress.com Account Information";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// txtwordpassword
			// 
			this.txtwordpassword.Location = new System.Drawing.Point(136, 56);
			this.txtwordpassword.Name = "txtwordpassword";
			this.txtwordpassword.PasswordChar = '*';
			this.txtwordpassword.TabIndex = 9;
			this.txtwordpassword.Text = "";
			// 
			// txtbox_wordblogurl
			// 
			this.txtbox_wordblogurl.Location = new System.Drawing.Point(136, 88);
			this.txtbox_wordblogurl.Name = "txtbox_wordblogurl";
			this.txtbox_wordblogurl.Size = new System.Drawing.Size(352, 22);
			this.txtbox_wordblogurl.TabIndex = 10;
			this.txtbox_wordblogurl.Text = "";
			this.txtbox_wordblogurl.TextChanged += new System.EventHandler(this.txtbox_wordblogurl_TextChanged);
			// 
			// txtbox_wordusername
			// 
			this.txtbox_wordusername.Location = new System.Drawing.Point(136, 24);
			this.txtbox_wordusername.Name = "txtbox_wordusername";
			this.txtbox_wordusername.TabIndex = 8;
			this.txtbox_wordusername.Text = "";
			this.txtbox_wordusername.TextChanged += new System.EventHandler(this.txtbox_wordusername_TextChanged);
			// 
			// lbl_wordpassword
			// 
			this.lbl_wordpassword.Location = new System.Drawing.Point(56, 56);
			this.lbl_wordpassword.Name = "lbl_wordpassword";
			this.lbl_wordpassword.Size = new System.Drawing.Size(72, 23);
			this.lbl_wordpassword.TabIndex = 5;
			this.lbl_wordpassword.Text = "Password";
			// 
			// lbl_wordblogurl
			// 
			this.lbl_wordblogurl.Location = new System.Drawing.Point(64, 88);
			this.lbl_wordblogurl.Name = "lbl_wordblogurl";
			this.lbl_wordblogurl.Size = new System.Drawing.Size(64, 23);
			this.lbl_wordblogurl.TabIndex = 2;
			this.lbl_wordblogurl.Text = "Blog URL";
			this.lbl_wordblogurl.Click += new System.EventHandler(this.lbl_wordblogurl_Click);
			// 
			// lbl_wordusername
			// 
			this.lbl_wordusername.Location = new System.Drawing.Point(48, 24);
			this.lbl_wordusername.Name = "lbl_wordusername";
			this.lbl_wordusername.Size = new System.Drawing.Size(80, 23);
			this.lbl_wordusername.TabIndex = 1;
			this.lbl_wordusername.Text = "User Name";
			// 
			// radio_blogger
			// 
			this.radio_blogger.Checked = true;
			this.radio_blogger.Location = new System.Drawing.Point(16, 32);
			this.radio_blogger.Name = "radio_blogger";
			this.radio_blogger.Size = new System.Drawing.Size(88, 24);
			this.radio_blogger.TabIndex = 0;
			this.radio_blogger.TabStop = true;
			this.radio_blogger.Text = "Blogger.com";
			this.radio_blogger.Click += new System.EventHandler(this.radio_blogger_Click);
			this.radio_blogger.CheckedChanged += new System.EventHandler(this.radio_blogger_CheckedChanged);
			// 
			// radio_wordpress
			// 
			this.radio_wordpress.Location = new System.Drawing.Point(16, 240);
			this.radio_wordpress.Name = "radio_wordpress";
			this.radio_wordpress.TabIndex = 6;
			this.radio_wordpress.TabStop = true;
			this.radio_wordpress.Text = "WordPress";
			this.radio_wordpress.Click += new System.EventHandler(this.radio_wordpress_Click);
			this.radio_wordpress.CheckedChanged += new System.EventHandler(this.radio_wordpress_CheckedChanged);
			// 
			// bttn_login
			// 
			this.bttn_login.Location = new System.Drawing.Point(216, 440);
			this.bttn_login.Name = "bttn_login";
			this.bttn_login.Size = new System.Drawing.Size(88, 24);
			this.bttn_login.TabIndex = 11;
			this.bttn_login.Text = "Save";
			this.bttn_login.Click += new System.EventHandler(this.bttn_login_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "";
			// 
			// cmb_accountsetting
			// 
			this.cmb_accountsetting.Location = new System.Drawing.Point(152, 8);
			this.cmb_accountsetting.Name = "cmb_accountsetting";
			this.cmb_accountsetting.Size = new System.Drawing.Size(152, 21);
			this.cmb_accountsetting.TabIndex = 12;
			this.cmb_accountsetting.Text = "Select the Project";
			this.cmb_accountsetting.SelectedIndexChanged += new System.EventHandler(this.cmb_accountsetting_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 13;
			this.label1.Text = "Open Project";
			// 
			// frm_login
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 473);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmb_accountsetting);
			this.Controls.Add(this.bttn_login);
			this.Controls.Add(this.radio_blogger);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.radio_wordpress);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "frm_login";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Account Settings";
			this.Load += new System.EventHandler(this.frm_login_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{

		}

		private void mnu_accountsetting_Click(object sender, System.EventArgs e)
		{
			Blogging_Interface.frm_accountsetting frmaccountsetting = new Blogging_Interface.frm_accountsetting();
			frmaccountsetting.Show();

		}

		/// <summary>
		/// Fills the project list first, then shows the template's values, so the form opens with
		/// defaults until a project is chosen.
		/// </summary>
		private void frm_login_Load(object sender, System.EventArgs e)
		{
			cmb_value();
			System.Xml.XmlNode nodeRoot = docXML.FirstChild;
			System.Xml.XmlNode blognode = nodeRoot.ChildNodes[0];
			System.Xml.XmlNode blogid = blognode.ChildNodes[0];
			System.Xml.XmlNode blogname = blognode.ChildNodes[1];
			System.Xml.XmlNode blogpwd = blognode.ChildNodes[2];
			System.Xml.XmlNode blogurl = blognode.ChildNodes[3];
			System.Xml.XmlNode wordpressnode = nodeRoot.ChildNodes[1];
			System.Xml.XmlNode wordpressusername = wordpressnode.ChildNodes[0];
			System.Xml.XmlNode wordpresspwd = wordpressnode.ChildNodes[1];
			System.Xml.XmlNode wordpressurl = wordpressnode.ChildNodes[2];
			System.Xml.XmlNode defaultnode = nodeRoot.ChildNodes[4];

			txtbox_blogid.Text = blogid.InnerText;
			txtbox_username.Text = blogname.InnerText;
			txtbox_password.Text = blogpwd.InnerText;
			txtbox_blogurl.Text = blogurl.InnerText;

			txtbox_wordusername.Text = wordpressusername.InnerText;
			txtwordpassword.Text = wordpresspwd.InnerText;
			txtbox_wordblogurl.Text = wordpressurl.InnerText;

			// Any text other than exactly "blogger", such as "Blogger", selects the WordPress
			// button.
			if (defaultnode.InnerText == "blogger")
				radio_blogger.Checked = true;
			else
				radio_wordpress.Checked = true;

		}

		private void txtbox_wordblogurl_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void lbl_wordblogurl_Click(object sender, System.EventArgs e)
		{
		}

		private void mnu_urllist_Click(object sender, System.EventArgs e)
		{
			Blogging_Interface.urlrecord frmurl = new Blogging_Interface.urlrecord();
			frmurl.Show();
		}

		private void bttn_login_Click(object sender, System.EventArgs e)
		{
			// The combo box accepts typed text, so both the placeholder and a name with no
			// matching file are refused before anything is loaded. For example, typing "demo" with
			// no demo.xml beside the executable shows the message.
			if(cmb_accountsetting.Text == "Select the Project" || !System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\"+cmb_accountsetting.Text+".xml"))MessageBox.Show("Select the project first");
			else
			{
				// The project file is loaded afresh rather than taken from docXML, so only the
				// chosen project's file changes and the template stays as it is.
				System.Xml.XmlDocument x = new System.Xml.XmlDocument();
				x.Load(System.Windows.Forms.Application.StartupPath + "\\"+cmb_accountsetting.Text+".xml");
				System.Xml.XmlNode nodeRoot = x.FirstChild;
				System.Xml.XmlNode blognode = nodeRoot.ChildNodes[0];
				System.Xml.XmlNode blogid = blognode.ChildNodes[0];
				System.Xml.XmlNode blogname = blognode.ChildNodes[1];
				System.Xml.XmlNode blogpwd = blognode.ChildNodes[2];
				System.Xml.XmlNode blogurl = blognode.ChildNodes[3];
				System.Xml.XmlNode wordpressnode = nodeRoot.ChildNodes[1];
				System.Xml.XmlNode wordpressusername = wordpressnode.ChildNodes[0];
				System.Xml.XmlNode wordpresspwd = wordpressnode.ChildNodes[1];
				System.Xml.XmlNode wordpressurl = wordpressnode.ChildNodes[2];
				System.Xml.XmlNode defaultnode = nodeRoot.ChildNodes[4];
			
				blogid.InnerText = txtbox_blogid.Text;
				blogname.InnerText = txtbox_username.Text;
				// Each password is encrypted before it is stored;
				// cmb_accountsetting_SelectedIndexChanged reverses this when the project is read
				// back.
				blogpwd.InnerText = protect_password(txtbox_password.Text);
				blogurl.InnerText = txtbox_blogurl.Text;

				wordpressusername.InnerText = txtbox_wordusername.Text;
				wordpresspwd.InnerText = protect_password(txtwordpassword.Text);
				wordpressurl.InnerText = txtbox_wordblogurl.Text;
			
				// The checked radio button becomes the default, written as "blogger" or else
				// "wordpress", the texts the reading code tells apart.
				if (radio_blogger.Checked == true)
					defaultnode.InnerText = "blogger";
				else
					defaultnode.InnerText = "wordpress";
				x.Save(System.Windows.Forms.Application.StartupPath + "\\"+cmb_accountsetting.Text+".xml");

				// Closing this form, shown without a modal loop, disposes it, which also clears
				// frmMain.login.
				this.Close();
			}
		}

		/// <summary>
		/// The account passwords are kept in the project file encrypted for the current user, so
		/// that others with access to the folder can't read them.
		/// </summary>
		public static string protect_password(string password)
		{
			// The text is turned into UTF-8 bytes, protected with Windows DPAPI for the current
			// user with no extra entropy, and returned as Base64 so it fits in XML text. For
			// example, "abc" becomes three bytes, then an encrypted blob, then that blob's Base64
			// string. Only the same Windows user can reverse it with unprotect_password.
			byte[] data = System.Security.Cryptography.ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(password), null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
			return System.Convert.ToBase64String(data);
		}

		public static string unprotect_password(string stored)
		{
			// Decoding reverses protect_password. Any failure, from text that isn't Base64 or a
			// blob that won't decrypt for this user, falls back to returning the input unchanged.
			// For example, "secret" has six characters, not a multiple of four, so
			// FromBase64String throws and "secret" comes back as is.
			try
			{
				byte[] data = System.Security.Cryptography.ProtectedData.Unprotect(System.Convert.FromBase64String(stored), null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
				return System.Text.Encoding.UTF8.GetString(data);
			}
			catch (System.Exception)
			{
				// A file saved before the passwords were encrypted holds them as typed.
				return stored;
			}
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		}

		private void radio_wordpress_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void radio_wordpress_Click(object sender, System.EventArgs e)
		{
		}

		private void radio_blogger_Click(object sender, System.EventArgs e)
		{
		}

		private void txtbox_wordusername_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Adds the inner text of each child of ProjectStart.xml's first node to the combo box; it
		/// only appends and runs once from Load.
		/// </summary>
		private void cmb_value()
		{
			System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
			xmldoc.Load(System.Windows.Forms.Application.StartupPath + "\\ProjectStart.xml");
			System.Xml.XmlNode pdetails = xmldoc.FirstChild;
			for (int cnt = 0; cnt < pdetails.ChildNodes.Count; cnt++)
			{
				cmb_accountsetting.Items.Add(pdetails.ChildNodes[cnt].InnerText);
			}
		}

		/// <summary>
		/// Reads the chosen project's file by the same node positions Save uses and fills the
		/// fields. Both passwords pass through unprotect_password, so encrypted ones show as typed
		/// and plain ones pass through unchanged.
		/// </summary>
		private void cmb_accountsetting_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Xml.XmlDocument x = new System.Xml.XmlDocument();
			x.Load(System.Windows.Forms.Application.StartupPath + "\\"+cmb_accountsetting.Text+".xml");
			System.Xml.XmlNode nodeRoot = x.FirstChild;
			System.Xml.XmlNode blognode = nodeRoot.ChildNodes[0];
			System.Xml.XmlNode blogid = blognode.ChildNodes[0];
			System.Xml.XmlNode blogname = blognode.ChildNodes[1];
			System.Xml.XmlNode blogpwd = blognode.ChildNodes[2];
			System.Xml.XmlNode blogurl = blognode.ChildNodes[3];
			System.Xml.XmlNode wordpressnode = nodeRoot.ChildNodes[1];
			System.Xml.XmlNode wordpressusername = wordpressnode.ChildNodes[0];
			System.Xml.XmlNode wordpresspwd = wordpressnode.ChildNodes[1];
			System.Xml.XmlNode wordpressurl = wordpressnode.ChildNodes[2];
			System.Xml.XmlNode defaultnode = nodeRoot.ChildNodes[4];

			txtbox_blogid.Text = blogid.InnerText;
			txtbox_username.Text = blogname.InnerText;
			txtbox_password.Text = unprotect_password(blogpwd.InnerText);
			txtbox_blogurl.Text = blogurl.InnerText;

			txtbox_wordusername.Text = wordpressusername.InnerText;
			txtwordpassword.Text = unprotect_password(wordpresspwd.InnerText);
			txtbox_wordblogurl.Text =wordpressurl.InnerText ;

			if(defaultnode.InnerText == "blogger")
				radio_blogger.Checked=true;
			else
				radio_wordpress.Checked=true;
		}

		private void radio_blogger_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
