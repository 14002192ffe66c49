using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours (HTTP, WWW and asset loads) on a
/// MonoBehaviour host: GameEnter sets itself as V_Host; without one a hidden host object is made.
/// </summary>
public static class CoroutineManager
{
    private static MonoBehaviour m_Host;

    public static MonoBehaviour V_Host
    {
        get
        {
            if (m_Host == null)
            {
                GameObject go = new GameObject("CoroutineManager");
                Object.DontDestroyOnLoad(go);
                m_Host = go.AddComponent<CoroutineHost>();
            }
            return m_Host;
        }
        set { m_Host = value; }
    }

    public static Coroutine StartCoroutine(IEnumerator pRoutine)
    {
        if (pRoutine == null)
        {
            return null;
        }
        return V_Host.StartCoroutine(pRoutine);
    }

    public static void StopCoroutine(IEnumerator pRoutine)
    {
        if (m_Host != null && pRoutine != null)
        {
            m_Host.StopCoroutine(pRoutine);
        }
    }

    private class CoroutineHost : MonoBehaviour
    {
    }
}
