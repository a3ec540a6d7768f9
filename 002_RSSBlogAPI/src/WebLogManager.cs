/*
 * Shows the stored web logs in a navigation bar, one pane per web log, each holding a view of that
 * log's posts, and edits the chosen post in one shared editor control. Toolbar buttons carry tags
 * that start with "$", and reflection turns each tag into a call to a public method of the form
 * with the same name. Each reload rebuilds every pane from WebLogProvider; the bar's Tag is
 * cleared during the rebuild so selection changes are ignored until it finishes. The edited post
 * is saved when the editor saves, before a new post starts, and when the window closes, and
 * sending is left to whoever handles SendFeeds.
 */
namespace RSSBlogAPI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Reflection;

	using TD.SandBar;
	using TD.Eyefinder;

	using RSSCommon;
	using RSSCommon.Helper;

	public class WebLogManager : System.Windows.Forms.Form
	{
		private TD.SandBar.ToolBar standardToolBar;
		private TD.SandBar.ButtonItem newWebLogButton;
		private TD.SandBar.ButtonItem deleteWebLogButton;
		private TD.SandBar.ButtonItem sendAllPostsButton;
		private System.Windows.Forms.Panel middlePanel;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel rightPanel;
		private TD.Eyefinder.NavigationBar webLogsNavigationBar;
		private TD.SandBar.ButtonItem closeWindow;
		private PostEditorControl postEditorControl;
		private TD.SandBar.ButtonItem buttonItem1;
		private System.Windows.Forms.Label noWebLogLabel;
		private TD.SandBar.ButtonItem buttonItem2;
		private TD.SandBar.ButtonItem buttonItem3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised only by SendAll; if nothing is subscribed, the "Send All Now" button has no
		/// effect.
		/// </summary>
		public event EventHandler SendFeeds;

		public WebLogManager()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebLogManager));
			this.standardToolBar = new TD.SandBar.ToolBar();
			this.buttonItem3 = new TD.SandBar.ButtonItem();
			this.newWebLogButton = new TD.SandBar.ButtonItem();
			this.sendAllPostsButton = new TD.SandBar.ButtonItem();
			this.deleteWebLogButton = new TD.SandBar.ButtonItem();
			this.buttonItem1 = new TD.SandBar.ButtonItem();
			this.buttonItem2 = new TD.SandBar.ButtonItem();
			this.closeWindow = new TD.SandBar.ButtonItem();
			this.middlePanel = new System.Windows.Forms.Panel();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.postEditorControl = new PostEditorControl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.noWebLogLabel = new System.Windows.Forms.Label();
			this.webLogsNavigationBar = new TD.Eyefinder.NavigationBar();
			this.middlePanel.SuspendLayout();
			this.rightPanel.SuspendLayout();
			this.leftPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// standardToolBar
			// 
			this.standardToolBar.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					   this.buttonItem3,
																					   this.newWebLogButton,
																					   this.sendAllPostsButton,
																					   this.deleteWebLogButton,
																					   this.buttonItem1,
																					   this.buttonItem2,
																					   this.closeWindow});
			this.standardToolBar.Guid = new System.Guid("b0513a55-c604-4c15-94aa-f731393f8496");
			this.standardToolBar.Location = new System.Drawing.Point(0, 0);
			this.standardToolBar.Name = "standardToolBar";
			this.standardToolBar.Size = new System.Drawing.Size(848, 26);
			this.standardToolBar.TabIndex = 5;
			this.standardToolBar.Text = "toolBar1";
			this.standardToolBar.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.standardToolBar_ButtonClick);
			// 
			// buttonItem3
			// 
			this.buttonItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem3.Icon")));
			this.buttonItem3.Tag = "$NewBlog";
			this.buttonItem3.Text = "New Post";
			// 
			// newWebLogButton
			// 
			this.newWebLogButton.Icon = ((System.Drawing.Icon)(resources.GetObject("newWebLogButton.Icon")));
			this.newWebLogButton.Tag = "$NewWebLog";
			this.newWebLogButton.Text = "New Web Log";
			// 
			// sendAllPostsButton
			// 
			this.sendAllPostsButton.Icon = ((System.Drawing.Icon)(resources.GetObject("sendAllPostsButton.Icon")));
			this.sendAllPostsButton.Tag = "$SendAll";
			this.sendAllPostsButton.Text = "Send All Now";
			// 
			// deleteWebLogButton
			// 
			this.deleteWebLogButton.Icon = ((System.Drawing.Icon)(resources.GetObject("deleteWebLogButton.Icon")));
			this.deleteWebLogButton.Tag = "$DeleteWebLog";
			this.deleteWebLogButton.Text = "Delete Web Log";
			// 
			// buttonItem1
			// 
			this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
			this.buttonItem1.Tag = "$DeletePost";
			this.buttonItem1.Text = "Delete Post";
			// 
			// buttonItem2
			// 
			this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem2.Icon")));
			this.buttonItem2.Tag = "$TestWebLog";
			this.buttonItem2.Text = "Test Setting";
			// 
			// closeWindow
			// 
			this.closeWindow.Icon = ((System.Drawing.Icon)(resources.GetObject("closeWindow.Icon")));
			this.closeWindow.Tag = "$Close";
			this.closeWindow.Text = "Close";
			// 
			// middlePanel
			// 
			this.middlePanel.Controls.Add(this.rightPanel);
			this.middlePanel.Controls.Add(this.splitter1);
			this.middlePanel.Controls.Add(this.leftPanel);
			this.middlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.middlePanel.Location = new System.Drawing.Point(0, 26);
			this.middlePanel.Name = "middlePanel";
			this.middlePanel.Size = new System.Drawing.Size(848, 484);
			this.middlePanel.TabIndex = 7;
			// 
			// rightPanel
			// 
			this.rightPanel.Controls.Add(this.postEditorControl);
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightPanel.Location = new System.Drawing.Point(153, 0);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(695, 484);
			this.rightPanel.TabIndex = 2;
			this.rightPanel.TabStop = true;
			// 
			// postEditorControl
			// 
			this.postEditorControl.CurrentPost = ((Post)(resources.GetObject("postEditorControl.CurrentPost")));
			this.postEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.postEditorControl.Location = new System.Drawing.Point(0, 0);
			this.postEditorControl.Name = "postEditorControl";
			this.postEditorControl.Size = new System.Drawing.Size(695, 484);
			this.postEditorControl.TabIndex = 0;
			this.postEditorControl.OnSave += new System.EventHandler(this.postEditorControl_OnSave);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(150, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 484);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// leftPanel
			// 
			this.leftPanel.Controls.Add(this.noWebLogLabel);
			this.leftPanel.Controls.Add(this.webLogsNavigationBar);
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 0);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(150, 484);
			this.leftPanel.TabIndex = 0;
			// 
			// noWebLogLabel
			// 
			this.noWebLogLabel.Location = new System.Drawing.Point(16, 16);
			this.noWebLogLabel.Name = "noWebLogLabel";
			this.noWebLogLabel.Size = new System.Drawing.Size(112, 72);
			this.noWebLogLabel.TabIndex = 1;
			this.noWebLogLabel.Text = "Click on \"New Web Log\" button to add a new web log account and get started";
			// 
			// webLogsNavigationBar
			// 
			this.webLogsNavigationBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webLogsNavigationBar.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.webLogsNavigationBar.Location = new System.Drawing.Point(0, 0);
			this.webLogsNavigationBar.Name = "webLogsNavigationBar";
			this.webLogsNavigationBar.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.webLogsNavigationBar.SelectedPane = null;
			this.webLogsNavigationBar.Size = new System.Drawing.Size(150, 484);
			this.webLogsNavigationBar.TabIndex = 0;
			this.webLogsNavigationBar.Text = "Web Logs";
			this.webLogsNavigationBar.SelectedPaneChanged += new System.EventHandler(this.webLogsNavigationBar_SelectedPaneChanged);
			// 
			// WebLogManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(848, 510);
			this.Controls.Add(this.middlePanel);
			this.Controls.Add(this.standardToolBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WebLogManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Web Log Center";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.WebLogManager_Closing);
			this.Load += new System.EventHandler(this.WebLogManager_Load);
			this.middlePanel.ResumeLayout(false);
			this.rightPanel.ResumeLayout(false);
			this.leftPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void WebLogManager_Load(object sender, System.EventArgs e)
		{
			LoadAllWeblogs();
		}

		private void LoadAllWeblogs()
		{
			// weblogs
			WebLogProvider.LoadWebLogs();

			// While Tag is null, webLogsNavigationBar_SelectedPaneChanged returns at once, so the
			// selection changes fired by removing and adding panes are ignored; ShowCurrentWebLog
			// is called directly instead and Tag is restored at the end.
			webLogsNavigationBar.Tag = null;
			// Disposing a pane takes it out of the bar and off its web log's PropertyChanged.
			while (webLogsNavigationBar.Controls.Count > 0)
				webLogsNavigationBar.Controls[0].Dispose();
			webLogsNavigationBar.Controls.Clear();

			// The list is cloned so that reversing it only changes the order panes are added, not
			// the provider's own list.
			ArrayList logs = (ArrayList)WebLogProvider.Instance.WebLogs.Clone();
			logs.Reverse();

			foreach(WebLog wl  in logs)
			{
				// The pane subscribes to the web log's PropertyChanged so its caption follows the
				// title.
				WebLogNavigationBar pane = new WebLogNavigationBar(wl);
				pane.Text = wl.Title;
				
				// Every pane gets its own image from a fresh stream, and the pane disposes that
				// image itself.
				pane.SmallImage = Image.FromStream( SerializationHelper.GetStream("PublicQueue.ico"));

				WebLogViewControl webLogView = new WebLogViewControl(wl);
				webLogView.Name = pane.Name;
				webLogView.Dock = DockStyle.Fill;

				pane.Controls.Add(webLogView);

				webLogView.OnPostSelect +=new EventHandler(webLogView_OnPostSelect);
				webLogView.OnPostDelete +=new EventHandler(webLogView_OnPostDelete);
				// If adding a pane throws, that pane is left out and the remaining web logs still
				// load.
				try
				{
					webLogsNavigationBar.Controls.Add(pane);
				}catch(Exception){}
			}

			// At most three panes are shown as buttons: five web logs give 3, two give 2.
			if (WebLogProvider.Instance.WebLogs.Count > 3) 
			{
				webLogsNavigationBar.ShowPanes = 3;
			} 
			else 
			{
				webLogsNavigationBar.ShowPanes = WebLogProvider.Instance.WebLogs.Count;
			}

			ShowCurrentWebLog();

			UpdateUIState();

			webLogsNavigationBar.Tag = true;
		}

		/// <summary>
		/// Public so a download can be wired to it; it rereads everything from the provider and
		/// rebuilds the bar.
		/// </summary>
		public void DownloadCompleteEventHandler(object sender, EventArgs e)
		{
			LoadAllWeblogs();
		}


		/// <summary>
		/// A tag such as "$NewWebLog" becomes GetMethod("NewWebLog"), invoked with no arguments.
		/// That finds public methods only, so every tag must name a public parameterless method.
		/// Null, empty or non-"$" tags do nothing.
		/// </summary>
		private void InvokeMethod(string name)
		{
			if (name != null && name.Length > 0 && name.StartsWith("$"))
			{
				MethodInfo method = this.GetType().GetMethod(name.TrimStart('$'));
				method.Invoke(this, null);
			}
		}

		/// <summary>
		/// Does nothing if no web log is selected, the editor has no handle yet, or it holds no
		/// post. A post not yet in the selected log is queued there; then the list is refreshed
		/// with it selected and all web logs are written.
		/// </summary>
		private void SaveCurrentPost()
		{
			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
				return;

			if(!postEditorControl.IsHandleCreated)
				return;

			Post currentPost = postEditorControl.CurrentPost;
			if(currentPost == null)
				return;

			if (!pane.WebLog.Posts.Contains(currentPost))
			{
				pane.WebLog.EnqueuePost(currentPost);
			}
			pane.RefreshList(currentPost);
			WebLogProvider.SaveWebLogs();
		}

		private void ShowCurrentWebLog()
		{
			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
				return;	

			WebLog log = pane.WebLog;

			// Picks the first post with a non-empty ErrorInPost or not yet sent. With posts [sent,
			// sent with error, unsent], the second is chosen.
			if (log.Posts.Count > 0)
			{
				// show the first post that has an error or is not yet sent
				foreach(Post post in log.Posts)
				{
					if ((post.ErrorInPost != null &&
						post.ErrorInPost.Length > 0) || !post.IsSent)
					{
						EditPost(pane.WebLog, post);

						pane.View.ReloadPosts(post);
						return;
					}
				}
			}
				
			
			pane.View.ReloadPosts(null);
			// The editor's post is not this web log's, or no longer is, so NewPost must not save it.
			postEditorControl.CurrentPost = null;
			NewPost();
		}

		private void EditPost(WebLog log, Post post)
		{
			postEditorControl.SetWebLog(log);
			postEditorControl.CurrentPost = post;
		}

		/// <summary>
		/// Matches by reference. Setting SelectedPane raises SelectedPaneChanged, which calls
		/// ShowCurrentWebLog once Tag is set.
		/// </summary>
		private void SelectWebLog(WebLog log)
		{
			foreach(Control control in webLogsNavigationBar.Controls)
			{
				if (control is WebLogNavigationBar && ((WebLogNavigationBar)control).WebLog == log)
				{
					webLogsNavigationBar.SelectedPane = (NavigationPane)control;
				}
			}
		}

		private void UpdateUIState()
		{
			if (WebLogProvider.Instance.WebLogs.Count > 0)
			{
				noWebLogLabel.Visible = false;
			}
			else
			{
				noWebLogLabel.Visible = true;
			}

			// Button order comes from InitializeComponent: 0 New Post, 2 Send All, 3 Delete Web
			// Log, 4 Delete Post, 5 Test Setting. Index 1 (New Web Log) and 6 (Close) always stay
			// enabled.
			if (webLogsNavigationBar.SelectedPane == null)
			{
				standardToolBar.Buttons[0].Enabled = false;
                standardToolBar.Buttons[2].Enabled = false;
				standardToolBar.Buttons[3].Enabled = false;
				standardToolBar.Buttons[4].Enabled = false;
				standardToolBar.Buttons[5].Enabled = false;

				postEditorControl.Enabled = false;
			}
			else
			{
				standardToolBar.Buttons[0].Enabled = true;
				standardToolBar.Buttons[2].Enabled = true;
				standardToolBar.Buttons[3].Enabled = true;
				standardToolBar.Buttons[4].Enabled = true;
				standardToolBar.Buttons[5].Enabled = true;
				
				postEditorControl.Enabled = true;
			}
		}

		#region public methods

		/// <summary>
		/// Reached from the "New Post" button through its "$NewBlog" tag.
		/// </summary>
		public void NewBlog()
		{
			NewPost();
		}

		public void TestWebLog()
		{
			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
				return;	

			// Test reports bad settings by throwing. On Yes, the help page under the application's
			// base directory is opened.
			try 
			{
				WebLogProvider.Instance.Test(pane.WebLog);
				MessageBox.Show(this, "Weblog settings are OK.","Weblog Test",MessageBoxButtons.OK,MessageBoxIcon.Information);
			} 
			catch (Exception ex) 
			{
				if (DialogResult.Yes == MessageBox.Show(this, ex.Message + Environment.NewLine + "Do you need some suggestions?","Weblog Test",MessageBoxButtons.YesNo,MessageBoxIcon.Error)) 
				{
					string help = Path.Combine( 	AppDomain.CurrentDomain.BaseDirectory ,"docs\\WebLogInstruction.html");
					BrowserHelper.BrowseURL(help);
				}
			}
		}

		public void NewWebLog()
		{
			using(WebLogEditor editor = new WebLogEditor())
			{
				if (DialogResult.OK == editor.ShowDialog(this))
				{
					// The new web log is appended and saved before the reload, so the reload reads
					// it back.
					WebLogProvider.Instance.WebLogs.Add(editor.NewWebLog);
					WebLogProvider.SaveWebLogs();

					LoadAllWeblogs();

					// LoadAllWeblogs reads the web logs back from the file, so the new one is the
					// last of the reloaded list, not editor.NewWebLog.
					SelectWebLog((WebLog)WebLogProvider.Instance.WebLogs[WebLogProvider.Instance.WebLogs.Count - 1]);
				}
			}
		}

		/// <summary>
		/// Saves the editor's post first, to the currently selected log. The new post belongs to no
		/// log until a later SaveCurrentPost queues it.
		/// </summary>
		private void NewPost()
		{
			SaveCurrentPost();

			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
			{
				postEditorControl.Enabled = false;
				return;	
			}

			postEditorControl.Enabled = true;
			postEditorControl.SetWebLog(pane.WebLog);

			Post post = new Post();
			post.Title = "New Post";
			postEditorControl.CurrentPost = post;
		}

		public void SendAll()
		{
			if (SendFeeds != null)
			{
				SendFeeds(this,EventArgs.Empty);
			}
		}

		public void DeleteWebLog()
		{
			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
				return;	

			WebLog log = pane.WebLog;

			// The log is removed by reference. The reload then selects whatever pane the bar
			// picks.
			if (DialogResult.Yes == MessageBox.Show(this,"Are you sure you want to delete this Web Log with all the posts?","Delete Weblog",MessageBoxButtons.YesNo, MessageBoxIcon.Question)) 
			{
				WebLogProvider.Instance.WebLogs.Remove(log);
				WebLogProvider.SaveWebLogs();

				LoadAllWeblogs();
			}
		}

		public void DeletePost()
		{
			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
				return;	

			if (DialogResult.Yes == MessageBox.Show(this,"Deleting the current post, are you sure?","Delete Post",MessageBoxButtons.YesNo, MessageBoxIcon.Question)) 
			{
				// The view's OnPostDelete is handled by webLogView_OnPostDelete, which picks the
				// next post to show.
				pane.View.DeleteSelectedPost();
			}
		}
		
		#endregion


		private void webLogView_OnPostDelete(object sender, EventArgs e)
		{
			ShowCurrentWebLog();
		}

		private void WebLogManager_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The post is saved first so that it is included in the web logs written next.
			SaveCurrentPost();
			WebLogProvider.SaveWebLogs();
		}

		/// <summary>
		/// Pane bound to one web log; View returns the first WebLogViewControl among its children,
		/// or null.
		/// </summary>
		private class WebLogNavigationBar : NavigationPane
		{
			public WebLog WebLog;

			public WebLogNavigationBar(WebLog log)
			{
				this.WebLog = log;
				this.WebLog.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(WebLog_PropertyChanged);
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// A new delegate for the same target and method equals the one added, so this
					// removes the subscription.
					this.WebLog.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(WebLog_PropertyChanged);
					if (SmallImage != null)
						SmallImage.Dispose();
				}
				base.Dispose(disposing);
			}

			public WebLogViewControl View
			{
				get
				{
					foreach (Control control in Controls)
					{
						if (control is WebLogViewControl)
						{
							return control as WebLogViewControl;
						}
					}

					return null;
				}
			}	

			public void RefreshList(Post selectedPost)
			{
				View.ReloadPosts(selectedPost);
			}

			public void DeleteSelectedPost()
			{
				View.DeleteSelectedPost();
			}

			private void WebLog_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
			{
				this.Text = WebLog.Title;
			}
		} 

		/// <summary>
		/// Edits the post selected in the sending view, tied to the currently selected web log.
		/// </summary>
		private void webLogView_OnPostSelect(object sender, EventArgs e)
		{
			WebLogNavigationBar pane = webLogsNavigationBar.SelectedPane as WebLogNavigationBar;
			if (pane == null)
				return;	

			WebLogViewControl view = sender as WebLogViewControl;
			Post post = view.SelectedPost;

			EditPost(pane.WebLog, post);
		}

		private void standardToolBar_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			InvokeMethod(e.Item.Tag as string);
		}

		/// <summary>
		/// Ignored while LoadAllWeblogs rebuilds the panes; see the Tag handling there.
		/// </summary>
		private void webLogsNavigationBar_SelectedPaneChanged(object sender, System.EventArgs e)
		{			
			if (webLogsNavigationBar.Tag == null)
				return;

			ShowCurrentWebLog();
		}

		/// <summary>
		/// Each save from the editor queues the post if it is new and writes all web logs.
		/// </summary>
		private void postEditorControl_OnSave(object sender, System.EventArgs e)
		{
			SaveCurrentPost();
		}
	}
}
