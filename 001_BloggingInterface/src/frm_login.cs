/*
 * Loads Blogger and WordPress account details from blogger.xml in the startup folder into the
 * form's text boxes, and writes them back when Save is clicked. The constructor fills the static
 * docXML before the Load handler runs, and both the Load and Save handlers find nodes by child
 * position, so they must agree on one node layout. Passwords go through protect_password on save
 * and unprotect_password on load. Disposing the form also clears frmMain.login.
 */
using System.Windows.Forms;
using System.Xml;
 using System;
using System.Drawing;
using Microsoft.Win32;
namespace Blogging_Interface
{
public class frm_login : System.Windows.Forms.Form
{
   /// <summary>
   /// Static and shared by every instance: each new frm_login replaces it with a freshly loaded
   /// document.
   /// </summary>
   public static XmlDocument docXML;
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
		ActivateMdiChild(this);
		docXML =new XmlDocument();
		// With no resolver, external DTDs and entities named in the file are not fetched while
		// loading.
		docXML.XmlResolver = null;
    // Load throws if the file is missing or malformed, so the form cannot be constructed without a
    // readable blogger.xml.
    docXML.Load(Application.StartupPath+"\\blogger.xml");
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
				components.Dispose();
		}
		// Runs outside the disposing check, so the reference is cleared whether Dispose is called
		// directly or from a finalizer.
		frmMain.login = null;
		base.Dispose( disposing );

	}

			#region Windows Form Designer generated code

			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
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
				this.groupBox1.SuspendLayout();
				this.groupBox2.SuspendLayout();
				this.SuspendLayout();
				this.groupBox1.Controls.Add( this.lblusername );
				this.groupBox1.Controls.Add( this.lbl_blogid );
				this.groupBox1.Controls.Add( this.lbl_password );
				this.groupBox1.Controls.Add( this.lbl_blogurl );
				this.groupBox1.Controls.Add( this.txtbox_blogid );
				this.groupBox1.Controls.Add( this.txtbox_username );
				this.groupBox1.Controls.Add( this.txtbox_password );
				this.groupBox1.Controls.Add( this.txtbox_blogurl );
				this.groupBox1.Font = new System.Drawing.Font( "Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
				this.groupBox1.Location = new System.Drawing.Point( 16, 40 );
				this.groupBox1.Name = "groupBox1";
				this.groupBox1.Size = new System.Drawing.Size( 496, 168 );
				this.groupBox1.TabIndex = 0;
				this.groupBox1.TabStop = false;
				this.groupBox1.Text = "Blogger.com Account Information";
				this.groupBox1.Enter += new System.EventHandler( this.groupBox1_Enter );
				this.lblusername.Location = new System.Drawing.Point( 40, 56 );
				this.lblusername.Name = "lblusername";
				this.lblusername.Size = new System.Drawing.Size( 80, 24 );
				this.lblusername.TabIndex = 0;
				this.lblusername.Text = "User Name";
				this.lbl_blogid.Location = new System.Drawing.Point( 64, 24 );
				this.lbl_blogid.Name = "lbl_blogid";
				this.lbl_blogid.Size = new System.Drawing.Size( 56, 24 );
				this.lbl_blogid.TabIndex = 3;
				this.lbl_blogid.Text = "Blog ID";
				this.lbl_password.Location = new System.Drawing.Point( 48, 88 );
				this.lbl_password.Name = "lbl_password";
				this.lbl_password.Size = new System.Drawing.Size( 72, 24 );
				this.lbl_password.TabIndex = 4;
				this.lbl_password.Text = "Password";
				this.lbl_blogurl.Location = new System.Drawing.Point( 56, 120 );
				this.lbl_blogurl.Name = "lbl_blogurl";
				this.lbl_blogurl.Size = new System.Drawing.Size( 64, 24 );
				this.lbl_blogurl.TabIndex = 6;
				this.lbl_blogurl.Text = "Blog URL";
				this.txtbox_blogid.Location = new System.Drawing.Point( 128, 24 );
				this.txtbox_blogid.Name = "txtbox_blogid";
				this.txtbox_blogid.Size = new System.Drawing.Size( 144, 22 );
				this.txtbox_blogid.TabIndex = 8;
				this.txtbox_blogid.Text = "";
				this.txtbox_username.Location = new System.Drawing.Point( 128, 56 );
				this.txtbox_username.Name = "txtbox_username";
				this.txtbox_username.Size = new System.Drawing.Size( 144, 22 );
				this.txtbox_username.TabIndex = 13;
				this.txtbox_username.Text = "";
				this.txtbox_password.Location = new System.Drawing.Point( 128, 88 );
				this.txtbox_password.Name = "txtbox_password";
				this.txtbox_password.PasswordChar = '*';
				this.txtbox_password.Size = new System.Drawing.Size( 144, 22 );
				this.txtbox_password.TabIndex = 12;
				this.txtbox_password.Text = "";
				this.txtbox_blogurl.Location = new System.Drawing.Point( 128, 120 );
				this.txtbox_blogurl.Name = "txtbox_blogurl";
				this.txtbox_blogurl.Size = new System.Drawing.Size( 360, 22 );
				this.txtbox_blogurl.TabIndex = 11;
				this.txtbox_blogurl.Text = "";
				this.groupBox2.Controls.Add( this.txtwordpassword );
				this.groupBox2.Controls.Add( this.txtbox_wordblogurl );
				this.groupBox2.Controls.Add( this.txtbox_wordusername );
				this.groupBox2.Controls.Add( this.lbl_wordpassword );
				this.groupBox2.Controls.Add( this.lbl_wordblogurl );
				this.groupBox2.Controls.Add( this.lbl_wordusername );
				this.groupBox2.Font = new System.Drawing.Font( "Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
				this.groupBox2.Location = new System.Drawing.Point( 16, 248 );
				this.groupBox2.Name = "groupBox2";
				this.groupBox2.Size = new System.Drawing.Size( 496, 152 );
				this.groupBox2.TabIndex = 1;
				this.groupBox2.TabStop = false;
				this.groupBox2.Text = "WordPress.com Account Information";
				this.groupBox2.Enter += new System.EventHandler( this.groupBox2_Enter );
				this.txtwordpassword.Location = new System.Drawing.Point( 136, 56 );
				this.txtwordpassword.Name = "txtwordpassword";
				this.txtwordpassword.PasswordChar = '*';
				this.txtwordpassword.TabIndex = 10;
				this.txtwordpassword.Text = "";
				this.txtbox_wordblogurl.Location = new System.Drawing.Point( 136, 88 );
				this.txtbox_wordblogurl.Name = "txtbox_wordblogurl";
				this.txtbox_wordblogurl.Size = new System.Drawing.Size( 352, 22 );
				this.txtbox_wordblogurl.TabIndex = 9;
				this.txtbox_wordblogurl.Text = "";
				this.txtbox_wordblogurl.TextChanged += new System.EventHandler( this.txtbox_wordblogurl_TextChanged );
				this.txtbox_wordusername.Location = new System.Drawing.Point( 136, 24 );
				this.txtbox_wordusername.Name = "txtbox_wordusername";
				this.txtbox_wordusername.TabIndex = 7;
				this.txtbox_wordusername.Text = "";
				this.lbl_wordpassword.Location = new System.Drawing.Point( 56, 56 );
				this.lbl_wordpassword.Name = "lbl_wordpassword";
				this.lbl_wordpassword.Size = new System.Drawing.Size( 72, 23 );
				this.lbl_wordpassword.TabIndex = 5;
				this.lbl_wordpassword.Text = "Password";
				this.lbl_wordblogurl.Location = new System.Drawing.Point( 64, 88 );
				this.lbl_wordblogurl.Name = "lbl_wordblogurl";
				this.lbl_wordblogurl.Size = new System.Drawing.Size( 64, 23 );
				this.lbl_wordblogurl.TabIndex = 2;
				this.lbl_wordblogurl.Text = "Blog URL";
				this.lbl_wordblogurl.Click += new System.EventHandler( this.lbl_wordblogurl_Click );
				this.lbl_wordusername.Location = new System.Drawing.Point( 48, 24 );
				this.lbl_wordusername.Name = "lbl_wordusername";
				this.lbl_wordusername.Size = new System.Drawing.Size( 80, 23 );
				this.lbl_wordusername.TabIndex = 1;
				this.lbl_wordusername.Text = "User Name";
				this.radio_blogger.Checked = true;
				this.radio_blogger.Location = new System.Drawing.Point( 16, 8 );
				this.radio_blogger.Name = "radio_blogger";
				this.radio_blogger.Size = new System.Drawing.Size( 88, 24 );
				this.radio_blogger.TabIndex = 2;
				this.radio_blogger.TabStop = true;
				this.radio_blogger.Text = "Blogger.com";
				this.radio_blogger.Click += new System.EventHandler( this.radio_blogger_Click );
				this.radio_wordpress.Location = new System.Drawing.Point( 16, 216 );
				this.radio_wordpress.Name = "radio_wordpress";
				this.radio_wordpress.TabIndex = 3;
				this.radio_wordpress.Text = "WordPress";
				this.radio_wordpress.CheckedChanged += new System.EventHandler( this.radio_wordpress_CheckedChanged );
				this.radio_wordpress.Click += new System.EventHandler( this.radio_wordpress_Click );
				this.bttn_login.Location = new System.Drawing.Point( 180, 416 );
				this.bttn_login.Name = "bttn_login";
				this.bttn_login.Size = new System.Drawing.Size( 88, 24 );
				this.bttn_login.TabIndex = 4;
				this.bttn_login.Text = "Save";
				this.bttn_login.Click += new System.EventHandler( this.bttn_login_Click );
				this.mainMenu1.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
																						   this.menuItem1} );
				this.menuItem1.Index = 0;
				this.menuItem1.Text = "";
				this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
				this.ClientSize = new System.Drawing.Size( 520, 449 );
				this.Controls.Add( this.bttn_login );
				this.Controls.Add( this.radio_blogger );
				this.Controls.Add( this.groupBox2 );
				this.Controls.Add( this.groupBox1 );
				this.Controls.Add( this.radio_wordpress );
				this.Menu = this.mainMenu1;
				this.Name = "frm_login";
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				this.Text = "Account Settings";
				this.Load += new System.EventHandler( this.frm_login_Load );
				this.groupBox1.ResumeLayout( false );
				this.groupBox2.ResumeLayout( false );
				this.ResumeLayout( false );

			}
			#endregion



			private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
{
}


