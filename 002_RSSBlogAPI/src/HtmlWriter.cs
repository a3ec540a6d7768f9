using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace RSSBlogAPI
{
	/// <summary>
	/// Writes HTML as XML. FilterOutput keeps only the formatting tags that a blog post carries,
	/// with their harmless attributes: script and style are dropped with their content, other
	/// dropped tags keep their text. ReduceConsecutiveSpace writes a run of white space in text as
	/// one space, and RemoveNewlines writes line breaks in text as spaces. With all three off it
	/// writes as XmlTextWriter does.
	/// </summary>
	public class HtmlWriter : XmlTextWriter
	{
		private static readonly string[] AllowedTags = {
			"a", "abbr", "acronym", "address", "b", "big", "blockquote", "br", "caption", "center", "cite", "code",
			"dd", "del", "dfn", "div", "dl", "dt", "em", "font", "h1", "h2", "h3", "h4", "h5", "h6", "hr", "i", "img",
			"ins", "kbd", "li", "ol", "p", "pre", "q", "s", "samp", "small", "span", "strike", "strong", "sub", "sup",
			"table", "tbody", "td", "tfoot", "th", "thead", "tr", "tt", "u", "ul", "var" };
		private static readonly string[] AllowedAttributes = {
			"align", "alt", "border", "cellpadding", "cellspacing", "cite", "color", "colspan", "face", "height",
			"href", "rowspan", "size", "src", "title", "valign", "width" };
		private static readonly string[] DroppedWithContent = { "script", "style" };

		private bool _FilterOutput;
		private bool _ReduceConsecutiveSpace;
		private bool _RemoveNewlines;

		/// <summary>
		/// For each open element, whether its tag was written.
		/// </summary>
		private readonly Stack _Written = new Stack();
		private int _DroppedContentDepth;
		private bool _SkipAttribute;

		public HtmlWriter(TextWriter writer) : base(writer)
		{
		}

		public HtmlWriter(Stream stream, Encoding encoding) : base(stream, encoding)
		{
		}

		public bool FilterOutput
		{
			get { return _FilterOutput; }
			set { _FilterOutput = value; }
		}

		public bool ReduceConsecutiveSpace
		{
			get { return _ReduceConsecutiveSpace; }
			set { _ReduceConsecutiveSpace = value; }
		}

		public bool RemoveNewlines
		{
			get { return _RemoveNewlines; }
			set { _RemoveNewlines = value; }
		}

		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			string name = localName.ToLowerInvariant();
			bool write = !_FilterOutput || (_DroppedContentDepth == 0 && Array.IndexOf(AllowedTags, name) >= 0);
			if (_FilterOutput && (_DroppedContentDepth > 0 || Array.IndexOf(DroppedWithContent, name) >= 0))
				_DroppedContentDepth++;

			_Written.Push(write);
			if (write)
				base.WriteStartElement(prefix, localName, ns);
		}

		public override void WriteEndElement()
		{
			if (EndElement())
				base.WriteEndElement();
		}

		public override void WriteFullEndElement()
		{
			if (EndElement())
				base.WriteFullEndElement();
		}

		private bool EndElement()
		{
			if (_DroppedContentDepth > 0)
				_DroppedContentDepth--;
			return (bool)_Written.Pop();
		}

		public override void WriteStartAttribute(string prefix, string localName, string ns)
		{
			_SkipAttribute = _FilterOutput && (!(bool)_Written.Peek() || Array.IndexOf(AllowedAttributes, localName.ToLowerInvariant()) < 0);
			if (!_SkipAttribute)
				base.WriteStartAttribute(prefix, localName, ns);
		}

		public override void WriteEndAttribute()
		{
			if (!_SkipAttribute)
				base.WriteEndAttribute();
			_SkipAttribute = false;
		}

		public override void WriteString(string text)
		{
			if (_SkipAttribute || (_FilterOutput && _DroppedContentDepth > 0))
				return;

			if (WriteState != WriteState.Attribute)
			{
				if (_RemoveNewlines)
					text = text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
				if (_ReduceConsecutiveSpace)
					text = Regex.Replace(text, @"\s+", " ");
			}
			base.WriteString(text);
		}

		public override void WriteWhitespace(string ws)
		{
			if (_RemoveNewlines || _ReduceConsecutiveSpace || _FilterOutput)
				WriteString(ws);
			else
				base.WriteWhitespace(ws);
		}
	}
}
