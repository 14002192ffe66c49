/*
 * Tracks star soul progress: the last lit soul id, the next soul to light with its config, and the
 * current soul count. Each kind of update calls Refresh with its own star soul event.
 * F_UpdateAllAttrs loads the full state, F_SoulLightUpdateInfo advances after one soul is lit, and
 * F_UpdateSoulValue changes only the count. AddAttributeDict separately parses a bracketed
 * attribute string into a property-to-value dictionary.
 */
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
    public class SoulModel : Core.MVC.Model
    {
        public Dictionary<EM_Property, int> V_AddAttribute = new Dictionary<EM_Property, int>();

        public int V_LastSoulId;

        public int V_CurSoulId;

        public CSoul V_CurSoul;

        public int V_CurSoulCount;

        public int V_SoulConfigCount;

        public void F_UpdateAllAttrs(List<int> pSoulIds, int pCurSoulCount)
        {
            // The last id in the list counts as the latest lit soul, and the next soul is one
            // higher. With none lit the next soul is id 1; for example [1,2,3] gives last 3 and
            // current 4.
            if (pSoulIds.Count == 0)
            {
                V_LastSoulId = 0;
                V_CurSoulId = 1;
            }
            else
            {
                V_LastSoulId = pSoulIds[pSoulIds.Count - 1];
                V_CurSoulId = pSoulIds[pSoulIds.Count - 1] + 1;
            }
            V_CurSoulCount = pCurSoulCount;

            V_CurSoul = DBMgr.GetInstance().V_SoulConfigDB.GetSoulConfig(V_CurSoulId);

            // The total config count is fetched from the config DB once and then kept while it is
            // non-zero.
            if (V_SoulConfigCount == 0)
            {
                V_SoulConfigCount = DBMgr.GetInstance().V_SoulConfigDB.GetSoulConfigCount();
            }
            Refresh(EM_StarSoulEventType.StarSoulInfos);
        }

        /// <summary>
        /// Advances one step after a soul is lit: that id becomes the last, the following id's
        /// config is loaded, and the cached config count is left as it is.
        /// </summary>
        public void F_SoulLightUpdateInfo(int pLightSoulId, int pCurSoulCount)
        {
            V_LastSoulId = pLightSoulId;
            V_CurSoulId = pLightSoulId + 1;
            V_CurSoulCount = pCurSoulCount;
            V_CurSoul = DBMgr.GetInstance().V_SoulConfigDB.GetSoulConfig(V_CurSoulId);
            Refresh(EM_StarSoulEventType.StarSoulResult);
        }

        public void F_UpdateSoulValue(int pSoulValue)
        {
            V_CurSoulCount = pSoulValue;
            Refresh(EM_StarSoulEventType.StarSoulValueRefresh);
        }

        /// <summary>
        /// Returns a new dictionary and leaves V_AddAttribute untouched.
        /// </summary>
        public Dictionary<EM_Property, int> AddAttributeDict(string pStr)
        {
            Dictionary<EM_Property,int> tmpDict = new Dictionary<EM_Property, int>();
            // Cuts the list out of its brackets: for "[1:10,2:20]" the start is 1 and the length
            // 11-2=9, leaving "1:10,2:20".
            string mChildStr = pStr.Substring(pStr.IndexOf("[") + 1, pStr.Length - 2);
            if (mChildStr.IndexOf(",") != -1)
            {
                
                string[] _mStr = mChildStr.Split(',');
                for (int i = 0; i < _mStr.Length; i++)
                {
                    // Each entry is id:value. A repeated property id makes Add throw, and a
                    // non-numeric part makes int.Parse throw.
                    string[] _attr = _mStr[i].Split(':');
                    EM_Property attr = (EM_Property)(int.Parse(_attr[0]));
                    tmpDict.Add(attr, int.Parse(_attr[1]));
                }
            }
            else
            {
                string[] _attr = mChildStr.Split(':');
                EM_Property attr = (EM_Property)(int.Parse(_attr[0]));
                tmpDict.Add(attr, int.Parse(_attr[1]));
            }
            return tmpDict;
        }

    }
}
