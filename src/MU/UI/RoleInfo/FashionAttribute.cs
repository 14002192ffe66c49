/*
 * Shows the stats of the wardrobe level. When the wardrobe level is above 0, it fills a current
 * block from the current wardrobe config and a next block when a next wardrobe exists. Otherwise
 * it shows only a tip object. Attribute strings come from FashionModel.ParseAttributeValue and are
 * assigned by position.
 */
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class FashionAttribute : BaseMonoBehaviour
    {
        [SerializeField]
        GameObject _tips;

        [SerializeField]
        GameObject _current;

        [SerializeField]
        GameObject _next;

        // 当前
        [SerializeField]
        UILabel _currentLevel;

        [SerializeField]
        UILabel _currentHp;

        [SerializeField]
        UILabel _currentAttack;

        [SerializeField]
        UILabel _currentDefance;

        // 下级
        [SerializeField]
        UILabel _nextLevel;

        [SerializeField]
        UILabel _nextHp;

        [SerializeField]
        UILabel _nextAttack;

        [SerializeField]
        UILabel _nextDefance;

        public FashionAttribute()
        {
        }

        public void Show()
        {
            // A wardrobe level of 0 means the wardrobe has no stats to show yet, so the tip is
            // shown and both stat blocks are hidden.
            if (IsOpen())
            {
                if (_tips.activeSelf)
                {
                    _tips.SetActive(false);
                }
                // This decision uses GetNextWardobe, while RefreshNext reads its data from
                // GetNextFashionWardrobe.
                if (!IsHasNext())
                {
                    _next.SetActive(false);
                }
                else
                {
                    RefreshNext();
                }

                RefreshCurrent();
            }
            else
            {
                _tips.SetActive(true);
                _current.SetActive(false);
                _next.SetActive(false);
            }
            // The panel itself is activated last, in both branches.
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private bool IsMaxLevel()
        {
            return Scence.Battle.FashionMgr.GetInstance().Model.IsWardrobeMaxLevel();
        }

        private bool IsHasNext()
        {
            return Scence.Battle.FashionMgr.GetInstance().Model.GetNextWardobe() != null;
        }

        private bool IsOpen()
        {
            return Scence.Battle.FashionMgr.GetInstance().Model.WardrobeLevel > 0;
        }

        void RefreshCurrent()
        {
            if (!_current.activeSelf)
            {
                _current.SetActive(true);
            }

            Data.Config.CFashionWardrobe current = Scence.Battle.FashionMgr.GetInstance().Model.GetCurrentFashionWardrobe();
            // With a null config the block stays visible and the labels keep their earlier text.
            if (current != null)
            {
                _currentLevel.text = current.q_fashion_lv.ToString();
                // The parsed array is read by position: 0 to attack, 1 to _currentDefance and 2 to
                // HP. It therefore needs at least three entries.
                string[] values = FashionModel.ParseAttributeValue(current.q_wardrobe);
                _currentAttack.text = values[0];
                _currentDefance.text = values[1];
                _currentHp.text = values[2];
            }
        }

        void RefreshNext()
        {
            if (!_next.activeSelf)
            {
                _next.SetActive(true);
            }

            Data.Config.CFashionWardrobe next = Scence.Battle.FashionMgr.GetInstance().Model.GetNextFashionWardrobe();
            if (next != null)
            {
                _nextLevel.text = next.q_fashion_lv.ToString();
                // The same positional order as RefreshCurrent: attack, then _nextDefance, then HP.
                string[] values = FashionModel.ParseAttributeValue(next.q_wardrobe);
                _nextAttack.text = values[0];
                _nextDefance.text = values[1];
                _nextHp.text = values[2];
            }
        }
    }
}
