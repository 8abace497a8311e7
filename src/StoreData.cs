/*
 * Keeps the player's persistent state (flags, gold, slot names, item counts and lock arrays) in
 * public fields and mirrors it through a UserData object stored as XML in LeaderboardData.xml
 * under persistentDataPath. Awake sizes the arrays, makes sure the save file exists and loads it.
 * On a first run, Start creates empty money, health, power, robot, stage and talisman files and
 * writes an initial save. Save copies every field into myData.iUser, serializes it to the data
 * string and has CreateXML rewrite the file; LoadGame goes the other way. The data field carries
 * the XML text between these steps.
 */
using System;
using UnityEngine;

//this script contains the data to be processed by the gamestore
[Serializable]
public class StoreData : MonoBehaviour
{
	private string FileLocation;
	private string FileName = "LeaderboardData.xml";
	private UserData myData;

	/// <summary>
	/// Holds the last XML text that was read from or written to the save file.
	/// </summary>
	private string data;
	private GameObject goldtext;
	public bool firsttime = true;
	public bool FaceBookDone = false;
	public bool WeiboDone = false;
	public bool WBConnectDone = false;
	public bool RateUsGooglePlayDone = false;
	public bool RateUsAppStoreDone = false;
	public bool EnableGameData;

	public int gold = 100;
	public string[] slot;
	public int[] potion;
	public int[] bagpack;
	public int[] key;
	public bool ForDeveloper;

	//talisman's active state
	public int[] activeitem;

	//lockboss status
	public bool[] lockboss;

	//lockstage status
	public bool[] stagelock;

	public void Update () {

	}


	public void Awake () {
		// slot isn't sized here, so Save and LoadGame rely on the serialized slot array having at
		// least three entries.
		potion = new int[6];
		bagpack= new int[6];
		key = new int[3];
		activeitem = new int[3];
		lockboss = new bool[4];
		stagelock = new bool[15];
		
		FileLocation = Application.persistentDataPath;
		
		//the class that stores the saved data, and data to be saved
		myData = new UserData();
		
		//framework to save data to file
		CreateFirstXML();
		// A concatenated string is never null, so LoadGame always runs; when CreateFirstXML found
		// an existing file, this is the second load.
		if (FileLocation + "/"+FileName != null)
		{
		LoadGame();
		}
	}

	/// <summary>
	/// firsttime has already been replaced by the loaded value in Awake, so once a save holds
	/// false, later runs skip this block.
	/// </summary>
	public void Start () {
		//create all of the xml files with crypted data
		if(firsttime==true)
			{
				// Cleared before Save so the stored flag is false.
				firsttime=false;
				CreateMoneyXML();
				CreateHealthXML();
				CreatePowerXML();
				CreateRobotXML();
				CreateStageXML();
				CreateTalismanXML();
				Save();
			}
	}



