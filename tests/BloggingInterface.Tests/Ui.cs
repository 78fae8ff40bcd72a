using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Blogging_Interface.Tests
{
	/// <summary>Drives the program's own forms: their controls by name, their menus, and the message boxes they show.</summary>
	static class Ui
	{
		public static string Dir { get { return Application.StartupPath; } }

		public static string PathOf(string file) { return Path.Combine(Dir, file); }

		public static T Get<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		public static T Show<T>(T form, Form parent = null) where T : Form
		{
			if (parent != null)
				form.MdiParent = parent;
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static void Click(Control form, string button)
		{
			Get<Button>(form, button).PerformClick();
			Application.DoEvents();
		}

		public static void Choose(Control form, string combo, string item)
		{
			ComboBox box = Get<ComboBox>(form, combo);
			int index = box.Items.IndexOf(item);
			Assert.True(index >= 0, item + " is not offered");
			if (box.SelectedIndex != index)
				box.SelectedIndex = index;
			else // picking the item already shown raises the event again, as the drop-down does
				typeof(ComboBox).GetMethod("OnSelectedIndexChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
			Application.DoEvents();
		}

		public static MenuItem Menu(Form form, string text)
		{
			return Flatten(form.Menu.MenuItems).Single(m => m.Text == text);
		}

		static IEnumerable<MenuItem> Flatten(Menu.MenuItemCollection items)
		{
			foreach (MenuItem item in items)
			{
				yield return item;
				foreach (MenuItem sub in Flatten(item.MenuItems))
					yield return sub;
			}
		}

		/// <summary>Runs an action and returns the texts of the message boxes it showed, each answered with OK.</summary>
		public static List<string> Messages(Action action)
		{
			List<string> texts = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
				{
					FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text == null)
						continue;
					texts.Add((string)text.GetValue(open));
					open.DialogResult = DialogResult.OK;
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return texts;
		}

		/// <summary>Creates a project through the New Project window, as a user would.</summary>
		public static string NewProject(string prefix)
		{
			string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
			NewProject form = Show(new NewProject());
			Get<TextBox>(form, "txtbox_projectname").Text = name;
			Click(form, "bttn_create");
			return name;
		}

		public static XmlNode ProjectRoot(string name)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(PathOf(name + ".xml"));
			return doc.FirstChild;
		}

		public static List<string> ProjectNames()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(PathOf("ProjectStart.xml"));
			return doc.FirstChild.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText).ToList();
		}
	}
}
