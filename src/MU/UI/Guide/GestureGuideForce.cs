/*
 * Holds the player until a particular UI button is pressed, in one of two modes. In gesture mode,
 * F_SetGuideInfo(guideId, gestureId) runs GetButtonDown, which finds the button by name or by
 * raycasting at m_AreaObj's screen position and retries each frame; it then hooks FinishToDo to
 * report the gesture and destroy this object. In story mode, the Action overload freezes time, and
 * Update re-raycasts every 0.2 real seconds to hook StoryEnd, which restores time and runs the
 * action once. OnDestroy restores the time scale and unhooks handlers in either mode.
 */
using System.Collections;
using System.Collections.Generic;
using MU.Data;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Plot;
using UnityEngine;
using Core.Panel;


namespace MU.UI.Guide
{
    public class GestureGuideForce : GestureGuideBase
    {
        #region Field

        [SerializeField]
        private string m_btnName;

        [SerializeField]
        private UIWidget m_AreaObj;
        UIButton m_BtnObj;

        /// <summary>
        /// Callback for story mode; it is cleared after it runs, so StoryEnd does its work only
        /// once.
        /// </summary>
        private System.Action m_storyAction;
        /// <summary>
        /// Buttons that already carry the StoryEnd handler, so the repeated polling never adds it
        /// twice; RemoveStoryEnd unhooks every entry.
        /// </summary>
        List<GameObject> m_hasGetList = new List<GameObject>();
        /// <summary>
        /// Last realtimeSinceStartup reading. Update measures its delta in real time because
        /// Time.deltaTime stops while timeScale is 0.
        /// </summary>
        float m_time;
        /// <summary>
        /// Real seconds since the last story-mode poll; it is reset to 0 once it passes 0.2.
        /// </summary>
        float m_runTime;
        bool m_addPressEnd;
        bool m_startStory;
        #endregion

        #region Method
        protected override void Awake()
        {
            base.Awake();
            // Seeds the clock so that the first Update delta counts from Awake.
            m_time = Time.realtimeSinceStartup;
        }

        void Start()
        {
            // Registers this object in BattleMgr's clean list, then turns off PlotMainUI auto
            // modes if that window is open.
            BattleMgr.GetInstance().F_AddCleanObj(gameObject);
            IWindowBase wnd = UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI);
            PlotMainUI plotUI = wnd as PlotMainUI;
            if (plotUI != null)
            {
                plotUI.F_CloseAllAuto();
            }
        }

        public override void F_SetGuideInfo(int guideId, int gestureId)
        {
            m_GuideId = guideId;
            m_GestureId = gestureId;
            m_startStory = false;
            StartCoroutine(GetButtonDown());
        }

        public void F_SetGuideInfo(System.Action act, bool bAddPressEnd = false)
        {
            // Pauses scaled game time until StoryEnd or OnDestroy sets it back to 1.
            Time.timeScale = 0;
            m_runTime = 0;
            m_addPressEnd = bAddPressEnd;
            m_startStory = true;
            // Polls once right away; Update repeats the poll while m_startStory stays true.
            GetStoryButtonDown(act);
        }

        public void F_AddPressEnd()
        {

        }

        /// <summary>
        /// Reports the gesture through the base class, then destroys this object, which triggers
        /// the OnDestroy cleanup.
        /// </summary>
        protected override void FinishToDo()
        {
            base.FinishToDo();
            GameObject.Destroy(this.gameObject);
        }

        void GetStoryButtonDown(System.Action act)
        {
            m_storyAction = act;
            // With no UI camera this poll does nothing, and the next Update poll tries again.
            if (UICamera.mainCamera == null)
            {
                return;
            }
           
            Vector3 tr = UICamera.mainCamera.WorldToScreenPoint(m_AreaObj.transform.position);
            GameObject hitObj = GetGamObjectByPos(tr);
            if (hitObj != null)
            {
                m_BtnObj = hitObj.GetComponent<UIButton>();
                // m_BtnObj is replaced by each button that is hit, but StoryEnd is attached only
                // the first time a given object is seen.
                if(m_BtnObj != null && !m_hasGetList.Contains(hitObj))
                {
                    UIEventListener listener = m_BtnObj.gameObject.GetComponent<UIEventListener>();
                    if (listener == null)
                    {
                        listener = m_BtnObj.gameObject.AddComponent<UIEventListener>();
                    }
                    EventDelegate.Add(m_BtnObj.onClick, StoryEnd);
                    m_hasGetList.Add(hitObj);
                    // With bAddPressEnd set, the story also ends on press-down, before the click
                    // completes.
                    if(m_addPressEnd)
                    {
                        listener.onPress += delegate (GameObject o, bool isPress) {
                            if (isPress)
                            {
                                StoryEnd();
                            }
                        };
                    }

                }
            }
        }

