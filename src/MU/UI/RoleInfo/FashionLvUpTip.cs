/*
 * Fills a level-up popup with the old and new wardrobe levels and their attribute values, then
 * replays a fade tween. F_Refresh looks up both levels' rows in the wardrobe table, parses their
 * attribute strings with FashionModel.ParseAttributeValue, and writes them into the label arrays
 * by index.
 */
using MU.Data.Config;
using MU.Manager;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class FashionLvUpTip : BaseMonoBehaviour
    {
        [SerializeField]
        TweenAlpha m_Tween;

        [SerializeField]
        UILabel m_OldLvLabel;

        [SerializeField]
        UILabel m_CurLvLabel;

        [SerializeField]
        UILabel[] _currentAttribute;

        [SerializeField]
        UILabel[] _oldAttribute;

        public FashionLvUpTip()
        {
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="oldLv"></param>
        /// <param name="lv"></param>
        public void F_Refresh(int oldLv, int lv)
        {
            CFashionWardrobe oldWardrobe = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(oldLv);
            CFashionWardrobe currentWardrobe = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(lv);

            m_OldLvLabel.text = oldLv.ToString();
            m_CurLvLabel.text = lv.ToString();

            // Without a row for the new level, the attribute labels keep their earlier text, but
            // the level labels and the tween still update.
            if (currentWardrobe != null)
            {
                // A missing old-level row shows "0" for each of the first three old labels.
                // Otherwise, both label arrays need at least as many entries as the parsed values.
                if (oldWardrobe == null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        _oldAttribute[i].text = "0";
                    }
                }
                else
                {
                    string[] values1 = Scence.Battle.Model.FashionModel.ParseAttributeValue(oldWardrobe.q_wardrobe);
                    for (int i = 0; i < values1.Length; i++)
                    {
                        _oldAttribute[i].text = values1[i];
                    }
                }

                string[] values = Scence.Battle.Model.FashionModel.ParseAttributeValue(currentWardrobe.q_wardrobe);
                for (int i = 0; i < values.Length; i++)
                {
                    _currentAttribute[i].text = values[i];
                }
            }

            // Enabling and resetting before Play(true) replays the fade forward from its start on
            // every call, even if an earlier run is still in progress.
            this.m_Tween.enabled = true;
            this.m_Tween.ResetToBeginning();
            this.m_Tween.Play(true);
        }
    }
}
