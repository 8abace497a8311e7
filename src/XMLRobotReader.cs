/*
 * Keeps robot slot data in one static XmlDocument that all instances share. The document is loaded
 * from robotselection.xml in a folder derived from the persistent data path, or from the bundled
 * "defaultrobot" resource when that load fails. ReadActive must run first, because it is the only
 * method here that creates and loads the document. ReadSelect, the Write methods and Save all use
 * the document without checking for null. The Read methods copy one node's attributes into fields,
 * the getters return those fields, and the Write methods change only the in-memory document until
 * Save writes it back.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

public class XMLRobotReader
{
	public static XmlDocument xml;
	TextAsset textAsset;
	int _nRobotId, _nPilotId;
	float _nPurchasePrice;

	/// <summary>
	/// A value of -1 means no slot is cached. ReadActive and ReadSelect compare the requested index
	/// against these fields before reading.
	/// </summary>
	int _nActiveId = -1;
	int _nSelectId = -1;
	bool _nUnlock = true;
	
	public bool ReadActive(int nActiveId)
	{	
		if (xml == null)
		{
			xml = new XmlDocument();
			xml.XmlResolver = null;
		}
		
		try
		{
			xml.Load(GetiPhoneDocumentsPath() + "/robotselection.xml");
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
			textAsset = (TextAsset)Resources.Load("defaultrobot");
			xml.LoadXml(textAsset.text);
		}
		// The document was just reloaded, so neither cached slot holds its values any more.
		_nActiveId = _nSelectId = -1;
		
		// The index was reset just above, so this test fails only when nActiveId is -1, and then
		// nothing is read.
		if (_nActiveId != nActiveId)
		{
			int nCounter = 0;
			XmlNodeList nodelist = xml.SelectNodes("//setting/active/robot");
			foreach(XmlNode node in nodelist)				
			{
				// The post-increment compares the count before it rises, so index 0 matches the
				// first node. An index past the end leaves the earlier field values in place and
				// _nActiveId at -1.
				if (nCounter++ == nActiveId)
				{
					_nActiveId = nActiveId;
					// If an attribute is missing or not numeric, this throws after any earlier
					// fields have already been assigned.
					_nRobotId = int.Parse(node.Attributes["robotid"].Value);
					_nPilotId = int.Parse(node.Attributes["pilotid"].Value);
					Debug.Log("ReadActive robotid=" + _nRobotId + ", pilotid=" + _nPilotId);
					Debug.Log("active robot xml");
				}
			}
		}
		// Returns true even when no node matched the index.
		return true;
	}
	
	public bool ReadSelect(int nSelectId)
	{		
		// A repeated index reuses the cached price and unlock values without reading the document
		// again.
		if (_nSelectId != nSelectId)
		{		
			int nCounter = 0;		
			XmlNodeList nodelist = xml.SelectNodes("//setting/select/robot");
			foreach(XmlNode node in nodelist)				
			{
				if (nCounter++ == nSelectId)
				{
					_nSelectId = nSelectId;
					_nPurchasePrice = float.Parse(node.Attributes["price"].Value);
					// bool.Parse ignores case, so it accepts the "True" and "False" strings that
					// WriteSelectRobot stores.
					_nUnlock = bool.Parse(node.Attributes["unlock"].Value);
					Debug.Log("ReadSelect purchaseprice=" + _nPurchasePrice + ", unlock=" + _nUnlock);
				}
			}
		}
		return true;	
	}

	public int ReadRobotId()
	{
		return _nRobotId;
	}
	
	public int ReadPilotId()
	{
		
		return _nPilotId;
	}
	
	public float ReadPrice()
	{		
		return _nPurchasePrice;
	}
	
	public bool ReadUnlock()
	{		
		return _nUnlock;
	}
		
	public static void ResetFiles()
	{
		// Deleting the file makes the next ReadActive fall back to the default resource.
		File.Delete(GetiPhoneDocumentsPath() + "/robotselection.xml");		
	}
	
	public static string GetiPhoneDocumentsPath()
	{
		// Drops the last five characters, then everything from the last '/'. For example,
		// "/a/b/Documents" becomes "/a/b/Docu" and then "/a/b".
		string pathUserDocumentsFolder = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length-5);
		pathUserDocumentsFolder = pathUserDocumentsFolder.Substring(0, pathUserDocumentsFolder.LastIndexOf('/'));
		return pathUserDocumentsFolder;
	}
	
	/// <summary>
	/// ReadActive reloads the file on every call, so Save must run before it or these edits are
	/// lost.
	/// </summary>
	public void WriteActiveRobot(int activeid, int robotid, int pilotid)
	{
		XmlNodeList nodelist = xml.SelectNodes("//setting/active/robot");
		int nCounter = 0;
		foreach(XmlNode node in nodelist)				
		{
			if (nCounter++ == activeid)
			{
				Debug.Log("Modifying " + activeid);
				node.Attributes["robotid"].Value = robotid.ToString();
				node.Attributes["pilotid"].Value = pilotid.ToString();
				Debug.Log("New robotid=" + robotid + ", pilotid=" + pilotid);
			}
		}
	}
	
	public void WriteSelectRobot(int selectid, bool unlock)
	{
		XmlNodeList nodelist = xml.SelectNodes("//setting/select/robot");
		int nCounter = 0;
		foreach(XmlNode node in nodelist)				
		{
			if (nCounter++ == selectid)
			{
				Debug.Log("Modifying " + selectid);
				node.Attributes["unlock"].Value = unlock.ToString();
				Debug.Log("New unlock=" + unlock);
			}
		}
		// ReadSelect reads the changed slot again.
		_nSelectId = -1;
	}
	
	public void Save()
	{
		// With whitespace not preserved, XmlDocument.Save writes the output indented.
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/robotselection.xml");
	}
}
