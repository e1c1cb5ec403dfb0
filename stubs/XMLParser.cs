// Stand-in for the XML parser that MainMenu reads its old save file with; it parses with System.Xml.
using System.Text.RegularExpressions;
using System.Xml;

public class XMLParser
{
	/// The text may begin with an XML declaration and hold several elements side by side at its top.
	public XMLNode Parse(string content)
	{
		var document = new XmlDocument();
		document.LoadXml("<root>" + Regex.Replace(content, @"^\s*<\?xml[^>]*\?>", "") + "</root>");
		return new XMLNode(document.DocumentElement);
	}
}

public class XMLNode
{
	readonly XmlElement element;

	public XMLNode(XmlElement element) { this.element = element; }

	/// A path such as "level7>0>levelProgress>0>_text": an element, its index among same-named
	/// siblings, and so on down, then _text for that element's text. A missing step throws.
	public string GetValue(string path)
	{
		string[] steps = path.Split('>');
		XmlElement current = element;
		for (int i = 0; steps[i] != "_text"; i += 2)
			current = (XmlElement)current.SelectNodes(steps[i])[int.Parse(steps[i + 1])];
		return current.InnerText;
	}
}
