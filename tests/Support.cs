using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

using RSSBlogAPI;
using RSSCommon;
using RSSCommon.Helper;
using RSSCommon.PropertyEditor.PasswordEditor;
using StandIns;
using TD.Eyefinder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Drives the Web Log Center the way a user does, with its data in a folder of the tests' own.
	/// </summary>
	public static class Support
	{
		public const string UserName = "writer";
		public const string Password = "secret";

		static Support()
		{
			// Under Mono the application data folder follows XDG_CONFIG_HOME.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "blogapi-tests-" + Guid.NewGuid()));
		}

		/// <summary>
		/// Saves these web logs as the only ones and empties the provider's list, so that a window
		/// opened next reads them back from the file.
		/// </summary>
		public static void SaveOnly(params WebLog[] logs)
		{
			WebLogProvider.Instance.WebLogs = new ArrayList(logs);
			WebLogProvider.SaveWebLogs();
			WebLogProvider.Instance.WebLogs = new ArrayList();
		}

		/// <summary>
		/// Reads a web log back from the saved file, leaving the provider's list alone.
		/// </summary>
		public static WebLog Saved(int index)
		{
			using (FileStream file = File.OpenRead(Path.Combine(ApplicationSettings.ApplicationDataPath, "weblogs.xml")))
				return (WebLog)SerializationHelper.DeserializeArraylist(file, typeof(WebLog))[index];
		}

		public static WebLog NewWebLog(EngineEnum engine, string url, string password = Password)
		{
			return new WebLog { Title = engine + " blog", Engine = engine, ServiceUrl = url, BlogId = "1", UserName = UserName, Password = PasswordProvider.Encrypt(password) };
		}

		public static Post NewPost(string title, bool isSent = false)
		{
			return new Post { Title = title, Text = title + " text", Categories = new Category[0], IsSent = isSent };
		}

		/// <summary>
		/// Opens the Web Log Center as the example program does.
		/// </summary>
		public static WebLogManager OpenManager()
		{
			WebLogManager manager = Example.Program.CreateManager();
			manager.Show();
			Application.DoEvents();
			return manager;
		}

		public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
		{
			foreach (Control control in root.Controls)
			{
				T found = control as T;
				if (found != null && (match == null || match(found)))
					return found;
				found = Find(control, match);
				if (found != null)
					return found;
			}
			return null;
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return Find<T>(root, control => control.Name == name);
		}

		public static ToolStripItem Item(Control root, string text)
		{
			return AllItems(root).First(item => item.Text == text);
		}

		private static System.Collections.Generic.IEnumerable<ToolStripItem> AllItems(Control root)
		{
			foreach (Control control in root.Controls)
			{
				if (control is ToolStrip)
				{
					foreach (ToolStripItem item in ((ToolStrip)control).Items)
					{
						yield return item;
						if (item is ToolStripDropDownItem)
							foreach (ToolStripItem sub in ((ToolStripDropDownItem)item).DropDownItems)
								yield return sub;
					}
				}
				foreach (ToolStripItem item in AllItems(control))
					yield return item;
			}
		}

		/// <summary>
		/// Clicks a toolbar item or menu item by its text.
		/// </summary>
		public static void Press(Control root, string text)
		{
			Item(root, text).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Runs the action and hands the modal window that it opens to handle.
		/// </summary>
		public static void WithDialog(Action action, Action<Form> handle)
		{
			bool handled = false;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
					if (dialog != null && !handled)
					{
						handled = true;
						timer.Stop();
						handle(dialog);
					}
				};
				timer.Start();
				action();
			}
			Application.DoEvents();
			Assert.True(handled, "no dialog opened");
		}

		/// <summary>
		/// Runs the action, answers the message box that it shows and returns the box's text.
		/// </summary>
		public static string Answer(DialogResult answer, Action action)
		{
			string text = null;
			WithDialog(action, box =>
			{
				text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.DialogResult = answer;
			});
			return text;
		}

		/// <summary>
		/// The list of posts in the selected web log's pane.
		/// </summary>
		public static ListBox PostList(WebLogManager manager)
		{
			return Find<ListBox>(Find<NavigationBar>(manager).SelectedPane);
		}

		/// <summary>
		/// Runs the test against the stand-in blog server on a free loopback port, handing it the
		/// server and its address.
		/// </summary>
		public static void WithServer(Action<BlogServer, string> test, string password = Password)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			BlogServer server = new BlogServer(UserName, password, new[] { "News", "Tech" });
			server.Start(port);
			try
			{
				test(server, "http://127.0.0.1:" + port + "/blog");
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
