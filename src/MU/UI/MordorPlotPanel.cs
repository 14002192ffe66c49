/*
 * Shows a name sprite for the current Mordor boss when the panel starts. Start fills m_NameRes
 * from a global config string, then asks the main UI view for the boss model id and looks it up.
 * Nothing changes if the view is absent or the id has no entry.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Common;
using Core.Panel;
using MU.Define;

namespace MU.UI
{
    public class MordorPlotPanel : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_NamrSpr;

        /// <summary>
        /// Maps boss model id to sprite name and is filled once by InitNameRes.
        /// </summary>
        Dictionary<int, string> m_NameRes = new Dictionary<int, string>();

        private void Start()
        {
            InitNameRes();

            MainUIView mainView = (MainUIView)UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);

            if (null != mainView)
            {
                int bossModleId = mainView.F_GetMordorBossModleId();

                if (m_NameRes.ContainsKey(bossModleId))
                {
                    m_NamrSpr.spriteName = m_NameRes[bossModleId];
                    // MakePixelPerfect resizes the sprite to the new image's native size.
                    m_NamrSpr.MakePixelPerfect();
                }
            }
        }

        private void InitNameRes()
        {
            CGlobal globalCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalConfigType.MordorBoss);

            if (globalCfg != null && !string.IsNullOrEmpty(globalCfg.q_string_value))
            {
                string[] strings = globalCfg.q_string_value.Split(';');
                for (int i = 0; i < strings.Length; i++)
                {
                    // Each ';' entry is "id|spriteName", so "12|boss_a" maps 12 to "boss_a".
                    // Entries without '|' are skipped, a repeated id keeps the last name, and a
                    // non-numeric id makes int.Parse throw.
                    string[] tmpStrs = strings[i].Split('|');

                    if (tmpStrs.Length > 1)
                    { 
                        m_NameRes[int.Parse(tmpStrs[0])] = tmpStrs[1];
                    }
                }
            }
        }
    }
}
