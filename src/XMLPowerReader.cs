/*
 * Keeps one power total in the totalpower attribute of //selection/power in powercollection.xml,
 * following the health reader's pattern. The static document is loaded once, from the file or the
 * "defaultpower" resource. ReadPower caches the total, Add and Write change the cache and the
 * attribute together, and Save writes the file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;

public class XMLPowerReader
{
	public static XmlDocument xml;
	TextAsset textAsset;
	private int _nTotalamount;
	
	/// <summary>
	/// Loads only while xml is null, so later calls re-read the total from the in-memory document,
	/// including unsaved changes.
	/// </summary>
	public bool ReadPower()
	{
		if (xml == null)
		{
			Debug.Log("XML Power Reader : 1st time file loading");
			xml = new XmlDocument();
			xml.XmlResolver = null;
	        try {
				xml.Load(GetiPhoneDocumentsPath() + "/powercollection.xml");
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
				textAsset = (TextAsset) Resources.Load("defaultpower");
				xml.LoadXml(textAsset.text);
			}
		}
        XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/power");
        _nTotalamount = int.Parse(node.Attributes["totalpower"].Value);

		return true;
	}
	
	public int ReadTotalamount()
	{
		return _nTotalamount;
	}

	
	public static void ResetFiles()
	{
		File.Delete(GetiPhoneDocumentsPath() + "/powercollection.xml");
		// The document stays cached, so it goes back to the default that a new load would give.
		if (xml != null)
			xml.LoadXml(((TextAsset) Resources.Load("defaultpower")).text);
	}
	
	public static string GetiPhoneDocumentsPath()
	{
	     string path = Application.persistentDataPath.Substring
	          (0, Application.persistentDataPath.Length - 5);
	     path = path.Substring(0, path.LastIndexOf('/'));
	     return path + "/Documents";
	}
	
	/// <summary>
	/// Adds to the cached total, which stays 0 until ReadPower runs. For example, totalpower 50
	/// followed by AddTotalamount(20) gives 70.
	/// </summary>
	public void AddTotalamount(int nTotalamount)
	{
		_nTotalamount += nTotalamount;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/power");
        node.Attributes["totalpower"].Value = _nTotalamount.ToString();	
	}
	
	public void WriteTotalamount(int nTotalamount)
	{
		_nTotalamount = nTotalamount;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/power");
        node.Attributes["totalpower"].Value = _nTotalamount.ToString();
	}

	
	public void Save()
	{
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/powercollection.xml");
	}
}
