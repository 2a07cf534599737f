/*
 * Static helpers turn objects into XML and back. Serialization writes the object to an in-memory
 * string, then parses that string into an XmlDocument. Deserialization feeds the string's UTF-8
 * bytes to an XmlSerializer that the caller supplies.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

public class XmlHelper : MonoBehaviour
{
	public static XmlDocument SerializeObject(object pObject)
	{
		XmlSerializer xs = new XmlSerializer(pObject.GetType());
		TextWriter tw = new StringWriter();
		xs.Serialize(tw, pObject);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(tw.ToString());
		return doc;
	}
	
	public static object DeserializeObject(string pXmlizedString, XmlSerializer xs)
	{
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		return xs.Deserialize(memoryStream);
	}
	
	public static byte[] StringToUTF8ByteArray(string pXmlString)
	{
		return new UTF8Encoding().GetBytes(pXmlString);
	}
}
