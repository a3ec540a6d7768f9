/*
 * Drives the Web Log Center window through its toolbar, navigation bar and dialogs, checking both
 * what the window shows and what is written to the saved web log file. The cases cover adding,
 * cancelling and deleting web logs, saving and queuing posts, which post a pane opens on, deleting
 * posts, plain-text bodies, and saving the editor's post when the window closes.
 */
using System.Linq;
using System.Windows.Forms;

using RSSBlogAPI;
using RSSCommon.PropertyEditor.PasswordEditor;
using TD.Eyefinder;
using Xunit;

using static Tests.Support;

namespace Tests
{
	public class WebLogCenterTests
	{
		/// <summary>
		/// Gives the panes in the order of the navigation bar's Controls.
		/// </summary>
		private static NavigationPane[] Panes(WebLogManager manager)
		{
			return Find<NavigationBar>(manager).Controls.Cast<NavigationPane>().ToArray();
		}

		private static string EditorTitle(WebLogManager manager)
		{
			return Find<TextBox>(manager, "titleTextBox").Text;
		}

		private static void Write(WebLogManager manager, string title, string html)
		{
			Find<TextBox>(manager, "titleTextBox").Text = title;
			Find<AxDHTMLEDLib.AxDHTMLEdit>(manager).DocumentHTML = html;
		}

		[Fact]
		public void NewWebLogGetsItsPaneAndIsSavedWithItsPasswordEncrypted()
		{
			WebLog existing = NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/");
			existing.Posts.Add(NewPost("Kept"));
			SaveOnly(existing);
			using (WebLogManager manager = OpenManager())
			{
				// The New Web Log dialog edits a fresh WebLog in a PropertyGrid; the password is
				// set in plain text here and must be encrypted when saved.
				WithDialog(() => Press(manager, "New Web Log"), dialog =>
				{
					WebLog log = (WebLog)Find<PropertyGrid>(dialog).SelectedObject;
					log.Title = "Diary";
					log.Password = Password;
					Find<Button>(dialog, button => button.Text == "OK").PerformClick();
				});

				// The new log's pane comes first and is the selected one.
				Assert.Equal(new[] { "Diary", "MetaWeblog blog" }, Panes(manager).Select(pane => pane.Text));
				NavigationBar bar = Find<NavigationBar>(manager);
				Assert.Equal("Diary", bar.SelectedPane.Text);
				// At y 40, below the 26-pixel header, the middle of the bar lies in the selected
				// pane; skipping invisible children shows that this pane fills the area and the
				// others are hidden.
				Assert.Same(bar.SelectedPane, bar.GetChildAtPoint(new System.Drawing.Point(bar.Width / 2, 40), GetChildAtPointSkip.Invisible));
				// A new log has no posts, and the editor shows a fresh post.
				Assert.Empty(PostList(manager).Items);
				Assert.Equal("New Post", EditorTitle(manager));
			}

			// In the file the new log is second, after the existing one, though its pane stands
			// first.
			WebLog saved = Saved(1);
			Assert.Equal("Diary", saved.Title);
			Assert.NotEqual(Password, saved.Password);
			Assert.Equal(Password, PasswordProvider.Decrypt(saved.Password));

			// Emptying the provider's list makes the next window load the logs from the file, and
			// the panes come back in the same order.
			WebLogProvider.Instance.WebLogs.Clear();
			using (WebLogManager manager = OpenManager())
				Assert.Equal(new[] { "Diary", "MetaWeblog blog" }, Panes(manager).Select(pane => pane.Text));
		}

		[Fact]
		public void CancelledNewWebLogAddsNothing()
		{
			SaveOnly();
			using (WebLogManager manager = OpenManager())
			{
				// Cancel adds neither a pane nor a web log to the provider.
				WithDialog(() => Press(manager, "New Web Log"), dialog => Find<Button>(dialog, button => button.Text == "Cancel").PerformClick());
				Assert.Empty(Panes(manager));
				Assert.Empty(WebLogProvider.Instance.WebLogs);
			}
		}