        void Update()
        {
            float curTime = Time.realtimeSinceStartup;
            float dt = curTime - m_time;

            m_time = curTime;

            m_runTime += dt;
            // At 60 fps each frame adds about 0.0167 s, so the poll runs about every 13th frame.
            if (m_startStory && m_runTime > 0.2f)
            {
                m_runTime = 0;
                GetStoryButtonDown(m_storyAction);
            }
        }

        void StoryEnd()
        {
            Time.timeScale = 1;
            // Only the first call with a pending action runs it, unhooks the handlers and destroys
            // this object; later calls only reset the time scale.
            if (m_storyAction != null)
            {
                m_storyAction();
                m_storyAction = null;

                RemoveStoryEnd();
                Destroy(this.gameObject);
            }
        }
        
        void RemoveStoryEnd()
        {
            // Null entries are skipped because buttons in the list may already be destroyed.
            for (int i = 0; i < m_hasGetList.Count; i++)
            {
                if (m_hasGetList[i] != null)
                {
                    UIButton button = m_hasGetList[i].GetComponent<UIButton>();
                    if (button != null)
                    {
                        EventDelegate.Remove(button.onClick, StoryEnd);
                    }
                }
            }
            m_hasGetList.Clear();
        }

        protected void OnDestroy()
        {
            // Restores time even when the object is destroyed without StoryEnd running.
            Time.timeScale = 1;
            m_storyAction = null;
            RemoveStoryEnd();
            if(m_BtnObj != null)
            {
                IWindowBase wnd = UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI);
                PlotMainUI plotUI = wnd as PlotMainUI;
                if (plotUI != null)
                {
                    plotUI.F_CloseAllAuto();
                }
                // The FinishToDo handler is removed here; StoryEnd handlers are removed above.
                EventDelegate.Remove(m_BtnObj.onClick, FinishToDo);
            }
        }

        IEnumerator GetButtonDown()
        {
            // The name lookup runs only while no button is known and a name is set; on success it
            // hooks FinishToDo and ends the coroutine.
            if (m_BtnObj == null && !string.IsNullOrEmpty(m_btnName))
            {
                Transform btn = UIManager.GetInstance().F_FindObjByName(m_btnName);
                if (btn != null)
                {
                    m_BtnObj = btn.GetComponent<UIButton>();
                    if (m_BtnObj != null)
                    {
                        
                        UIEventListener listener = m_BtnObj.gameObject.GetComponent<UIEventListener>();
                        if(listener == null)
                        {
                            m_BtnObj.gameObject.AddComponent<UIEventListener>();
                        }
                        
                        EventDelegate.Add(m_BtnObj.onClick, FinishToDo);
                        yield break;
                    }
                }
            }

            // Falls back to the UI object under m_AreaObj; when a name is set, the hit object must
            // have exactly that name.
            Vector3 tr = UICamera.mainCamera.WorldToScreenPoint(m_AreaObj.transform.position);
            GameObject hitObj = GetGamObjectByPos(tr);

            if (hitObj != null)
            {
                Debuger.Log("hitobj name:" + hitObj.name);
                Debuger.Log("screenPoint:" + tr);
                if (string.IsNullOrEmpty(m_btnName) || hitObj.name == m_btnName)
                {
                    m_BtnObj = hitObj.GetComponent<UIButton>();
                    if (m_BtnObj != null)
                    {

                        UIEventListener listener = m_BtnObj.gameObject.GetComponent<UIEventListener>();
                        if (listener == null)
                        {
                            m_BtnObj.gameObject.AddComponent<UIEventListener>();
                        }

                        EventDelegate.Add(m_BtnObj.onClick, FinishToDo);
                    }
                }
            }
            // If nothing was found, it waits for the end of the frame and starts a fresh
            // coroutine, so the search repeats every frame until a button is hooked.
            if (m_BtnObj == null)
            {
                yield return new WaitForEndOfFrame();
                StartCoroutine(GetButtonDown());
            }
        }

        GameObject GetGamObjectByPos(Vector3 pos)
        {
            // Raycasts from the given screen point with NGUI's UICamera and returns the hit
            // object, or null after logging an error.
            UICamera.Raycast(pos);
            GameObject hitObj = UICamera.GetRayHitObject();

            if (hitObj == null)
            {
                Debuger.LogError("没有找到下层物体");
            }
            return hitObj;
        }
        #endregion
    }
}
