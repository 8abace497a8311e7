/*
 * Loads the three active robot slots and every selectable robot's price and unlock state through
 * XMLRobotReader. Slots can be changed by 1-based robot id, and the choices are written back
 * before the Lobby scene loads. Start fills robotActive from robotSelect and sets up the slot
 * graphics. It shows the unlock prompt when the first robot is locked. Update keeps the three
 * slots distinct and turns on the confirm button only when all three hold a robot. The unlock
 * methods spend money through TotalMoneyScript and save the unlock.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RobotSelectScript : MonoBehaviour
{
    public float moveOffset = 11;
    public float selectOffset = 100;
    public RobotDetail[] robotSelect;
    public RobotDetail[] robotActive;
    public float selectInterval = 2f;
    private float startTime;
    private float targetPosition;
    private XMLRobotReader reader;
    private TotalMoneyScript moneyScript;
    private ReadSelect readselect;
    private PotionStats potionstats;
    private SlotGraphic slotgraphic1;
    private SlotGraphic slotgraphic2;
    private SlotGraphic slotgraphic3;
    public Texture[] statusbutton;
    private Component[] myMeshRenderer;
    private EquipButton2 equipbutton2;
    public bool slot01 = true;
    public bool slot02;
    public bool slot03;
    public GUITexture movebutton;

	// Use this for initialization
	public void Start () 
    {
        moneyScript = (TotalMoneyScript)GameObject.Find("Total Money").GetComponent(typeof(TotalMoneyScript));
        reader = new XMLRobotReader();	// create new XMLRobotReader Object

        // ReadActive picks the slot whose data the following ReadRobotId calls return; ids are
        // 1-based, so id 3 maps to robotSelect[2].
        reader.ReadActive(0);

        robotActive[0].id = robotSelect[reader.ReadRobotId() - 1].id;
        robotActive[0].robot = robotSelect[reader.ReadRobotId() - 1].robot;
        robotActive[0].selected = true;
        robotActive[0].pilotid = robotSelect[reader.ReadRobotId() - 1].pilotid;
        robotActive[0].icon = robotSelect[reader.ReadRobotId() - 1].icon;

        slotgraphic1 = GameObject.Find("weaponslot01").GetComponent("SlotGraphic") as SlotGraphic;
        slotgraphic1.GraphicStart(robotActive[0].id - 1);

        reader.ReadActive(1);
 
        robotActive[1].id = robotSelect[reader.ReadRobotId() - 1].id;
        robotActive[1].robot = robotSelect[reader.ReadRobotId() - 1].robot;
        robotActive[1].selected = true;
        robotActive[1].pilotid = robotSelect[reader.ReadRobotId() - 1].pilotid;
        robotActive[1].icon = robotSelect[reader.ReadRobotId() - 1].icon;

        slotgraphic2 = GameObject.Find("weaponslot02").GetComponent("SlotGraphic") as SlotGraphic;
        slotgraphic2.GraphicStart(robotActive[1].id - 1);

        reader.ReadActive(2);

        robotActive[2].id = robotSelect[reader.ReadRobotId() - 1].id;
        robotActive[2].robot = robotSelect[reader.ReadRobotId() - 1].robot;
        robotActive[2].selected = true;
        robotActive[2].pilotid = robotSelect[reader.ReadRobotId() - 1].pilotid;
        robotActive[2].icon = robotSelect[reader.ReadRobotId() - 1].icon;

        slotgraphic3 = GameObject.Find("weaponslot03").GetComponent("SlotGraphic") as SlotGraphic;
        slotgraphic3.GraphicStart(robotActive[2].id - 1);

        // Marks only the robot read for the third slot as selected, since the reader still points
        // at slot 2.
        robotSelect[reader.ReadRobotId() - 1].selected = true;

        // read price and unlock state of every selectable robot
        for (int r = 0; r < robotSelect.Length; r++)
        {
            reader.ReadSelect(r);

            robotSelect[r].price = reader.ReadPrice();
            robotSelect[r].unlock = reader.ReadUnlock();
        }
        // if the first slot is still locked, display the unlock screen
        if (!robotSelect[0].unlock)
        {
            GameObject.Find("Purchase Price").guiText.text = "Purchase : " + robotSelect[0].price;
            GameObject.Find("Purchase Price").guiText.enabled = true;
            GameObject.Find("ButtonUnlock").guiTexture.enabled = true;
            GameObject.Find("warning_lock").guiTexture.enabled = true;
            GameObject.Find("warning_lockText").guiText.enabled = true;
            GameObject.Find("PurchaseAlready").guiText.enabled = false;
        }
	}
    /// <summary>
    /// Copies id, robot, pilot and icon but not the selected flag; newrobotID 1 takes
    /// robotSelect[0].
    /// </summary>
    public void Slot01(int newrobotID)
    {
        robotActive[0].id = robotSelect[newrobotID - 1].id;
        robotActive[0].robot = robotSelect[newrobotID - 1].robot;
        robotActive[0].pilotid = robotSelect[newrobotID - 1].pilotid;
        robotActive[0].icon = robotSelect[newrobotID - 1].icon;
        Debug.Log("new active01");
    }

    public void Slot02(int newrobotID)
    {
        robotActive[1].id = robotSelect[newrobotID - 1].id;
        robotActive[1].robot = robotSelect[newrobotID - 1].robot;
        robotActive[1].pilotid = robotSelect[newrobotID - 1].pilotid;
        robotActive[1].icon = robotSelect[newrobotID - 1].icon;
        Debug.Log("new active02");
    }

    public void Slot03(int newrobotID)
    {
        robotActive[2].id = robotSelect[newrobotID - 1].id;
        robotActive[2].robot = robotSelect[newrobotID - 1].robot;
        robotActive[2].pilotid = robotSelect[newrobotID - 1].pilotid;
        robotActive[2].icon = robotSelect[newrobotID - 1].icon;
        Debug.Log("new active03");
    }
    public IEnumerator StartGame()
    {
        // Short delay before writing, then each slot's id and pilot are stored and saved before
        // the scene changes.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < robotActive.Length; i++)
        {
            reader.WriteActiveRobot(i, robotActive[i].id, robotActive[i].pilotid);
            Debug.Log("write new active robot");
        }
        reader.Save();
        yield return null;
        Application.LoadLevel("Lobby");     // load level "Lobby" scene
    }

    //Function For unlocking the item Using Block Number (in Array Size)
    // purchase is when you buy the item properly/ not-consumable item
    public void UnlockPurchaseItem(int weaponlocknum)
    {
        // The short-circuit skips PurchaseItem for an already unlocked robot, so no money is spent
        // on it twice.
        if (!robotSelect[weaponlocknum].unlock && moneyScript.PurchaseItem(robotSelect[weaponlocknum].price))
        {
            reader.WriteSelectRobot(weaponlocknum, true);
            reader.Save();
            robotSelect[weaponlocknum].unlock = true;

            readselect = GameObject.Find("weaponDragMAIN").GetComponent("ReadSelect") as ReadSelect;
            readselect.MovementEnabled = true;
            // turn off warning screen
            GameObject.Find("weapontextureUnlock").guiTexture.enabled = false;
            GameObject.Find("ItemPriceText").guiText.enabled = false;
            GameObject.Find("ControlUnlock").guiTexture.enabled = false;

            Debug.Log("Unlock Purchased Item");
        }
    }

    public void UnlockConsumableItem(int weaponlocknum)
    {
        // No unlock check here, so this item can be bought again on every call.
        if (moneyScript.PurchaseItem(robotSelect[weaponlocknum].price))
        {
            reader.WriteSelectRobot(weaponlocknum, true);
            reader.Save();
            robotSelect[weaponlocknum].unlock = true;
            readselect = GameObject.Find("weaponDragMAIN").GetComponent("ReadSelect") as ReadSelect;
            readselect.MovementEnabled = true;
            // turn off warning screen
            GameObject.Find("weapontextureUnlock").guiTexture.enabled = false;
            potionstats = GameObject.Find("StatsPotion").GetComponent("PotionStats") as PotionStats;
            potionstats.TransitionScene();
        }
    }

    public void Main()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
        // use to limited select on robot slot
        if (robotActive[0].id == robotActive[1].id)
        {
            slotgraphic2 = GameObject.Find("weaponslot02").GetComponent("SlotGraphic") as SlotGraphic;
            StartCoroutine(slotgraphic2.GraphicNull());
            robotActive[1].id = 0;
            GameObject.Find("ButtonConfirm").guiTexture.enabled = false;
        }
        else if (robotActive[0].id == robotActive[2].id)
        {
            slotgraphic3 = GameObject.Find("weaponslot03").GetComponent("SlotGraphic") as SlotGraphic;
            StartCoroutine(slotgraphic3.GraphicNull());
            robotActive[2].id = 0;
            GameObject.Find("ButtonConfirm").guiTexture.enabled = false;
        }
        else if (robotActive[1].id == robotActive[2].id)
        {
            slotgraphic3 = GameObject.Find("weaponslot03").GetComponent("SlotGraphic") as SlotGraphic;
            StartCoroutine(slotgraphic3.GraphicNull());
            robotActive[2].id = 0;
            GameObject.Find("ButtonConfirm").guiTexture.enabled = false;
        }
        else if ((robotActive[0].id > 0) && (robotActive[1].id > 0) && (robotActive[2].id > 0))
            GameObject.Find("ButtonConfirm").guiTexture.enabled = true;
	}
}