private void mnu_accountsetting_Click(object sender, System.EventArgs e)
{
// Shows the form without blocking, so each click opens another instance.
frm_accountsetting signUp = new frm_accountsetting();
signUp.Show();
}


private void frm_login_Load(object sender, System.EventArgs e)
{
	//load account info
	XmlNode root  =  docXML.FirstChild;
    // FirstChild must be the root element, because a leading declaration or comment would be
    // returned instead. Root child 0 holds blog ID, user name, password and URL in that order.
    // Child 1 holds the WordPress user name, password and URL. Child 4 holds the blog type.
    XmlNode accountElem  =  root.ChildNodes.Item(0);
    XmlNode BlogID  =  accountElem.ChildNodes.Item(0);
    XmlNode Username  =  accountElem.ChildNodes.Item(1);
    XmlNode Password  =  accountElem.ChildNodes.Item(2);
    XmlNode BlogURL  =  accountElem.ChildNodes.Item(3);
	XmlNode wordElem = root.ChildNodes.Item(1);
	XmlNode wordusername = wordElem.ChildNodes.Item(0);
	XmlNode wordpassword = wordElem.ChildNodes.Item(1);
	XmlNode wordblogurl = wordElem.ChildNodes.Item(2);

	XmlNode blogtype = root.ChildNodes.Item(4);
	this.txtbox_blogid.Text = BlogID.InnerText;
	this.txtbox_username.Text = Username.InnerText;
	this.txtbox_password.Text = unprotect_password(Password.InnerText);
	this.txtbox_blogurl.Text = BlogURL.InnerText;
	this.txtbox_wordusername.Text = wordusername.InnerText;
	this.txtwordpassword.Text = unprotect_password(wordpassword.InnerText);
	this.txtbox_wordblogurl.Text = wordblogurl.InnerText;
	// Any other value, including an empty one, selects WordPress.
	if(blogtype.InnerText == "blogger")
		this.radio_blogger.Checked = true;
	else
		this.radio_wordpress.Checked = true;
}


