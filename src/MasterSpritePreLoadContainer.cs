/*
 * Keeps fixed pools of preloaded bird, bat and beetle objects, each with a parallel in-use flag
 * array, so spawners can borrow an object instead of instantiating one. Start fills every slot
 * from its prefab at z -500 and only then calls GroupManagerScript.GameStartCallFromPreLoader on
 * m_go_MainGame. A caller takes a slot with GetNextAvailableIndex, fetches the object with
 * GetGameObjectFromIndex using the same index and key, and hands it back with ReleaseInUse, which
 * moves it to a fixed parking position. ResetAllPreLoadEntities frees every slot at once, and
 * DestroyAllPreloads destroys the objects.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MasterSpritePreLoadContainer : MonoBehaviour
{
    /// <summary>
    /// Its length sets the pool size; Start overwrites each entry with a fresh instance.
    /// </summary>
    public GameObject[] m_go_aBirdsPreLoad;

    /// <summary>
    /// Must be at least as long as m_go_aBirdsPreLoad; true marks a slot that is lent out.
    /// </summary>
    public bool[] m_bBirdsInUseAry;

    public GameObject m_goBirdReference;

    /// <summary>
    /// Bats follow the same slot, flag and prefab pattern as birds.
    /// </summary>
    public GameObject[] m_go_aBatsPreLoad;

    public bool[] m_bBatsInUseAry;

    public GameObject m_goBatReference;

    /// <summary>
    /// Beetles follow the same slot, flag and prefab pattern as birds.
    /// </summary>
    public GameObject[] m_go_aBeetlesPreLoad;

    public bool[] m_bBeetlesInUseAry;

    public GameObject m_goBeetleReference;

    /// <summary>
    /// Must carry GroupManagerScript, which Start notifies once all three pools are filled.
    /// </summary>
    public GameObject m_go_MainGame;

    public virtual void Start()
    {
        for (int i = 0; i < Extensions.get_length(m_go_aBirdsPreLoad); i = checked(i + 1))
        {
            m_go_aBirdsPreLoad[i] = (GameObject)Instantiate(m_goBirdReference, new Vector3(0f, 0f, -500f),
                Quaternion.identity);
            m_bBirdsInUseAry[i] = false;
            BaseEntityScript baseEntityScript =
                (BaseEntityScript)m_go_aBirdsPreLoad[i].GetComponent("BaseEntityScript");
            // Each preload is flagged as an event entity and marked preloaded before any spawner
            // can take it.
            baseEntityScript.m_bIsEventEntity = true;
            baseEntityScript.SetPreLoad(true);
        }

        for (int j = 0; j < Extensions.get_length(m_go_aBatsPreLoad); j = checked(j + 1))
        {
            m_go_aBatsPreLoad[j] = (GameObject)Instantiate(m_goBatReference, new Vector3(0f, 0f, -500f),
                Quaternion.identity);
            m_bBatsInUseAry[j] = false;
            BaseEntityScript baseEntityScript =
                (BaseEntityScript)m_go_aBatsPreLoad[j].GetComponent("BaseEntityScript");
            baseEntityScript.m_bIsEventEntity = true;
            baseEntityScript.SetPreLoad(true);
        }

        for (int k = 0; k < Extensions.get_length(m_go_aBeetlesPreLoad); k = checked(k + 1))
        {
            m_go_aBeetlesPreLoad[k] = (GameObject)Instantiate(m_goBeetleReference,
                new Vector3(0f, 0f, -500f), Quaternion.identity);
            m_bBeetlesInUseAry[k] = false;
            BaseEntityScript baseEntityScript =
                (BaseEntityScript)m_go_aBeetlesPreLoad[k].GetComponent("BaseEntityScript");
            baseEntityScript.m_bIsEventEntity = true;
            baseEntityScript.SetPreLoad(true);
        }

        GroupManagerScript groupManagerScript = (GroupManagerScript)m_go_MainGame.GetComponent("GroupManagerScript");
        groupManagerScript.GameStartCallFromPreLoader();
    }

    /// <summary>
    /// Returns the lowest free slot for "bird", "bat" or "beetle" and marks it in use in the same
    /// call, so a slot is handed out again only after release. A full pool or unknown key gives -1
    /// with nothing marked. Example: bird flags {true, false, false} return 1 and become {true,
    /// true, false}.
    /// </summary>
    public virtual int GetNextAvailableIndex(string typeID)
    {
        int index = 0;
        bool found = false;
        if (typeID == "bird")
        {
            for (int i = 0; i < Extensions.get_length(m_go_aBirdsPreLoad); i = checked(i + 1))
                if (!m_bBirdsInUseAry[i])
                {
                    found = true;
                    index = i;
                    break;
                }
        }
        else if (typeID == "bat")
        {
            for (int j = 0; j < Extensions.get_length(m_go_aBatsPreLoad); j = checked(j + 1))
                if (!m_bBatsInUseAry[j])
                {
                    found = true;
                    index = j;
                    break;
                }
        }
        else if (typeID == "beetle")
        {
            for (int k = 0; k < Extensions.get_length(m_go_aBeetlesPreLoad); k = checked(k + 1))
                if (!m_bBeetlesInUseAry[k])
                {
                    found = true;
                    index = k;
                    break;
                }
        }

        int result;
        if (found)
        {
            if (typeID == "bird") m_bBirdsInUseAry[index] = true;
            else if (typeID == "bat") m_bBatsInUseAry[index] = true;
            else if (typeID == "beetle") m_bBeetlesInUseAry[index] = true;
            result = index;
        }
        else result = -1;

        return result;
    }

    /// <summary>
    /// There is no bounds check, so index must come from GetNextAvailableIndex for the same key; an
    /// unknown key logs an error and returns null.
    /// </summary>
    public virtual GameObject GetGameObjectFromIndex(int index, string typeID)
    {
        GameObject result;
        if (typeID == "bird") result = m_go_aBirdsPreLoad[index];
        else if (typeID == "bat") result = m_go_aBatsPreLoad[index];
        else if (typeID == "beetle") result = m_go_aBeetlesPreLoad[index];
        else
        {
            Debug.LogError(RuntimeServices.op_Addition("Failed To Return ObjectFromIndex for type: ", typeID));
            result = null;
        }

        return result;
    }

    /// <summary>
    /// Clears the flag, stops iTween motion, moves the object to z -50.7 (x 50 for birds, -50 for
    /// bats, 0 for beetles) and zeroes its rigidbody velocity; unknown keys do nothing.
    /// </summary>
    public virtual void ReleaseInUse(int idx, string typeID)
    {
        if (typeID == "bird")
        {
            m_bBirdsInUseAry[idx] = false;
            iTween.Stop(m_go_aBirdsPreLoad[idx]);
            // transform.position returns a copy of the Vector3 struct, so each axis change is made
            // on a local and assigned back.
            Vector3 position = m_go_aBirdsPreLoad[idx].transform.position;
            position.z = -50.7f;
            m_go_aBirdsPreLoad[idx].transform.position = position;
            position = m_go_aBirdsPreLoad[idx].transform.position;
            position.x = 50;
            m_go_aBirdsPreLoad[idx].transform.position = position;
            m_go_aBirdsPreLoad[idx].rigidbody.velocity = Vector3.zero;
        }
        else if (typeID == "bat")
        {
            m_bBatsInUseAry[idx] = false;
            iTween.Stop(m_go_aBatsPreLoad[idx]);
            Vector3 position = m_go_aBatsPreLoad[idx].transform.position;
            position.z = -50.7f;
            m_go_aBatsPreLoad[idx].transform.position = position;
            position = m_go_aBatsPreLoad[idx].transform.position;
            position.x = -50;
            m_go_aBatsPreLoad[idx].transform.position = position;
            m_go_aBatsPreLoad[idx].rigidbody.velocity = Vector3.zero;
        }
        else if (typeID == "beetle")
        {
            m_bBeetlesInUseAry[idx] = false;
            iTween.Stop(m_go_aBeetlesPreLoad[idx]);
            Vector3 position = m_go_aBeetlesPreLoad[idx].transform.position;
            position.z = -50.7f;
            m_go_aBeetlesPreLoad[idx].transform.position = position;
            position = m_go_aBeetlesPreLoad[idx].transform.position;
            position.x = 0;
            m_go_aBeetlesPreLoad[idx].transform.position = position;
            m_go_aBeetlesPreLoad[idx].rigidbody.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Clears every flag and destroys every pooled object; the array entries are not replaced here.
    /// </summary>
    public virtual void DestroyAllPreloads()
    {
        for (int i = 0; i < Extensions.get_length(m_go_aBirdsPreLoad); i = checked(i + 1))
        {
            m_bBirdsInUseAry[i] = false;
            Destroy(m_go_aBirdsPreLoad[i]);
        }

        for (int j = 0; j < Extensions.get_length(m_go_aBatsPreLoad); j = checked(j + 1))
        {
            m_bBatsInUseAry[j] = false;
            Destroy(m_go_aBatsPreLoad[j]);
        }

        for (int k = 0; k < Extensions.get_length(m_go_aBeetlesPreLoad); k = checked(k + 1))
        {
            m_bBeetlesInUseAry[k] = false;
            Destroy(m_go_aBeetlesPreLoad[k]);
        }
    }

    /// <summary>
    /// Parks only slots in use (birds at x 50.7, bats at -50.7, beetles keep their x, all at z
    /// -50.7), then clears every flag, free or not.
    /// </summary>
    public virtual void ResetAllPreLoadEntities()
    {
        for (int i = 0; i < Extensions.get_length(m_go_aBirdsPreLoad); i = checked(i + 1))
        {
            if (m_bBirdsInUseAry[i])
            {
                iTween.Stop(m_go_aBirdsPreLoad[i]);
                Vector3 position = m_go_aBirdsPreLoad[i].transform.position;
                position.x = 50.7f;
                m_go_aBirdsPreLoad[i].transform.position = position;
                position = m_go_aBirdsPreLoad[i].transform.position;
                position.z = -50.7f;
                m_go_aBirdsPreLoad[i].transform.position = position;
                m_go_aBirdsPreLoad[i].rigidbody.velocity = Vector3.zero;
            }

            m_bBirdsInUseAry[i] = false;
        }

        for (int j = 0; j < Extensions.get_length(m_go_aBatsPreLoad); j = checked(j + 1))
        {
            if (m_bBatsInUseAry[j])
            {
                iTween.Stop(m_go_aBatsPreLoad[j]);
                Vector3 position = m_go_aBatsPreLoad[j].transform.position;
                position.x = -50.7f;
                m_go_aBatsPreLoad[j].transform.position = position;
                position = m_go_aBatsPreLoad[j].transform.position;
                position.z = -50.7f;
                m_go_aBatsPreLoad[j].transform.position = position;
                m_go_aBatsPreLoad[j].rigidbody.velocity = Vector3.zero;
            }

            m_bBatsInUseAry[j] = false;
        }

        for (int k = 0; k < Extensions.get_length(m_go_aBeetlesPreLoad); k = checked(k + 1))
        {
            if (m_bBeetlesInUseAry[k])
            {
                iTween.Stop(m_go_aBeetlesPreLoad[k]);
                Vector3 position = m_go_aBeetlesPreLoad[k].transform.position;
                position.z = -50.7f;
                m_go_aBeetlesPreLoad[k].transform.position = position;
                m_go_aBeetlesPreLoad[k].rigidbody.velocity = Vector3.zero;
            }

            m_bBeetlesInUseAry[k] = false;
        }
    }

    public virtual void Main()
    {
    }
}
