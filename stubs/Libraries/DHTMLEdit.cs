// Stand-in for the DHTML edit control, a Windows ActiveX HTML renderer that is not rebuilt here.
// It edits the document's HTML source in a text box; the text box's selection is the document's
// selection, and it pastes plain text only. Its formatting commands wrap the selection in tags or
// take tags out of it.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DHTMLEDLib
{
	public enum DHTMLEDITCMDID
	{
		DECMD_BOLD,
		DECMD_ITALIC,
		DECMD_UNDERLINE,
		DECMD_HYPERLINK,
		DECMD_UNLINK,
		DECMD_IMAGE,
		DECMD_CUT,
		DECMD_COPY,
		DECMD_PASTE,
		DECMD_UNDO,
		DECMD_REDO,
		DECMD_JUSTIFYLEFT,
		DECMD_JUSTIFYCENTER,
		DECMD_JUSTIFYRIGHT,
		DECMD_INDENT,
		DECMD_OUTDENT,
		DECMD_ORDERLIST,
		DECMD_UNORDERLIST,
		DECMD_REMOVEFORMAT,
		DECMD_SETFORECOLOR,
		DECMD_SETFONTNAME,
		DECMD_SETFONTSIZE,
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DODEFAULT,
		OLECMDEXECOPT_DONTPROMPTUSER,
	}
}

namespace mshtml
{
	public interface IHTMLDocument2
	{
		IHTMLSelectionObject selection { get; }
		IHTMLElement body { get; }
	}

	public interface IHTMLSelectionObject
	{
		string type { get; }
		object createRange();
	}

	public interface IHTMLTxtRange
	{
		void select();
		string text { get; set; }
		string htmlText { get; }
		void pasteHTML(string html);
	}

	public interface IHTMLControlRange
	{
		void select();
		IHTMLElement item(int index);
	}

	public interface IHTMLElement
	{
		string innerText { get; }
		string outerText { set; }
		string outerHTML { get; set; }
	}
}

namespace AxDHTMLEDLib
{
	using DHTMLEDLib;
	using mshtml;

	/// <summary>
	/// Holds its text box rather than deriving from it, so that the editor's own commands are the
	/// only ones of their names on it.
	/// </summary>
	public class AxDHTMLEdit : Control
	{
		private readonly RichTextBox _Source = new RichTextBox();

		public AxDHTMLEdit()
		{
			_Source.Dock = DockStyle.Fill;
			Controls.Add(_Source);
		}

		public string DocumentHTML
		{
			get { return _Source.Text; }
			set { _Source.Text = value; }
		}

		public IHTMLDocument2 DOM
		{
			get { return new Document(_Source); }
		}

		public object GetOcx()
		{
			return IsHandleCreated ? _Source : null;
		}

		public void ExecCommand(DHTMLEDITCMDID command, OLECMDEXECOPT option, ref object value)
		{
			switch (command)
			{
				case DHTMLEDITCMDID.DECMD_BOLD: Wrap("<b>", "</b>"); break;
				case DHTMLEDITCMDID.DECMD_ITALIC: Wrap("<i>", "</i>"); break;
				case DHTMLEDITCMDID.DECMD_UNDERLINE: Wrap("<u>", "</u>"); break;
				case DHTMLEDITCMDID.DECMD_SETFONTNAME: Wrap("<font face=\"" + value + "\">", "</font>"); break;
				case DHTMLEDITCMDID.DECMD_SETFONTSIZE: Wrap("<font size=\"" + value + "\">", "</font>"); break;
				case DHTMLEDITCMDID.DECMD_SETFORECOLOR: Wrap("<font color=\"" + value + "\">", "</font>"); break;
				case DHTMLEDITCMDID.DECMD_CUT: _Source.Cut(); break;
				case DHTMLEDITCMDID.DECMD_COPY: _Source.Copy(); break;
				case DHTMLEDITCMDID.DECMD_PASTE: _Source.Paste(DataFormats.GetFormat(DataFormats.Text)); break;
				case DHTMLEDITCMDID.DECMD_UNDO: _Source.Undo(); break;
				case DHTMLEDITCMDID.DECMD_REDO: _Source.Redo(); break;
				case DHTMLEDITCMDID.DECMD_JUSTIFYLEFT: Wrap("<p align=\"left\">", "</p>"); break;
				case DHTMLEDITCMDID.DECMD_JUSTIFYCENTER: Wrap("<p align=\"center\">", "</p>"); break;
				case DHTMLEDITCMDID.DECMD_JUSTIFYRIGHT: Wrap("<p align=\"right\">", "</p>"); break;
				case DHTMLEDITCMDID.DECMD_INDENT: Wrap("<blockquote>", "</blockquote>"); break;
				case DHTMLEDITCMDID.DECMD_OUTDENT: Unwrap("</?blockquote\\b[^>]*>"); break;
				case DHTMLEDITCMDID.DECMD_UNORDERLIST: Wrap("<ul><li>", "</li></ul>"); break;
				case DHTMLEDITCMDID.DECMD_ORDERLIST: Wrap("<ol><li>", "</li></ol>"); break;
				// A link or an image that the caller gives no address (the real control would prompt)
				// takes the selected text as its address.
				case DHTMLEDITCMDID.DECMD_HYPERLINK: Wrap("<a href=\"" + (value ?? _Source.SelectedText) + "\">", "</a>"); break;
				case DHTMLEDITCMDID.DECMD_UNLINK: Unwrap("</?a\\b[^>]*>"); break;
				case DHTMLEDITCMDID.DECMD_IMAGE: _Source.SelectedText = "<img src=\"" + (value ?? _Source.SelectedText) + "\">"; break;
				case DHTMLEDITCMDID.DECMD_REMOVEFORMAT: Unwrap("<[^>]*>"); break;
			}
		}

		/// <summary>
		/// Takes the tags that match the pattern out of the selection and keeps its text.
		/// </summary>
		private void Unwrap(string tagPattern)
		{
			_Source.SelectedText = Regex.Replace(_Source.SelectedText, tagPattern, string.Empty, RegexOptions.IgnoreCase);
		}

		private void Wrap(string start, string end)
		{
			_Source.SelectedText = start + _Source.SelectedText + end;
		}

		private static string StripTags(string html)
		{
			return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
		}

		private class Document : IHTMLDocument2, IHTMLSelectionObject, IHTMLTxtRange, IHTMLElement
		{
			private readonly RichTextBox _Source;

			public Document(RichTextBox source)
			{
				_Source = source;
			}

			public IHTMLSelectionObject selection { get { return this; } }

			public IHTMLElement body { get { return this; } }

			public string type { get { return _Source.SelectionLength > 0 ? "Text" : "None"; } }

			public object createRange() { return this; }

			public void select() { }

			public string text
			{
				get { return StripTags(_Source.SelectedText); }
				set { _Source.SelectedText = WebUtility.HtmlEncode(value); }
			}

			public string htmlText { get { return _Source.SelectedText; } }

			public void pasteHTML(string html) { _Source.SelectedText = html; }

			public string innerText { get { return StripTags(_Source.Text); } }

			public string outerText { set { _Source.Text = WebUtility.HtmlEncode(value); } }

			public string outerHTML
			{
				get { return _Source.Text; }
				set { _Source.Text = value; }
			}
		}
	}
}
