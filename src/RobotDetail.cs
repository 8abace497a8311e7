/*
 * A serializable data record for one robot: id, state flags, object, pilot, icon, price and unlock
 * flag.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class RobotDetail {
		public int id;
		public bool active;
		public bool selected;
		public GameObject robot;
		public int  pilotid;
		public Texture icon;	
		public float price;
		public bool  unlock;
}
