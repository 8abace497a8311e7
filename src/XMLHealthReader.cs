/*
 * Keeps five health totals as the attributes totalhealth to totalhealth5 on the //selection/health
 * node of healthcollection.xml in the Documents folder. The static document is loaded once, on the
 * first ReadHealth, from that file or from the "defaulthealth" resource when loading fails. Later
 * ReadHealth calls only re-read the five values from the document in memory. Each total has an Add
 * method that changes the cached value by an amount and a Write method that replaces it, and both
 * update the attribute at once. Nothing reaches disk until Save.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;

public class XMLHealthReader
{
	/// <summary>
	/// Static and loaded only while null, so all instances share one document along with its
	/// unsaved edits.
	/// </summary>
	public static XmlDocument xml;
	TextAsset textAsset;
	private int _nTotalamount;
	private int _nTotalamount2;
	private int _nTotalamount3;
	private int _nTotalamount4;
	private int _nTotalamount5;
	
	public static void ResetFiles()
	{
		File.Delete(GetiPhoneDocumentsPath() + "/healthcollection.xml");
		// The document stays cached, so it goes back to the default that a new load would give.
		if (xml != null)
			xml.LoadXml(((TextAsset) Resources.Load("defaulthealth")).text);
		Debug.Log("Deleted Health Reset");
	}
	
	/// <summary>
	/// Because the file is read only while xml is null, later calls return values changed by Add or
	/// Write even if not saved, not the file's contents. Each attribute must exist and hold an
	/// integer, or this throws.
	/// </summary>
	public bool ReadHealth()
	{
		if (xml == null)
		{
			Debug.Log("XML Health Reader : 1st time file loading");
			xml = new XmlDocument();
			xml.XmlResolver = null;
	        try {
				xml.Load(GetiPhoneDocumentsPath() + "/healthcollection.xml");
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
				textAsset = (TextAsset) Resources.Load("defaulthealth");
				xml.LoadXml(textAsset.text);
			}
		}
        XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        _nTotalamount = int.Parse(node.Attributes["totalhealth"].Value);
		_nTotalamount2 = int.Parse(node.Attributes["totalhealth2"].Value);
		_nTotalamount3 = int.Parse(node.Attributes["totalhealth3"].Value);
		_nTotalamount4 = int.Parse(node.Attributes["totalhealth4"].Value);
		_nTotalamount5 = int.Parse(node.Attributes["totalhealth5"].Value);
		return true;
	}
	
	public int ReadTotalamount()
	{
		return _nTotalamount;
	}
	public int ReadTotalamount2()
	{
		return _nTotalamount2;
	}
	
	public int ReadTotalamount3()
	{
		return _nTotalamount3;
	}
	
	public int ReadTotalamount4()
	{
		return _nTotalamount4;
	}
	
	public int ReadTotalamount5()
	{
		return _nTotalamount5;
	}
	
	/// <summary>
	/// Builds the same Documents path as XMLCaveReader.GetiPhoneDocumentsPath, by the same trimming
	/// steps.
	/// </summary>
	public static string GetiPhoneDocumentsPath()
	{
	     string path = Application.persistentDataPath.Substring
	          (0, Application.persistentDataPath.Length - 5);
	     path = path.Substring(0, path.LastIndexOf('/'));
	     return path + "/Documents";
	}
	
	/// <summary>
	/// Adds to the cached total, so ReadHealth must have run to load it. With totalhealth 100,
	/// AddTotalamount(-30) leaves 70 in the field and "70" in the attribute; a negative amount
	/// lowers the total.
	/// </summary>
	public void AddTotalamount(int nTotalamount)
	{
		_nTotalamount += nTotalamount;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth"].Value = _nTotalamount.ToString();		
	}
	
	/// <summary>
	/// Sets the total outright instead of adding, and updates the attribute the same way.
	/// </summary>
	public void WriteTotalamount(int nTotalamount)
	{
		_nTotalamount = nTotalamount;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth"].Value = _nTotalamount.ToString();
	}
	
	/// <summary>
	/// Writes the whole document, all five totals, to healthcollection.xml, replacing the previous
	/// file.
	/// </summary>
	public void Save()
	{
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/healthcollection.xml");
	}
	
	/// <summary>
	/// AddTotalamount2 to AddTotalamount5 and their Write counterparts follow the same pattern,
	/// each on its own numbered attribute.
	/// </summary>
	public void AddTotalamount2(int nTotalamount2)
	{
		_nTotalamount2 += nTotalamount2;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth2"].Value = _nTotalamount2.ToString();		
	}
	
	public void WriteTotalamount2(int nTotalamount2)
	{
		_nTotalamount2 = nTotalamount2;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth2"].Value = _nTotalamount2.ToString();
	}
	
	public void AddTotalamount3(int nTotalamount3)
	{
		_nTotalamount3 += nTotalamount3;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth3"].Value = _nTotalamount3.ToString();		
	}
	
	public void WriteTotalamount3(int nTotalamount3)
	{
		_nTotalamount3 = nTotalamount3;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth3"].Value = _nTotalamount3.ToString();
	}
	
	public void AddTotalamount4(int nTotalamount4)
	{
		_nTotalamount4 += nTotalamount4;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth4"].Value = _nTotalamount4.ToString();		
	}
	
	public void WriteTotalamount4(int nTotalamount4)
	{
		_nTotalamount4 = nTotalamount4;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth4"].Value = _nTotalamount4.ToString();
	}
	
	public void AddTotalamount5(int nTotalamount5)
	{
		_nTotalamount5 += nTotalamount5;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth5"].Value = _nTotalamount5.ToString();		
	}
	
	public void WriteTotalamount5(int nTotalamount5)
	{
		_nTotalamount5 = nTotalamount5;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/health");
        node.Attributes["totalhealth5"].Value = _nTotalamount5.ToString();
	}
}
