/*
 * Wraps the ActiveX DHTML editing control with one method per editing action, so callers can run
 * formatting, clipboard, undo, list and alignment commands without handling the COM command ids.
 * Nearly every action goes through the control's ExecCommand, which takes a command id, an
 * execution option and a value passed by reference. Actions that take an argument put it in that
 * value and ask the control not to prompt. Full justification and the two selection properties
 * work on the hosted document's selection object instead, and JustifyFull reads and writes HTML
 * through SelectedHtml. The constructor creates a color dialog that is kept for the life of the
 * editor.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

namespace RSSBlogAPI
{
	internal class HtmlEditor : AxDHTMLEDLib.AxDHTMLEdit
	{
		/// <summary>
		/// Reused on every SetColor call, so the dialog opens on the color picked last time.
		/// </summary>
		private System.Windows.Forms.ColorDialog _ColorSelectionDialog;

		public HtmlEditor()
		{
			this._ColorSelectionDialog = new ColorDialog();
		}

		public void Bold()
		{
            // No argument is needed here. The null is passed by reference only because ExecCommand
            // takes a ref value, and DODEFAULT leaves any prompting to the control.
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_BOLD, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void Underline()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_UNDERLINE, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void Italic()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_ITALIC, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}
        
		public void InsertHyperlink()
		{
            object value=null;
            // No URL is supplied and DODEFAULT is used, so whether a link dialog appears is up to
            // the control.
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_HYPERLINK, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void InsertImage()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_IMAGE, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void InsertImage(string url)
		{
            // DONTPROMPTUSER makes the control use the given URL instead of asking for one.
            object value=url;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_IMAGE, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref value);
		}

		public void Cut()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_CUT, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void Copy()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_COPY, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void Paste()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_PASTE, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void JustifyLeft()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_JUSTIFYLEFT, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}


		public void JustifyCenter()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_JUSTIFYCENTER, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void JustifyRight()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_JUSTIFYRIGHT, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void JustifyFull()
		{			
			// No justify command is used here: every opening paragraph tag in the selection is
			// replaced with a justified one, and the result is pasted back over the selection.
			string html = this.SelectedHtml;
			// Matches <p> and <p ...> in any case but not <pre> or <param>, because p must be
			// followed by whitespace or >. Closing tags start with </ and are left alone. Example:
			// <P class="x">Hi</P> becomes <p align="justify">Hi</P>, which drops the old
			// attributes. A selection with no paragraph tag comes back unchanged.
			Regex regex = new System.Text.RegularExpressions.Regex("<p(\\s[^>]*)?>", RegexOptions.IgnoreCase);
			html = regex.Replace(html, "<p align=\"justify\">");
			this.SelectedHtml = html;
		}

		public void Undo()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_UNDO, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}


		public void Redo()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_REDO, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void Indent()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_INDENT, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void Outdent()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_OUTDENT, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void OrderList()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_ORDERLIST, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void UnorderList()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_UNORDERLIST, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void RemoveFormat()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_REMOVEFORMAT, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void RemoveLink()
		{
            object value=null;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_UNLINK, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref value);
		}

		public void SetColor()
		{
			// Only an OK result applies a color. ToHtml gives a hex string such as #FF8000, or a
			// name for a named color.
			if(this._ColorSelectionDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.SetColor(ColorTranslator.ToHtml(this._ColorSelectionDialog.Color));
			}
		}

		public void SetColor(string htmlColor)
		{
            object value=htmlColor;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_SETFORECOLOR, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref value);
		}
        
		public void SetFont(string font)
		{
            object value=font;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_SETFONTNAME, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref value);
		}
        
		public void SetSize(int size)
		{
            // The size is boxed and passed as is; no range is checked here.
            object value = size;
            ExecCommand(DHTMLEDLib.DHTMLEDITCMDID.DECMD_SETFONTSIZE, DHTMLEDLib.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref value);
		}

		public string SelectedText
		{
			get
			{
				mshtml.IHTMLSelectionObject selection = this.DOM.selection;
				// Only a text selection yields text. A caret (None) or a selected element
				// (Control) gives an empty string.
				if (selection.type == "Text")
				{
					mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selection.createRange();
					range.select();
					return range.text;
				}
				else
				{
				    return string.Empty;
				}
			}
			set
			{
				mshtml.IHTMLSelectionObject selection = this.DOM.selection;
				// For text and caret selections the value goes in as plain text, inserted at the
				// caret when nothing is selected. For a control selection the first selected
				// element is replaced by the text.
				if (selection.type != "Control")
				{
					mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selection.createRange();
					range.select();
					range.text = value;
				}
				else
				{
					mshtml.IHTMLControlRange range = (mshtml.IHTMLControlRange)selection.createRange();
					range.item(0).outerText = value;
				}         
			}

		}

		public string SelectedHtml
		{
			get
			{
				mshtml.IHTMLSelectionObject selection = this.DOM.selection;
				// A caret gives a collapsed text range at the insertion point. A selected element
				// returns only the first element's outer HTML.
				if (selection.type == "Text"
					|| selection.type == "None")
				{
					mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selection.createRange();
					range.select();
					return range.htmlText;
				}
				else if (selection.type == "Control")
				{
					mshtml.IHTMLControlRange range = (mshtml.IHTMLControlRange)selection.createRange();
					range.select();
					return range.item(0).outerHTML;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				mshtml.IHTMLSelectionObject selection = this.DOM.selection;
				// pasteHTML replaces the text range with parsed markup. For a selected element,
				// its whole outer HTML, tag included, is swapped for the value.
				if (selection.type != "Control")
				{
					mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)selection.createRange();
					range.select();					
					range.pasteHTML(value);
				}
				else
				{
					mshtml.IHTMLControlRange range = (mshtml.IHTMLControlRange)selection.createRange();
					range.item(0).outerHTML = value;
				}         
			}
		}
	}
}
