using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;


/// <summary>
/// A node of an XML tree holding XMLNodeLists and Hashtables.
/// All nodes can be referenced as Nodes or NodeLists using their name.
/// </summary>
public class XMLNode : Hashtable
{
	/// <summary>
	/// Returns an XMLNodeList.
	/// </summary>
	/// <param name="path">The path to the XMLNodeList, separated by >'s.</param>
	/// <returns>An XMLNodeList at the given path or null if the NodeList is not found.</returns>
	public XMLNodeList GetNodeList(string path)
	{
		// Also returns null when the path leads to a string or a node.
		return GetObject(path) as XMLNodeList;
	}
		
	/// <summary>
	/// Returns an XMLNode.
	/// </summary>
	/// <param name="path">The path to the XMLNode, separated by >'s.</param>
	/// <returns>An XMLNode at the given path or null if the Node is not found.</returns>
	public XMLNode GetNode(string path)
	{
		return GetObject(path) as XMLNode;
	}

	public string GetValue( string path )
	{
		return GetObject( path ) as string;
	}

	/// <summary>
	/// Path segments alternate between a name and, after any name that holds a list, a numeric
	/// index. E.g. "items&gt;2&gt;name" gives the name value of the third item.
	/// </summary>
	private object GetObject( string path ) {
		//Get nodes from path
		string[] nodes = path.Split('>');

		//Set current node
		XMLNode node = this;

		//Set current node list
		XMLNodeList nodelist = null;

		//Determine whether the next node lets us obtain a node list
		bool expectnode = false;

		object obj;

		//For each node in the path
		for (int x = 0; x < nodes.Length; x++)
		{
			//If we expect a node instead of a nodelist, we get the refer to the next node in the path
			if (expectnode)
			{
				// A non-numeric segment throws FormatException. An index outside the list throws
				// ArgumentOutOfRangeException.
				node = (XMLNode)nodelist[int.Parse(nodes[x])];

				obj = node;

				//Expect a nodelist again
				expectnode = false;
			}
			else
			{
				//Shortcut to reference node[nodes[x]]
				obj = node[nodes[x]];
				
				//If this shortcut is to an ArrayList, set nodelist variable to the cast ArrayList, and expect a node next
				if (obj is ArrayList)
				{
					// Lists stored in a node must be XMLNodeList instances, otherwise this cast
					// throws.
					nodelist = (XMLNodeList)(obj as ArrayList);
					expectnode = true;
				}
				else
				{
					// Strings, nodes and missing names (null) end the walk here, so any later
					// segments are ignored.
					return obj;
				}
			}

		}
		// A path that ends on a list name returns the list itself.
		if (expectnode)
		{
			return nodelist;
		}
		//If we get here, we have a node insead of a node list
		return node;
	}
}

/// <summary>
/// The XMLNodeList object is an ArrayList of XMLNodes. Often accesed from an XMLNode "node" using
/// node["name"] where the node is an Xml:Node List, or node.GetNodeList("name");
/// </summary>
public class XMLNodeList : ArrayList
{
	/// <summary>
	/// Pops the last node from the list.
	/// </summary>
	/// <returns>The last node.</returns>
	public XMLNode Pop()
	{
		XMLNode node = null;
		// Throws on an empty list. If the same node appears earlier in the list, Remove deletes
		// that earlier entry instead of the last one.
		node = (XMLNode)this[Count-1];
		this.Remove(node);

		return node;
	}

	/// <summary>
	/// Pushes an XMLNode onto the end of the node.
	/// </summary>
	/// <param name="item">The node to be added onto the end.</param>
	/// <returns>The numebr of elements in the NodeList</returns>
	public int Push(XMLNode item)
	{
		this.Add(item);
		// This is the new node's index plus one.
		return Count;
	}
}


public class PsdImportedOutput : MonoBehaviour
{	
	public Dictionary<int, int> references = new Dictionary<int, int>();
}