	/// <summary>
	/// Only the slot members of myData are refreshed, but the whole object is written, so other
	/// values keep whatever myData last held from a load or a Save.
	/// </summary>
	public void SaveSlot(){

				myData.iUser.slot01= slot[0];
				myData.iUser.slot02= slot[1];
				myData.iUser.slot03= slot[2];
				
				//convert data to an xml string
				data = SerializeObject(myData);
				
				//save data to file space
				CreateXML();
				Debug.Log(data);


	}
	public void Save () {
				//save data to the serializeable class
				myData.iUser.firsttime=firsttime;
				myData.iUser.FaceBookDone= FaceBookDone;
				myData.iUser.WeiboDone= WeiboDone;
				myData.iUser.WBConnectDone= WBConnectDone;
				
				myData.iUser.RateUsGooglePlayDone= RateUsGooglePlayDone;
				myData.iUser.RateUsAppStoreDone= RateUsAppStoreDone;
				
				myData.iUser.gold= gold;
				myData.iUser.slot01= slot[0];
				myData.iUser.slot02= slot[1];
				myData.iUser.slot03= slot[2];
				
				myData.iUser.potion00= potion[0];
				myData.iUser.potion01= potion[1];
				myData.iUser.potion02= potion[2];
				myData.iUser.potion03= potion[3];
				myData.iUser.potion04= potion[4];
				myData.iUser.potion05= potion[5];
				
				myData.iUser.bagpack00= bagpack[0];
				myData.iUser.bagpack01= bagpack[1];
				myData.iUser.bagpack02= bagpack[2];
				myData.iUser.bagpack03= bagpack[3];
				myData.iUser.bagpack04= bagpack[4];
				myData.iUser.bagpack05= bagpack[5];
				
				myData.iUser.key00= key[0];
				myData.iUser.key01= key[1];
				myData.iUser.key02= key[2];
				
				myData.iUser.activeitem00= activeitem[0];
				myData.iUser.activeitem01= activeitem[1];
				myData.iUser.activeitem02= activeitem[2];
				
				myData.iUser.lockboss01= lockboss[0];
				myData.iUser.lockboss02= lockboss[1];
				myData.iUser.lockboss03= lockboss[2];
				myData.iUser.lockboss04= lockboss[3];
				
				// Array index i maps to stagelock and lockboss number i+1, while potion, bagpack,
				// key and activeitem use number i; LoadGame must keep the same mapping.
				myData.iUser.stagelock01= stagelock[0];
				myData.iUser.stagelock02= stagelock[1];
				myData.iUser.stagelock03= stagelock[2];
				myData.iUser.stagelock04= stagelock[3];
				myData.iUser.stagelock05= stagelock[4];
				myData.iUser.stagelock06= stagelock[5];
				myData.iUser.stagelock07= stagelock[6];
				myData.iUser.stagelock08= stagelock[7];
				myData.iUser.stagelock09= stagelock[8];
				myData.iUser.stagelock10= stagelock[9];
				myData.iUser.stagelock11= stagelock[10];
				myData.iUser.stagelock12= stagelock[11];
				myData.iUser.stagelock13= stagelock[12];
				myData.iUser.stagelock14= stagelock[13];
				myData.iUser.stagelock15= stagelock[14];
				
				//convert data to an xml string
				data = SerializeObject(myData);
				
				//save data to file space
				CreateXML();
				Debug.Log(data);


	}


	public void LoadGame () {

		Debug.Log("LoadGameNewXml");
		
		//load the save data from file
		LoadXML();
		// A freshly created save file is empty, so deserialization is skipped and the field
		// defaults stay.
		if(data.ToString()!=String.Empty)
			{

			// Replaces myData entirely; malformed XML makes XmlSerializer throw here.
			myData= (UserData)DeserializeObject(data);
				
			//connect the cached data with code vairables
			firsttime = myData.iUser.firsttime;
			FaceBookDone = myData.iUser.FaceBookDone;
			WeiboDone = myData.iUser.WeiboDone;
			WBConnectDone = myData.iUser.WBConnectDone;
			
			RateUsGooglePlayDone = myData.iUser.RateUsGooglePlayDone;
			RateUsAppStoreDone = myData.iUser.RateUsAppStoreDone;
			
			gold = myData.iUser.gold;
			slot[0]=myData.iUser.slot01;
			slot[1]=myData.iUser.slot02;
			slot[2]=myData.iUser.slot03;
				
			potion[0]=myData.iUser.potion00;
			potion[1]=myData.iUser.potion01;
			potion[2]=myData.iUser.potion02;
			potion[3]=myData.iUser.potion03;
			potion[4]=myData.iUser.potion04;
			potion[5]=myData.iUser.potion05;
					
			bagpack[0]=myData.iUser.bagpack00;
			bagpack[1]=myData.iUser.bagpack01;
			bagpack[2]=myData.iUser.bagpack02;
			bagpack[3]=myData.iUser.bagpack03;
			bagpack[4]=myData.iUser.bagpack04;
			bagpack[5]=myData.iUser.bagpack05;

			key[0]=myData.iUser.key00;
			key[1]=myData.iUser.key01;
			key[2]=myData.iUser.key02;
			
			activeitem[0]=myData.iUser.activeitem00;
			activeitem[1]=myData.iUser.activeitem01;
			activeitem[2]=myData.iUser.activeitem02;
			
			lockboss[0]=myData.iUser.lockboss01;
			lockboss[1]=myData.iUser.lockboss02;
			lockboss[2]=myData.iUser.lockboss03;
			lockboss[3]=myData.iUser.lockboss04;
			
			stagelock[0]=myData.iUser.stagelock01;
			stagelock[1]=myData.iUser.stagelock02;
			stagelock[2]=myData.iUser.stagelock03;
			stagelock[3]=myData.iUser.stagelock04;
			stagelock[4]=myData.iUser.stagelock05;
			stagelock[5]=myData.iUser.stagelock06;
			stagelock[6]=myData.iUser.stagelock07;
			stagelock[7]=myData.iUser.stagelock08;
			stagelock[8]=myData.iUser.stagelock09;
			stagelock[9]=myData.iUser.stagelock10;
			stagelock[10]=myData.iUser.stagelock11;
			stagelock[11]=myData.iUser.stagelock12;
			stagelock[12]=myData.iUser.stagelock13;
			stagelock[13]=myData.iUser.stagelock14;
			stagelock[14]=myData.iUser.stagelock15;
			}



	}

