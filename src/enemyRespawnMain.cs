/// <summary>
/// Tells the enemyRespawn on the same GameObject whether spawning is allowed, based on how near the
/// closest object tagged kiongxi is. Detect starts ScanForTarget at once and repeats it every
/// scanFrequency seconds. Each scan finds the nearest tagged object and sets the sibling's zombie
/// and zombiespawned flags together.
/// </summary>
[System.Serializable]
public class enemyRespawnMain : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Clearance radius, 2 units by default: a tagged object closer than this blocks spawning.
    /// </summary>
    public float spawnRange;
    public string gizmoName;
    private UnityEngine.Transform zombieplayer;
    private UnityEngine.GameObject currentEnemy;
    private bool wasOutside;
    public int distanceToPlayer;
    public float scanFrequency;
    private UnityEngine.Transform target;
    public bool startdetect;
    public bool boss;
    public enemyRespawnMain()
    {
        spawnRange = 2f;
        wasOutside = true;
        scanFrequency = 1f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Detect()
    {
        // Each call schedules another repeating scan, and the first one runs immediately.
        InvokeRepeating("ScanForTarget", 0, scanFrequency);
    }

    public virtual void ScanForTarget()
    {
        target = FindClosestEnemy();
        // With nothing tagged, nothing is near, so the point may spawn.
        var distance = target ? UnityEngine.Vector3.Distance(this.transform.position, target.position) : System.Single.PositiveInfinity;
        // A distance exactly equal to spawnRange matches neither branch and leaves the flags as
        // they were.
        if (distance < spawnRange)
        {
            ((enemyRespawn) this.gameObject.GetComponent(typeof(enemyRespawn))).zombie = false;
            ((enemyRespawn) this.gameObject.GetComponent(typeof(enemyRespawn))).zombiespawned = false;
        }

        if (distance > spawnRange)
        {
            ((enemyRespawn) this.gameObject.GetComponent(typeof(enemyRespawn))).zombie = true;
            ((enemyRespawn) this.gameObject.GetComponent(typeof(enemyRespawn))).zombiespawned = true;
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

    public virtual UnityEngine.Transform FindClosestEnemy()
    {
        // Searches every tagged object in the scene on each scan; an empty result leaves closest
        // null.
        var gos = UnityEngine.GameObject.FindGameObjectsWithTag("kiongxi");
        UnityEngine.Transform closest = null;
        var distance = System.Single.PositiveInfinity;
        UnityEngine.GameObject go;
        UnityEngine.Vector3 diff;
        float curDistance;
        for (var index = 0; index < gos.Length; index++)
        {
            go = gos[index];
            diff = go.transform.position - this.transform.position;
            // Squared distances keep the same order as real distances without a square root: 3 and
            // 4 units compare as 9 and 16.
            curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go.transform;
                distance = curDistance;
            }
        }

        return closest;
    }
}
