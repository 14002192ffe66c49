/*
 * Shows one neutral map entry as an icon and switches its selected look. F_Refresh copies the
 * config's icon name onto the sprite. F_SetSelect either shows the mark at full size, at the
 * origin and fully opaque, or hides it, shrinks the widget to 80%, moves it 12 units left and
 * fades it to 60% alpha.
 */
using UnityEngine;
using MU.Data;
using MU.Data.Config;

using MU.Scence.Battle;
using MU;

namespace MU
{
    namespace UI
    {
        namespace Boss
        {
            public class NeutralMapItemView : BaseMonoBehaviour
            {
                [SerializeField]
                UISprite                m_Icon;

                [SerializeField]
                GameObject              m_SelectMark;

                [SerializeField]
                UIWidget                m_Widget;

                public void F_Refresh(CNeutralMap cfg)
                {
                    m_Icon.spriteName = cfg.q_icon;
                }

                public void F_SetSelect(bool select)
                {
                    m_SelectMark.SetActive(select);
                    // Both branches set scale, position and alpha, so any call sequence ends in
                    // one of two fixed states and keeps nothing from the previous call.
                    if (select)
                    {
                        m_Widget.transform.localScale = Vector3.one;
                        m_Widget.transform.localPosition = Vector3.zero;
                        m_Widget.alpha = 1;
                    }
                    else
                    {
                        m_Widget.alpha = 0.6f;
                        m_Widget.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        m_Widget.transform.localPosition = new Vector3(-12, 0, 0);
                    }
                }
            }
        }
    }
}
