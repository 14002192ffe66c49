/*
 * Shows one entry of the battle user model's buff list: its name, filled-in description, icon,
 * stack count and a per-second countdown. F_InitBuffInfo only stores the index and raises a change
 * flag. The next Update that finds the index within the list reloads every field from the buff
 * item. After that, each frame adds up frame time and lowers a local copy of the remaining
 * seconds.
 */
using Core.MVC;
using MU.Common;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

public class BuffDescInfo : View
{
    [SerializeField]
    private UISprite ImgBuffIcon;
    [SerializeField]
    private UILabel BuffName;
    [SerializeField]
    private UILabel BuffTime;
    [SerializeField]
    private UILabel BuffDesc;
    [SerializeField]
    private UILabel BuffNum;

    private int m_LeftTime = 0;
    private bool m_IsChange = false;
    /// <summary>
    /// A value of -1 means no buff is chosen, so Update does nothing until F_InitBuffInfo gives a
    /// valid index.
    /// </summary>
    private int m_BuffIndex = -1;
    private CBuffItem m_ShowInfo;
    private float m_delayTime = 0.0f;

    public void F_InitBuffInfo(int pIndex)
    {
        m_BuffIndex = pIndex;
        m_IsChange = true;
    }

    private void Update()
    {
        // The index is checked against the list's current count every frame; if the list shrinks
        // below it, updates stop and the last text stays on screen.
        if (m_BuffIndex >= 0 && m_BuffIndex < BattleMgr.GetInstance().V_UserModel.V_BuffList.Count)
        {
            if (m_IsChange)
            {
                m_ShowInfo = BattleMgr.GetInstance().V_UserModel.V_BuffList[m_BuffIndex];
                BuffName.text = m_ShowInfo.V_BuffInfo.q_buff_name;
                // Value, percent and the second value fill the template's {0}, {1} and {2} slots
                // in that order.
                BuffDesc.text = string.Format(m_ShowInfo.V_BuffInfo.q_buff_describe, m_ShowInfo.V_Value, m_ShowInfo.V_Percent,m_ShowInfo.V_Value2);
                // Turns the two-character backslash-n sequence in the text into a real line break.
                BuffDesc.text = BuffDesc.text.Replace(@"\n", "\n"); 
                string atl = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffIcon, m_ShowInfo.V_IconName);

                AtlasHelper.GetInstance().F_ChangeImageAtlas(ImgBuffIcon, atl, false);

                m_LeftTime = m_ShowInfo.V_RemainTime;

                // A single stack shows no number; only counts above 1 are written.
                if (m_ShowInfo.V_OverLay > 1)
                {
                    BuffNum.text = m_ShowInfo.V_OverLay.ToString();
                }
                else
                {
                    BuffNum.text = string.Empty;
                }

                m_IsChange = false;
            }

            // Whether the timer shows depends on the item's own remaining time, but the number
            // shown is the local copy taken at load.
            if (m_ShowInfo.V_RemainTime > 0)
            {
                BuffTime.enabled = true; 
                BuffTime.text = Util.RoudTiemTextForSecs(m_LeftTime);
                m_delayTime += Time.deltaTime;
                if (m_delayTime >= 1.0f)
                {
                    // Subtracting one second keeps the extra time; 1.03 accumulated leaves 0.03
                    // for the next tick.
                    m_delayTime--;
                    m_LeftTime--;
                    if (m_LeftTime < 0)
                    {
                        m_LeftTime = 0;
                    }
                }

            }
            else
            {
                BuffTime.enabled = false;
            }
        }
    }

}
