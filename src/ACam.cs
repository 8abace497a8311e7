/*
 * Moves a camera rig through a level in stages as its ZombieSpawned counter rises, with an endless
 * mode that rebuilds the level. Start plays the intro clips, then fetches the player stats and the
 * total zombie count. Each AddZombiePoint call bumps ZombieSpawned and starts MoveNextPoint. When
 * the counter equals a LimitPoint entry, MoveNextPoint turns the power buttons off, waits Timer
 * seconds, saves gold and replaces the garbage collector trigger. It then makes the zombie prefabs
 * 10% stronger and plays the matching Point clip. In unlimited runs LoopMap resets the counter and
 * makes the zombies stronger on each loop, and stopcamera stops all further moves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ACam : MonoBehaviour
{
    /// <summary>
    /// Counter checked against LimitPoint entries and MaxSpawned; LoopMap resets it to 0.
    /// </summary>
    public int ZombieSpawned;
    public int StartDelay = 2;
    public bool cameramove = true;
    public bool unlimited_run;
    public GameObject SpawnPointPrefab;
    [System.NonSerialized]
    private static XMLMoneyReader reader;
    private MoneyStats moneystats;
    private HealthStats healthStats;
    private PlayerStats playerstats;
    private zombiehop ZombieHop;
    private touchdestroy TouchDestroy;
    private GradingSystem gradingsystem;
    private GameObject CollectGarbage;
    private GameObject ZombiesSpawnPoints;
    public GameObject garbagePrefab;
    public bool FinishCycle;
    public GameObject[] zombieprefab;
    /// <summary>
    /// Number of LimitPoint/Point pairs MoveNextPoint scans, so both arrays need at least this many
    /// entries; LimitPoint[i] is the counter value that triggers playing clip Point[i].
    /// </summary>
    public int SlotLimit;
    public int[] LimitPoint;
    public string[] Point;
    /// <summary>
    /// Copied from PlayerStats.TotalZombie at the end of Start and 0 until then; ZombieSpawned is
    /// at least 1 when checked, so no early end can happen before Start finishes.
    /// </summary>
    private int MaxSpawned;
    public int wavepoint;
    /// <summary>
    /// Speed increases in LoopMap stop once wavepoint passes this; with 5, only the first five
    /// loops speed zombies up.
    /// </summary>
    public int wavepointlimit = 5;
    public int newspeed = 1;
    public int newberserkspeed = 1;
    /// <summary>
    /// Loop percentages are applied with integer math, so small values can stop growing: an AlienHP
    /// of 5 at 10% gains 50/100 = 0.
    /// </summary>
    public int zombiehp_percentage = 10;
    public int zombieattack_percentage = 10;
    public int money_percentage = 10;
    public int TaoMasterWeaker;
    private float weapon01time;
    private float weapon02time;
    private float weapon03time;
    /// <summary>
    /// Wait used at each limit point; Update counts it down but clamps it at 1, so the wait is
    /// never under one second, and AddTimer sets it outright.
    /// </summary>
    public float Timer = 1;
	// Use this for initialization
    public IEnumerator Start()
    {
        animation.Play("idle");
        yield return new WaitForSeconds(StartDelay);
        animation.Play("point01");
        // Waits for the full point01 clip before looking anything up, so calls made earlier still
        // compare against a MaxSpawned of 0.
        yield return new WaitForSeconds(animation["point01"].length);
        playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
        playerstats.StartChat();
        MaxSpawned = playerstats.TotalZombie;

        weapon01time = (GameObject.Find("Robot").GetComponent("SuperpowerDamage") as SuperpowerDamage).AnimationTime;
        weapon02time = (GameObject.Find("Robot2").GetComponent("SuperpowerDamage") as SuperpowerDamage).AnimationTime;
        weapon03time = (GameObject.Find("Robot3").GetComponent("SuperpowerDamage") as SuperpowerDamage).AnimationTime;

        AudioListener.volume = 1;
    }

    public void Update()
    {
        Timer -= Time.deltaTime;
        if (Timer < 1)
            Timer = 1;
    }
    
    public void AddTimer(float n)
    {
        Timer = n;
    }

    /// <summary>
    /// Does nothing once cameramove is false; each call starts its own MoveNextPoint.
    /// </summary>
    public void AddZombiePoint()
    {
        if (cameramove)
        {
            ZombieSpawned++;
            StartCoroutine(MoveNextPoint());
        }
    }

    public void EnableButton()
    {
        (GameObject.Find("powerbutton01").GetComponent("SpecialShootScript") as SpecialShootScript).poweractivated = true;
        (GameObject.Find("powerbutton02").GetComponent("SpecialShootScript") as SpecialShootScript).poweractivated = true; 
        (GameObject.Find("powerbutton03").GetComponent("SpecialShootScript") as SpecialShootScript).poweractivated = true;
    }

    public void DisableButton()
    {
        (GameObject.Find("powerbutton01").GetComponent("SpecialShootScript") as SpecialShootScript).poweractivated = false;
        (GameObject.Find("powerbutton02").GetComponent("SpecialShootScript") as SpecialShootScript).poweractivated = false;
        (GameObject.Find("powerbutton03").GetComponent("SpecialShootScript") as SpecialShootScript).poweractivated = false;
    }

    public IEnumerator MoveNextPoint()
    {
        // Each call scans every slot from 0; with LimitPoint {10, 25}, only the call that brings
        // the counter to 10 waits and plays Point[0], and other calls pass through without
        // yielding.
        int i = 0;
        // LoopMap moves wavepoint on, so a move still waiting then belongs to the old map.
        int wave = wavepoint;
        while (i < SlotLimit)
        {
            if (!cameramove)
                yield break;     
            // Checked before the LimitPoint match, so a LimitPoint equal to MaxSpawned never plays
            // its clip.
            if (ZombieSpawned == MaxSpawned)
            {
                if(unlimited_run)
                    playerstats.VictoryScene();
                yield break;
            }
            if (ZombieSpawned == LimitPoint[i])
            {
                DisableButton();
                // The power buttons stay off while the camera waits; a LoopMap during this wait
                // stops the move.
                yield return new WaitForSeconds(Timer);
                if (FinishCycle || wave != wavepoint)
                    yield break;
                EnableButton();
                moneystats = GameObject.Find("Gold").GetComponent("MoneyStats") as MoneyStats;
                moneystats.SaveGold();
                // The previous collector is found by name and destroyed, then the new one gets the
                // same name so the next stop can find and remove it.
                Destroy(GameObject.Find("garbagecollector"));
                CollectGarbage = Instantiate(garbagePrefab, transform.position, transform.rotation) as GameObject; //instantiate a trigger to destroy spawned object on Z-axis
                CollectGarbage.transform.name = "garbagecollector";
                CollectGarbage.SetActive(true);
                // Checked again because stopcamera may have run during the wait.
                if (cameramove)
                {
                    DisableButton();
                    for (int j = 0; j < zombieprefab.Length; j++)
                    {
                        TouchDestroy = zombieprefab[j].GetComponent("touchdestroy") as touchdestroy;
                        // Changes the prefab components themselves, so zombies spawned after this
                        // are stronger; the cast truncates, e.g. AlienHP 50 becomes 55 but 9 stays
                        // 9.
                        TouchDestroy.AlienHP = (int)(TouchDestroy.AlienHP * 1.1f);
                        TouchDestroy.AlienAttackValue = (int)(TouchDestroy.AlienAttackValue * 1.1f);
                    }    
                    animation.Play(Point[i]); //play an animation "Horizontal movement" (all animation is completed place)
                    // Buttons stay off until the clip's full length has passed.
                    yield return new WaitForSeconds(animation[Point[i]].length); //wait to animation is complete: "Horizontal movement"
                    EnableButton();
                }
            }
            i++;
        }
    }

    public void LoopMap()
    {
        Debug.Log("Looping the map");
        // Outside unlimited runs the call only logs.
        if (unlimited_run)
        {
            ZombieSpawned = 0;
            animation.CrossFade("point01");
            FinishCycle = true;
            // Both the scene's spawn-point root and any instantiated clone are removed by name
            // before a new one is built.
            if (GameObject.Find("ZombiesSpawnPoints") != null)
                Destroy(GameObject.Find("ZombiesSpawnPoints"));
            if (GameObject.Find("ZombiesSpawnPoints(Clone)") != null)
                Destroy(GameObject.Find("ZombiesSpawnPoints(Clone)"));
            wavepoint++;
            for (int i = 0; i < zombieprefab.Length; i++)
            {
                // Speed grows only while wavepoint is within wavepointlimit, but HP, attack and
                // money drop grow on every loop.
                if (wavepoint <= wavepointlimit)
                {
                    ZombieHop = zombieprefab[i].GetComponent("zombiehop") as zombiehop;
                    ZombieHop.JumpDistance += newspeed;
                    ZombieHop.BerserkSpeed += newberserkspeed;
                }
                TouchDestroy = zombieprefab[i].GetComponent("touchdestroy") as touchdestroy;
                // E.g. AlienHP 120 at 10% gains 1200/100 = 12, giving 132.
                TouchDestroy.AlienHP += (TouchDestroy.AlienHP * zombiehp_percentage) / 100;
                TouchDestroy.AlienAttackValue += (TouchDestroy.AlienAttackValue * zombieattack_percentage) / 100;
                TouchDestroy.AmountDropMoney += (TouchDestroy.AmountDropMoney * money_percentage) / 100;
            }
            // FinishCycle is true only during this rebuild; a MoveNextPoint still waiting stops
            // after its wait, as wavepoint has moved on.
            FinishCycle = false;
            // Named without "(Clone)" so the next LoopMap's first Find removes it.
            ZombiesSpawnPoints = Instantiate(SpawnPointPrefab) as GameObject;
            ZombiesSpawnPoints.transform.name = "ZombiesSpawnPoints";
            ZombiesSpawnPoints.SetActive(true);
            Debug.Log("Looping the map SUCCESS");
        }
    }

    //function to call if camera can stop
    public void stopcamera()
    {
        // Grading runs only in unlimited runs, but cameramove is cleared in every case, ending
        // running MoveNextPoint loops at their next check.
        if (unlimited_run)
        {
            gradingsystem = GameObject.Find("GradingSystem").GetComponent("GradingSystem") as GradingSystem;
            gradingsystem.GradingStart();
        }
        cameramove = false;
    }

    public void Main()
    { 
         
    }
}
