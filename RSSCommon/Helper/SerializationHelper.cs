using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace RSSCommon.Helper
{
	public class SerializationHelper
	{
		/// <summary>
		/// Writes an ArrayList whose items are all of itemType as an XML array of that type.
		/// </summary>
		public static void Serialize(Stream stream, object list, Type itemType)
		{
			new XmlSerializer(itemType.MakeArrayType()).Serialize(stream, ((ArrayList)list).ToArray(itemType));
		}

		public static ArrayList DeserializeArraylist(Stream stream, Type itemType)
		{
			return new ArrayList((Array)new XmlSerializer(itemType.MakeArrayType()).Deserialize(stream));
		}

		/// <summary>
		/// Returns the resource embedded in this library under the given name, or null.
		/// </summary>
		public static Stream GetStream(string name)
		{
			return typeof(SerializationHelper).Assembly.GetManifestResourceStream(name);
		}
	}
}
