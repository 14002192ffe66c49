/*
 * Row of seven regular soul stars plus one special star, each a StarSoulNew child, filled from a
 * list of soul configs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU.Data;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.UI.Common;
using MU.UI.Base;

public class StarSoulLevel : BaseMonoBehaviour
{
    StarSoulNew m_specialSoul;
    List<StarSoulNew> m_starSoulList = new List<StarSoulNew>();

    protected override void Awake()
    {
        base.Awake();
        // Children named 1 to 7 are collected in order, so list index i maps to child i+1.
        for (int i = 1; i < 8; i++ )
        {
            GameObject starObj = transform.FindChild("" + i).gameObject;
            StarSoulNew soul = starObj.GetComponent<StarSoulNew>();
            m_starSoulList.Add(soul);
        }
        GameObject specialObj = transform.FindChild("Special").gameObject;
        StarSoulNew specialSoul = specialObj.GetComponent<StarSoulNew>();
        m_specialSoul = specialSoul;
    }

    public void F_Refresh(List<MU.Data.Config.CSoul> pDataList)
    {
        if (pDataList != null)
        {
            for (int i = 0; i < 7; i++)
            {
                if (i < pDataList.Count)
                {
                    m_starSoulList[i].msgIn(pDataList[i]);
                }
            }

            // Only a list of exactly eight entries fills the special star, and its eighth entry is
            // drawn in the max style.
            if (pDataList.Count == 8)
            {
                m_specialSoul.msgIn(pDataList[7], true);
            }
        }
    }
}
