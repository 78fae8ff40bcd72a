/*
 * Starts the application with one main window whose Project and Settings menus open each dialog as
 * an MDI child through showChild. The Open Project, Account Settings and Page Settings dialogs are
 * kept in static fields and reused while those fields are set. New Project and Delete get a new
 * form on every click. link_openproject is the shared list of project names that OpenProject adds
 * to.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Blogging_Interface
{
	/// <summary>
	/// The main window: an MDI container whose menu reaches every job. The forms clear their own
	/// static field here when they are disposed.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		public static frm_login login;
		public static frm_accountsetting a_setting;
		public static OpenProject openpro;
		public static ArrayList link_openproject = new ArrayList();

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnu_project;
		private System.Windows.Forms.MenuItem mnu_newproject;
		private System.Windows.Forms.MenuItem mnu_openproject;
		private System.Windows.Forms.MenuItem mnu_deleteproject;
		private System.Windows.Forms.MenuItem mnu_separator;
		private System.Windows.Forms.MenuItem mnu_exit;
		private System.Windows.Forms.MenuItem mnu_settings;
		private System.Windows.Forms.MenuItem mnu_accountsetting;
		private System.Windows.Forms.MenuItem mnu_pagesetting;

		public frmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread, which this attribute
		/// gives the thread running Main.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnu_project = new System.Windows.Forms.MenuItem();
			this.mnu_newproject = new System.Windows.Forms.MenuItem();
			this.mnu_openproject = new System.Windows.Forms.MenuItem();
			this.mnu_deleteproject = new System.Windows.Forms.MenuItem();
			this.mnu_separator = new System.Windows.Forms.MenuItem();
			this.mnu_exit = new System.Windows.Forms.MenuItem();
			this.mnu_settings = new System.Windows.Forms.MenuItem();
			this.mnu_accountsetting = new System.Windows.Forms.MenuItem();
			this.mnu_pagesetting = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnu_project,
																					   this.mnu_settings});
			// 
			// mnu_project
			// 
			this.mnu_project.Index = 0;
			this.mnu_project.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnu_newproject,
																						this.mnu_openproject,
																						this.mnu_deleteproject,
																						this.mnu_separator,
																						this.mnu_exit});
			this.mnu_project.Text = "Project";
			// 
			// mnu_newproject
			// 
			this.mnu_newproject.Index = 0;
			this.mnu_newproject.Text = "New Project";
			this.mnu_newproject.Click += new System.EventHandler(this.mnu_newproject_Click);
			// 
			// mnu_openproject
			// 
			this.mnu_openproject.Index = 1;
			this.mnu_openproject.Text = "Open Project";
			this.mnu_openproject.Click += new System.EventHandler(this.mnu_openproject_Click);
			// 
			// mnu_deleteproject
			// 
			this.mnu_deleteproject.Index = 2;
			this.mnu_deleteproject.Text = "Delete Project";
			this.mnu_deleteproject.Click += new System.EventHandler(this.mnu_deleteproject_Click);
			// 
			// mnu_separator
			// 
			this.mnu_separator.Index = 3;
			this.mnu_separator.Text = "-";
			// 
			// mnu_exit
			// 
			this.mnu_exit.Index = 4;
			this.mnu_exit.Text = "Exit";
			this.mnu_exit.Click += new System.EventHandler(this.mnu_exit_Click);
			// 
			// mnu_settings
			// 
			this.mnu_settings.Index = 1;
			this.mnu_settings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnu_accountsetting,
																						 this.mnu_pagesetting});
			this.mnu_settings.Text = "Settings";
			// 
			// mnu_accountsetting
			// 
			this.mnu_accountsetting.Index = 0;
			this.mnu_accountsetting.Text = "Account Settings";
			this.mnu_accountsetting.Click += new System.EventHandler(this.mnu_accountsetting_Click);
			// 
			// mnu_pagesetting
			// 
			this.mnu_pagesetting.Index = 1;
			this.mnu_pagesetting.Text = "Page Settings";
			this.mnu_pagesetting.Click += new System.EventHandler(this.mnu_pagesetting_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 640);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Blogging Interface";
		}
		#endregion

		/// <summary>
		/// Shows a form held in one of the static fields: the caller creates it when the field is
		/// null, else the open one is brought forward.
		/// </summary>
		private void showChild(Form child)
		{
			// A form with no MdiParent hasn't been shown yet, so it is attached to this window and
			// shown. One already attached is only activated to come to the front.
			if (child.MdiParent == null)
			{
				child.MdiParent = this;
				child.Show();
			}
			child.Activate();
		}

		private void mnu_newproject_Click(object sender, System.EventArgs e)
		{
			showChild(new NewProject());
		}

		private void mnu_openproject_Click(object sender, System.EventArgs e)
		{
			if (openpro == null)
				openpro = new OpenProject();
			showChild(openpro);
		}

		private void mnu_deleteproject_Click(object sender, System.EventArgs e)
		{
			showChild(new Delete());
		}

		private void mnu_accountsetting_Click(object sender, System.EventArgs e)
		{
			if (login == null)
				login = new frm_login();
			showChild(login);
		}

		private void mnu_pagesetting_Click(object sender, System.EventArgs e)
		{
			if (a_setting == null)
				a_setting = new frm_accountsetting();
			showChild(a_setting);
		}

		private void mnu_exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
