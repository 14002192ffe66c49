/*
 * Animates one lottery result cell. F_BeginTween scales the cell from 2.5 down to 1 over 0.21 s
 * and calls the given callback when done. F_OnEnd shows a short burst effect, and 0.3 s later
 * DelayHideEff replaces it with a lasting effect chosen by rune quality. F_EndTween undoes all of
 * this so the cell can be played again: it fades the frame, stops the tween, cancels the pending
 * swap and hides every effect. F_Refresh and F_RefreshByItemId set the icon from a rune model id,
 * and a click opens RuneTips.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Common;

namespace MU.UI.rune
{
    public class RuneLotteryResultItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UIWidget m_Frame;
        [SerializeField]
        private GameObject m_EffObj;
        [SerializeField]
        private TweenScale m_Tween;
        [SerializeField]
        private GameObject m_Eff3;
        [SerializeField]
        private GameObject m_Eff4;
        [SerializeField]
        private GameObject m_Eff5;
        private MU.Data.Config.CRune m_Cfg;

        /// <summary>
        /// Starting scale for every play; the tween always ends at Vector3.one.
        /// </summary>
        private Vector3 m_StartScale = new Vector3(2.5f, 2.5f, 1f);

        private void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName)) { return; }
            string fullPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(MU.Define.EM_ResPathStyle.RuneItem, pIconName);
            MU.Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, fullPath, true, pIconName, null);
        }

        /// <summary>
        /// Runs through Invoke by name, so renaming it also breaks the CancelInvoke in F_EndTween.
        /// </summary>
        private void DelayHideEff()
        {
            m_EffObj.SetActive(false);
            if (m_Cfg == null) { return; }
            // Swallow-type runes get no quality effect.
            if (m_Cfg.q_rune_type == (int)MU.Define.EM_Rune_Type.SwallowName)
            {
                return;
            }
            if (!this.gameObject.activeSelf)
            {
                return;
            }
            // Quality 3 and 4 each have their own effect, 5 and 6 share m_Eff5, and any other
            // quality shows none.
            Dictionary<int, GameObject> dic = new Dictionary<int, GameObject>()
            {
                {3,m_Eff3},
                {4,m_Eff4},
                {5,m_Eff5},
                {6,m_Eff5},
            };
            if (dic.ContainsKey(m_Cfg.q_quality) && dic[m_Cfg.q_quality] != null)
            {
                GameObject go = dic[m_Cfg.q_quality];
                go.SetActive(true);
            }
        }

        private void PlayEff()
        {
            // While the burst is active, a second call does nothing, so DelayHideEff is never
            // scheduled twice.
            if (!m_EffObj.activeSelf)
            {
                m_EffObj.SetActive(true);
                Invoke("DelayHideEff", 0.3f); 
            }
        }

        public void F_Refresh(int modelId)
        {
            m_Cfg = MU.Manager.DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(modelId);
            if (m_Cfg != null)
            {
                SetIcon(m_Cfg.q_resourse);
            }
        }
        public void F_RefreshByItemId(int modelId)
        {
            MU.Data.Config.CItem itemCfg = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(modelId, (int)MU.Define.EM_ObjComponentType.Item);
            if (itemCfg != null)
            {
                // The item config's q_value is parsed as the rune model id; a non-integer value
                // throws.
                F_Refresh(int.Parse(itemCfg.q_value));
            }
        }
        
        public void F_SetCanLottery(bool val)
        {
            if (val)
            {
                m_Icon.color = Color.white;
            }
            else
            {
                m_Icon.color = Color.black;
            }
        }
        
        public void F_SetShow(bool show)
        {
            this.gameObject.SetActive(show);
        }

        public bool F_GetShow()
        {
            return this.gameObject.activeSelf;
        }

        public void F_BeginTween(EventDelegate.Callback ev)
        {
            // The first call adds a TweenScale to this object; later calls reuse it.
            if (m_Tween == null)
            {
                // The frame is made fully visible again because F_EndTween leaves it at alpha
                // 0.01.
                m_Frame.alpha = 1f;
                m_Tween = this.gameObject.AddComponent<TweenScale>();
                m_Tween.from = m_StartScale;
                m_Tween.to = Vector3.one;
                m_Tween.duration = 0.21f;
                m_Tween.SetOnFinished(ev);
                m_Tween.PlayForward();
            }
            else
            {
                m_Frame.alpha = 1f;
                m_Tween.enabled = true;
                m_Tween.SetOnFinished(ev);
                // ResetToBeginning runs before from is set again, so each replay starts at the 2.5
                // scale.
                m_Tween.ResetToBeginning();
                m_Tween.from = m_StartScale;
                m_Tween.PlayForward();
            }
        }

        public void F_EndTween()
        {
            if (m_Tween != null)
            {
                // Alpha 0.01 keeps the frame nearly invisible until the next F_BeginTween restores
                // 1.
                m_Frame.alpha = 0.01f;
                m_Tween.enabled = false;
            }
            CancelInvoke("DelayHideEff");
            m_EffObj.SetActive(false);
            if (m_Eff3 != null)
            {
                m_Eff3.SetActive(false);
            }
            if (m_Eff4 != null)
            {
                m_Eff4.SetActive(false);
            }
            if (m_Eff5 != null)
            {
                m_Eff5.SetActive(false);
            }
        }

        public void F_OnEnd()
        {
            PlayEff();
            // Disabling the tween keeps it from changing the scale any further.
            m_Tween.enabled = false;
        }

        private void OnClick()
        {
            if (m_Cfg != null)
            {
                if (UtilItem.ShowCompaItemTip(m_Cfg.q_id))
                {
                    return;
                }
            }

            Vector3 pos = UICamera.lastWorldPosition;
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.RuneTips, true, v =>
            {
                RuneTips tips = v as RuneTips;
                if (m_Cfg != null)
                {
                    tips.F_Refreh(m_Cfg);
                    tips.F_SetFramePos(pos);
                }
            });
        }
    }
}
