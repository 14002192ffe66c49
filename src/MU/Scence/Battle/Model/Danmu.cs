/*
 * Builds one scrolling comment aimed at a worship statue, with a title naming that statue's
 * player.
 */
using UnityEngine;

namespace MU.Scence.Battle.Model
{
    public class Danmu
    {
        public int type;
        public long statueId;
        public string title;
        public string content;

        /// <summary>
        /// If the statue list view has no model for statueId, every field keeps its default (type
        /// 0, statueId 0, null strings) and content is dropped.
        /// </summary>
        public Danmu(int type, long statueId, string content)
        {
            var data = BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_GetModel(statueId);
            if(data != null)
            {
                // Type 0 uses the fixed prefix "To "; any other type uses the localized prefix
                // from design_mobai_desc25.
                if(type == 0)
                {
                    title = "To "+data.V_PlayerName + ":";
                }
                else
                {
                    title = Localization.Get("design_mobai_desc25") + data.V_PlayerName + ":";
                }
                this.content = content;
                this.statueId = statueId;
                this.type = type;              
            }
        }
    }
}