	public string UTF8ByteArrayToString(byte[] characters) {       
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}

	public byte[] StringToUTF8ByteArray(string pXmlString) {
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}

	// Here we serialize our UserData object.
	public string SerializeObject(object pObject)
	 {
		 string XmlizedString = null;
		 System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
		 // The serializer is fixed to UserData whatever type pObject has.
		 System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(UserData));
		 System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);

		  xs.Serialize(xmlTextWriter,pObject);
		  memoryStream = (System.IO.MemoryStream)xmlTextWriter.BaseStream;
		  // ToArray returns every byte written to the stream regardless of its position; the bytes
		  // are decoded back into a string for storage.
		  XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		 return XmlizedString;
	 }

	public object DeserializeObject(string pXmlizedString)
	  {
		System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(UserData));
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
		System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(memoryStream);
		// With no resolver, external resources such as DTDs are not fetched while reading.
		xmlTextReader.XmlResolver = null;

		return xs.Deserialize(xmlTextReader);
	  }



	/// <summary>
	/// Creates an empty save file when none exists; otherwise it loads the existing one.
	/// </summary>
	public void CreateFirstXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+FileName);
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}else 
			{
			LoadGame();
			}
	}

	/// <summary>
	/// Like the other Create*XML methods, this only creates an empty file when it is missing and
	/// never overwrites existing content.
	/// </summary>
	public void CreateMoneyXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+"moneycollection.xml");
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}
			Debug.Log("Created Money xml");
	}

	public void CreateHealthXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+"healthcollection.xml");
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}
			Debug.Log("Created Health xml");
	}

	public void CreatePowerXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+"powercollection.xml");
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}
			Debug.Log("Created Power xml");
	}

	public void CreateRobotXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+"robotcollection.xml");
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}
			Debug.Log("Created Robot xml");
	}

	public void CreateStageXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+"stagecollection.xml");
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}
			Debug.Log("Created Stage xml");
	}

	public void CreateTalismanXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+"talismancollection.xml");
			
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			sr.Close();
			}
			Debug.Log("Created Talisman xml");
	}


	public void DeleteXML(){
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+FileName);
			print(Application.persistentDataPath);
			
			// FileInfo.Delete does nothing when the file is absent, so this can be called without
			// a save.
			Fileinfo.Delete();
	}

	/// <summary>
	/// Writes the current data string as the whole file, deleting any existing copy first; callers
	/// must set data before calling.
	/// </summary>
	public void CreateXML(){
			
			System.IO.StreamWriter sr = null;
			System.IO.FileInfo Fileinfo= new System.IO.FileInfo(FileLocation + "/"+FileName);
			print(Application.persistentDataPath);
			if (!Fileinfo.Exists)
			{
			sr = Fileinfo.CreateText();
			}
			else {
			Fileinfo.Delete();
			sr = Fileinfo.CreateText();
			}
			sr.Write(data);
			sr.Close();
			Debug.Log("File written.");
			
		
	}


	public void LoadXML()
	{

		// File.OpenText throws if the file is missing; in Awake, CreateFirstXML has already
		// created it.
		System.IO.StreamReader theReader = System.IO.File.OpenText(FileLocation + "/"+FileName);
		string fileContents = theReader.ReadToEnd();
		if(theReader==null)
			{
				Debug.Log("null");
			}

		theReader.Close();
		// The whole file text becomes data, which LoadGame then parses.
		data = fileContents;
		
		
	}
}
