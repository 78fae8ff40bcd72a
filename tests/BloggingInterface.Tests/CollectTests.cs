/*
 * Drives the urlrecord window through its list-building commands and checks the list view and the
 * project's list file after each one. A test sets controls by name, clicks buttons and, where the
 * work runs in the background, waits on a condition. Rows hold four columns, URL, state, date and
 * ping, and each file line joins them as URL-_state_-date--ping, so a new entry reads
 * "URL-_UnVisited_- -- ". The last test shows that closing the window is what writes the edited
 * rows back to the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Blogging_Interface.Tests
{
	public class CollectTests
	{
		static readonly string[] SitePages = { "http://www.site.test/spades.html", "http://www.site.test/rakes.html", "http://www.site.test/index.html", "http://www.site.test/hoes.html", "http://www.site.test/shears.html" };

		static string[] Lines(string name)
		{
			return File.ReadAllLines(Ui.PathOf(name + ".txt"));
		}

		/// <summary>
		/// Writes the given entry lines into a new project's list file before its window opens, so
		/// the window starts with those rows.
		/// </summary>
		static urlrecord WindowWith(params string[] lines)
		{
			string name = Ui.NewProject("list");
			File.WriteAllLines(Ui.PathOf(name + ".txt"), lines);
			return Ui.OpenWindow(name);
		}

		[Fact]
		public void AddFromUrlCrawlsTheSitesOwnPages()
		{
			string name = Ui.NewProject("crawl");
			urlrecord window = Ui.OpenWindow(name);
			Ui.Get<TextBox>(window, "txtbox_add").Text = "http://site.test/";
			Ui.Click(window, "bttn_showurl");
			// button3, held as stop, is enabled while the crawl runs, and the wait below ends once
			// it is disabled.
			Button stop = Ui.Get<Button>(window, "button3");
			Assert.True(stop.Enabled);
			int progress = 0;
			// Keeps the highest bar value seen during the wait, so the later check counts progress
			// made mid-crawl whatever the bar shows at the end.
			Ui.WaitFor(() => { progress = Math.Max(progress, Ui.Get<ProgressBar>(window, "progressBar1").Value); return !stop.Enabled; });

			Assert.Equal(SitePages.OrderBy(u => u), Ui.Rows(window).Select(r => r[0]).OrderBy(u => u));
			Assert.All(Ui.Rows(window), r => Assert.Equal("UnVisited", r[1]));
			Assert.True(progress > 0);
			Assert.Equal("5", Ui.Get<Label>(window, "lblNoOfURL").Text);
			Assert.Equal(SitePages.OrderBy(u => u).Select(u => u + "-_UnVisited_- -- "), Lines(name).OrderBy(l => l));
			Assert.True(Ui.Get<Button>(window, "bttn_start").Enabled);

			// A page that does not exist: the add button must come back enabled, with the stop
			// button off and the ready message shown.
			Ui.Get<TextBox>(window, "txtbox_add").Text = "http://site.test/no-such-page.html";
			Ui.Click(window, "bttn_showurl");
			Ui.WaitFor(() => Ui.Get<Button>(window, "bttn_showurl").Enabled);
			Assert.False(stop.Enabled);
			Assert.Equal("Ready for Crawling and Posting.", Ui.Get<Label>(window, "lbl_message").Text);
			window.Close();
		}

		[Fact]
		public void StopCrawlingEndsTheCrawl()
		{
			urlrecord window = Ui.OpenWindow(Ui.NewProject("stop"));
			Ui.Get<TextBox>(window, "txtbox_add").Text = "http://site.test/";
			Ui.Click(window, "bttn_showurl");
			// Stops as soon as the first row appears, while pages still remain to be crawled.
			Ui.WaitFor(() => window.listView1.Items.Count > 0);
			Ui.Click(window, "button3");
			int rows = window.listView1.Items.Count;
			Assert.False(Ui.Get<Button>(window, "button3").Enabled);
			Assert.True(Ui.Get<Button>(window, "bttn_showurl").Enabled);
			Assert.Equal("Ready for Crawling and Posting.", Ui.Get<Label>(window, "lbl_message").Text);
			// Six seconds gives a crawl that kept running time to add rows, which the unchanged
			// count would then catch.
			DateTime end = DateTime.Now.AddSeconds(6);
			Ui.WaitFor(() => DateTime.Now > end);
			Assert.Equal(rows, window.listView1.Items.Count); // shears.html, linked from the last page crawled, is never reached
		}

		[Fact]
		public void AddFromFileAndAddUrlListTheirUrls()
		{
			string name = Ui.NewProject("file");
			string list = Path.GetTempFileName();
			// Only the two http URLs should be listed, the one in mid-line after "see" and the one
			// on its own line; the ftp URL is left out.
			File.WriteAllText(list, "see http://www.a.test/one.html and\nhttp://www.a.test/two.html\nftp://www.a.test/three.html\n");
			urlrecord window = Ui.OpenWindow(name);
			Ui.Get<RadioButton>(window, "radio_txtfile").Checked = true;
			// With radio_txtfile checked the add button reads the file named in txtbox_txtfile,
			// which button2 fills with the chosen path.
			Ui.PickFile(list, () => Ui.Click(window, "button2"));
			Assert.Equal(list, Ui.Get<TextBox>(window, "txtbox_txtfile").Text);
			Ui.Click(window, "bttn_showurl");
			Ui.WaitFor(() => window.listView1.Items.Count == 2);
			Assert.Equal(new[] { new[] { "http://www.a.test/one.html", "UnVisited", " ", " " }, new[] { "http://www.a.test/two.html", "UnVisited", " ", " " } }, Ui.Rows(window));
			Assert.Equal(new[] { "http://www.a.test/one.html-_UnVisited_- -- ", "http://www.a.test/two.html-_UnVisited_- -- " }, Lines(name));
			Assert.True(Ui.Get<Button>(window, "bttn_start").Enabled);

			// With radio_website checked the add button reads txtbox_website instead, and the new
			// entry is appended after the two from the file.
			Ui.Get<RadioButton>(window, "radio_website").Checked = true;
			Ui.Get<TextBox>(window, "txtbox_website").Text = "http://www.a.test/four.html";
			Ui.Click(window, "bttn_showurl");
			Ui.WaitFor(() => Ui.Get<Label>(window, "lblNoOfURL").Text == "3");
			Assert.Equal(new[] { "http://www.a.test/four.html", "UnVisited", " ", " " }, Ui.Rows(window)[2]);
			Assert.Equal(new[] { "http://www.a.test/one.html-_UnVisited_- -- ", "http://www.a.test/two.html-_UnVisited_- -- ", "http://www.a.test/four.html-_UnVisited_- -- " }, Lines(name));
			Assert.True(Ui.Get<Button>(window, "bttn_start").Enabled);
			window.Close();
			File.Delete(list);
		}

		[Fact]
		public void SelectPostedAllAndDeleteSelectedRewriteTheList()
		{
			// Entries in three states; the first carries a date and a ping, which the window
			// splits into its four columns.
			urlrecord window = WindowWith("http://www.a.test/one.html-_Posted_-1/2/2026 10:00:00 AM--Pinged",
				"http://www.a.test/two.html-_UnVisited_- -- ",
				"http://www.a.test/three.html-_UnPosted_- --Not-Pinged");
			string name = Ui.Get<Label>(window, "lblPrjName").Text;
			Assert.Equal(new[] { "http://www.a.test/one.html", "Posted", "1/2/2026 10:00:00 AM", "Pinged" }, Ui.Rows(window)[0]);
			Assert.Equal("3", Ui.Get<Label>(window, "lblNoOfURL").Text);

			// bttn_posted selects only the rows whose state is Posted, here one.html alone.
			Ui.Click(window, "bttn_posted");
			Assert.Equal(new[] { "http://www.a.test/one.html" }, window.listView1.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
			Ui.Click(window, "bttn_delete");
			// Deleting rewrites the file from the rows left; two.html now ends with " --" where it
			// was " -- ", as the blank ping column is written as nothing.
			Assert.Equal(new[] { "http://www.a.test/two.html-_UnVisited_- --", "http://www.a.test/three.html-_UnPosted_- --Not-Pinged" }, Lines(name));

			// button1 selects every row, so the next delete empties both the file and the count.
			Ui.Click(window, "button1");
			Assert.Equal(2, window.listView1.SelectedItems.Count);
			Ui.Click(window, "bttn_delete");
			Assert.Empty(Lines(name));
			Assert.Equal("0", Ui.Get<Label>(window, "lblNoOfURL").Text);
			window.Close();
		}

		[Fact]
		public void SaveUrlsToTextFileWritesEachUrl()
		{
			urlrecord window = WindowWith("http://www.a.test/one.html-_Posted_- --", "http://www.a.test/two.html-_UnVisited_- -- ");
			string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
			// button4 writes the URLs alone, one per line, without state, date or ping.
			Ui.PickFile(saved, () => Ui.Click(window, "button4"));
			Assert.Equal(new[] { "http://www.a.test/one.html", "http://www.a.test/two.html" }, File.ReadAllLines(saved));
			window.Close();
			File.Delete(saved);
		}

		[Fact]
		public void ClosingWritesTheListAndOpeningShowsIt()
		{
			urlrecord window = WindowWith("http://www.a.test/one.html-_UnVisited_- -- ");
			string name = Ui.Get<Label>(window, "lblPrjName").Text;
			// The cells are edited directly, so the file written on close must come from the list
			// view; reopening reads it back into the same four columns.
			window.listView1.Items[0].SubItems[1].Text = "Posted";
			window.listView1.Items[0].SubItems[2].Text = "1/2/2026 10:00:00 AM";
			window.listView1.Items[0].SubItems[3].Text = "Pinged";
			window.Close();
			Assert.Equal(new[] { "http://www.a.test/one.html-_Posted_-1/2/2026 10:00:00 AM--Pinged" }, Lines(name));

			window = Ui.OpenWindow(name);
			Assert.Equal(new[] { new[] { "http://www.a.test/one.html", "Posted", "1/2/2026 10:00:00 AM", "Pinged" } }, Ui.Rows(window));
			window.Close();
		}
	}
}
