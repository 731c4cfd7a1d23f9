/*
 * Serializer node whose NodeElement ignores every element, so it builds nothing.
 */
using System.Xml;
//--------------------------------------------------

namespace GameXMLSerialize
{
	//--------------------------------------------------
	public class XMLSerializeNode_NONE : XMLSerializeBase
	{
		public override void NodeElement (System.Xml.XmlElement Node)
		{
		}
	}
}
