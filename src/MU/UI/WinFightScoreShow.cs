/*
 * Animates a fight-score gain. Each call clones the m_goMove template and counts the gain up digit
 * by digit inside that clone. If the main UI is visible and no other clone is flying, the clone is
 * then tweened to the fight-score slot on the player head anchor; otherwise it is dropped. m_Count
 * tracks live clones across calls and the window closes itself when it falls to zero, while
 * m_IsFlying lets only one clone fly at a time. StartShowScoreEffect must register each clone in
 * m_DicScore before SetFightScore reads it, and each finished or dropped clone raises
 * RingFightScoreAnimationEnd.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using UnityEngine;
using MU.Entity;
using MU.Manager;

namespace MU.UI
{
    /// <summary>
    /// 战力文本特效
    /// </summary>
    public class WinFightScoreShow:BaseWindow
    {
        /// <summary>
        /// Template cloned for every effect; the code looks up its children SpBG/UIGrid/SpFight and
        /// GoEffect by path and needs a TweenTransform on it.
        /// </summary>
        [SerializeField]
        private GameObject m_goMove;
        private User m_User
        {
            get { return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel; }
        }
        /// <summary>
        /// Digit sprites currently shown in each clone, keyed by the clone's instance ID;
        /// SetFightScore destroys and rebuilds the list on every count-up step.
        /// </summary>
        private Dictionary<int, List<GameObject>> m_DicScore = new Dictionary<int, List<GameObject>>();
        /// <summary>
        /// Clones not yet destroyed: incremented per call, decremented by DropClone or
        /// OnMoveAnimationFinish, and the window closes when it reaches zero.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Clones whose move tween is running; OnMoveAnimationFinish takes them from the front.
        /// </summary>
        private List<GameObject> listFlyingGameObject = new List<GameObject>();
        /// <summary>
        /// True while a clone is flying; a clone that finishes counting while this is set is
        /// dropped instead of flying.
        /// </summary>
        private bool m_IsFlying;
        /// <summary>
        /// Overwritten on every call, so the end event carries the old score of the most recent
        /// call, not of the clone that ended.
        /// </summary>
        private long m_OldValue;
        private int m_PanelDepth = 1;
        protected override void Awake()
        {
            base.Awake();
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                // Depth 999 puts this window above panels of lower depth; each clone gets its own
                // panel at depth 100.
                panel.depth = 999;
                panel.Refresh();
            }
        }
        /// <summary>
        /// 检测是否可以打开
        /// </summary>
        /// <returns></returns>
        public override bool F_CheckCanOpen()
        {
            return true;
        }
        /// <summary>
        /// 获取窗口类型
        /// </summary>
        /// <returns></returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinFightScoreShow;
        }
        /// <summary>
        /// 显示战力变化效果
        /// </summary>
        /// <param name="oldScore">开始数值</param>
        /// <param name="NewScore">结束数值</param>
        public void F_ShowFightScoreEffect(long oldScore, long NewScore)
        {
            GameObject goMoveBg = GameObject.Instantiate(m_goMove);
            if (goMoveBg != null)
            {
                UIPanel panel = goMoveBg.AddComponent<UIPanel>();
                if (panel != null)
                {
                    panel.depth = 100;
                    panel.Refresh();
                }
                m_Count++;
                goMoveBg.SetActive(true);
                goMoveBg.transform.parent = m_goMove.transform.parent;
                goMoveBg.transform.localPosition = Vector3.zero;
                goMoveBg.transform.localScale = Vector3.one;
                // GoEffect stays hidden during the count-up and is switched on only when the clone
                // starts flying.
                goMoveBg.transform.FindChild("GoEffect").gameObject.SetActive(false);
                m_OldValue = oldScore;
                // Only the difference is counted, e.g. 1200 to 1225 shows a zero sprite and then
                // counts up to 25.
                StartCoroutine(StartShowScoreEffect(goMoveBg, NewScore-oldScore));
            }
        }
        private IEnumerator StartShowScoreEffect(GameObject pGo,long pScore)
        {
            m_DicScore.Add(pGo.GetInstanceID(),new List<GameObject>());
            // The registration above must come first, since SetFightScore indexes m_DicScore
            // directly.
            SetFightScore(pGo, 0, pScore);
            long temp = 0;
            int index = 0;
            // Each frame adds 10^index and moves to the next digit once another 10^index would
            // pass the gain's low index+1 digits; for 25 this gives 1,2,3,4,5, then index 1 gives
            // 15 and the last step clamps to 25. A gain of zero or less skips the loop.
            while (temp < pScore)
            {
                if(temp+(long)Mathf.Pow(10,index)  > pScore%Mathf.Pow(10, index+1))
                {
                    index++;
                }
                temp = temp + (long)Mathf.Pow(10, index) < pScore ? temp + (long)Mathf.Pow(10, index):pScore;
                SetFightScore(pGo,temp, pScore);
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForSeconds(0.6f);
            BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            // Drops the clone when another is in flight, or when the main UI is inactive or faded
            // below 0.99 alpha.
            if (m_IsFlying || (win != null && (!win.gameObject.activeSelf || win.GetComponent<UIPanel>().alpha < 0.99f)))
            {
                DropClone(pGo);
                yield break;
            }
            Transform tranBG = pGo.transform.FindChild("SpBG");
            if (tranBG != null)
            {
                tranBG.gameObject.SetActive(false);
            }
            TweenTransform m_UITween = pGo.GetComponent<TweenTransform>();
            bool started = false;
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUI != null)
            {
                Transform tran = mainUI.F_GetAnchorTransform(EM_MainUIAnchorType.playerhead_pos);
                if (tran!=null)
                {
                    m_UITween.ResetToBeginning();
                    m_UITween.to = tran.FindChild("Userhead_ui/frame/FightScore");
                    m_UITween.enabled = true;
                    m_UITween.duration = 0.5f;
                    // When this 0.5 s tween ends, OnMoveAnimationFinish destroys the clone and
                    // clears m_IsFlying.
                    EventDelegate.Add(m_UITween.onFinished, OnMoveAnimationFinish);
                    pGo.transform.FindChild("GoEffect").gameObject.SetActive(true);
                    listFlyingGameObject.Add(pGo);
                    m_IsFlying = true;
                    started = true;
                }
            }
            // A missing main UI window or player head anchor also drops the clone rather than
            // flying it.
            if (!started)
            {
                DropClone(pGo);
                yield break;
            }
            UIGrid m_grid = pGo.transform.FindChild("SpBG/UIGrid").GetComponent<UIGrid>();
            // Shrinks the digits from 1 to 0.65 over the same 0.5 s as the move.
            TweenScale tweenScale =
                m_grid.gameObject.AddComponent<TweenScale>();
            if (tweenScale != null)
            {
                tweenScale.from = new Vector3(1f, 1f, 1f);
                tweenScale.to = new Vector3(0.65f, 0.65f, 0.65f);
                tweenScale.duration = 0.5f;
            }
            yield return null;
        }

        /// <summary>
        /// A clone that does not fly is destroyed; the end event is still raised.
        /// </summary>
        private void DropClone(GameObject pGo)
        {
            // The window closes only when this reaches exactly zero, and the end event is raised
            // either way.
            m_Count--;
            Destroy(pGo);
            if (m_Count==0)
            {
                OnClickCloseBtn();
            }
            EventMgr.GetInstance().RaiseEvent(EM_EventType.RingFightScoreAnimationEnd.ToString(), new object[] { m_OldValue });
        }

        /// <summary>
        /// Rebuilds the clone's digit sprites for curScore, padded to as many digits as maxScore
        /// has.
        /// </summary>
        private void SetFightScore(GameObject pGo, long curScore,long maxScore)
        {
            List<GameObject> listSprite = m_DicScore[pGo.GetInstanceID()];
            foreach (GameObject o  in listSprite)
            {
                GameObject.DestroyImmediate(o);
            }
            listSprite.Clear();
            UIGrid grid = pGo.transform.FindChild("SpBG/UIGrid").GetComponent<UIGrid>();
            // Zero or less shows one sprite named "30", the same name used for a 0 digit below.
            if (curScore <= 0)
            {
                GameObject obj = GameObject.Instantiate(grid.transform.FindChild("SpFight").gameObject);
                if (obj != null)
                {
                    listSprite.Add(obj);
                    obj.SetActive(true);
                    obj.transform.parent = grid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(0f, 0f, 0f);
                    obj.GetComponent<UISprite>().spriteName = "30";
                    grid.Reposition();
                }
                return;
            }
            // One sprite per digit of maxScore, units first, named 30 plus the matching digit of
            // curScore; for example curScore 5 with maxScore 25 gives "35" then "30".
            for (int i = 0; maxScore/Mathf.Pow(10, i)>=1; i++)
            {
                int number = 0;
                if (curScore / Mathf.Pow(10, i) % 10 >= 1)
                {
                    number = (int)(curScore/Mathf.Pow(10, i)%10);
                }
                GameObject obj = GameObject.Instantiate(grid.transform.FindChild("SpFight").gameObject);
                if (obj != null)
                {
                    listSprite.Add(obj);
                    obj.GetComponent<UISprite>().spriteName = (30+number).ToString();
                }
            }
            // Walks the list backwards so the highest digit gets x=10 and the units the largest x;
            // for 15 of 25, "31" goes to 10 and "35" to 20 before Reposition lays the grid out.
            for(int i=listSprite.Count-1;i>=0;i--)
            {
                listSprite[i].gameObject.SetActive(true);
                listSprite[i].transform.parent = grid.transform;
                listSprite[i].transform.localScale = Vector3.one;
                listSprite[i].transform.localPosition = new Vector3((listSprite.Count-i)*10, 0f, 0f);
            }
            grid.Reposition();

        }

        /// <summary>
        /// Removes the front clone, destroys it, raises the end event and closes at zero;
        /// m_IsFlying is cleared even when the list is empty.
        /// </summary>
        private void OnMoveAnimationFinish()
        {
            if (listFlyingGameObject.Count > 0)
            {
                GameObject go = listFlyingGameObject[0];
                m_Count--;
                m_DicScore.Remove(go.GetInstanceID());
                listFlyingGameObject.RemoveAt(0);
                GameObject.DestroyImmediate(go);
                EventMgr.GetInstance().RaiseEvent(EM_EventType.RingFightScoreAnimationEnd.ToString(), new object[] { m_OldValue });

                if (m_Count <= 0)
                {
                    OnClickCloseBtn();
                }
            }
            m_IsFlying = false;
        }
    }
}
