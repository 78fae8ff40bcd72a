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

		/// <summary>Runs an action and hands each window that opens meanwhile to answer.</summary>
		static void WhileOpen(Action<Form> answer, Action action)
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
					answer(open);
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
		}

		static object Field(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
					return field.GetValue(owner);
			}
			return null;
		}

		/// <summary>Runs an action and returns the texts of the message boxes it showed, each answered with OK.</summary>
		public static List<string> Messages(Action action)
		{
			List<string> texts = new List<string>();
			WhileOpen(open =>
			{
				string text = Field(open, "msgbox_text") as string;
				if (text == null)
					return;
				texts.Add(text);
				open.DialogResult = DialogResult.OK;
			}, action);
			return texts;
		}

		/// <summary>Runs an action, answering the file dialog it opens with a path typed into it.</summary>
		public static void PickFile(string path, Action action)
		{
			WhileOpen(open =>
			{
				FileDialog dialog = Field(open, "owner") as FileDialog;
				if (dialog == null)
					return;
				((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
				((Button)Field(dialog, "openSaveButton")).PerformClick();
			}, action);
		}

		/// <summary>Pumps the window's events until the condition holds.</summary>
		public static void WaitFor(Func<bool> condition, int seconds = 60)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out waiting");
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>Opens a project's "Blog and Ping" window through the Open Project window.</summary>
		public static urlrecord OpenWindow(string name)
		{
			OpenProject open = Show(new OpenProject());
			Choose(open, "cmb_openpro", name);
			Click(open, "bttn_open");
			return Application.OpenForms.OfType<urlrecord>().Single(f => Get<Label>(f, "lblPrjName").Text == name);
		}

		public static string[][] Rows(urlrecord window)
		{
			return window.listView1.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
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
