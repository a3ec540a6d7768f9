/*
 * Keeps one shared list of blog accounts, stored as XML in the application data folder, and sends
 * requests to a blog engine picked per account. LoadWebLogs and SaveWebLogs read and write the
 * list on the static Instance only. PostBlog, Test and GetCategories each build a new engine
 * through GetBlogEngine, which sets its address, credentials, blog id and proxy. PostBlog first
 * cuts the post's HTML down to its body content.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using RSSCommon.Helper;
using System.Xml;
using RSSCommon.PropertyEditor.PasswordEditor;

namespace RSSBlogAPI
{
	[Serializable, XmlRootAttribute("weblogProvider")]
	public class WebLogProvider
	{
        /// <summary>
        /// Load and Save work only on this shared instance, so other instances made through the
        /// public constructor are never saved.
        /// </summary>
        public static readonly WebLogProvider Instance = new WebLogProvider();
        public const string MD5_HASH_PROVIDER = "MD5CryptoServiceProvider";

		public WebLogProvider()
		{
		}

		private ArrayList _WebLogs = new ArrayList();


        /// <summary>
        /// Serialized as a "weblogs" element with one "weblog" element per WebLog.
        /// </summary>
        [XmlArray("weblogs"), XmlArrayItem("weblog", typeof(WebLog))]
        public ArrayList WebLogs
        {
            get
            {
                return _WebLogs;
            }
            set
            {
                _WebLogs = value;
            }
        }

        /// <summary>
        /// If the file does not exist, the current list is left as it is.
        /// </summary>
        public static void LoadWebLogs()
        {
            string logFile = Path.Combine(RSSCommon.ApplicationSettings.ApplicationDataPath, @"weblogs.xml");

            if ( File.Exists(logFile))
            {
                using ( FileStream fs = new FileStream(logFile, FileMode.Open))
                {
                    Instance.WebLogs = SerializationHelper.DeserializeArraylist(fs, typeof(RSSBlogAPI.WebLog));
                }
            }

        }

        public static void SaveWebLogs()
        {
            string logFile = Path.Combine(RSSCommon.ApplicationSettings.ApplicationDataPath, @"weblogs.xml");

            // FileMode.Create replaces any existing file, so the file holds only the current list.
            using (FileStream fs = new FileStream(logFile, FileMode.Create))
            {
                SerializationHelper.Serialize(fs, Instance.WebLogs, typeof(RSSBlogAPI.WebLog));
            }

        }

        public string PostBlog(WebLog log, Post post)
        {
            // This runs before the engine is built, so the engine only ever sees the filtered
            // text.
            FilterHtml(post);

            BlogAPIBase engine = this.GetBlogEngine(log);

            string postID = engine.PostItem(post);

            return postID;
        }

        /// <summary>
        /// Keeps only what lies between the opening and closing body tags and writes it back to
        /// post.Text.
        /// </summary>
        private void FilterHtml(Post post)
        {
            // Text where "</" first appears at index 0, or not at all, is left as it is.
            if (post.Text.IndexOf("</") > 0)
            {
                HtmlReader reader = new HtmlReader(post.Text);
                reader.DocType = "HTML";

                StringBuilder build = new StringBuilder();

                StringWriter textWriter = new StringWriter(build);
                HtmlWriter writer = new HtmlWriter(textWriter);
                writer.FilterOutput = true;
                writer.ReduceConsecutiveSpace = true;
                writer.RemoveNewlines = true;

                reader.Read();

                // Turns true at an opening body element and false at a closing one. With no body
                // tag it stays false and no node is copied, so "<p>hi</p>" (where "</" is at 5)
                // becomes empty text.
                bool contentFound = false;

                while (!reader.EOF)
                {
                    if (reader.Name != null)
                    {
                        if ("body" == reader.Name.ToLower())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                contentFound = true;
                            }
                            else
                            {
                                contentFound = false;
                            }

                            // Steps past the body tag itself, so the tag is not written out.
                            reader.Read();

                        }

                        if (contentFound)
                        {
                            writer.WriteNode(reader, false);
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }

                writer.Flush();
                writer.Close();

                post.Text = build.ToString();
            }
        }

        public void Test(WebLog log)
        {
            BlogAPIBase engine = this.GetBlogEngine(log);

            engine.Test();
        }

        public Category[] GetCategories(WebLog log)
        {
            BlogAPIBase engine = this.GetBlogEngine(log);

            return engine.GetCategories();
        }

        /// <summary>
        /// Each call builds a new engine. DotText and CommunityServer get no arguments, and any
        /// other engine value falls back to MetaWeblog, which is given the whole account.
        /// </summary>
        private BlogAPIBase GetBlogEngine(WebLog log)
        {
            BlogAPIBase engine;

            if (log.Engine == EngineEnum.DotText)
            {
                engine = new DotTextAPI();
            }
            else if (log.Engine == EngineEnum.CommunityServer)
            {
                engine = new CommunityServerAPI();
            }
            else
            {
                engine = new MetaWeblog(log);
            }

            engine.Url = log.ServiceUrl;
            engine.Username = log.UserName;

            // The stored password is decrypted first, so the hash is taken from the plain
            // password.
            string password = RSSCommon.PropertyEditor.PasswordEditor.PasswordProvider.Decrypt(log.Password);

            if ( log.SendPasswordHashed )
            {
                engine.Password = RSSCommon.PropertyEditor.PasswordEditor.PasswordProvider.Hash(password);
            }
            else
            {
                engine.Password = password;
            }

            engine.BlogId = log.BlogId;

            // A proxy name that is not empty turns on the configured proxy. Credentials are added
            // only when a proxy user name is also set.
            if ( RSSCommon.Configuration.Instance.ProxyName.Length > 0 )
            {
                engine.ProxyServer = new System.Net.WebProxy(RSSCommon.Configuration.Instance.ProxyName, 
                    RSSCommon.Configuration.Instance.ProxyPort);

                if ( RSSCommon.Configuration.Instance.ProxyUserName.Length > 0 )
                {
                    string userPassword = RSSCommon.PropertyEditor.PasswordEditor.PasswordProvider.Decrypt(RSSCommon.Configuration.Instance.ProxyUserPassword);
                    engine.ProxyServer.Credentials = new System.Net.NetworkCredential(RSSCommon.Configuration.Instance.ProxyUserName, userPassword);
                }
            }
            else
            {
                // With no proxy name, the system's default proxy is used.
                engine.ProxyServer = System.Net.WebProxy.GetDefaultProxy();
            }

            return engine;
        }

	}
}
