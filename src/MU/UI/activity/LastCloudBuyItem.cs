/*
 * Shows one purchasable reward entry by picking, from a config string, the item that fits the
 * current job and displaying it with the given count, bind flag and name.
 */
using System;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
    public class LastCloudBuyItem : BaseMonoBehaviour
    {
        [SerializeField] private MU.UI.Base.ItemIconBase m_Icon;
        [SerializeField] private UILabel m_NameLabel;

        public void F_Refresh(string itemTxt, string name, int num, int curJob)
        {
            if (string.IsNullOrEmpty(itemTxt))
            {
                return;
            }
            // Entries are ';'-separated with '_' fields: id, a field not read here, bind flag (1 =
            // bound) and a job spec. Entries with fewer than four fields are skipped, and each
            // fitting entry overwrites the icon, so the last fit wins.
            var tarItemArry = itemTxt.Split(';');
            for (int i = 0; i < tarItemArry.Length; i++)
            {
                var targetStrArry = tarItemArry[i].Split('_');
                if (targetStrArry.Length >3)
                {
                    var tarId = Int32.Parse(targetStrArry[0]);
                    var isBind = Int32.Parse(targetStrArry[2]) == 1;
                    if (UtilJob.IsFitJob(targetStrArry[3], curJob))
                    {
                        m_Icon.F_Refresh(tarId);
                        m_Icon.F_SetNum(num); 
                        m_Icon.F_SetBind(isBind);
                    }
                }
            }
            m_NameLabel.text = name;
        }

    }
}
