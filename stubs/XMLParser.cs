// Small working replacement for the outside XML parser script that MainMenu's leaderboard calls,
// written from those calls alone; the parsing is System.Xml's.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

public class XMLParser
{
	/// <summary>
	/// The returned node holds the document's root element; an empty or unreadable text gives a node
	/// with no children.
	/// </summary>
	public XMLNode Parse (string text)
	{
		XElement document = new XElement ("document");
		try {
			document.Add (XElement.Parse (text));
		} catch (XmlException) {
		}
		return new XMLNode (document);
	}
}

/// <summary>
/// A path alternates child names and indexes, as in "root>0>result>0>id"; "_text" is an element's text.
/// </summary>
public class XMLNode
{
	XElement element;

	public XMLNode (XElement element)
	{
		this.element = element;
	}

	XElement Walk (string[] steps)
	{
		XElement found = element;
		for (int i = 0; found != null && i + 1 < steps.Length; i += 2)
			found = found.Elements (steps [i]).ElementAtOrDefault (int.Parse (steps [i + 1]));
		return found;
	}

	/// <summary>
	/// The children named by the path's last step.
	/// </summary>
	public List<XMLNode> GetNodeList (string path)
	{
		string[] steps = path.Split ('>');
		XElement parent = Walk (steps);
		return parent == null ? new List<XMLNode> () : parent.Elements (steps [steps.Length - 1]).Select (e => new XMLNode (e)).ToList ();
	}

	/// <summary>
	/// The text of the element the path leads to, the last step being "_text".
	/// </summary>
	public string GetValue (string path)
	{
		XElement found = Walk (path.Split ('>'));
		return found == null ? null : found.Value;
	}
}
