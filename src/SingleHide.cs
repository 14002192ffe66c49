/*
 * Keeps a static registry of these components keyed by GameObject name, and hides one or all of
 * them on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingleHide : BaseMonoBehaviour
{
    public static Dictionary<string, SingleHide> V_SingleHideDic = new Dictionary<string, SingleHide>();

    protected override void Awake()
    {
        base.Awake();
        // A later object with the same name replaces the earlier entry.
        if (!V_SingleHideDic.ContainsKey(this.gameObject.name))
        {
            V_SingleHideDic.Add(this.gameObject.name, this);
        }
        else
        {
            V_SingleHideDic[this.gameObject.name] = this;
        }
    }

    public static void F_Hide(string pName = "")
    {
        // Unity's null check also fails for destroyed objects. An unknown or empty name, or a
        // destroyed entry, hides every registered object instead.
        if (V_SingleHideDic.ContainsKey(pName) && V_SingleHideDic[pName] != null)
        {
            V_SingleHideDic[pName].gameObject.SetActive(false);
        }
        else
        {
            foreach (SingleHide item in V_SingleHideDic.Values)
            {
                if (item != null)
                {
                    item.gameObject.SetActive(false);
                }
            }
        }
    }
}
