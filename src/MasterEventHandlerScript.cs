/*
 * Runs one timed event: ActivateEvent stores the entity settings, marks the event active and
 * spawns the first wave through SpawnEventObjects, and Update then advances the spawn, attack and
 * duration timers each frame. m_iEventType picks the wave. Type 0 sends entities along the
 * children of each m_pathPoints entry, pooled or instantiated. Types 1 and 2 create a shooter
 * whose volleys Update fires, type 3 creates mud men at corners and type 4 creates entities set to
 * track the player. Every object SpawnEventObjects creates is registered with the
 * GroupManagerScript on GameController. When elapsed time reaches m_fDurationOfEvent, the parent
 * group's GroupControllerScript is told and the handler idles until the next ActivateEvent.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MasterEventHandlerScript : MonoBehaviour
{
    /// <summary>
    /// Speed handed to startObjectOnPath for path walkers and to both shooter start calls; Update
    /// itself never reads it.
    /// </summary>
    public float m_fEntitySpeed;

    /// <summary>
    /// Selects the wave: 0 path walkers, 1 shooter whose volleys use RawksDrop, 2 shooter firing
    /// angled volleys, 3 mud men, 4 tracking entities. Any other value makes SpawnEventObjects
    /// create nothing, while Update still runs the spawn timer for it.
    /// </summary>
    public int m_iEventType;

    public float m_fDurationOfEvent;

    /// <summary>
    /// Seconds between repeat spawns for event types other than 1 and 2; with m_bSpawnOnlyOnce set,
    /// the timer still resets but only the ActivateEvent wave is ever spawned.
    /// </summary>
    public float m_fEventObjectSpawnRate;

    /// <summary>
    /// Must carry a GroupControllerScript; Update calls its HandleEventComplete when the duration
    /// runs out.
    /// </summary>
    public GameObject m_go_ParentGroup;

    /// <summary>
    /// Seconds since the last spawn tick, reset by ActivateEvent and each time it reaches
    /// m_fEventObjectSpawnRate.
    /// </summary>
    private float m_fPreviousSpawnTime;

    private float m_fCurrentEventDuration;

    /// <summary>
    /// Gate for Update: set by ActivateEvent, cleared when the event completes.
    /// </summary>
    private bool m_bEventActive;

    public GameObject m_go_EventEntity;

    /// <summary>
    /// The child transforms of each entry, in hierarchy order, form one path; a type 0 wave spawns
    /// one entity per entry.
    /// </summary>
    public GameObject[] m_pathPoints;

    private Material img;

    /// <summary>
    /// This and the fields below it are copied in by ActivateEvent and passed to every initEntity
    /// call, bullets included.
    /// </summary>
    private string m_sEffect;

    private int m_iDamageVal;

    private int m_iPointVal;

    private float m_fFrequency;

    private float m_fMoveSpeed;

    private string m_sType;

    private bool m_bIsEventEntity;

    private bool m_bIsAnimated;

    public bool m_bSpawnOnlyOnce;

    public SpriteManager _mySpriteManager;

    /// <summary>
    /// For type 0, chooses between borrowing sprites from MasterSpritePreLoadContainer and
    /// instantiating m_go_EventEntity.
    /// </summary>
    public bool m_bIsTestCachedSprite;

    /// <summary>
    /// Pool key for MasterSpritePreLoadContainer, which only recognises "bird", "bat" and "beetle";
    /// ActivateEvent overwrites it.
    /// </summary>
    public string m_sSpawnEntityType;

    public int m_iNumToSpawn;

    public float[] m_fYOffsetForDroppings;

    public float[] m_fXOffsetForDroppings;

    public int m_iNumDropings;

    /// <summary>
    /// Indexed by bullet number within a volley, so it needs at least as many entries as the
    /// largest m_iAttackSize value.
    /// </summary>
    public float[] m_fDropTime;

    public float m_dropSpeed;

    public GameObject m_go_dropper;

    public GameObject m_go_droppings;

    public GameObject m_go_shooter;

    /// <summary>
    /// Bullets per volley; its length sets how many entries m_iAttackCounter cycles through.
    /// </summary>
    public int[] m_iAttackSize;

    public GameObject[] m_go_bullets;

    /// <summary>
    /// Wait before each volley, indexed by m_iAttackCounter, so it needs at least as many entries
    /// as m_iAttackSize.
    /// </summary>
    public float[] m_fDelayBetweenAttacks;

    /// <summary>
    /// Index shared by m_fDelayBetweenAttacks and m_iAttackSize; it wraps to 0 past the end of
    /// m_iAttackSize.
    /// </summary>
    private int m_iAttackCounter;

    private float m_fShooterAttackLastTime;

    /// <summary>
    /// Shooter created for types 1 and 2; each volley spawns from its current x and z.
    /// </summary>
    private GameObject m_goShooterRef;

    public GameObject m_go_mudMan;

    public int m_iNumMudMen;

    /// <summary>
    /// Corner code per mud man ("tl", "tr", "bl", "br"); needs at least m_iNumMudMen entries.
    /// </summary>
    public string[] m_sMudManStartPosition;

    public float m_fMudManStartX;

    public int m_iNumTrackingEntities;

    /// <summary>
    /// Move speed per tracking entity; needs at least m_iNumTrackingEntities entries.
    /// </summary>
    public float[] m_fTrackingEntMoveSpeed;

    /// <summary>
    /// Last argument to initEntity for every wave except the type 1 shooter, and the damage receive
    /// type given to type 4 trackers.
    /// </summary>
    public int m_iHardCodeDmgType;

    private GameObject m_goMostRecentEventEntity;

    /// <summary>
    /// Once set, type 0 spawning returns before creating anything; nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool m_bShouldTellSpawnsToInformGameOfPathComplete;

    /// <summary>
    /// m_fMoveSpeed starts at 1 until ActivateEvent supplies its own value.
    /// </summary>
    public MasterEventHandlerScript() => m_fMoveSpeed = 1f;

    public virtual void Start()
    {
        // Default sprite manager, found by object name; ActivateEvent replaces it with the manager
        // it is given.
        GameObject spriteManagerObject = GameObject.Find("SpriteManagerEventsPreFab");
        _mySpriteManager = (SpriteManager)spriteManagerObject.GetComponent("SpriteManager");
    }

    public virtual void Update()
    {
        if (!m_bEventActive) return;
        // Both timers advance before any check, so a spawn or volley and the completion can fall
        // in the same frame.
        m_fPreviousSpawnTime += Time.deltaTime;
        m_fCurrentEventDuration += Time.deltaTime;
        // Types 1 and 2 fire volleys from the shooter; every other type repeats SpawnEventObjects
        // on a timer. With a rate of 2 and 0.5-second frames, the timer reads 0.5, 1.0, 1.5, 2.0
        // and the fourth frame spawns.
        if (m_iEventType != 2 && m_iEventType != 1)
        {
            if (!(m_fPreviousSpawnTime < m_fEventObjectSpawnRate))
            {
                m_fPreviousSpawnTime = 0;
                if (!m_bSpawnOnlyOnce) SpawnEventObjects();
            }
        }
        else if (m_iEventType == 1)
        {
            m_fShooterAttackLastTime += Time.deltaTime;
            // The wait is read at the current counter, but the counter advances before the volley
            // size is read. With sizes {1, 3} starting at 0: wait delay[0], counter becomes 1,
            // three bullets fire; wait delay[1], counter wraps to 0, one bullet fires.
            if (!(m_fShooterAttackLastTime < m_fDelayBetweenAttacks[m_iAttackCounter]))
            {
                int nextCounter = checked(m_iAttackCounter + 1);
                m_iAttackCounter = nextCounter < Extensions.get_length(m_iAttackSize) ? nextCounter : 0;
                m_fShooterAttackLastTime = 0;
                // One prefab is picked per volley; Random.Range with int bounds excludes the upper
                // bound, so any index of m_go_bullets can come up.
                int bulletIndex = UnityEngine.Random.Range(0, Extensions.get_length(m_go_bullets));
                for (int i = 0; i < m_iAttackSize[m_iAttackCounter]; i = checked(i + 1))
                {
                    // Bullets appear 0.5 ahead of the shooter in z at a fixed height of 0.61.
                    float z = m_goShooterRef.transform.position.z + 0.5f;
                    float x = m_goShooterRef.transform.position.x;
                    GameObject bullet = (GameObject)Instantiate(m_go_bullets[bulletIndex], new Vector3(x, 0.61f, z), Quaternion.identity);
                    // The bullet's x and z scale as instantiated are passed to SetBaseScale before
                    // initEntity.
                    float scaleX = bullet.transform.localScale.x;
                    float scaleZ = bullet.transform.localScale.z;
                    BaseEntityEventScript baseEntityEventScript = (BaseEntityEventScript)bullet.GetComponent("BaseEntityEventScript");
                    baseEntityEventScript.SetBaseScale(scaleX, scaleZ);
                    BaseEntityScript baseEntityScript = (BaseEntityScript)bullet.GetComponent("BaseEntityScript");
                    baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed, m_sType, m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
                    // Bullet i starts with drop time m_fDropTime[i].
                    baseEntityEventScript.RawksDrop(m_fDropTime[i]);
                }
            }
        }
        else
        {
            m_fShooterAttackLastTime += Time.deltaTime;
            if (!(m_fShooterAttackLastTime < m_fDelayBetweenAttacks[m_iAttackCounter]))
            {
                int nextCounter = checked(m_iAttackCounter + 1);
                m_iAttackCounter = nextCounter < Extensions.get_length(m_iAttackSize) ? nextCounter : 0;
                m_fShooterAttackLastTime = 0;
                int bulletIndex = UnityEngine.Random.Range(0, Extensions.get_length(m_go_bullets));
                for (int j = 0; j < m_iAttackSize[m_iAttackCounter]; j = checked(j + 1))
                {
                    // Type 2 bullets start 0.1 behind the shooter in z instead of ahead of it.
                    float z = m_goShooterRef.transform.position.z - 0.1f;
                    float x = m_goShooterRef.transform.position.x;
                    GameObject bullet = (GameObject)Instantiate(m_go_bullets[bulletIndex], new Vector3(x, 0.61f, z), Quaternion.identity);
                    float scaleX = bullet.transform.localScale.x;
                    float scaleZ = bullet.transform.localScale.z;
                    BaseEntityEventScript baseEntityEventScript = (BaseEntityEventScript)bullet.GetComponent("BaseEntityEventScript");
                    baseEntityEventScript.SetBaseScale(scaleX, scaleZ);
                    BaseEntityScript baseEntityScript = (BaseEntityScript)bullet.GetComponent("BaseEntityScript");
                    baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed, m_sType, m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
                    // Angles fan the volley: three bullets get -30, 0 and 30, two get -20 and 20,
                    // and any other size sends every bullet at 0.
                    int angle = 0;
                    if (m_iAttackSize[m_iAttackCounter] == 3)
                    {
                        if (j == 0) angle = -30;
                        else if (j == 2) angle = 30;
                    }
                    else if (m_iAttackSize[m_iAttackCounter] == 2)
                        if (j == 0) angle = -20;
                        else if (j == 1) angle = 20;
                    baseEntityEventScript.startShootingBullet(m_fDropTime[j], angle);
                }
            }
        }

        // At the duration, the parent group is told and the timer and active flag reset so Update
        // idles; objects already spawned are left alone here.
        if (!(m_fCurrentEventDuration < m_fDurationOfEvent))
        {
            GroupControllerScript groupControllerScript = (GroupControllerScript)m_go_ParentGroup.GetComponent("GroupControllerScript");
            groupControllerScript.HandleEventComplete();
            m_fCurrentEventDuration = 0;
            m_bEventActive = false;
        }
    }

    /// <summary>
    /// Editor gizmo drawing: the children of each m_pathPoints entry are counted, copied into an
    /// array of that size and drawn as an iTween path.
    /// </summary>
    public virtual void OnDrawGizmos()
    {
        for (int i = 0; i < Extensions.get_length(m_pathPoints); i = checked(i + 1))
        {
            int childCount = 0;
            // The first pass only counts children so the array can be sized; the second pass fills
            // it.
            IEnumerator enumerator = m_pathPoints[i].transform.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
                Transform transform = (Transform)current;
                childCount = checked(childCount + 1);
            }

            Transform[] path = new Transform[childCount];
            int slot = 0;
            IEnumerator enumerator2 = m_pathPoints[i].transform.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                object current2 = enumerator2.Current;
                if (!(current2 is Transform)) current2 = RuntimeServices.Coerce(current2, typeof(Transform));
                Transform transform2 = (Transform)current2;
                path[slot] = transform2;
                UnityRuntimeServices.Update(enumerator2, transform2);
                slot = checked(slot + 1);
            }

            iTween.DrawPath(path);
        }
    }

    /// <summary>
    /// Fills inTrans with the children of m_pathPoints[index] from slot 0 upward. The caller must
    /// size the array to the child count: a shorter array throws IndexOutOfRangeException and a
    /// longer one keeps null tail slots.
    /// </summary>
    public virtual void populateTransform(int index, Transform[] inTrans)
    {
        int slot = 0;
        IEnumerator enumerator = m_pathPoints[index].transform.GetEnumerator();
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform transform = (Transform)current;
            inTrans[slot] = transform;
            UnityRuntimeServices.Update(enumerator, transform);
            slot = checked(slot + 1);
        }
    }

    /// <summary>
    /// Resets both timers, stores the settings and sprite manager, then spawns the first wave at
    /// once, so a type 0 event spawns immediately and then again every m_fEventObjectSpawnRate
    /// seconds.
    /// </summary>
    public virtual void ActivateEvent(
        string effect,
        int damage,
        int points,
        float freq,
        float movespeed,
        string entitytype,
        bool isEventEntity,
        bool isAnimated,
        SpriteManager masterSpriteManager,
        string spawnEntType)
    {
        m_bEventActive = true;
        m_fCurrentEventDuration = 0;
        m_fPreviousSpawnTime = 0;
        m_sEffect = effect;
        m_iDamageVal = damage;
        m_iPointVal = points;
        m_fFrequency = freq;
        m_fMoveSpeed = movespeed;
        m_sType = entitytype;
        m_bIsEventEntity = true;
        m_bIsAnimated = isAnimated;
        _mySpriteManager = masterSpriteManager;
        m_sSpawnEntityType = spawnEntType;
        SpawnEventObjects();
    }

    /// <summary>
    /// Only sets the flag; entities already on their paths are not touched here.
    /// </summary>
    public virtual void InformEventObjectsOfMainGameNotifyRequired() => m_bShouldTellSpawnsToInformGameOfPathComplete = true;

    public virtual void SpawnEventObjects()
    {
        // GameController is looked up by name on each call; it must carry GroupManagerScript, and
        // also MasterSpritePreLoadContainer for pooled spawns.
        GameObject gameController = GameObject.Find("GameController");
        GroupManagerScript groupManagerScript = (GroupManagerScript)gameController.GetComponent("GroupManagerScript");
        MasterSpritePreLoadContainer masterSpritePreLoadContainer =
            (MasterSpritePreLoadContainer)gameController.GetComponent("MasterSpritePreLoadContainer");
        if (m_iEventType == 0)
            for (int i = 0; i < Extensions.get_length(m_pathPoints); i = checked(i + 1))
            {
                // Pooled branch: borrow a free preloaded object of m_sSpawnEntityType instead of
                // instantiating one.
                if (m_bIsTestCachedSprite)
                {
                    if (m_bShouldTellSpawnsToInformGameOfPathComplete) return;
                    // The slot is reserved as soon as this call returns, so only a spawn that uses it
                    // asks for one.
                    int nextAvailableIndex = masterSpritePreLoadContainer.GetNextAvailableIndex(m_sSpawnEntityType);
                    // -1 means the pool is full or the key is unknown; the method returns here, so
                    // later path entries in this wave get no entity.
                    if (nextAvailableIndex == -1)
                    {
                        MonoBehaviour.print("ZOMG - YOU'RE TRYING TO EXCEED OUR MAX NUMBER OF ENTITIES");
                        return;
                    }

                    BaseEntityEventScript baseEntityEventScript = (BaseEntityEventScript)masterSpritePreLoadContainer
                        .GetGameObjectFromIndex(nextAvailableIndex, m_sSpawnEntityType)
                        .GetComponent("BaseEntityEventScript");
                    GameObject gameObjectFromIndex = masterSpritePreLoadContainer.GetGameObjectFromIndex(
                        nextAvailableIndex, m_sSpawnEntityType);
                    BaseEntityScript baseEntityScript =
                        (BaseEntityScript)gameObjectFromIndex.GetComponent("BaseEntityScript");
                    groupManagerScript.AddToPathedObjList(gameObjectFromIndex);
                    baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed,
                        m_sType, m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
                    // Gives the entity the same index and key that
                    // MasterSpritePreLoadContainer.ReleaseInUse takes to free the slot.
                    baseEntityEventScript.SetIndexAndType(nextAvailableIndex, m_sSpawnEntityType);
                    // The child count sizes the path array that populateTransform fills.
                    int childCount = 0;
                    IEnumerator enumerator = m_pathPoints[i].transform.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
                        Transform transform = (Transform)current;
                        childCount = checked(childCount + 1);
                    }

                    Transform[] path = new Transform[childCount];
                    populateTransform(i, path);
                    // The pooled sprite starts from the spawn point, as an instantiated one does.
                    gameObjectFromIndex.transform.position = new Vector3(0, 0.52f, -10.5f);
                    baseEntityEventScript.startObjectOnPath(path, m_fEntitySpeed);
                    _mySpriteManager.AddSprite(gameObjectFromIndex);
                }
                else
                {
                    if (m_bShouldTellSpawnsToInformGameOfPathComplete) return;
                    // Instantiated walkers start at z -10; the registration, initEntity settings,
                    // path and speed match the pooled branch.
                    GameObject entity = (GameObject)Instantiate(m_go_EventEntity, new Vector3(0, 0.52f, -10f),
                        Quaternion.identity);
                    BaseEntityScript baseEntityScript = (BaseEntityScript)entity.GetComponent("BaseEntityScript");
                    groupManagerScript.AddToPathedObjList(entity);
                    BaseEntityEventScript baseEntityEventScript =
                        (BaseEntityEventScript)entity.GetComponent("BaseEntityEventScript");
                    baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed,
                        m_sType, m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
                    int childCount = 0;
                    IEnumerator enumerator2 = m_pathPoints[i].transform.GetEnumerator();
                    while (enumerator2.MoveNext())
                    {
                        object current2 = enumerator2.Current;
                        if (!(current2 is Transform))
                            current2 = RuntimeServices.Coerce(current2, typeof(Transform));
                        Transform transform2 = (Transform)current2;
                        childCount = checked(childCount + 1);
                    }

                    Transform[] path = new Transform[childCount];
                    populateTransform(i, path);
                    baseEntityEventScript.startObjectOnPath(path, m_fEntitySpeed);
                    _mySpriteManager.AddSprite(entity);
                }
            }
        else if (m_iEventType == 1)
        {
            // The type 1 shooter starts at z 11.6, turned 180 degrees about y, and is kept in
            // m_goShooterRef for Update's volleys.
            GameObject shooter = (GameObject)Instantiate(m_go_shooter, new Vector3(0, 0.52f, 11.6f),
                Quaternion.Euler(0f, 180f, 0f));
            m_goShooterRef = shooter;
            BaseEntityEventScript baseEntityEventScript =
                (BaseEntityEventScript)shooter.GetComponent("BaseEntityEventScript");
            BaseEntityScript baseEntityScript = (BaseEntityScript)shooter.GetComponent("BaseEntityScript");
            baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed, m_sType,
                m_bIsEventEntity, m_bIsAnimated, 0f, 1);
            baseEntityScript.SetDamageReceiveType(1);
            baseEntityEventScript.startRawkDroppingEnemy(true, m_fDurationOfEvent, m_fDelayBetweenAttacks,
                m_fEntitySpeed);
            groupManagerScript.AddToPathedObjList(shooter);
            // Restarting the attack timer makes the first volley wait the delay at the current
            // m_iAttackCounter, counted from spawn.
            m_fShooterAttackLastTime = 0;
        }
        else if (m_iEventType == 2)
        {
            // The type 2 shooter starts at the other end, z -10.4, with the same 180-degree turn.
            GameObject shooter = (GameObject)Instantiate(m_go_shooter, new Vector3(0, 0.52f, -10.4f),
                Quaternion.Euler(0f, 180f, 0f));
            m_goShooterRef = shooter;
            BaseEntityEventScript baseEntityEventScript =
                (BaseEntityEventScript)shooter.GetComponent("BaseEntityEventScript");
            BaseEntityScript baseEntityScript = (BaseEntityScript)shooter.GetComponent("BaseEntityScript");
            baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed, m_sType,
                m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
            baseEntityScript.SetDamageReceiveType(1);
            baseEntityEventScript.startShootingEnemy(true, m_fDurationOfEvent, m_fDelayBetweenAttacks,
                m_fEntitySpeed);
            groupManagerScript.AddToPathedObjList(shooter);
            m_fShooterAttackLastTime = 0;
        }
        else if (m_iEventType == 3)
            for (int j = 0; j < m_iNumMudMen; j = checked(j + 1))
            {
                // These defaults apply to an unrecognised corner code: z 0, no rotation, treated
                // as top-left.
                float startZ = 0f;
                Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
                bool startsAtTop = true;
                bool startsAtLeft = true;
                // Top corners start at z 11.6 and bottom ones at -11.6, right-hand corners are
                // turned 180 degrees about y, and all mud men share x m_fMudManStartX.
                if (m_sMudManStartPosition[j] == "tl")
                {
                    startZ = 11.6f;
                    rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else if (m_sMudManStartPosition[j] == "tr")
                {
                    startsAtLeft = false;
                    startZ = 11.6f;
                    rotation = Quaternion.Euler(0f, 180f, 0f);
                }
                else if (m_sMudManStartPosition[j] == "bl")
                {
                    startsAtTop = false;
                    startZ = -11.6f;
                    rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else if (m_sMudManStartPosition[j] == "br")
                {
                    startsAtTop = false;
                    startsAtLeft = false;
                    startZ = -11.6f;
                    rotation = Quaternion.Euler(0f, 180f, 0f);
                }

                GameObject mudMan = (GameObject)Instantiate(m_go_mudMan,
                    new Vector3(m_fMudManStartX, 0.52f, startZ), rotation);
                _mySpriteManager.AddSprite(mudMan);
                BaseEntityEventScript baseEntityEventScript =
                    (BaseEntityEventScript)mudMan.GetComponent("BaseEntityEventScript");
                BaseEntityScript baseEntityScript = (BaseEntityScript)mudMan.GetComponent("BaseEntityScript");
                baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed,
                    m_sType, m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
                // Mud men receive damage type 2, while both shooters receive type 1.
                baseEntityScript.SetDamageReceiveType(2);
                baseEntityEventScript.startMudMan(m_fDurationOfEvent, startsAtTop, startsAtLeft);
                groupManagerScript.AddToPathedObjList(mudMan);
            }
        else if (m_iEventType == 4)
            for (int k = 0; k < m_iNumTrackingEntities; k = checked(k + 1))
            {
                // Trackers come from m_go_EventEntity at the same start point as instantiated
                // walkers, each with its own speed for the event duration.
                GameObject tracker = (GameObject)Instantiate(m_go_EventEntity, new Vector3(0, 0.52f, -10f),
                    Quaternion.identity);
                BaseEntityEventScript baseEntityEventScript =
                    (BaseEntityEventScript)tracker.GetComponent("BaseEntityEventScript");
                BaseEntityScript baseEntityScript = (BaseEntityScript)tracker.GetComponent("BaseEntityScript");
                baseEntityScript.initEntity(m_sEffect, m_iDamageVal, m_iPointVal, m_fFrequency, m_fMoveSpeed,
                    m_sType, m_bIsEventEntity, m_bIsAnimated, 0f, m_iHardCodeDmgType);
                baseEntityScript.SetDamageReceiveType(m_iHardCodeDmgType);
                baseEntityEventScript.SetTrackingPlayer(m_fDurationOfEvent, m_fTrackingEntMoveSpeed[k]);
                groupManagerScript.AddToPathedObjList(tracker);
            }
    }

    public virtual void Main()
    {
    }
}
