using System;
using System.Windows.Forms;

using RSSBlogAPI;

namespace Example
{
	/// <summary>
	/// The host's part: opens the Web Log Center and sends the posts that it queues.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(CreateManager());
		}

		public static WebLogManager CreateManager()
		{
			WebLogManager manager = new WebLogManager();
			manager.SendFeeds += delegate(object sender, EventArgs e)
			{
				SendQueuedPosts();
				WebLogProvider.SaveWebLogs();
				manager.DownloadCompleteEventHandler(sender, e);
			};
			return manager;
		}

		/// <summary>
		/// Sends every queued post of every web log; a failure is kept in the post's ErrorInPost.
		/// </summary>
		private static void SendQueuedPosts()
		{
			foreach (WebLog log in WebLogProvider.Instance.WebLogs)
			{
				foreach (Post post in log.Posts)
				{
					if (!post.IsSend)
						continue;

					try
					{
						WebLogProvider.Instance.PostBlog(log, post);
						post.IsSent = true;
						post.IsSend = false;
					}
					catch (Exception ex)
					{
						post.ErrorInPost = ex.Message;
					}
				}
			}
		}
	}
}
