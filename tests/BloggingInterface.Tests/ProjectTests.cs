/*
 * Checks the project-management forms: the main window's menu, NewProject, OpenProject and Delete,
 * through their controls and the messages they show. The menu test relies on frmMain's static
 * fields holding the open instance of each form and being cleared when that form or the main
 * window closes. Opening a project adds its name to frmMain.link_openproject and shows one
 * urlrecord child, and closing that child takes the name out again.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Blogging_Interface.Tests
{
	public class ProjectTests
	{
		[Fact]
		public void StartMenuOpensEachFormOnce()
		{
			frmMain main = Ui.Show(new frmMain());
			try
			{
				Assert.True(main.IsMdiContainer);
				Ui.Menu(main, "Account Settings").PerformClick();
				frm_login login = frmMain.login;
				Assert.NotNull(login);
				Assert.NotNull(login.Icon);
				// A second click must reuse the form held in frmMain.login rather than open
				// another.
				Ui.Menu(main, "Account Settings").PerformClick();
				Assert.Same(login, frmMain.login);

				Ui.Menu(main, "Page Settings").PerformClick();
				Assert.NotNull(frmMain.a_setting.Icon);
				Ui.Menu(main, "Open Project").PerformClick();
				Assert.NotNull(frmMain.openpro);
				Ui.Menu(main, "New Project").PerformClick();
				Ui.Menu(main, "Delete Project").PerformClick();
				// Ordinal order puts capitals before lower case, so the two frm_ names sort last;
				// five children means each menu item opened one form.
				Assert.Equal(new[] { "Delete", "NewProject", "OpenProject", "frm_accountsetting", "frm_login" },
					main.MdiChildren.Select(f => f.GetType().Name).OrderBy(n => n, System.StringComparer.Ordinal));

				// Closing the form clears frmMain.login; closing main afterwards clears a_setting
				// and openpro.
				login.Close();
				Assert.Null(frmMain.login);
			}
			finally
			{
				main.Close();
			}
			Assert.Null(frmMain.a_setting);
			Assert.Null(frmMain.openpro);
		}

		[Fact]
		public void NewProjectCreatesItsFilesFromTheTemplate()
		{
			string name = Ui.NewProject("new");
			Assert.Contains(name, Ui.ProjectNames());
			// A new project's XML is an exact copy of Templateblogger.xml and its URL list is
			// empty.
			Assert.Equal(File.ReadAllText(Ui.PathOf("Templateblogger.xml")), File.ReadAllText(Ui.PathOf(name + ".xml")));
			Assert.Equal("", File.ReadAllText(Ui.PathOf(name + ".txt")));
		}

		[Fact]
		public void NewProjectRefusesAnEmptyName()
		{
			int before = Ui.ProjectNames().Count;
			NewProject form = Ui.Show(new NewProject());
			// A name of spaces only counts as empty, and no project is added.
			Ui.Get<TextBox>(form, "txtbox_projectname").Text = "  ";
			Assert.Equal(new[] { "Enter the project name" }, Ui.Messages(() => Ui.Click(form, "bttn_create")));
			Assert.Equal(before, Ui.ProjectNames().Count);
			form.Close();
		}

		[Fact]
		public void OpenProjectShowsItsWindowOnceAndClosingFreesIt()
		{
			string name = Ui.NewProject("open");
			frmMain main = Ui.Show(new frmMain());
			try
			{
				OpenProject open = Ui.Show(new OpenProject(), main);
				Ui.Choose(open, "cmb_openpro", name);
				Ui.Click(open, "bttn_open");
				urlrecord window = main.MdiChildren.OfType<urlrecord>().Single();
				Assert.Equal(name, Ui.Get<Label>(window, "lblPrjName").Text);
				Assert.Contains(name, frmMain.link_openproject.Cast<string>());

				OpenProject again = Ui.Show(new OpenProject(), main);
				Ui.Choose(again, "cmb_openpro", name);
				// A second open of the same name is refused and the one window stays.
				Assert.Equal(new[] { "Project already open" }, Ui.Messages(() => Ui.Click(again, "bttn_open")));
				Assert.Single(main.MdiChildren.OfType<urlrecord>());
				again.Close();

				window.Close();
				// Lets the messages queued by Close run before the list is checked.
				Application.DoEvents();
				Assert.DoesNotContain(name, frmMain.link_openproject.Cast<string>());
			}
			finally
			{
				main.Close();
			}
		}

		[Fact]
		public void DeleteRemovesTheProjectAndRefusesAMissingOne()
		{
			string name = Ui.NewProject("delete");
			Delete form = Ui.Show(new Delete());
			Ui.Choose(form, "cmb_openpro", name);
			Ui.Click(form, "bttn_open");
			Assert.DoesNotContain(name, Ui.ProjectNames());
			Assert.False(File.Exists(Ui.PathOf(name + ".xml")));
			Assert.False(File.Exists(Ui.PathOf(name + ".txt")));

			// Typing the deleted name back in gets the refusal for a project whose files are gone.
			Ui.Get<ComboBox>(form, "cmb_openpro").Text = name;
			Assert.Equal(new[] { "File not present" }, Ui.Messages(() => Ui.Click(form, "bttn_open")));
			form.Close();
		}
	}
}
