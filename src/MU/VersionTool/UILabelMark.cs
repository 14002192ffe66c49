/*
 * Ties a UILabel or UILabelExt to a GUID and, in Awake, applies per-GUID data from TextManager.
 * First it attaches or enables a UILocalize with the mapped key. Then, when the foreign-language
 * switch is on, it overrides text, font size, layout, spacing, size, position and depth from an
 * AdjustLabel record. UILabel is checked first and UILabelExt only when no UILabel exists, so an
 * object carrying both gets only the UILabel changes.
 */
using UnityEngine;
namespace MU.VersionTool
{
    public class UILabelMark:MonoBehaviour
    {
        /// <summary>
        /// Key for TextManager lookups and for the GUID tables in UIChangeLabel and UILabelInfo;
        /// Unity serializes this public field, and 0 is the unset default.
        /// </summary>
        public int m_GUID = 0;
        private BoxCollider m_Collider = null;
        bool m_bHideCollider = false;
        bool m_bColliderEnable = false;

        /// <summary>
        /// Localization runs before adjustment, so the UILocalize key is set first and the
        /// AdjustLabel overrides come afterwards.
        /// </summary>
        void Awake()
        {
            this.OnChangeLabel();
            this.OnAdjustLabel();
        }
        //测试方法
        void AddChangeText(string str)
        {
            UILabel lb = this.gameObject.GetComponent<UILabel>();
            if (lb != null)
            {
                // Only labels whose text has not been changed, that have no UILocalize and that
                // hold a non-ASCII character get the prefix; isLockTextChange is raised only for
                // the write.
                if (!lb.isTextChange)
                {
                    UILocalize uilocalize = this.gameObject.GetComponent<UILocalize>();
                    if (uilocalize == null && isChinese(lb.text))
                    {
                        lb.isLockTextChange = true;
                        string strText = lb.text;
                        lb.text = str + "文本:" + strText;
                        lb.isLockTextChange = false;
                    }
                }
            }
            else
            {
                UILabelExt lbx = this.gameObject.GetComponent<UILabelExt>();
                if (lbx != null)
                {
                    if (!lbx.isTextChange)
                    {
                        UILocalize uilocalize = this.gameObject.GetComponent<UILocalize>();
                        if (uilocalize == null && isChinese(lbx.text))
                        {
                            lbx.isLockTextChange = true;
                            string strText = lbx.text;
                            lbx.text = str + " 文本:" + strText;
                            lbx.isLockTextChange = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True if any character code is above 127, so any non-ASCII text counts: abc gives false,
        /// é gives true, an empty string gives false.
        /// </summary>
        public bool isChinese(string CString)
        {
            bool BoolValue = false;
            for (int i = 0; i < CString.Length; i++)
            {
                if (CString[i] > 127)
                {
                    BoolValue = true;
                }
            }
            return BoolValue;
        }
        /// <summary>
        /// Turns on automatic collider sizing and resizes at once, on the UILabel if present, else
        /// on the UILabelExt.
        /// </summary>
        void UpdateCollision()
        {
            UILabel lb = this.gameObject.GetComponent<UILabel>();
            if (lb != null)
            {
                lb.autoResizeBoxCollider = true;
                lb.ResizeCollider();
            }
            else
            {
                UILabelExt lbx = this.gameObject.GetComponent<UILabelExt>();
                if (lbx != null)
                {
                    lbx.autoResizeBoxCollider = true;
                    lbx.ResizeCollider();
                }
            }
        }

        /// <summary>
        /// 加载本地化
        /// </summary>
		public void OnChangeLabel()
		{
			// With no mapping for this GUID nothing happens, so an existing UILocalize keeps its
			// state and key; with one, a UILocalize is added or re-enabled and given the mapped
			// key.
			LocalizationMap ChangeLabel = TextManager.GetAddLocalization(m_GUID);
			if(ChangeLabel != null)
			{
				UILocalize uilocalize = gameObject.GetComponent<UILocalize>();
				if(uilocalize == null)
				{
					uilocalize = gameObject.AddComponent<UILocalize>();
				}
				else
				{
					uilocalize.enabled = true;
				}
                uilocalize.key = ChangeLabel.m_Localization;
			}
            
        }

        
        /// <summary>
        /// 加载适配
        /// </summary>
        public void OnAdjustLabel()
        {
            // Nothing changes unless the foreign-language switch is on and an AdjustLabel exists
            // for this GUID; each property is then written only when its own change flag is set.
            if (VersionManager.V_ForergnLanguage)
            {
                AdjustLabel aj = TextManager.GetAdjustLabel(m_GUID);
                if (aj != null)
                {
                    UILabel lb = gameObject.GetComponent<UILabel>();
                    if (lb != null)
                    {
                        if (aj.m_bTextChange)
                            lb.text = aj.m_strText;
                        if (aj.m_FontSzieChange)
                            lb.fontSize = aj.m_FontSize;
                        if (aj.m_bAlignmentChange)
                            lb.alignment = aj.m_Alignment;
                        if (aj.m_bOverflowChange)
                        {
                            // For overflow modes other than ClampContent and ShrinkContent the
                            // label is first detached from its anchors and they are reset; the
                            // enum cast needs AdjustOverflow to share the label's Overflow values.
                            if (aj.m_Overflow != AdjustOverflow.ClampContent && aj.m_Overflow != AdjustOverflow.ShrinkContent)
                            {
                                lb.SetAnchor((GameObject)null);
                                lb.ResetAndUpdateAnchors();
                            }
                            lb.overflowMethod = (UILabel.Overflow)aj.m_Overflow;
                        }
                        if (aj.m_bPivotChange)
                            lb.pivot = aj.m_Pivot;
                        if (aj.m_bSpacingXChange)
                        {
                            // The same value goes to float or integer spacing, whichever mode the
                            // label already uses.
                            if (lb.useFloatSpacing)
                                lb.floatSpacingX = aj.m_SpacingX;
                            else
                                lb.spacingX = aj.m_SpacingX;
                        }
                        if (aj.m_bSpacingYChange)
                        {
                            if (lb.useFloatSpacing)
                                lb.floatSpacingY = aj.m_SpacingY;
                            else
                                lb.spacingY = aj.m_SpacingY;
                        }
                        // This reads the overflow mode after the change above, so a newly set
                        // ResizeFreely blocks the width; height is blocked by ResizeFreely and
                        // ResizeHeight.
                        if (aj.m_bWidthChange && lb.overflowMethod != UILabel.Overflow.ResizeFreely)
                            lb.width = aj.m_Width;
                        if (aj.m_bHeightChange && lb.overflowMethod != UILabel.Overflow.ResizeFreely && lb.overflowMethod != UILabel.Overflow.ResizeHeight)
                            lb.height = aj.m_Height;
                        if (aj.m_bPosChange)
                            lb.transform.localPosition = aj.m_vPos;
                        // A depth of -10000 or less is ignored even with the flag set: -10000
                        // leaves depth unchanged, -9999 is applied.
                        if (aj.m_bDepthChange && aj.m_Depth > -10000)
                            lb.depth = aj.m_Depth;
                    }
                    else
                    {
                        UILabelExt lbx = gameObject.GetComponent<UILabelExt>();
                        if (lbx != null)
                        {
                            if (aj.m_bTextChange)
                                lbx.text = aj.m_strText;
                            if (aj.m_FontSzieChange)
                                lbx.fontSize = aj.m_FontSize;
                            if (aj.m_bAlignmentChange)
                                lbx.alignment = aj.m_Alignment;
                            if (aj.m_bOverflowChange)
                            {
                                if (aj.m_Overflow != AdjustOverflow.ClampContent && aj.m_Overflow != AdjustOverflow.ShrinkContent)
                                {
                                    lbx.SetAnchor((GameObject)null);
                                    lbx.ResetAndUpdateAnchors();
                                }
                                lbx.overflowMethod = (UILabelExt.Overflow)aj.m_Overflow;
                            }
                            if (aj.m_bPivotChange)
                                lbx.pivot = aj.m_Pivot;
                            if (aj.m_bSpacingXChange)
                            {
                                if (lbx.useFloatSpacing)
                                    lbx.floatSpacingX = aj.m_SpacingX;
                                else
                                    lbx.spacingX = aj.m_SpacingX;
                            }
                            if (aj.m_bSpacingYChange)
                            {
                                if (lbx.useFloatSpacing)
                                    lbx.floatSpacingY = aj.m_SpacingY;
                                else
                                    lbx.spacingY = aj.m_SpacingY;
                            }
                            if (aj.m_bWidthChange && lbx.overflowMethod != UILabelExt.Overflow.ResizeFreely)
                                lbx.width = aj.m_Width;
                            if (aj.m_bHeightChange && lbx.overflowMethod != UILabelExt.Overflow.ResizeFreely && lbx.overflowMethod != UILabelExt.Overflow.ResizeHeight)
                                lbx.height = aj.m_Height;
                            if (aj.m_bPosChange)
                                lbx.transform.localPosition = aj.m_vPos;
                            if (aj.m_bDepthChange && aj.m_Depth > -10000)
                                lbx.depth = aj.m_Depth;
                            // Font type can change only on UILabelExt; the UILabel branch has no
                            // such step.
                            if (aj.m_bFontTypeChange)
                                lbx.ChangeFontType(aj.m_FontType);
                        }
                    }
                }
            }

        }
    }
}
