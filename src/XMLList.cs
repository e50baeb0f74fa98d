/*
 * Parses an XML string, takes the child nodes of the node that nodeName selects and keeps them as
 * elements; getChildren returns them, or null when there are none.
 */
using System.Collections.Generic;
using System.Xml;

public class XMLList
{
	private List<XmlElement> xmls = new List<XmlElement>();
	
	public XMLList(string xmlString,string nodeName)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(xmlString);
		XmlNodeList nodes = xml.SelectSingleNode(nodeName).ChildNodes;
		foreach (XmlElement node in nodes)
		{
			xmls.Add(node);
		}
	}

	public List<XmlElement> getChildren()
	{
		if (xmls.Count>0)
		{
			return xmls;
		}
		return null;
	}
}
