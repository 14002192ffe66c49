/*
 * Draws one row of a forging special-attribute list from item config looked up by ID. It shows the
 * required rank in Chinese numerals and the attribute name with a percentage value. The row is
 * either lit or in a grey locked state with an optional mission condition. When the row turns
 * unlocked during an update, a one-second unlock effect plays and is hidden again by a delayed
 * Invoke.
 */
using MU.Common;
using MU.Data.Config;
using MU.Manager;
using UnityEngine;

namespace MU.UI.EquipMake
{
    public class ForgeSpecialPropertyItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_RankValue;

        [SerializeField]
        private UILabel m_UnlockCondition;

        [SerializeField]
        private UILabel m_AttributeName;

        [SerializeField]
        private UILabel m_LockState;

        //解锁特效
        [SerializeField]
        private GameObject m_OpenEffect;

        private bool isShowUnlockEffect;

        #region 文本颜色
        private string[] colorLib = new string[] { "[00c0ffff]{0}[-]", "[f000feff]{0}[-]", "[ff9000ff]{0}[-]", "[ff0000ff]{0}[-]" };

        private string[] colorLibLock = new string[] { "[a8a8a8ff]{0}[-]", "[a8a8a8ff]{0}[-]", "[a8a8a8ff]{0}[-]", "[a8a8a8ff]{0}[-]" };
        #endregion

        public void F_RefreshItem(int id, int rank, int missionId, bool isUpdateUnlock)
        {
            int needRank = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrConditionById(id);

            // A non-positive required rank leaves the label's earlier text untouched.
            if (needRank > 0)
            {
                m_RankValue.text = Localization.Get("design_forge_8").Replace("[#s1]", Util.ChangeNumToChinesNum(needRank));
            }

            //属性
            string color_bg = string.Empty;
            string specialAttributeText = string.Empty;
            string attributeTypeStr = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrById(id);
            // Config color 1 to 4 maps to index 0 to 3 of the NGUI color templates, and anything
            // above 4 clamps to the last one. For example, 6 gives min(6,4)-1 = 3.
            int color = Mathf.Min(DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrColorById(id), colorLib.Length) - 1;

            if (attributeTypeStr != null)
            {
                // The config string is "<key>_<value>", split at the last underscore, so keys may
                // contain underscores. The value is divided by 100 and shown with one decimal, so
                // "a_b_1250" gives key "a_b" and 12.5%.
                int splitIndex = attributeTypeStr.LastIndexOf('_');
                if (splitIndex > 0)
                {
                    specialAttributeText = Localization.Get("design_forge_attribute_" + attributeTypeStr.Substring(0, splitIndex));

                    float attributeValue = float.Parse(attributeTypeStr.Substring(splitIndex + 1));

                    specialAttributeText += string.Format("{0:#0.0}%", attributeValue / 100);
                }
            }

            //如果满足任务条件且等级满足则变亮
            if (missionId <= 0 && DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrConditionById(id) <= rank)
            {
                m_UnlockCondition.gameObject.SetActive(false);
                m_LockState.gameObject.SetActive(false);
                color_bg = colorLib[color];

                // The effect plays only when the caller flags this refresh as an unlock update.
                // Cancelling any pending hide first restarts the one-second timer if unlocks
                // happen in quick succession.
                if (m_OpenEffect != null && isUpdateUnlock)
                {
                    m_OpenEffect.SetActive(true);
                    CancelInvoke();   //隐藏解锁特效
                    Invoke("HideOpenEffect", 1);
                    isShowUnlockEffect = true;
                }
            }
            else
            {
                if (missionId > 0)
                {
                    m_UnlockCondition.gameObject.SetActive(true);
                    string missionBind = DBMgr.GetInstance().V_ItemConfigDB.F_GetForgeSpecialAttrConditionOneById(id);
                    // The mission binding is "_"-separated, and its second part is the key of a
                    // Miracle island config entry. The label then shows that entry's type name and
                    // type ID.
                    string[] missionIds = missionBind.Split('_');
                    CMiracleislandBase missionConfig = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(int.Parse(missionIds[1]));
                    if (missionConfig != null)
                    {
                        m_UnlockCondition.text = string.Format(Localization.Get("design_forge_right_9"), missionConfig.q_typename, missionConfig.q_typeid);
                    }
                }
                else
                {
                    m_UnlockCondition.gameObject.SetActive(false);
                }

                m_LockState.gameObject.SetActive(true);
                m_LockState.text = Localization.Get("design_forge_10");
                // All locked templates are identical, so locked text has one color whatever the
                // configured quality.
                color_bg = colorLibLock[color];
            }
            m_AttributeName.text = string.Format(color_bg, specialAttributeText);
        }

        private void HideOpenEffect()
        {
            m_OpenEffect.SetActive(false);
        }

        public void F_SetVisible(bool state)
        {
            gameObject.SetActive(state);
        }
    }
}
