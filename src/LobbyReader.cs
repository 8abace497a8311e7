/*
 * Shows four balances in GUI texts and moves icons for the first robots found in the scene onto
 * weapon holder slots. Start reads all four totals once from their reader objects. Update writes
 * the totals to textinfo every frame and, when KeepUpdating is set, first rereads money.
 * DetectRobot positions up to three lobby icons one frame after Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LobbyReader : MonoBehaviour {
    private RobotScript robotScript;
    private XMLPowerReader preader;
    private XMLMoneyReader mreader;
    private XMLHealthReader hreader;
    private XMLTalismanReader treader;
    private PopupScript2 popupscript2;


    public int pbalance = 0;
	public int mbalance = 0;
    public int hbalance = 0;
    public int tbalance = 0;
	/// <summary>
	/// Entries 0 to 3 receive pbalance, mbalance, hbalance and tbalance in that order, and each
	/// must have a GUIText.
	/// </summary>
	public GameObject[] textinfo;

    /// <summary>
    /// Needs at least three slots, since the first three robots found go to indexes 0, 1 and 2.
    /// </summary>
    public GameObject[] weaponholder;

    public bool KeepUpdating = false;

	public void Start () {
		preader = new XMLPowerReader ();
		mreader = new XMLMoneyReader ();
		hreader = new XMLHealthReader ();
        treader = new XMLTalismanReader();

		// Each reader loads its data before its total is taken below.
		preader.ReadPower ();
		mreader.ReadMoney ();
		hreader.ReadHealth ();
        treader.ReadTalisman();

		pbalance = preader.ReadTotalamount ();
		mbalance = mreader.ReadTotalamount ();
		hbalance = hreader.ReadTotalamount ();
        tbalance = treader.ReadTotalamount();

        StartCoroutine(DetectRobot());
	}
	
	// Update is called once per frame
	public void Update () {
        // Money is the only balance refreshed while the scene runs; the others keep their values
        // from Start.
        if(KeepUpdating==true)
        {
            mreader.ReadMoney();
            mbalance = mreader.ReadTotalamount();
        }

		textinfo [0].guiText.text = string.Empty + pbalance;
		textinfo [1].guiText.text = string.Empty + mbalance;
		textinfo [2].guiText.text = string.Empty + hbalance;
        textinfo[3].guiText.text = string.Empty + tbalance;
	}

	/// <summary>
	/// Rereads only the money balance, without needing KeepUpdating.
	/// </summary>
	public void FacebookAddMoney()
	{
		mreader.ReadMoney ();
		mbalance = mreader.ReadTotalamount ();
	}

    public IEnumerator DetectRobot()
    {
        Debug.Log("test1");
        yield return null;

        int nRobotId = 1;
        int nRobotCount = 0;
        // Ids are zero-padded to two digits, so id 7 looks for Robot07 and lobbyicon07. For
        // example, if Robot03, Robot10 and Robot21 exist, their icons move to slots 0, 1 and 2 and
        // the search stops. With fewer than three robots, the remaining slots stay empty.
        for (nRobotId = 1; nRobotId <= 42; nRobotId+=1)
        {
            //if the robot exists
            if (GameObject.Find(string.Format("Robot{0:00}", nRobotId)))
            {
                if (nRobotCount == 0)
                {
                    GameObject.Find(string.Format("lobbyicon{0:00}", nRobotId)).transform.position = weaponholder[0].transform.position;
                    nRobotCount++;
                }

                else if (nRobotCount == 1)
                {
                    GameObject.Find(string.Format("lobbyicon{0:00}", nRobotId)).transform.position = weaponholder[1].transform.position;
                    nRobotCount++;
                }

                else if (nRobotCount == 2)
                {
                    GameObject.Find(string.Format("lobbyicon{0:00}", nRobotId)).transform.position = weaponholder[2].transform.position;
                    yield break;
                }
            }
        }
    }

}
