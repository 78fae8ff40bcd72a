/*
 * Runs the posting side of urlrecord against web, which records each post and ping it receives as
 * a dictionary with an event key. Project writes a project's XML settings by child position and
 * its URL list, a test opens the window and clicks Start, and WaitPinged waits until the last
 * row's ping column is filled, which marks the end of a run. The tests then compare the row
 * columns with web's records: posts are matched to their project by Blogger blog ID or WordPress
 * host, and pings are counted from a total read before Start, so only this test's pings count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Blogging_Interface.Tests
{
	public class PostingTests
	{
		readonly WebStandIn web;

		/// <summary>
		/// xunit supplies web when it builds the test class; every test reads its records from this
		/// one object.
		/// </summary>
		public PostingTests(WebStandIn web)
		{
			this.web = web;
		}

		/// <summary>A project set up as Account Settings and Page Settings leave it, with its URL list.</summary>
		static string Project(string system, string body, string password, string[] pings, params string[] urls)
		{
			string name = Ui.NewProject(system);
			XmlNode root = Ui.ProjectRoot(name);
			// Blogger fields in order: blog ID set to the project name, account user, protected
			// password and blog URL. The accounts are user:password strings; a null password takes
			// the account's own, any other is used as given, as in the refused-login test.
			string[] blogger = { name, WebStandIn.BloggerAccount.Split(':')[0], frm_login.protect_password(password ?? WebStandIn.BloggerAccount.Split(':')[1]), "http://myblog.blogspot.test/" };
			string[] wordpress = { WebStandIn.WordPressAccount.Split(':')[0], frm_login.protect_password(password ?? WebStandIn.WordPressAccount.Split(':')[1]), "http://www." + name + ".test/" };
			for (int i = 0; i < blogger.Length; i++)
				root.ChildNodes[0].ChildNodes[i].InnerText = blogger[i];
			for (int i = 0; i < wordpress.Length; i++)
				root.ChildNodes[1].ChildNodes[i].InnerText = wordpress[i];
			// Node 3 holds the body choice (description, randomtext or uniquetag) and node 4 the
			// blogging system.
			root.ChildNodes[3].InnerText = body;
			root.ChildNodes[4].InnerText = system;
			// Pings go into node 5 for Blogger and node 6 for WordPress, one ping element each.
			XmlNode list = root.ChildNodes[system == "blogger" ? 5 : 6];
			foreach (string ping in pings)
				list.AppendChild(root.OwnerDocument.CreateElement("ping")).InnerText = ping;
			root.OwnerDocument.Save(Ui.PathOf(name + ".xml"));
			// Each URL is saved as an UnVisited entry with blank date and ping.
			File.WriteAllLines(Ui.PathOf(name + ".txt"), urls.Select(u => u + "-_UnVisited_- -- "));
			return name;
		}

		static void Start(urlrecord window)
		{
			Ui.Click(window, "bttn_start");
		}

		static void WaitPinged(params urlrecord[] windows)
		{
			// A run leaves Pinged or Not-Pinged in the last row's ping column, both non-blank
			// after Trim, so the wait ends on success and failure alike, and only when every
			// window given has done so.
			Ui.WaitFor(() => windows.All(w => Ui.Rows(w).Last()[3].Trim() != ""), 180);
		}

		List<Dictionary<string, object>> Records(string kind)
		{
			return web.Records().Where(r => (string)r["event"] == kind).ToList();
		}

		/// <summary>The post the stand-in recorded for a project: its blog ID on Blogger, its blog's host on WordPress.</summary>
		List<Dictionary<string, object>> Posts(string name)
		{
			return Records("post").Where(r => (r.ContainsKey("blogID") ? r["blogID"] : r["host"]).Equals(r.ContainsKey("blogID") ? name : "www." + name + ".test")).ToList();
		}

		Dictionary<string, object> Post(string name)
		{
			// Single fails the test when the project has no post or more than one.
			return Posts(name).Single();
		}

		[Fact]
		public void BloggerPostsEachPageAndPings()
		{
			const string yahoo = "http://api.my.yahoo.com/rss/ping?u=http://www.myblog.test/";
			const string pingomatic = "http://rpc.pingomatic.com/ping?u=http://www.myblog.test/";
			string name = Project("blogger", "description", null, new[] { yahoo, pingomatic }, "http://www.site.test/spades.html");
			urlrecord window = Ui.OpenWindow(name);
			// Counted before Start so that Skip keeps only the pings this run sends.
			int pings = Records("ping").Count;
			Start(window);
			WaitPinged(window);

			string[] row = Ui.Rows(window)[0];
			Assert.Equal("Posted", row[1]);
			// Throws, failing the test, unless the date column parses as a date.
			DateTime.Parse(row[2]);
			Assert.Equal("Pinged", row[3]);
			Dictionary<string, object> post = Post(name);
			Assert.Equal("blogger", post["system"]);
			// The title is a link to the page with the page's title as its text; the body is the
			// page's description.
			Assert.Equal("<a href=http://www.site.test/spades.html>Spades</a>", post["title"]);
			Assert.Equal("Steel spades with ash handles.", post["body"]);
			List<Dictionary<string, object>> sent = Records("ping").Skip(pings).ToList();
			// Pings are sent in the order the project lists them, and the Pingomatic one carries
			// the blog URL as blogurl.
			Assert.Equal(new[] { "yahoo", "pingomatic" }, sent.Select(r => (string)r["service"]));
			Assert.Equal("http://www.myblog.test/", ((Dictionary<string, object>)sent[1]["query"])["blogurl"]);
			window.Close();
		}
		[Fact]
		public void WordPressPostsThroughTheProjectsProxy()
		{
			const string yahoo = "http://api.my.yahoo.com/rss/ping?u=http://www.myblog.test/";
			string name = Project("wordpress", "description", null, new[] { yahoo }, "http://www.site.test/rakes.html");
			XmlNode root = Ui.ProjectRoot(name);
			// Points the project's proxy node at web's own address and port, in the order check
			// state, host, port, before the window reads the settings.
			string[] proxy = { "check", "127.0.0.1", web.Port.ToString() };
			for (int i = 0; i < proxy.Length; i++)
				root.ChildNodes[8].ChildNodes[i].Attributes["Value"].Value = proxy[i];
			root.OwnerDocument.Save(Ui.PathOf(name + ".xml"));
			urlrecord window = Ui.OpenWindow(name);
			int pings = Records("ping").Count;
			Start(window);
			WaitPinged(window);

			Assert.Equal(new[] { "Posted", "Pinged" }, new[] { Ui.Rows(window)[0][1], Ui.Rows(window)[0][3] });
			Dictionary<string, object> post = Post(name);
			Assert.Equal("wordpress", post["system"]);
			Assert.Equal("<a href=http://www.site.test/rakes.html>Rakes</a>", post["title"]);
			Assert.Equal("Rakes for leaves and soil.", post["body"]);
			// The single Yahoo ping carries the blog URL in its u parameter.
			Assert.Equal("http://www.myblog.test/", ((Dictionary<string, object>)Records("ping").Skip(pings).Single()["query"])["u"]);
			window.Close();
		}

		[Fact]
		public void TheBodyFollowsTheProjectsChoice()
		{
			string[] bodies = { "description", "randomtext", "uniquetag" };
			string[] systems = { "blogger", "wordpress" };
			// Six projects, one per system and body choice, all on hoes.html; all are started
			// before any wait, so their runs overlap.
			var cases = (from system in systems from body in bodies select new { system, body, window = Ui.OpenWindow(Project(system, body, null, new string[0], "http://www.site.test/hoes.html")) }).ToList();
			cases.ForEach(c => Start(c.window));
			WaitPinged(cases.Select(c => c.window).ToArray());

			const string paragraph = "Draw the blade of a sharp hoe just below the surface and the weeds wither in the sun by noon.";
			foreach (var c in cases)
			{
				Assert.Equal("Posted", Ui.Rows(c.window)[0][1]);
				// The post is found by the project name the window shows.
				string body = (string)Post(Ui.Get<Label>(c.window, "lblPrjName").Text)["body"];
				if (c.body == "description")
					Assert.Equal("Hoes that keep weeds away.", body);
				else if (c.body == "uniquetag")
					Assert.Equal("Hoes that keep weeds away", body);
				else // the page's one text of over 40 characters, taken twice
					Assert.Equal(paragraph + " " + paragraph, body);
				c.window.Close();
			}
		}

		[Fact]
		public void EachPageIsPostedOnceWithItsOwnText()
		{
			// forks.html has an ampersand and braces in its title and no description.
			string wordpress = Project("wordpress", "description", null, new string[0], "http://www.site.test/spades.html", "http://www.site.test/forks.html", "http://www.site.test/rakes.html");
			XmlNode root = Ui.ProjectRoot(wordpress);
			root.ChildNodes[2].ChildNodes[0].InnerText = "3"; // a run of three pages outlasts the one-minute interval
			root.OwnerDocument.Save(Ui.PathOf(wordpress + ".xml"));
			string blogger = Project("blogger", "description", null, new string[0], "http://www.site.test/forks.html");
			urlrecord wordpressWindow = Ui.OpenWindow(wordpress), bloggerWindow = Ui.OpenWindow(blogger);
			DateTime tickRunPosted = DateTime.Now.AddSeconds(60 + 35); // a run the first tick started beside the first run would have posted by then
			Start(wordpressWindow);
			Start(bloggerWindow);
			Start(bloggerWindow); // a second Start while the first run posts
			WaitPinged(wordpressWindow, bloggerWindow);
			// Waiting past tickRunPosted lets any second run finish posting, so a duplicate would
			// show in the counts below.
			Ui.WaitFor(() => DateTime.Now > tickRunPosted, 120);

			Assert.Equal(new[] { "Posted", "Posted", "Posted" }, Ui.Rows(wordpressWindow).Select(r => r[1]));
			List<Dictionary<string, object>> posts = Posts(wordpress);
			// Titles are cut from between the link's '>' and '<'; the three must come in list
			// order, and a fourth post would fail the comparison.
			Assert.Equal(new[] { "Spades", "Forks and Trowels {Sale}", "Rakes" }, posts.Select(p => ((string)p["title"]).Split('>')[1].Split('<')[0]));
			// forks.html has no description, so its body is empty.
			Assert.Equal(new[] { "Steel spades with ash handles.", "", "Rakes for leaves and soil." }, posts.Select(p => p["body"]));
			Assert.Equal("Posted", Ui.Rows(bloggerWindow)[0][1]);
			// The Blogger record keeps the ampersand where the WordPress one has "and"; Post also
			// proves the doubled Start gave a single post.
			Assert.Equal("<a href=http://www.site.test/forks.html>Forks & Trowels {Sale}</a>", Post(blogger)["title"]);
			wordpressWindow.Close();
			bloggerWindow.Close();
		}

		[Fact]
		public void ARefusedLoginLeavesThePageUnPostedAndAFailedPingNotPinged()
		{
			string missing = "http://www.site.test/no-such-ping";
			// The wrong password is refused, and the ping URL names a page the site does not have.
			urlrecord blogger = Ui.OpenWindow(Project("blogger", "description", "wrong", new[] { missing }, "http://www.site.test/spades.html"));
			urlrecord wordpress = Ui.OpenWindow(Project("wordpress", "description", "wrong", new[] { missing }, "http://www.site.test/spades.html"));
			Start(blogger);
			Start(wordpress);
			// Not-Pinged also ends this wait, since it is non-blank.
			WaitPinged(blogger, wordpress);
			foreach (urlrecord window in new[] { blogger, wordpress })
			{
				Assert.Equal(new[] { "UnPosted", "Not-Pinged" }, new[] { Ui.Rows(window)[0][1], Ui.Rows(window)[0][3] });
				window.Close();
			}
		}

		[Fact]
		public void EveryPingToOneHostGoesOut()
		{
			string[] yahoo = Enumerable.Range(1, 3).Select(i => "http://api.my.yahoo.com/rss/ping?u=http://www.blog" + i + ".test/").ToArray();
			string[] pingomatic = yahoo.Select(u => u.Replace("api.my.yahoo.com/rss/ping", "rpc.pingomatic.com/ping")).ToArray();
			// Blogger gets six pings, three to each host; WordPress gets the three Yahoo ones.
			urlrecord blogger = Ui.OpenWindow(Project("blogger", "description", null, yahoo.Concat(pingomatic).ToArray(), "http://www.site.test/spades.html"));
			urlrecord wordpress = Ui.OpenWindow(Project("wordpress", "description", null, yahoo, "http://www.site.test/rakes.html"));
			int pings = Records("ping").Count;
			Start(blogger);
			Start(wordpress);
			WaitPinged(blogger, wordpress);
			foreach (urlrecord window in new[] { blogger, wordpress })
			{
				Assert.Equal("Pinged", Ui.Rows(window)[0][3]);
				window.Close();
			}
			// 3 + 3 for Blogger and 3 for WordPress make 9, so no ping is dropped for sharing a
			// host with another.
			Assert.Equal(9, Records("ping").Count - pings);
		}

		[Fact]
		public void EachIntervalPostsTheNextPagesUntilStop()
		{
			string[] urls = { "http://www.site.test/spades.html", "http://www.site.test/rakes.html" };
			// Two identical WordPress projects of two pages: one keeps running, the other is
			// stopped during its second run.
			urlrecord running = Ui.OpenWindow(Project("wordpress", "description", null, new string[0], urls));
			urlrecord stopped = Ui.OpenWindow(Project("wordpress", "description", null, new string[0], urls));
			Label message = Ui.Get<Label>(stopped, "lbl_message");
			Start(running);
			Start(stopped);
			// After the first run one page is posted and the second is still UnVisited, and the
			// stopped window shows Waiting between runs.
			Ui.WaitFor(() => Ui.Rows(running)[0][1] == "Posted" && message.Text.StartsWith("Waiting"), 120);
			Assert.Equal("UnVisited", Ui.Rows(running)[1][1]);

			Ui.WaitFor(() => message.Text.StartsWith("Posting"), 120); // the next interval's run has begun
			// Stopping while the second run posts must leave its second row unposted and only the
			// first post recorded.
			Ui.Click(stopped, "bttn_close");
			Ui.WaitFor(() => Ui.Rows(running)[1][1] == "Posted", 120);
			Assert.NotEqual("Posted", Ui.Rows(stopped)[1][1]);
			Assert.Single(Posts(Ui.Get<Label>(stopped, "lblPrjName").Text));
			Assert.Equal("Ready for Crawling and Posting.", message.Text);
			stopped.Close();

			string name = Ui.Get<Label>(running, "lblPrjName").Text;
			running.Close();
			running = Ui.OpenWindow(name); // every page of it posted
			Start(running);
			// A run with every page already posted still reaches Waiting, and the post count stays
			// at 2.
			Ui.WaitFor(() => Ui.Get<Label>(running, "lbl_message").Text.StartsWith("Waiting"), 120);
			Assert.Equal(2, Posts(name).Count);
			running.Close();
		}
	}
}
