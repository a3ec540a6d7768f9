/*
 * Renders feed XML as HTML through an EXSLT stylesheet, caching each loaded stylesheet by its path
 * for reuse. Both TransformXml overloads end in the reader-based one, which reports failures
 * through the error-report queue instead of throwing. GenerateXMLForChannel instead writes the raw
 * XML behind a stylesheet processing instruction.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using GotDotNet.Exslt;
using RSSBlogAPI;

namespace RSSFeeder.Helpers
{
	public class XMLHelper
	{
		public static ExsltTransform GetTransformer(string path)
		{
			ExsltTransform tr = (ExsltTransform) EntLibHelper.GetCachedObject(path);
			// On a cache hit the shared instance is returned, so the load below runs only when the
			// cache lacks this path.
			if(tr != null)
				return tr;

			tr = new ExsltTransform();
			tr.SupportedFunctions = ExsltFunctionNamespace.All;
			tr.MultiOutput = false;
			tr.Load(path);

			EntLibHelper.StoreInCache(path, tr);

			return tr;
		}

		public static void TransformXml(string xsltFile, TextReader reader, Stream outputStream)
		{
			ExsltTransform transformer = GetTransformer(xsltFile);
			
			try
			{
				// Disabling namespaces because I don't want the XSLT to care about previous namespaces
				// that are declared in RSS or Atom.
				XmlTextReader tr = new XmlTextReader(reader);
				tr.Namespaces = false; 
				// A null resolver stops the reader from fetching external DTDs or entities.
				tr.XmlResolver = null;

				XPathDocument document = new XPathDocument(tr);

				HtmlWriter w = new HtmlWriter(outputStream, RSSCommon.Constants.DefaultEncoding);

				transformer.Transform(document, null, w);
			}
			catch(System.Exception ex)
			{
				// The exception is swallowed, so outputStream may already hold partial output.
				ErrorReportForm.QueueErrorReport(new ErrorReportItem(ex.Message, ex.ToString()));				

			}		
		}

		public static void TransformXml(string xsltFile, string xml, Stream outputStream)
		{
			TransformXml(xsltFile, new StringReader(xml), outputStream);
		}

		public static void GenerateXMLForChannel(string xsltFileName, string xml, Stream outputStream)
		{
			string prologFormat = "<?xml version=\"1.0\" encoding=\"utf-8\"?><?xml-stylesheet type=\"text/xsl\" href=\"{0}\"?>";

			// Disposing the writer also closes outputStream, so callers cannot write to it
			// afterwards.
			using(StreamWriter w = new StreamWriter(outputStream, RSSCommon.Constants.DefaultEncoding))
			{
				w.WriteLine(string.Format(prologFormat, xsltFileName));

				w.WriteLine(xml);
				w.Flush();
			}
		}
	}
}
