using System;
using System.IO;
using System.Windows.Forms;

using RSSBlogAPI;
using RSSFeeder.Helpers;

namespace Example
{
	/// <summary>
	/// The host's part: opens the Web Log Center and sends the posts that it queues. Given a
	/// stylesheet, a feed and an output file, it turns the feed into HTML instead, and shows the
	/// errors that were queued.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			if (args.Length == 3)
			{
				using (StreamReader feed = new StreamReader(args[1]))
				using (FileStream output = File.Create(args[2]))
					XMLHelper.TransformXml(args[0], feed, output);

				if (ErrorReportForm.QueuedReports.Length > 0)
					Application.Run(new ErrorReportForm());
				return;
			}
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
