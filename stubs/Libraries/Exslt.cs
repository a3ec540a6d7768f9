// Stand-in for GotDotNet.Exslt, an EXSLT library of which no package is served here. It hands the
// XSLT work to the framework's XslCompiledTransform, which itself knows EXSLT's node-set and
// object-type functions.
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace GotDotNet.Exslt
{
	public enum ExsltFunctionNamespace
	{
		All,
	}

	public class ExsltTransform
	{
		private readonly XslCompiledTransform _Transform = new XslCompiledTransform();

		public ExsltFunctionNamespace SupportedFunctions { get; set; }

		public bool MultiOutput { get; set; }

		public void Load(string path)
		{
			_Transform.Load(path);
		}

		/// <summary>
		/// When this returns, all that the stylesheet wrote has reached the writer's output.
		/// </summary>
		public void Transform(IXPathNavigable input, XsltArgumentList arguments, XmlWriter output)
		{
			_Transform.Transform(input, arguments, output);
			output.Flush();
		}
	}
}
