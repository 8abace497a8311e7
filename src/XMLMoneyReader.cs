/*
 * Keeps two money totals in a static XmlDocument shared by every instance, loaded once from
 * moneycollection.xml in the Documents folder or, failing that, from the bundled defaultmoney
 * resource. ReadMoney copies the totals into per-instance fields, the Add and Write methods change
 * both field and document in memory, and Save writes the document back to the file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;

/// <summary>
/// Money store. ReadMoney fills both totals: totalmoney and the second one, newmap01.
/// </summary>
public class XMLMoneyReader
{
	public static XmlDocument xml;
	TextAsset textAsset;
	private int _nTotalamount;
	private int _nTotalamount2;

	
	public bool ReadMoney()
	{
		// Loads only while the static field is null, so later calls from any instance reread the
		// cached document and keep unsaved edits.
		if (xml == null)
		{
			Debug.Log("XML Money Reader : 1st time file loading");
			xml = new XmlDocument();
			xml.XmlResolver = null;
	        try {
				xml.Load(GetiPhoneDocumentsPath() + "/moneycollection.xml");
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
				textAsset = (TextAsset) Resources.Load("defaultmoney");
				xml.LoadXml(textAsset.text);
			}
		}
        // The leading "//" searches the whole document, so only the first money element is read.
        XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/money");
        _nTotalamount = int.Parse(node.Attributes["totalmoney"].Value);
        _nTotalamount2 = int.Parse(node.Attributes["newmap01"].Value);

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
	
	public static void ResetFiles()
	{
		File.Delete(GetiPhoneDocumentsPath() + "/moneycollection.xml");
		// The document stays cached, so it goes back to the default that a new load would give.
		if (xml != null)
			xml.LoadXml(((TextAsset) Resources.Load("defaultmoney")).text);
	}
	
	public static string GetiPhoneDocumentsPath()
	{
	     // For example, "/a/b/Documents" loses 5 characters to "/a/b/Docu", is cut at its last '/'
	     // to "/a/b", and becomes "/a/b/Documents".
	     string path = Application.persistentDataPath.Substring
	          (0, Application.persistentDataPath.Length - 5);
	     path = path.Substring(0, path.LastIndexOf('/'));
	     return path + "/Documents";
	}
	
	public void AddTotalamount(int nTotalamount)
	{
		// Adds to the cached field, so without ReadMoney on this instance first, a stored 50 plus
		// 10 is written as 10.
		_nTotalamount += nTotalamount;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/money");
        node.Attributes["totalmoney"].Value = _nTotalamount.ToString();		
	}
	
	public void WriteTotalamount(int nTotalamount)
	{
		_nTotalamount = nTotalamount;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/money");
        node.Attributes["totalmoney"].Value = _nTotalamount.ToString();
	}
	public void AddTotalamount2(int nTotalamount2)
	{
		_nTotalamount2 += nTotalamount2;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/money");
        node.Attributes["newmap01"].Value = _nTotalamount2.ToString();		
	}
	
	public void WriteTotalamount2(int nTotalamount2)
	{
		_nTotalamount2 = nTotalamount2;
		XmlNode node = xml.DocumentElement.SelectSingleNode("//selection/money");
        node.Attributes["newmap01"].Value = _nTotalamount2.ToString();
	}
	
	public void Save()
	{
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/moneycollection.xml");
	}
}
