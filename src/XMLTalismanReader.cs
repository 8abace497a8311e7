/*
 * Tracks one talisman total kept in a static XmlDocument. The document is loaded only once, from
 * talismancollection.xml or else from the "defaulttalisman" resource. Later calls to ReadTalisman
 * reparse the total from the in-memory document, so unsaved edits stay visible. ReadTalisman must
 * run before AddTotalamount or WriteTotalamount, because it creates the document and sets the
 * cached total that they adjust. Save persists the document.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

public class XMLTalismanReader
{
	public static XmlDocument xml;
	TextAsset textAsset;
	int _nTotalamount;
		
	public bool ReadTalisman()
	{
		// Only the first call loads. After that the cached document stands in for the file.
		if (xml == null)
		{		
			Debug.Log("XML Talisman Reader : 1st time file loading");
			
			xml = new XmlDocument();		
			xml.XmlResolver = null;
		
			try
			{
				xml.Load(GetiPhoneDocumentsPath() + "/talismancollection.xml");
			}
			catch(Exception ex)
			{
				Debug.Log(ex.Message);
				textAsset = (TextAsset)Resources.Load("defaulttalisman");
				xml.LoadXml(textAsset.text);
			}
		}
		
		// The "//" path searches the whole document and takes the first talisman node it finds.
		XmlNode xmlnode = xml.DocumentElement.SelectSingleNode("//selection/talisman");
		_nTotalamount = int.Parse(xmlnode.Attributes["totaltalisman"].Value);
		
		return true;
	}
	
	public int ReadTotalamount()
	{
		return _nTotalamount;
	}
	
	public static void ResetFiles()
	{
		File.Delete(GetiPhoneDocumentsPath() + "/talismancollection.xml");		
		// The document stays cached, so it goes back to the default that a new load would give.
		if (xml != null)
			xml.LoadXml(((TextAsset) Resources.Load("defaulttalisman")).text);
	}
	
	public static string GetiPhoneDocumentsPath()
	{
		string pathUserDocumentsFolder = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length-5);
		pathUserDocumentsFolder = pathUserDocumentsFolder.Substring(0, pathUserDocumentsFolder.LastIndexOf('/'));
		return pathUserDocumentsFolder;
	}
	
	/// <summary>
	/// Adds to the cached total and mirrors the result into the attribute. For example, a total of
	/// 10 plus 5 stores "15", and a negative amount lowers the total.
	/// </summary>
	public void AddTotalamount(int nTotalamount)
	{
		_nTotalamount += nTotalamount;
		
		XmlNode xmlnode = xml.DocumentElement.SelectSingleNode("//selection/talisman");
		xmlnode.Attributes["totaltalisman"].Value = _nTotalamount.ToString();		
	}
	
	/// <summary>
	/// Overwrites the total instead of adding to it. The change stays in memory until Save runs.
	/// </summary>
	public void WriteTotalamount(int nTotalamount)
	{
		_nTotalamount = nTotalamount;
		
		XmlNode xmlnode = xml.DocumentElement.SelectSingleNode("//selection/talisman");
		xmlnode.Attributes["totaltalisman"].Value = _nTotalamount.ToString();
	}

	public void Save()
	{
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/talismancollection.xml");
	}
}
