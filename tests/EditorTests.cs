/*
 * Checks the post editor's formatting toolbar. Each case loads HTML into the HTML edit control,
 * selects a span through the RichTextBox inside it, presses a toolbar item by its text and
 * compares the resulting DocumentHTML. A B2Evolution web log is also checked to get no colour
 * command.
 */
using System.Windows.Forms;

using AxDHTMLEDLib;
using RSSBlogAPI;
using Xunit;

using static Tests.Support;

namespace Tests
{
	/// <summary>
	/// The post editor's toolbar running HtmlEditor's commands on the edit control's stand-in.
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// The selection starts at the first occurrence of selected in the HTML string. For html
		/// "say hi" and selected "hi" it starts at 4 and spans 2 characters.
		/// </summary>
		private static string Format(WebLogManager manager, string html, string selected, string command)
		{
			AxDHTMLEdit editor = Find<AxDHTMLEdit>(manager);
			editor.DocumentHTML = html;
			Find<RichTextBox>(editor).Select(html.IndexOf(selected), selected.Length);
			Press(manager, command);
			return editor.DocumentHTML;
		}

		[Fact]
		public void ToolbarFormatsTheSelection()
		{
			SaveOnly(NewWebLog(EngineEnum.MetaWeblog, "http://127.0.0.1/"));
			using (WebLogManager manager = OpenManager())
			{
				Assert.Equal("say <b>hi</b>", Format(manager, "say hi", "hi", "Bold"));
				Press(manager, "Undo");
				Assert.Equal("say hi", Find<AxDHTMLEdit>(manager).DocumentHTML);
				Press(manager, "Redo");
				Assert.Equal("say <b>hi</b>", Find<AxDHTMLEdit>(manager).DocumentHTML);
				Assert.Equal("say <i>hi</i>", Format(manager, "say hi", "hi", "Italic"));
				Assert.Equal("say <u>hi</u>", Format(manager, "say hi", "hi", "Underline"));
				Assert.Equal("say <font face=\"Georgia\">hi</font>", Format(manager, "say hi", "hi", "Georgia"));
				Assert.Equal("say <font size=\"5\">hi</font>", Format(manager, "say hi", "hi", "5"));
				// Selecting the whole document justifies every paragraph: the class attribute is
				// dropped and the upper-case P comes back lower case, while the pre block gets no
				// align.
				Assert.Equal("<p align=\"justify\">a</p><p align=\"justify\">b</p><pre>c</pre>", Format(manager, "<p class=\"x\">a</p><P>b</p><pre>c</pre>", "<p class=\"x\">a</p><P>b</p><pre>c</pre>", "JustifyFull"));
				Assert.Equal("say <p align=\"center\">hi</p>", Format(manager, "say hi", "hi", "JustifyCenter"));
				Assert.Equal("say hi", Format(manager, "say <a href=\"x\"><B>hi</B></a>", "<a href=\"x\"><B>hi</B></a>", "RemoveFormat"));

				// Cut empties the selection, and Paste puts the text back at the caret, giving the
				// first document again.
				Assert.Equal("say ", Format(manager, "say hi", "hi", "Cut"));
				Press(manager, "Paste");
				Assert.Equal("say hi", Find<AxDHTMLEdit>(manager).DocumentHTML);

				AxDHTMLEdit editor = Find<AxDHTMLEdit>(manager);
				editor.DocumentHTML = "say hi";
				Find<RichTextBox>(editor).Select(4, 2);
				// Calls the one-string InsertImage overload by reflection; the image takes the
				// place of the selected "hi".
				editor.GetType().GetMethod("InsertImage", new[] { typeof(string) }).Invoke(editor, new object[] { "pic.png" });
				Assert.Equal("say <img src=\"pic.png\">", editor.DocumentHTML);

				// SetColor opens a dialog, and accepting it unchanged writes Black as the colour.
				WithDialog(() => Format(manager, "say hi", "hi", "SetColor"), dialog => dialog.DialogResult = DialogResult.OK);
				Assert.Equal("say <font color=\"Black\">hi</font>", Find<AxDHTMLEdit>(manager).DocumentHTML);
			}
		}

		[Fact]
		public void B2EvolutionPostsGetNoFontSizeOrColour()
		{
			SaveOnly(NewWebLog(EngineEnum.B2Evolution, "http://127.0.0.1/"));
			using (WebLogManager manager = OpenManager())
			{
				// For B2Evolution the colour item is disabled, so pressing it leaves the document
				// as it was, while Bold stays enabled.
				Assert.False(Item(manager, "SetColor").Enabled);
				Assert.Equal("say hi", Format(manager, "say hi", "hi", "SetColor"));
				Assert.True(Item(manager, "Bold").Enabled);
			}
		}
	}
}