private void txtbox_wordblogurl_TextChanged(object sender, System.EventArgs e)
{
}


private void lbl_wordblogurl_Click(object sender, System.EventArgs e)
{
}


private void mnu_urllist_Click(object sender, System.EventArgs e)
{
// Like the account settings item, opens a new modeless window on each click.
urlrecord signUp = new urlrecord();
signUp.Show();
}


private void bttn_login_Click(object sender, System.EventArgs e)
{
	// Walks the same positional layout as frm_login_Load, so adding or reordering nodes in the
	// file must be matched in both methods.
	XmlNode root  =  docXML.FirstChild;
    XmlNode accountElem  =  root.ChildNodes.Item(0);
    XmlNode BlogID  =  accountElem.ChildNodes.Item(0);
    XmlNode Username  =  accountElem.ChildNodes.Item(1);
    XmlNode Password  =  accountElem.ChildNodes.Item(2);
    XmlNode BlogURL  =  accountElem.ChildNodes.Item(3);
	XmlNode wordElem = root.ChildNodes.Item(1);
	XmlNode wordusername = wordElem.ChildNodes.Item(0);
	XmlNode wordpassword = wordElem.ChildNodes.Item(1);
	XmlNode wordblogurl = wordElem.ChildNodes.Item(2);
	XmlNode blogtype = root.ChildNodes.Item(4);

	BlogID.InnerText = this.txtbox_blogid.Text ;
	Username.InnerText = this.txtbox_username.Text;
	Password.InnerText = protect_password(this.txtbox_password.Text);
	BlogURL.InnerText = this.txtbox_blogurl.Text;
	wordusername.InnerText = this.txtbox_wordusername.Text;
	wordpassword.InnerText = protect_password(this.txtwordpassword.Text);
	wordblogurl.InnerText = this.txtbox_wordblogurl.Text;
	// Only the Blogger button is checked, because the two radio buttons exclude each other.
	if(this.radio_blogger.Checked)
		blogtype.InnerText = "blogger";
	else
		blogtype.InnerText = "wordpress";
	// Overwrites the file in place, and the stored passwords are replaced with freshly protected
	// values.
	docXML.Save(Application.StartupPath+"\\blogger.xml");
}


/// <summary>
/// The account passwords are kept in blogger.xml encrypted for the current user, so that others
/// with access to the folder can't read them.
/// </summary>
public static string protect_password(string password)
{
	// Encrypts the UTF-8 bytes with DPAPI in CurrentUser scope and no extra entropy, so only the
	// same Windows user can decrypt them. Base64 keeps the binary result valid as XML text.
	byte[] data = System.Security.Cryptography.ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(password), null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
	return Convert.ToBase64String(data);
}


/// <summary>
/// Reverses protect_password, falling back to the stored text whenever Base64 decoding or
/// decryption throws.
/// </summary>
public static string unprotect_password(string stored)
{
	try
	{
		// For example, "abc123" has six characters, which is not a multiple of four, so
		// FromBase64String throws and the catch returns "abc123" unchanged. A value protected by a
		// different Windows user also fails here and comes back as its Base64 text.
		byte[] data = System.Security.Cryptography.ProtectedData.Unprotect(Convert.FromBase64String(stored), null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
		return System.Text.Encoding.UTF8.GetString(data);
	}
	catch (Exception)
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


}

}