		[Fact]
		public void DeleteWebLogRemovesItOnlyWhenConfirmed()
		{
			SaveOnly(NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/"), NewWebLog(EngineEnum.DotText, "http://127.0.0.1/"));
			using (WebLogManager manager = OpenManager())
			{
				// With these two logs the window opens on the MetaWeblog pane, so that log is the
				// one deleted.
				Assert.Equal("MetaWeblog blog", Find<NavigationBar>(manager).SelectedPane.Text);

				// Answering No to the confirmation leaves both panes in place.
				Answer(DialogResult.No, () => Press(manager, "Delete Web Log"));
				Assert.Equal(2, Panes(manager).Length);

				string question = Answer(DialogResult.Yes, () => Press(manager, "Delete Web Log"));
				Assert.Equal("Are you sure you want to delete this Web Log with all the posts?", question);
				Assert.Equal(new[] { "DotText blog" }, Panes(manager).Select(pane => pane.Text));
			}
			// The file keeps only the remaining log, so reading a second entry throws.
			Assert.Equal("DotText blog", Saved(0).Title);
			Assert.Throws<System.ArgumentOutOfRangeException>(() => Saved(1));
		}

		[Fact]
		public void SavedPostIsADraftInItsWebLogAndQueuedPostIsMarkedForSend()
		{
			WebLog log = NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/");
			// The categories have ids "1" and "2", so checking the second item must store id "2"
			// on the post.
			log.Categories = new[] { new Category(0, "1", "News"), new Category(0, "2", "Tech") };
			SaveOnly(log);
			using (WebLogManager manager = OpenManager())
			{
				Press(manager, "New Post");
				Write(manager, "Hello", "<p>Hello world</p>");
				Find<CheckedListBox>(manager).SetItemChecked(1, true);
				Press(manager, "Save");

				// Save appends the post to the web log held by the provider and to the pane's
				// list, with the status Draft.
				Post post = ((WebLog)WebLogProvider.Instance.WebLogs[0]).Posts.Cast<Post>().Last();
				Assert.Equal("Hello", post.Title);
				Assert.Contains("Hello", PostList(manager).Items.Cast<Post>().Select(item => item.Title));
				Assert.Equal("Draft", Find<Label>(manager, "statusLabel").Text);

				Post saved = Saved(0).Posts.Cast<Post>().Last();
				Assert.Equal("<p>Hello world</p>", saved.Text);
				Assert.Equal(new[] { "2" }, saved.Categories.Select(category => category.Id));
				// A saved post isn't marked for send until Send is pressed; Send only queues it,
				// as no server runs in this test.
				Assert.False(saved.IsSend);

				Press(manager, "Send");
				Assert.Equal("Queued for send.", Find<Label>(manager, "statusLabel").Text);
				Assert.True(Saved(0).Posts.Cast<Post>().Last().IsSend);
			}
		}

		[Fact]
		public void OpeningAWebLogShowsItsFirstFailedOrUnsentPostElseANewOne()
		{
			// failed counts as sent but carries an error, and the same post object goes into two
			// logs.
			Post failed = NewPost("Failed", isSent: true);
			failed.ErrorInPost = "Server said no";
			WebLog withUnsent = NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/");
			withUnsent.Posts.AddRange(new[] { NewPost("Sent", isSent: true), NewPost("Unsent"), failed });
			WebLog withFailed = NewWebLog(EngineEnum.DotText, "http://127.0.0.1/");
			withFailed.Posts.AddRange(new[] { NewPost("Sent", isSent: true), failed });
			WebLog allSent = NewWebLog(EngineEnum.CommunityServer, "http://127.0.0.1/");
			allSent.Posts.Add(NewPost("Sent", isSent: true));
			SaveOnly(withUnsent, withFailed, allSent);

			using (WebLogManager manager = OpenManager())
			{
				NavigationBar bar = Find<NavigationBar>(manager);
				ListBox list = PostList(manager);
				// With Sent, Unsent and Failed, the first post that is unsent or failed, Unsent,
				// is shown and selected.
				Assert.Equal(new[] { "Sent", "Unsent", "Failed" }, list.Items.Cast<Post>().Select(post => post.Title));
				Assert.Equal("Unsent", EditorTitle(manager));
				Assert.Equal("Unsent", ((Post)list.SelectedItem).Title);

				// Picking another post in the list loads it into the editor.
				list.SelectedIndex = 0;
				Assert.Equal("Sent", EditorTitle(manager));

				// The panes stand in the order they were added: the last web log first.
				bar.SelectedPane = Panes(manager)[1];
				// In a log whose only unsent-or-failed post is Failed, that post is shown together
				// with its error text.
				Assert.Equal("Failed", EditorTitle(manager));
				Assert.Equal("Server said no", Find<TextBox>(manager, "errorTextBox").Text);

				bar.SelectedPane = Panes(manager)[0];
				// A log whose posts are all sent without error opens a new post that isn't added
				// to the list, so nothing is selected.
				Assert.Equal("New Post", EditorTitle(manager));
				Assert.Null(PostList(manager).SelectedItem);
				Assert.Equal(new[] { "Sent" }, PostList(manager).Items.Cast<Post>().Select(post => post.Title));
			}
		}

		[Fact]
		public void DeletePostRemovesTheSelectedPostAndShowsTheNext()
		{
			WebLog log = NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/");
			log.Posts.AddRange(new[] { NewPost("First"), NewPost("Second") });
			SaveOnly(log);
			using (WebLogManager manager = OpenManager())
			{
				// Answering No keeps the first post. Each Yes deletes the shown post and moves on
				// to the next, and after the last one a new post takes its place.
				Answer(DialogResult.No, () => Press(manager, "Delete Post"));
				Assert.Equal("First", EditorTitle(manager));

				Answer(DialogResult.Yes, () => Press(manager, "Delete Post"));
				Assert.Equal("Second", EditorTitle(manager));

				Answer(DialogResult.Yes, () => Press(manager, "Delete Post"));
				Assert.Equal("New Post", EditorTitle(manager));
				Press(manager, "Close");
			}
			// Close saves the new post left in the editor, so the file holds only that post.
			Assert.Equal(new[] { "New Post" }, Saved(0).Posts.Cast<Post>().Select(post => post.Title));
		}

		[Fact]
		public void PlainTextPostKeepsTheBodyTextWithoutMarkup()
		{
			SaveOnly(NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/"));
			using (WebLogManager manager = OpenManager())
			{
				Write(manager, "Plain", "<p>Fish &amp; <b>chips</b></p>");
				// With plain text on, saving keeps only the body's text: tags are dropped and
				// &amp; becomes &.
				Find<CheckBox>(manager, "plainTextCheckBox").Checked = true;
				Press(manager, "Save");
			}
			Assert.Equal("Fish & chips", Saved(0).Posts.Cast<Post>().Last().Text);
		}

		[Fact]
		public void ClosingTheWindowSavesThePostInTheEditor()
		{
			SaveOnly(NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/"));
			using (WebLogManager manager = OpenManager())
			{
				Write(manager, "Unsaved", "<p>Kept</p>");
				// Closing with unsaved editor contents stores them as the log's one post.
				Press(manager, "Close");
			}
			Post saved = Saved(0).Posts.Cast<Post>().Single();
			Assert.Equal("Unsaved", saved.Title);
			Assert.Equal("<p>Kept</p>", saved.Text);
		}
	}
}
