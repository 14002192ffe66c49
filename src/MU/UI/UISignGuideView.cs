/*
 * A finger-sign overlay that frames a target widget and points an arrow at one of its edges or
 * corners. F_RefreshGuide loads the gesture config, stores the target and does the first layout.
 * If the config asks for it, F_RefreshGuide also turns off auto-fight and stops the player moving.
 * Update repeats the layout every frame while both target and config are set, so the frame and
 * arrow follow the target as it moves or resizes. The overlay destroys itself when a HideUIGuide
 * event carries its own guide id.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Manager;
using MU.Data;
using MU.Scence.Battle;

namespace MU.UI
{
    /// <summary>
    /// 手势引导界面(手指引导)
    /// </summary>
	public class UISignGuideView : Core.MVC.View {
		
		/// <summary>
		/// Set only by F_RefreshGuide when a config is found; while it is 0, the hide event never
		/// matches.
		/// </summary>
		public int V_GuideId;
		
		[SerializeField]
		private GameObject m_goFrameEffect;
		[SerializeField]
		private GameObject m_Arrow;
		
		/// <summary>
		/// The widget being highlighted; Update does nothing until F_RefreshGuide sets it together
		/// with m_cfg.
		/// </summary>
		private GameObject m_goTarget;
		
		private CActiveGesture m_cfg;

        protected override void Awake()
        {
            base.Awake();

            EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.HideUIGuide.ToString(), OnEventHideUIGuide);
        }
		
		private void Start()
		{
			// GetComponentsInParent includes this object, so index 0 is this panel and index 1 is
			// the nearest ancestor panel.
			UIPanel[] parentPanel = GetComponentsInParent<UIPanel>(true);
			UIPanel panel = GetComponent<UIPanel>();
			if(null != panel)
			{
				// The overlay draws one depth above that ancestor panel; for example, an ancestor
				// at depth 20 gives 21. With no ancestor panel, the depth is fixed at 99.
				panel.depth = parentPanel.Length>1?parentPanel[1].depth + 1:99;
				panel.Refresh();
			}
		}

        private void OnEventHideUIGuide(params object[] args)
        {
            if (args.Length <= 0)
            {
                return;
            }

            // Only the overlay whose id matches the event destroys itself; other overlays ignore
            // the event.
            if (V_GuideId > 0 && (int)args[0] == V_GuideId)
            {
                Destroy(this.gameObject);
            }
        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.HideUIGuide.ToString(), OnEventHideUIGuide);
        }

        /// <summary>
        /// Repeats the layout from F_RefreshGuide each frame, using the stored target, so the frame
        /// and arrow follow the target's size and position.
        /// </summary>
        private void Update()
        {
            if (m_goTarget != null && m_cfg != null)
            {
                UIWidget goWidget = m_goTarget.GetComponent<UIWidget>();

                if (goWidget != null)
                {
                    // Every sprite under the frame effect is resized to the target widget's size,
                    // so the frame matches the widget.
                    UISprite[] sprites = m_goFrameEffect.GetComponentsInChildren<UISprite>();

                    if (sprites.Length > 0)
                    {
                        for (int i = 0; i < sprites.Length; i++)
                        {
                            sprites[i].width = goWidget.width;
                            sprites[i].height = goWidget.height;
                        }
                    }

                    m_goFrameEffect.transform.position = m_goTarget.transform.position;

                    // The starting offset is half the width to the left, so any q_arrow_position
                    // outside 1 to 8 places the arrow the same way as case 7.
                    Vector3 vec = Vector3.left * goWidget.width / 2f;
                    // Positions 1 to 8 go clockwise from the top edge: 1 is top, 2 top-right, 3
                    // right, 4 bottom-right, 5 bottom, 6 bottom-left, 7 left and 8 top-left. Each
                    // offset is half the widget's width and/or height.
                    switch (m_cfg.q_arrow_position)
                    {
                        case 1:
                            vec = Vector3.up * goWidget.height / 2f;
                            break;
                        case 2:
                            vec = Vector3.up * goWidget.height / 2f + Vector3.right * goWidget.width / 2f;
                            break;
                        case 3:
                            vec = Vector3.right * goWidget.width / 2f;
                            break;
                        case 4:
                            vec = Vector3.right * goWidget.width / 2f + Vector3.down * goWidget.height / 2f;
                            break;
                        case 5:
                            vec = Vector3.down * goWidget.height / 2f;
                            break;
                        case 6:
                            vec = Vector3.down * goWidget.height / 2f + Vector3.left * goWidget.width / 2f;
                            break;
                        case 7:
                            vec = Vector3.left * goWidget.width / 2f;
                            break;
                        case 8:
                            vec = Vector3.left * goWidget.width / 2f + Vector3.up * goWidget.height / 2f;
                            break;
                        default:
                            break;
                    }

                    // The arrow is first placed on the target in world space, then the offset is
                    // added in local space. For example, a 200-wide widget with position 3 moves
                    // the arrow 100 local units to the right.
                    m_Arrow.transform.position = m_goTarget.transform.position;
                    m_Arrow.transform.localPosition += vec;

                    // The angle is 45 degrees per step away from position 7. For example, 7 gives
                    // 0, 5 gives 90, 3 gives 180 and 1 gives 270.
                    m_Arrow.transform.localEulerAngles = new Vector3(0, 0, (45 * (7 - m_cfg.q_arrow_position)));
                }
            }
        }
		
		/// <summary>
		/// Does nothing when pId has no gesture config, which leaves any earlier id, target and
		/// layout unchanged.
		/// </summary>
		public void F_RefreshGuide(GameObject pTarget, int pId)
		{
            m_cfg = DBMgr.GetInstance().V_GuideConfigDB.F_GetGestureInfo(pId);
			if(m_cfg != null)
			{
                V_GuideId = pId;
                m_goTarget = pTarget;

                // A null target still stores the id and config but skips the layout; Update also
                // stays idle while the target is null.
                if (pTarget != null)
                {
                    UIWidget goWidget = pTarget.GetComponent<UIWidget>();

                    if (goWidget != null)
                    {
                        UISprite[] sprites = m_goFrameEffect.GetComponentsInChildren<UISprite>();

                        if (sprites.Length > 0)
                        {
                            for (int i = 0; i < sprites.Length; i++)
                            {
                                sprites[i].width = goWidget.width;
                                sprites[i].height = goWidget.height;
                            }
                        }

                        m_goFrameEffect.transform.position = pTarget.transform.position;

                        Vector3 vec = Vector3.left * goWidget.width / 2f;
                        switch (m_cfg.q_arrow_position)
                        {
                            case 1:
                                vec = Vector3.up * goWidget.height / 2f;
                                break;
                            case 2:
                                vec = Vector3.up * goWidget.height / 2f + Vector3.right * goWidget.width / 2f;
                                break;
                            case 3:
                                vec = Vector3.right * goWidget.width / 2f;
                                break;
                            case 4:
                                vec = Vector3.right * goWidget.width / 2f + Vector3.down * goWidget.height / 2f;
                                break;
                            case 5:
                                vec = Vector3.down * goWidget.height / 2f;
                                break;
                            case 6:
                                vec = Vector3.down * goWidget.height / 2f + Vector3.left * goWidget.width / 2f;
                                break;
                            case 7:
                                vec = Vector3.left * goWidget.width / 2f;
                                break;
                            case 8:
                                vec = Vector3.left * goWidget.width / 2f + Vector3.up * goWidget.height / 2f;
                                break;
                        }

                        m_Arrow.transform.position = pTarget.transform.position;
                        m_Arrow.transform.localPosition += vec;

                        m_Arrow.transform.localEulerAngles = new Vector3(0, 0, (45 * (7 - m_cfg.q_arrow_position)));
                    }
                }

				// q_action_interrupt > 0 makes the guide take control away from the player by
				// turning off auto-fight and stopping the current path movement.
				if(m_cfg.q_action_interrupt>0)
				{
                    if (MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
                    {
                        MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                    }

					//打断寻路
					BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();
				}
			}
		}
	}
}
