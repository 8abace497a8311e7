/*
 * Keeps the cave selection in caveselection.xml under the app's Documents folder, held in one
 * static XmlDocument shared by all instances. ReadSelection loads that file, or the built-in
 * "defaultcave" resource when loading fails. It copies one cave entry's attributes into instance
 * fields, which the Read* getters return. ReadSelected and both WriteActiveCave overloads work on
 * that same document and expect ReadSelection to have created it. Writes change only the document
 * in memory: Save puts it on disk, and ResetFiles deletes the file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;

public class XMLCaveReader
{
	/// <summary>
	/// Static, so every instance reads and edits the same document. It is created on the first
	/// ReadSelection and reloaded on each later one.
	/// </summary>
	public static XmlDocument xml;
	TextAsset textAsset;
	int _nCaveId;
	bool _nConquered;
	bool _nSelect;
	float _nRate;
	DateTime _nDateTime;
	/// <summary>
	/// -1 means nothing cached, as after every load, so each ReadSelection call with an index of 0
	/// or more fills the cache.
	/// </summary>
	int _nSelectId = -1;
		
	/// <summary>
	/// nSelectId is a zero-based position among the //selection/cave nodes in document order, so 2
	/// selects the third cave. A negative or too large index matches no node: the cached fields
	/// keep their earlier values and _nSelectId stays -1. A missing attribute or text that does not
	/// parse throws; otherwise the result is true.
	/// </summary>
	public bool ReadSelection(int nSelectId)
	{
		if (xml == null)
		{
			xml = new XmlDocument();
			// With XmlResolver set to null, the document does not fetch external DTDs or entities
			// while loading.
			xml.XmlResolver = null;
		}        
		try {
			// Any failure to load the saved file, whether missing or malformed, falls back to the
			// defaultcave resource.
			xml.Load(GetiPhoneDocumentsPath() + "/caveselection.xml");
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
			textAsset = (TextAsset) Resources.Load("defaultcave");
			xml.LoadXml(textAsset.text);
		}
		// The document was just reloaded, so the cached cave no longer holds its values.
		_nSelectId = -1;
		if (_nSelectId != nSelectId)
		{
			int nCounter = 0;
	        XmlNodeList nodelist = xml.SelectNodes("//selection/cave");
	        foreach (XmlNode node in nodelist)
	        {   
				// The post-increment compares before counting up, so the first node is index 0.
				if (nCounter++ == nSelectId)
				{
					_nSelectId = nSelectId;
					_nCaveId = int.Parse(node.Attributes["caveid"].Value);
					_nConquered = bool.Parse(node.Attributes["conquered"].Value);
					_nSelect = bool.Parse(node.Attributes["select"].Value);
					_nRate = float.Parse(node.Attributes["rate"].Value);
					_nDateTime = DateTime.Parse(node.Attributes["datetime"].Value);
					Debug.Log ("ReadSelection caveid=" + _nCaveId + ", conquered=" + _nConquered + 
						", select=" + _nSelect + ", rate=" + _nRate + ", datetime=" + _nDateTime);
				}	
	        }
		}
		return true;
	}
	
	/// <summary>
	/// Stops at the first cave whose select attribute parses true and sets only _nCaveId, leaving
	/// the other cached fields as they were. False means no cave is marked selected.
	/// </summary>
	public bool ReadSelected()
	{
		XmlNodeList nodelist = xml.SelectNodes("//selection/cave");
        foreach (XmlNode node in nodelist)
        {   
			if (bool.Parse(node.Attributes["select"].Value)) 
			{
				_nCaveId = int.Parse(node.Attributes["caveid"].Value);
				return true;
			}
		}
		return false;
	}
	
	public int ReadCaveId() { return _nCaveId; }
	public bool ReadConquered() { return _nConquered; }
	public bool ReadSelect() { return _nSelect; }
	public float ReadRate() { return _nRate; }
	public DateTime ReadDateTime() { return _nDateTime; }
	
	public static void ResetFiles()
	{
		File.Delete(GetiPhoneDocumentsPath() + "/caveselection.xml");
	}
	
	/// <summary>
	/// Takes the persistent data path, drops its last 5 characters and then the final '/' with
	/// everything after it, and appends "/Documents". For example, "/var/app/X/Documents" becomes
	/// "/var/app/X/Docu", then "/var/app/X", and then "/var/app/X/Documents".
	/// </summary>
	public static string GetiPhoneDocumentsPath()
	{
	     string path = Application.persistentDataPath.Substring
	          (0, Application.persistentDataPath.Length - 5);
	     path = path.Substring(0, path.LastIndexOf('/'));
	     return path + "/Documents";
	}
	
	/// <summary>
	/// Edits the selectid-th cave (zero-based, as in ReadSelection), in memory only. The rate
	/// written back is the cached _nRate from the last ReadSelection. The datetime becomes now,
	/// written as MM/dd/yyyy HH:mm:ss, only when conquered differs from the cached _nConquered. An
	/// index that matches no node changes nothing.
	/// </summary>
	public void WriteActiveCave(int selectid, int caveid, bool conquered, bool select)
	{
		XmlNodeList nodelist = xml.SelectNodes("//selection/cave");
		int nCounter = 0;
        foreach (XmlNode node in nodelist)
        {   
			if (nCounter++ == selectid)
			{
				Debug.Log ("Modifying " + selectid);
				node.Attributes["caveid"].Value = caveid.ToString();
				node.Attributes["conquered"].Value = conquered.ToString();
				node.Attributes["select"].Value = select.ToString();
				node.Attributes["rate"].Value = _nRate.ToString();
				if (conquered != _nConquered)
				{
					_nDateTime = DateTime.Now;
					node.Attributes["datetime"].Value = _nDateTime.ToString("MM/dd/yyyy HH:mm:ss");
				}
				Debug.Log ("New caveid=" + caveid + ", conquered=" + conquered + ", select=" + select +
					", rate=" + _nRate + ", datetime=" + _nDateTime);
			}	
        }
	}
	
	/// <summary>
	/// Same as the other overload, but it always writes the given datetime and leaves the cached
	/// _nDateTime unchanged.
	/// </summary>
	public void WriteActiveCave(int selectid, int caveid, bool conquered, bool select, DateTime datetime)
	{
		XmlNodeList nodelist = xml.SelectNodes("//selection/cave");
		int nCounter = 0;
        foreach (XmlNode node in nodelist)
        {   
			if (nCounter++ == selectid)
			{
				Debug.Log ("Modifying " + selectid);
				node.Attributes["caveid"].Value = caveid.ToString();
				node.Attributes["conquered"].Value = conquered.ToString();
				node.Attributes["select"].Value = select.ToString();
				node.Attributes["rate"].Value = _nRate.ToString();
				node.Attributes["datetime"].Value = datetime.ToString("MM/dd/yyyy HH:mm:ss");
				Debug.Log ("New caveid=" + caveid + ", conquered=" + conquered + ", select=" + select +
					", datetime=" + datetime);
			}
        }
	}

	public void Save()
	{
		// With PreserveWhitespace false, XmlDocument.Save writes the document indented instead of
		// keeping the loaded whitespace.
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/caveselection.xml");
	}
}
