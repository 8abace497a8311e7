/// <summary>
/// Spawns a limited number of zombie prefabs from this point once the player comes near and a
/// companion enemyRespawnMain reports the area clear. With MainSpawnScript set, SpawnBegin runs as
/// one long coroutine: after an initial delay it watches the player's distance, and on entry into
/// spawnRange it waits, starts the companion's repeated scan and begins MoveOffset's jitter. The
/// companion sets zombie and zombiespawned, which this loop reads; once zombie is true, spawning is
/// switched off and a random prefab is created every half second while zombiespawned holds.
/// ZombieDeduct counts those spawns and destroys this spawner at the limit.
/// </summary>
[System.Serializable]
public class enemyRespawn : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Radius in world units that the player must enter; it is also drawn as the selected gizmo.
    /// </summary>
    public float spawnRange;
    /// <summary>
    /// Remaining spawn count, used up by ZombieDeduct when limitzombie is on.
    /// </summary>
    public int InitiateZombie;
    public UnityEngine.GameObject[] zombiePrefab;
    public string prefabname;
    public float SpawnDelayTime;
    public bool zombie;
    public bool spawning;
    public bool MainSpawnScript;
    public bool zombiespawned;
    public bool limitzombie;
    public UnityEngine.Vector3 defaultplace;
    public bool RandomMove;
    private UnityEngine.Transform player;
    private UnityEngine.GameObject currentEnemy;
    private bool wasOutside;
    private float Starttime;
    private string gizmoName;
    private UnityEngine.GameObject rubbishbin;
    public enemyRespawn()
    {
        spawnRange = 200f;
        InitiateZombie = 3;
        prefabname = "zombie";
        SpawnDelayTime = 10f;
        zombiespawned = true;
        limitzombie = true;
        RandomMove = true;
        // Starts true so the player's first approach triggers the setup branch.
        wasOutside = true;
        Starttime = 3f;
    }

    public virtual void Start()
    {
        // Needs an object tagged Player; without one, FindWithTag returns null and the .transform
        // access throws.
        player = UnityEngine.GameObject.FindWithTag("Player").transform;
        // Starting this before defaultplace is set works because the coroutine first waits
        // SpawnDelayTime.
        StartCoroutine(SpawnBegin());
        spawning = true;
        defaultplace = this.gameObject.transform.localPosition;
        rubbishbin = UnityEngine.GameObject.Find("garbagecollector");
    }

    public virtual System.Collections.IEnumerator SpawnBegin()
    {
        yield return new UnityEngine.WaitForSeconds(SpawnDelayTime);
        while (true)
        {
            if (MainSpawnScript)
            {
                if (spawning)
                {
                    var distance = UnityEngine.Vector3.Distance(this.transform.position, player.position);
                    if (distance < spawnRange)
                    {
                        // Unity treats a destroyed enemy as false, so this runs on the move from
                        // outside to inside when no enemy is alive.
                        if (!currentEnemy && wasOutside)
                        {
                            // This is a second wait of SpawnDelayTime, so with the default of 10
                            // the first scan starts at least about 20 seconds after Start.
                            yield return new UnityEngine.WaitForSeconds(SpawnDelayTime);
                            ((enemyRespawnMain) this.gameObject.GetComponent(typeof(enemyRespawnMain))).Detect();
                            StartCoroutine(MoveOffset());
                        }

                        // Limits the inside-range check to five passes a second.
                        yield return new UnityEngine.WaitForSeconds(0.2f);
                        wasOutside = false;
                    }
                    else
                    {
                        // Leaving the range despawns the live enemy and re-arms the setup branch
                        // for the next approach.
                        if (currentEnemy && !wasOutside)
                        UnityEngine.Object.Destroy(currentEnemy);
                        wasOutside = true;
                    }
                }

                if (zombie)
                {
                    // Clearing spawning stops the range checks above, so after this the player's
                    // distance no longer matters.
                    spawning = false;
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    // The companion's scan sets zombiespawned to false while a tagged object is
                    // within its range, which pauses spawns without ending the loop.
                    if (zombiespawned)
                    {
                        // With int arguments Random.Range excludes the upper bound, so any index
                        // from 0 to Length - 1 can be picked; an empty array makes the indexing
                        // fail.
                        currentEnemy = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], this.transform.position, this.transform.rotation);
                        currentEnemy.transform.name = prefabname;
                        currentEnemy.SetActive(true);
                        if (UnityEngine.GameObject.Find("garbagecollector") != null)
                        currentEnemy.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
                        // Each instantiated enemy counts toward InitiateZombie, one per
                        // half-second pass.
                        ZombieDeduct();
                    }
                }
            }

            yield return null;
        }
    }

    public virtual System.Collections.IEnumerator MoveOffset()
    {
        // Each cycle nudges the point by up to 0.5 and then up to 0.6 units along local x, one
        // second apart, then snaps it back to defaultplace, so drift never builds up.
        while (RandomMove)
        {
            this.gameObject.transform.Translate(UnityEngine.Random.Range(-0.5f, 0.5f), 0, 0);
            yield return new UnityEngine.WaitForSeconds(1);
            this.gameObject.transform.Translate(UnityEngine.Random.Range(-0.6f, 0.6f), 0, 0);
            yield return new UnityEngine.WaitForSeconds(1);
            this.gameObject.transform.localPosition = defaultplace;
        }
    }

    public virtual void ZombieDeduct()
    {
        if (limitzombie)
        {
            InitiateZombie--;
            // With the default of 3, the third spawn brings the count to 0 and destroys this
            // GameObject, which also ends its coroutines.
            if (InitiateZombie <= 0)
            {
                zombie = false;
                spawning = false;
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void OnDrawGizmos()
    {
        UnityEngine.Gizmos.color = new UnityEngine.Color(1, 1, 1, 1);
        UnityEngine.Gizmos.DrawIcon(this.transform.position, gizmoName + ".psd");
    }

    public virtual void OnDrawGizmosSelected()
    {
        UnityEngine.Gizmos.color = new UnityEngine.Color(0, 1, 1);
        UnityEngine.Gizmos.DrawWireSphere(this.transform.position, spawnRange);
    }
}
