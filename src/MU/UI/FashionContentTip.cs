/*
 * Builds a fashion-set bonus tip by stacking labels under a content parent, one block per set
 * tier, and reports how tall the stack became. F_Refresh picks the tiers to show and calls
 * ShowAttribute for each one. A single running height is passed by reference, so each block starts
 * where the previous one ended.
 */
using UnityEngine;
using MU.Scence.Battle.Model;

namespace MU.UI
{
    public class FashionContentTip : BaseMonoBehaviour
    {
        /// <summary>
        /// Vertical step in pixels between stacked rows. Each block uses it once for the status
        /// line, once for the title and once per attribute.
        /// </summary>
        private const int HEIGHT_RANGE = 27;

        [SerializeField]
        private UILabel _fashionName;

        [SerializeField]
        private GameObject _titlePrefab;
        [SerializeField]
        private GameObject _attributePrefab;
        [SerializeField]
        private GameObject _contentParent;

        /// <summary>
        /// 当前显示套装数
        /// </summary>
        [SerializeField]
        private GameObject _currentPrefab;

        [SerializeField]
        private UILabel _tip;

        /// <summary>
        /// The active count selects the tiers: 0 shows tier 1, 1 shows tiers 1 and 2, 2 shows tiers
        /// 2 and 3, and any other value shows tier 3 alone. Height starts at 0 and only decreases,
        /// so negating it gives the total. For example, one tier with two attributes moves it by 27
        /// × 4 and returns 108.
        /// </summary>
        public int F_Refresh(string attribute1, string attribute2, string attribute3, string name, int activateCount)
        {
            _fashionName.text = string.Empty;

            int height = 0;
            if (activateCount == 0)
            {
                ShowAttribute(ref height, FashionModel.ParseAttribute(attribute1), 1, activateCount);
            }
            else if (activateCount == 1)
            {
                ShowAttribute(ref height, FashionModel.ParseAttribute(attribute1), 1, activateCount);
                ShowAttribute(ref height, FashionModel.ParseAttribute(attribute2), 2, activateCount);
            }
            else if (activateCount == 2)
            {
                ShowAttribute(ref height, FashionModel.ParseAttribute(attribute2), 2, activateCount);
                ShowAttribute(ref height, FashionModel.ParseAttribute(attribute3), 3, activateCount);
            }
            else
            {
                ShowAttribute(ref height, FashionModel.ParseAttribute(attribute3), 3, activateCount);
            }
            return -height;
        }

        private void ShowAttribute(ref int height, string[] attributes, int number, int activateCount)
        {
            UILabel statusLabel = NGUITools.AddChild(_contentParent, _currentPrefab).GetComponent<UILabel>();
            statusLabel.gameObject.SetActive(true);
            // The status line sits 11 pixels above the block's starting height.
            statusLabel.transform.localPosition = new Vector3(0, height + 11);
            // No active pieces gives the first status text and a count of 3 gives the second. A
            // count equal to this tier gives the third, and a tier above the count gives the
            // fourth. Only the first three cases also set the footer tip.
            if (activateCount < 1)
            {
                statusLabel.text = Localization.Get("design_fashion_tip1");
                _tip.text = Localization.Get("design_fashion_tip");
            }
            else if (activateCount == 3)
            {
                statusLabel.text = Localization.Get("design_fashion_tip2");
                _tip.text = string.Empty;
            }
            else if (activateCount == number)
            {
                statusLabel.text = Localization.Get("design_fashion_tip3");
                _tip.text = Localization.Get("design_fashion_tip");
            }
            else if (activateCount < number)
            {
                statusLabel.text = Localization.Get("design_fashion_tip4");
            }
            height -= HEIGHT_RANGE;

            UILabel titleLabel = NGUITools.AddChild(_contentParent, _titlePrefab).GetComponent<UILabel>();
            titleLabel.gameObject.SetActive(true);
            titleLabel.transform.localPosition = new Vector3(27, height);
            // For a tier not yet reached, the second format argument is empty, so only reached
            // tiers get the extra title text.
            titleLabel.text = string.Format(Localization.Get("script_FashionContentTip_desc0"), number, activateCount < number ? string.Empty : Localization.Get("script_FashionContentTip_desc1"));
            height -= HEIGHT_RANGE;

            for (int i = 0; i < attributes.Length; i++)
            {
                string attribute = attributes[i];
                UILabel contentLabel = NGUITools.AddChild(_contentParent, _attributePrefab).GetComponent<UILabel>();
                contentLabel.gameObject.SetActive(true);
                contentLabel.text = attribute;
                contentLabel.transform.localPosition = new Vector3(0, height);

                height -= HEIGHT_RANGE;
                if (number > activateCount)
                {
                    contentLabel.color = Color.gray;
                }
            }
            // Tiers above the active count are greyed out, both attributes and title, and the
            // title's icon child is hidden.
            if (number > activateCount)
            {
                titleLabel.color = Color.gray;
                titleLabel.transform.FindChild("icon").gameObject.SetActive(false);
            }
        }
    }
}
