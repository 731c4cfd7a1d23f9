/*
 * Groups a name, an XmlDocument, a serializer and an index; Doc and XMLSerial stay null until
 * callers assign them.
 */
using UnityEngine;
using System.Xml;

namespace GameXMLSerialize
{
	public class XMLInfo
	{
		public int MakingIndex = 0;

		public string Name = string.Empty;
		public XmlDocument Doc = null;
		public XMLSerializeBase XMLSerial = null;


		public XMLInfo()
		{
		}
		public XMLInfo(string InName)
		{
			Name = InName;
		}

		public void Init()
		{
		}
	}
}
