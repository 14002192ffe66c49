/*
 * Shows which unlock conditions of a transfer config are met, as one coloured text line and one
 * status icon per condition. F_MsgIn hides every icon, then splits q_unlock_condition and
 * q_unlock_param on ';' as parallel arrays, so entry i of each array and icon i all belong to the
 * same condition. Each line is coloured and given a sprite by whether BattleMgr's V_PartDic lists
 * that condition id under the transfer's q_tran_id. The panel is then refreshed so its size
 * follows the new text.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Manager;
using System.Collections.Generic;
using MU.Scence.Battle;
using System;

namespace MU.UI
{
    public class MapCondition : BaseMonoBehaviour
    {

        [UnityEngine.SerializeField]
        UILabel m_infoLabel;

        [UnityEngine.SerializeField]
        List<UISprite> m_finishList;

        /// <summary>
        /// With a null pTrans all icons stay hidden and the label keeps its old text, but the panel
        /// is still refreshed.
        /// </summary>
        public void F_MsgIn(MU.Data.Config.CTransfer pTrans)
        {
            //隐藏
            for (int i = 0; i < m_finishList.Count; i++)
            {
                // Hiding everything first keeps icons from an earlier transfer with more
                // conditions from staying visible.
                m_finishList[i].gameObject.SetActive(false);
            }

            // NGUI colour markup: the hex code colours the text up to the closing [-].
            string colourUnFinish = "[ff0000]{0}[-]";//未完成
            string colourFinish = "[fffffe]{0}[-]";//已经完成
            if (pTrans != null)
            {
                // Example: condition "1;3" with param "5;20" gives a line naming ring 5, then
                // design_map_desc5 formatted with "20".
                string[] conditionIdArray = pTrans.q_unlock_condition.Split(';');
                string[] paramIdArray = pTrans.q_unlock_param.Split(';');
                //显示多少条件
                string conditions = string.Empty;
                for (int i = 0; i < conditionIdArray.Length; i++)
                {
                    string str = string.Empty;
                    if (i != 0)
                    {
                        // The newline is added before the colour wrap, so it sits inside the
                        // markup of the line it starts.
                        str += "\n";
                    }
                    //设置图标
                    m_finishList[i].gameObject.SetActive(true);
                    // An id not handled by the switch still shows its icon and a coloured but
                    // otherwise empty line.
                    int conId = int.Parse(conditionIdArray[i]);
                    switch (conId)
                    {
                        //等级
                        case 1:
                            int RingId = int.Parse(paramIdArray[i]);
                            MU.Data.Config.CRing ring = MU.Manager.DBMgr.GetInstance().V_RingConfigDB.F_GetRing(RingId);
                            str += string.Format(Localization.Get("design_map_desc6"), ring.q_name);
                            break;
                        case 2:
                            int DungeonID = int.Parse(paramIdArray[i]);
                            MU.Data.Config.CDungeonBase dungeon = MU.Manager.DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(DungeonID);
                            str += string.Format(Localization.Get("design_map_desc7"), dungeon.q_name);
                            break;
                        case 3:
                            str += string.Format(Localization.Get("design_map_desc5"), paramIdArray[i]);
                            break;
                        case 4:
                            // Only element 1 of the '_'-split param is shown, so "a_12" displays
                            // "12".
                            string[] array = paramIdArray[i].Split('_');
                            if (array.Length < 2)
                                Debuger.LogError("参数4 的长度少于2,第二个参数是地图id");
                            else
                                str += string.Format(Localization.Get("design_map_desc22"), array[1]);
                            break;
                    }
                    //在字典中 已经存在
                    if (BattleMgr.GetInstance().V_PartDic != null && BattleMgr.GetInstance().V_PartDic.ContainsKey(pTrans.q_tran_id) && BattleMgr.GetInstance().V_PartDic[pTrans.q_tran_id].Contains(conId))
                    {
                        m_finishList[i].spriteName = "tongyong_0172";
                        str = string.Format(colourFinish, str);
                    }
                    else
                    {
                        m_finishList[i].spriteName = "tongyong_0173";
                        str = string.Format(colourUnFinish, str);
                    }
                    conditions += str;
                }

                m_infoLabel.text = conditions;
            }
            CorrectPanelHeight();
        }

        /// <summary>
        /// 修正panel高度
        /// summary：解决在另一个理由预制体中建立UITable控件，引起的panel 高度没有跟着改变，使得背景的框大小不能最大化，位置变化
        /// </summary>
        void CorrectPanelHeight()
        {
            // Turning the object off and back on in one call makes Unity run OnDisable and
            // OnEnable on its components again.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
        }
    }
}
