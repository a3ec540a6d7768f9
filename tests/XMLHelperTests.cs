/*
 * Tests XMLHelper's XSLT transform, its cache of compiled stylesheets, its handling of DTD
 * references, its error queuing and its stylesheet prolog output. Each test writes a fresh
 * stylesheet to a temp file with NewStylesheet. It then runs feed XML through Transform, which
 * collects XMLHelper's output in a memory stream and reads it back as text. The error tests count
 * ErrorReportForm.QueuedReports before and after, because that static queue may already hold
 * reports.
 */
using System;
using System.IO;
using System.Linq;

using RSSFeeder.Helpers;
using Xunit;

namespace Tests
{
	public class XMLHelperTests
	{
		/// <summary>
		/// Emits one h2 holding the title for each item or entry element, inside html and body
		/// tags.
		/// </summary>
		private const string Stylesheet =
			"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
			"<xsl:template match='/'><html><body><xsl:for-each select='//item | //entry'><h2><xsl:value-of select='title'/></h2></xsl:for-each></body></html></xsl:template>" +
			"</xsl:stylesheet>";

		private static string NewStylesheet(string xslt = Stylesheet)
		{
			// A Guid file name gives each test its own path, so the path-keyed cache never hands
			// back another test's stylesheet.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xsl");
			File.WriteAllText(path, xslt);
			return path;
		}

		private static string Transform(string xsltFile, string xml)
		{
			MemoryStream output = new MemoryStream();
			XMLHelper.TransformXml(xsltFile, xml, output);
			// ToArray copies the written bytes, so reading does not depend on where the output
			// stream's position was left.
			return new StreamReader(new MemoryStream(output.ToArray())).ReadToEnd();
		}

		[Fact]
		public void TransformXmlTurnsRssAndAtomIntoHtml()
		{
			string path = NewStylesheet();
			Assert.Equal("<html><body><h2>Fish &amp; chips</h2></body></html>",
				Transform(path, "<rss version='2.0'><channel><item><title>Fish &amp; chips</title></item></channel></rss>"));

			MemoryStream output = new MemoryStream();
			// This overload takes a TextReader rather than a string.
			XMLHelper.TransformXml(path, new StringReader("<feed xmlns='http://www.w3.org/2005/Atom'><entry><title>Atom entry</title></entry></feed>"), output);
			Assert.Equal("<html><body><h2>Atom entry</h2></body></html>", new StreamReader(new MemoryStream(output.ToArray())).ReadToEnd());
		}

		[Fact]
		public void CompiledStylesheetIsCachedByItsPath()
		{
			string path = NewStylesheet();
			Assert.Same(XMLHelper.GetTransformer(path), XMLHelper.GetTransformer(path));

			// The file now emits h3, but the expected h2 shows the second call reuses the cached
			// transform.
			File.WriteAllText(path, Stylesheet.Replace("<h2>", "<h3>").Replace("</h2>", "</h3>"));
			Assert.Equal("<html><body><h2>Kept</h2></body></html>", Transform(path, "<rss><channel><item><title>Kept</title></item></channel></rss>"));
		}

		[Fact]
		public void FeedsDtdIsNotFetched()
		{
			int reports = ErrorReportForm.QueuedReports.Length;
			Assert.Equal("<html><body><h2>With DTD</h2></body></html>",
				Transform(NewStylesheet(), "<!DOCTYPE rss SYSTEM 'http://127.0.0.1:9/rss-0.91.dtd'><rss><channel><item><title>With DTD</title></item></channel></rss>"));
			Assert.Equal(reports, ErrorReportForm.QueuedReports.Length);
		}

		[Fact]
		public void FailureIsQueuedForTheUserInsteadOfThrown()
		{
			int reports = ErrorReportForm.QueuedReports.Length;
			// The truncated XML gives empty output instead of an exception.
			Assert.Equal(string.Empty, Transform(NewStylesheet(), "<rss><channel>"));

			// Skipping the earlier reports leaves exactly the one this call queued.
			ErrorReportItem report = ErrorReportForm.QueuedReports.Skip(reports).Single();
			Assert.Contains("XmlException", report.Details);
			Assert.NotEmpty(report.Message);
		}

		[Fact]
		public void GenerateXMLForChannelWritesTheXmlBehindAStylesheetProlog()
		{
			MemoryStream output = new MemoryStream();
			XMLHelper.GenerateXMLForChannel("channel.xsl", "<rss><channel/></rss>", output);
			Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?><?xml-stylesheet type=\"text/xsl\" href=\"channel.xsl\"?>" + Environment.NewLine + "<rss><channel/></rss>" + Environment.NewLine,
				new StreamReader(new MemoryStream(output.ToArray())).ReadToEnd());
		}
	}
}
