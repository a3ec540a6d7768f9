/*
 * Turns an HTML string into well-formed XML with HtmlAgilityPack and hands that XML to
 * XmlTextReader, so the reader only ever reads the rewritten document. ToXml writes a single html
 * element holding the head, if the html element has one, and then a body. WriteNode copies each
 * node below them recursively.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

using HtmlAgilityPack;

namespace RSSBlogAPI
{
	/// <summary>
	/// Reads HTML as XML, the way a browser reads it: tags in any case, unclosed tags, and content
	/// that stands outside html and body still comes out inside html and body elements.
	/// </summary>
	public class HtmlReader : XmlTextReader
	{
		private string _DocType;

		public HtmlReader(string html) : base(new StringReader(ToXml(html)))
		{
		}

		public string DocType
		{
			get { return _DocType; }
			set { _DocType = value; }
		}

		private static string ToXml(string html)
		{
			HtmlDocument document = new HtmlDocument();
			document.LoadHtml(html);

			HtmlNode root = document.DocumentNode;
			// With no html tag the document node is used in its place. With no body tag the
			// children of that node, except head, go into body.
			HtmlNode htmlNode = root.SelectSingleNode("//html") ?? root;
			HtmlNode body = root.SelectSingleNode("//body");

			StringWriter result = new StringWriter();
			using (XmlTextWriter writer = new XmlTextWriter(result))
			{
				writer.WriteStartElement("html");
				HtmlNode head = htmlNode.SelectSingleNode("head");
				if (head != null)
					WriteNode(writer, head);

				writer.WriteStartElement("body");
				foreach (HtmlNode node in (body ?? htmlNode).ChildNodes)
				{
					if (node.Name != "head")
						WriteNode(writer, node);
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			return result.ToString();
		}

		private static void WriteNode(XmlWriter writer, HtmlNode node)
		{
			if (node.NodeType == HtmlNodeType.Text)
			{
				// Entities are decoded here and escaped again by the writer: text "a &amp; b"
				// becomes "a & b" and is written as "a &amp; b".
				writer.WriteString(HtmlEntity.DeEntitize(((HtmlTextNode)node).Text));
			}
			else if (node.NodeType == HtmlNodeType.Element)
			{
				writer.WriteStartElement(XmlConvert.EncodeLocalName(node.Name));

				HashSet<string> written = new HashSet<string>();
				foreach (HtmlAttribute attribute in node.Attributes)
				{
					string name = XmlConvert.EncodeLocalName(attribute.Name.ToLowerInvariant());
					// Attribute names are lower-cased, so TITLE and title count as one. Only the
					// first is written, since XML allows an attribute name once per element.
					if (written.Add(name))
						writer.WriteAttributeString(name, HtmlEntity.DeEntitize(attribute.Value));
				}

				foreach (HtmlNode child in node.ChildNodes)
					WriteNode(writer, child);

				writer.WriteEndElement();
			}
		}
	}
}
