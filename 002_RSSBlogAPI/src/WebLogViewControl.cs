namespace RSSBlogAPI
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Lists a web log's posts by title inside its pane.
	/// </summary>
	public class WebLogViewControl : System.Windows.Forms.UserControl
	{
		private readonly WebLog _WebLog;
		private System.Windows.Forms.ListBox postListBox;

		/// <summary>
		/// While true, selection changes come from ReloadPosts rather than from the user.
		/// </summary>
		private bool _Reloading;

		public event EventHandler OnPostSelect;
		public event EventHandler OnPostDelete;

		public WebLogViewControl(WebLog log)
		{
			_WebLog = log;

			this.postListBox = new System.Windows.Forms.ListBox();
			this.postListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.postListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.postListBox.IntegralHeight = false;
			this.postListBox.SelectedIndexChanged += new System.EventHandler(this.postListBox_SelectedIndexChanged);
			this.Controls.Add(this.postListBox);

			ReloadPosts(null);
		}

		public Post SelectedPost
		{
			get { return postListBox.SelectedItem as Post; }
		}

		/// <summary>
		/// Refills the list from the web log's posts and selects the given one, or none for null.
		/// </summary>
		public void ReloadPosts(Post selectedPost)
		{
			_Reloading = true;
			try
			{
				postListBox.Items.Clear();
				foreach (Post post in _WebLog.Posts)
				{
					postListBox.Items.Add(post);
				}
				postListBox.SelectedItem = selectedPost;
			}
			finally
			{
				_Reloading = false;
			}
		}

		public void DeleteSelectedPost()
		{
			Post post = SelectedPost;
			if (post == null)
				return;

			_WebLog.Posts.Remove(post);
			ReloadPosts(null);

			if (OnPostDelete != null)
				OnPostDelete(this, EventArgs.Empty);
		}

		private void postListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!_Reloading && SelectedPost != null && OnPostSelect != null)
				OnPostSelect(this, EventArgs.Empty);
		}
	}
}
