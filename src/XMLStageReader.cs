/*
 * Keeps stage selection data in one static XmlDocument that all instances share. The document is
 * loaded from stageselection.xml, or from the bundled "defaultstage" resource when the file cannot
 * be loaded. ReadSelection and WriteActiveStage both reload the document before they act. So each
 * write must be followed by Save before the next read or write, or the edit is discarded.
 * ReadSelected uses whatever document is already loaded and needs one of those two methods to have
 * run first. The getters return fields filled by the last successful read.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

public class XMLStageReader
{
	public static XmlDocument xml;
	TextAsset textAsset;
	int _nStageId;
	int _nLevel;
	bool _nLock;
	bool _nSelect;
	
	int _nSelectId = -1;
		
	public bool ReadSelection(int nSelectId)
	{		
		if (xml == null)
		{
			xml = new XmlDocument();
			xml.XmlResolver = null;
		}
		
		try
		{
			xml.Load(GetiPhoneDocumentsPath() + "/stageselection.xml");
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
			textAsset = (TextAsset)Resources.Load("defaultstage");
			xml.LoadXml(textAsset.text);
		}
		// The document was just reloaded, so the cached stage no longer holds its values.
		_nSelectId = -1;
		
		// The index was reset just above, so only a request of -1 skips the read.
		if (_nSelectId != nSelectId)
		{		
			int nCounter = 0;		
			XmlNodeList nodelist = xml.SelectNodes("//selection/stage");
			foreach(XmlNode node in nodelist)				
			{
				// Index 0 matches the first stage node. An out-of-range index keeps the earlier
				// field values.
				if (nCounter++ == nSelectId)
				{
					_nSelectId = nSelectId;
					_nStageId = int.Parse(node.Attributes["stageid"].Value);
					_nLock = bool.Parse(node.Attributes["lock"].Value);
					_nSelect = bool.Parse(node.Attributes["select"].Value);
					// Level is parsed last, so a bad value here still leaves the stage id, lock
					// and select fields updated.
					_nLevel = int.Parse(node.Attributes["level"].Value);
					Debug.Log("ReadSelection stageid=" + _nStageId + ", lock=" + _nLock + ", level=" + _nLevel + ", select=" + _nSelect);
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Stops at the first stage whose select attribute parses true. It updates only _nStageId and
	/// leaves the lock and level fields unchanged. It returns false when no stage is selected.
	/// </summary>
	public bool ReadSelected()
	{	
		XmlNodeList nodelist = xml.SelectNodes("//selection/stage");
		foreach(XmlNode node in nodelist)
			if (bool.Parse(node.Attributes["select"].Value))
			{
				_nStageId = int.Parse(node.Attributes["stageid"].Value);
				return true;
			}
		return false;
	}
	
	public int ReadStageId()
	{
		return _nStageId;
	}
	
	public bool ReadLock()
	{		
		return _nLock;
	}
	
	public bool ReadSelect()
	{		
		return _nSelect;
	}

	public int ReadLevel()
	{		
		return _nLevel;
	}
	
	public static void ResetFiles()
	{
		File.Delete(GetiPhoneDocumentsPath() + "/stageselection.xml");		
	}
	
	public static string GetiPhoneDocumentsPath()
	{
		string pathUserDocumentsFolder = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length-5);
		pathUserDocumentsFolder = pathUserDocumentsFolder.Substring(0, pathUserDocumentsFolder.LastIndexOf('/'));
		return pathUserDocumentsFolder;
	}
	
	/// <summary>
	/// The block argument is stored in the "lock" attribute.
	/// </summary>
	public void WriteActiveStage(int selectid, int stageid, int level, bool block, bool select)
	{
		if (xml == null)
		{
			xml = new XmlDocument();
			xml.XmlResolver = null;
		}
		
		// Reloading here replaces any unsaved change, including one made by an earlier call to
		// this method.
		try
		{
			xml.Load(GetiPhoneDocumentsPath() + "/stageselection.xml");
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
			textAsset = (TextAsset)Resources.Load("defaultstage");
			xml.LoadXml(textAsset.text);
		}
		
		XmlNodeList nodelist = xml.SelectNodes("//selection/stage");
		int nCounter = 0;
		foreach(XmlNode node in nodelist)				
		{
			// The post-increment makes selectid 0 the first stage. An out-of-range selectid
			// changes nothing.
			if (nCounter++ == selectid)
			{			
				Debug.Log("Modifying " + selectid);
				
				node.Attributes["stageid"].Value = stageid.ToString();
				node.Attributes["lock"].Value = block.ToString();
				node.Attributes["select"].Value = select.ToString();
				node.Attributes["level"].Value = level.ToString();
				
				Debug.Log("New stageid=" + stageid + ", lock=" + block + ", level=" + level + ", select=" + select);
			}
		}
	}

	public void Save()
	{
		// The file is written indented because whitespace is not preserved.
		xml.PreserveWhitespace = false;
		xml.Save(GetiPhoneDocumentsPath() + "/stageselection.xml");	
	}
}
