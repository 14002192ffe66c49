/*
 * Shows one comment in an NGUI label over a background sprite. F_SetText fits the label width to
 * the text before assigning it, while F_SetTextConWidth keeps the current width and prepends a
 * localized prefix. Both then re-layout the text and update the background's anchors so it follows
 * the label's new size.
 */
using UnityEngine;

namespace MU.UI
{

    public class CommentItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite bg;

        [SerializeField]
        private UILabel textLb;

        private int maxWidth = 300;

        public void F_SetText(string txt)
        {
            textLb.width = CalculateLbWidth(txt);
            textLb.text = txt;
            textLb.ProcessText();
            bg.UpdateAnchors();
        }

        public void F_SetTextConWidth(string txt)
        {
            textLb.text = Localization.Get("design_mobai_desc22") + txt;
            textLb.ProcessText();
            bg.UpdateAnchors();
        }

        public string F_GetString()
        {
            return textLb.text;
        }

        private int CalculateLbWidth(string showText)
        {
            // Measures the text unwrapped (a huge width limit), clamps the result to 30..300 and
            // adds 6. A 420-wide measure gives 306; a 12-wide one gives 36.
            var v = NGUIText.CalculatePrintedSize(textLb, showText, 10000000, 0, 0);
            var width = (int)v.x;
            if (width > maxWidth)
            {
                width = maxWidth;
            }
            if (width < 30)
            {
                width = 30;
            }
            return width + 6;
        }

        public float F_GetHeight()
        {
            return textLb.height;
        }
    }
}
