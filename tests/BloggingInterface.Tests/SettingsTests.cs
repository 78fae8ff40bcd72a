/*
 * Exercises the login form and the account-setting form end to end. Each test creates fresh
 * projects with Ui.NewProject and drives controls by name through the Ui helpers. It then reloads
 * the project's XML file with Ui.ProjectRoot and checks what was saved by its position among the
 * root's child nodes. Message boxes are captured with Ui.Messages so their texts can be asserted
 * without a user. Parallel runs are turned off in Ui, because every test shares forms and files in
 * the start-up directory.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Blogging_Interface.Tests
{
	/// <summary>
	/// The assertions rely on fixed child positions: 0 and 1 are the two account nodes, 2 holds the
	/// page counts, 3 the body choice, 4 the system, 5 and 6 the two ping lists, 7 a true/false
	/// flag, 8 the proxy and 9 the unique tag, so a change to that layout breaks these tests.
	/// </summary>
	public class SettingsTests
	{
		/// <summary>
		/// Rewrites child 4, the node the login form sets to "wordpress", and saves to the same
		/// file, so a test can switch the system without the login form.
		/// </summary>
		static void SetSystem(string name, string system)
		{
			XmlNode root = Ui.ProjectRoot(name);
			root.ChildNodes[4].InnerText = system;
			root.OwnerDocument.Save(Ui.PathOf(name + ".xml"));
		}

		/// <summary>
		/// Only the first column of each row is returned, in display order, so comparisons check
		/// order as well as content.
		/// </summary>
		static string[] Rows(frm_accountsetting form)
		{
			return Ui.Get<ListView>(form, "listView_ping").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void AccountSettingsSaveTheChosenProjectAndShowItAgain()
		{
			// Two projects let the test show that the form reloads per project instead of keeping
			// the last values.
			string first = Ui.NewProject("account"), second = Ui.NewProject("account");
			frm_login form = Ui.Show(new frm_login());
			Ui.Choose(form, "cmb_accountsetting", first);
			form.txtbox_blogid.Text = "42";
			form.txtbox_username.Text = "blogger user";
			form.txtbox_password.Text = "secret";
			form.txtbox_blogurl.Text = "http://myblog.blogspot.test/";
			form.txtbox_wordusername.Text = "wp";
			form.txtwordpassword.Text = "wp secret";
			form.txtbox_wordblogurl.Text = "http://www.myblog.test/";
			Ui.Get<RadioButton>(form, "radio_wordpress").Checked = true;
			// A successful login saves and closes the form, which is why it is disposed
			// afterwards.
			Ui.Click(form, "bttn_login");
			Assert.True(form.IsDisposed);

			XmlNode root = Ui.ProjectRoot(first);
			// Index 2 here and index 1 below are skipped: they hold the passwords, which are
			// checked separately.
			Assert.Equal(new[] { "42", "blogger user", "http://myblog.blogspot.test/" }, root.ChildNodes[0].ChildNodes.Cast<XmlNode>().Where((n, i) => i != 2).Select(n => n.InnerText));
			Assert.Equal(new[] { "wp", "http://www.myblog.test/" }, root.ChildNodes[1].ChildNodes.Cast<XmlNode>().Where((n, i) => i != 1).Select(n => n.InnerText));
			Assert.DoesNotContain("secret", root.OuterXml); // the passwords are not kept as typed
			Assert.Equal("wordpress", root.ChildNodes[4].InnerText);

			// A new form reads from disk, so what follows tests saved state rather than leftover
			// control values.
			form = Ui.Show(new frm_login());
			// The untouched project comes up empty with the blogger radio checked, so the values
			// seen afterwards must come from the first project's file.
			Ui.Choose(form, "cmb_accountsetting", second);
			Assert.Equal("", form.txtbox_blogid.Text);
			Assert.True(Ui.Get<RadioButton>(form, "radio_blogger").Checked);
			Ui.Choose(form, "cmb_accountsetting", first);
			Assert.Equal("blogger user", form.txtbox_username.Text);
			// The passwords come back as typed even though the file does not hold them that way.
			Assert.Equal(new[] { "secret", "wp secret" }, new[] { form.txtbox_password.Text, form.txtwordpassword.Text });
			Assert.Equal("http://www.myblog.test/", form.txtbox_wordblogurl.Text);
			Assert.True(Ui.Get<RadioButton>(form, "radio_wordpress").Checked);
			form.Close();
		}

		[Fact]
		public void AccountSettingsAskForAProjectFirst()
		{
			frm_login form = Ui.Show(new frm_login());
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Click(form, "bttn_login")));
			// Typing a name that is not in the list gives the same refusal as choosing nothing,
			// and the form stays open.
			Ui.Get<ComboBox>(form, "cmb_accountsetting").Text = "no such project";
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Click(form, "bttn_login")));
			Assert.False(form.IsDisposed);
			form.Close();
		}

		[Fact]
		public void PageSettingsWriteWhatTheFormShowsForEachProject()
		{
			string first = Ui.NewProject("page"), second = Ui.NewProject("page");
			frm_accountsetting form = Ui.Show(new frm_accountsetting());
			// Only the second project is edited, so the first keeps its defaults for the
			// comparison below.
			Ui.Choose(form, "cmb_pagesetting", second);
			Ui.Get<NumericUpDown>(form, "cmbox_noofpages").Text = "4";
			Ui.Get<NumericUpDown>(form, "cmbox_timeinterval").Text = "7";
			Ui.Get<CheckBox>(form, "checkBox_proxy").Checked = true;
			Ui.Get<TextBox>(form, "txtbox_proxy").Text = "127.0.0.1";
			Ui.Get<TextBox>(form, "txtbox_Pport").Text = "8080";
			Ui.Click(form, "bttn_save");

			XmlNode root = Ui.ProjectRoot(second);
			Assert.Equal("4", root.ChildNodes[2].ChildNodes[0].InnerText);
			Assert.Equal("7", root.ChildNodes[2].ChildNodes[1].InnerText);
			// The XPath returns the ProxyServer nodes in document order: the checkbox state, then
			// host, then port.
			Assert.Equal(new[] { "check", "127.0.0.1", "8080" }, root.OwnerDocument.SelectNodes("root/Category/ProxyServer").Cast<XmlNode>().Select(n => n.Attributes["Value"].Value));

			// The untouched project shows 1, unchecked and empty. Saving it writes 1 and 1, so
			// save writes what the form shows.
			Ui.Choose(form, "cmb_pagesetting", first);
			Assert.Equal("1", Ui.Get<NumericUpDown>(form, "cmbox_noofpages").Text);
			Assert.False(Ui.Get<CheckBox>(form, "checkBox_proxy").Checked);
			Assert.Equal("", Ui.Get<TextBox>(form, "txtbox_proxy").Text);
			Ui.Click(form, "bttn_save");
			Assert.Equal("1", Ui.ProjectRoot(first).ChildNodes[2].ChildNodes[0].InnerText);
			Assert.Equal("1", Ui.ProjectRoot(first).ChildNodes[2].ChildNodes[1].InnerText);
			// Switching back reloads 4 and the checked proxy from the file.
			Ui.Choose(form, "cmb_pagesetting", second);
			Assert.Equal("4", Ui.Get<NumericUpDown>(form, "cmbox_noofpages").Text);
			Assert.True(Ui.Get<CheckBox>(form, "checkBox_proxy").Checked);
			Ui.Get<CheckBox>(form, "checkBox_proxy").Checked = false;
			// button3 saves and closes. After unchecking, child 8 reads "uncheck" while the counts
			// stay 4 and 7.
			Ui.Click(form, "button3");
			Assert.True(form.IsDisposed);

			root = Ui.ProjectRoot(second);
			Assert.Equal("4", root.ChildNodes[2].ChildNodes[0].InnerText);
			Assert.Equal("7", root.ChildNodes[2].ChildNodes[1].InnerText);
			Assert.Equal("uncheck", root.ChildNodes[8].ChildNodes[0].Attributes["Value"].Value);
		}

		/// <summary>
		/// The stored word need not match the radio name: radio_uniquetags is saved as "uniquetag".
		/// </summary>
		[Theory]
		[InlineData("radio_description", "description")]
		[InlineData("radio_randomtext", "randomtext")]
		[InlineData("radio_uniquetags", "uniquetag")]
		public void PageSettingsKeepTheBodyChoice(string radio, string body)
		{
			string name = Ui.NewProject("body");
			frm_accountsetting form = Ui.Show(new frm_accountsetting());
			Ui.Choose(form, "cmb_pagesetting", name);
			Ui.Get<RadioButton>(form, radio).Checked = true;
			// The tag text is stored at child 9 whichever radio is chosen.
			Ui.Get<TextBox>(form, "txtbox_uniquetag").Text = "h2";
			Ui.Click(form, "button3");
			Assert.Equal(body, Ui.ProjectRoot(name).ChildNodes[3].InnerText);
			Assert.Equal("h2", Ui.ProjectRoot(name).ChildNodes[9].InnerText);

			form = Ui.Show(new frm_accountsetting());
			Ui.Choose(form, "cmb_pagesetting", name);
			Assert.True(Ui.Get<RadioButton>(form, radio).Checked);
			form.Close();
		}

		[Fact]
		public void PostingSettingsEditTheBloggerPingList()
		{
			string name = Ui.NewProject("ping");
			frm_accountsetting form = Ui.Show(new frm_accountsetting());
			Ui.Choose(form, "cmb_pagesetting", name);
			// DoEvents lets the tab-change handler fill the label and list before they are read.
			Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			Application.DoEvents();
			Assert.Equal(name, Ui.Get<Label>(form, "lblPrjName").Text);
			Assert.Empty(Rows(form));

			Ui.Get<TextBox>(form, "txtbox_url").Text = "http://www.myblog.test/";
			// Choosing an engine puts its ping prefix in the list straight away, without the typed
			// URL. Once button1 is used, the rows end with that URL, one per engine added.
			Ui.Choose(form, "cmb_searcheng", "Pingomatic");
			Assert.Equal(new[] { "http://rpc.pingomatic.com/ping?u=" }, Rows(form));
			Ui.Click(form, "button1");
			Ui.Choose(form, "cmb_searcheng", "Yahoo");
			Ui.Click(form, "button1");
			Assert.Equal(new[] { "http://rpc.pingomatic.com/ping?u=http://www.myblog.test/", "http://api.my.yahoo.com/rss/ping?u=http://www.myblog.test/" }, Rows(form));
			Ui.Click(form, "bttn_submit");
			// With the default system, submit writes the rows in order to child 5.
			Assert.Equal(Rows(form), Ui.ProjectRoot(name).ChildNodes[5].ChildNodes.Cast<XmlNode>().Select(n => n.InnerText));
			string[] saved = Rows(form);
			// After submitting, button1 reports that no engine is chosen and leaves the rows as
			// they were.
			Assert.Equal(new[] { "Select any search engine to Ping first." }, Ui.Messages(() => Ui.Click(form, "button1")));
			Assert.Equal(saved, Rows(form));

			Ui.Get<ListView>(form, "listView_ping").Items[0].Selected = true;
			Ui.Click(form, "bttn_delete");
			// button4 saves and closes after the first row is deleted: child 5 keeps only the
			// second row, child 6 stays empty and child 7 is "true".
			Ui.Click(form, "button4");
			Assert.True(form.IsDisposed);
			XmlNode root = Ui.ProjectRoot(name);
			Assert.Equal(new[] { "http://api.my.yahoo.com/rss/ping?u=http://www.myblog.test/" }, root.ChildNodes[5].ChildNodes.Cast<XmlNode>().Select(n => n.InnerText));
			Assert.Equal(0, root.ChildNodes[6].ChildNodes.Count);
			Assert.Equal("true", root.ChildNodes[7].InnerText);
		}

		[Fact]
		public void PostingSettingsUseTheWordPressListAndOnlyYahoo()
		{
			string name = Ui.NewProject("wpping");
			// The system is set before the form opens, so choosing the project makes the engine
			// list offer only Yahoo.
			SetSystem(name, "wordpress");
			frm_accountsetting form = Ui.Show(new frm_accountsetting());
			Ui.Choose(form, "cmb_pagesetting", name);
			Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			Application.DoEvents();
			Assert.Equal(new object[] { "Yahoo" }, Ui.Get<ComboBox>(form, "cmb_searcheng").Items.Cast<object>());

			Ui.Choose(form, "cmb_searcheng", "Yahoo");
			Ui.Get<TextBox>(form, "txtbox_url").Text = "http://www.myblog.test/";
			Ui.Click(form, "button1");
			Ui.Click(form, "bttn_submit");
			XmlNode root = Ui.ProjectRoot(name);
			// With the wordpress system, rows go to child 6 instead of 5, and child 7 becomes
			// "false".
			Assert.Equal(0, root.ChildNodes[5].ChildNodes.Count);
			Assert.Equal(new[] { "http://api.my.yahoo.com/rss/ping?u=http://www.myblog.test/" }, root.ChildNodes[6].ChildNodes.Cast<XmlNode>().Select(n => n.InnerText));
			Assert.Equal("false", root.ChildNodes[7].InnerText);

			// Leaving the tab and coming back reloads the rows from the saved list.
			Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
			Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			Application.DoEvents();
			Assert.Equal(new[] { "http://api.my.yahoo.com/rss/ping?u=http://www.myblog.test/" }, Rows(form));
			form.Close();
		}

		[Fact]
		public void PostingSettingsAskForAProjectAndAnEngine()
		{
			frm_accountsetting form = Ui.Show(new frm_accountsetting());
			// With no project chosen, the tab change and submit ask for a project, while button1
			// asks for an engine.
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1));
			Assert.Equal(new[] { "Select any search engine to Ping first." }, Ui.Messages(() => Ui.Click(form, "button1")));
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Click(form, "bttn_submit")));
			Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 0;
			// A name that is not in the list is refused the same way by save, the tab change and
			// submit.
			Ui.Get<ComboBox>(form, "cmb_pagesetting").Text = "no such project";
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Click(form, "bttn_save")));
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1));
			Assert.Equal(new[] { "Select the project first" }, Ui.Messages(() => Ui.Click(form, "bttn_submit")));
			form.Close();
		}
	}
}
