/*
 * Shows the artifact slots and a filtered, scrollable bag of artifacts, all read from the model
 * held by NewArtifactMgr. Start marks the panel open, binds three model events, wires the filter
 * buttons, creates one bag cell per maximum bag slot, draws everything, then requests artifact
 * info over the network. Three filter fields (jieshu, peiyang, buwei) feed GetShowListByCondition.
 * Each filter button click parses its value from the clicked button's GameObject name, stores it,
 * resets the scroll view and rebuilds the bag. OnDestroy unbinds the same three handlers and
 * clears the static open flag.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Scence.Battle;
using MU.Define;
using MU.Property;
using MU.Common;
using static Core.MVC.Notifier;
using System;
using MU.UI.Base;

namespace MU.UI.NewArtifact
{
    public class PanelArtifact : Core.Panel.BaseTabPanel
    {
        /// <summary>
        /// Set to true in Start and back to false in OnDestroy, so other code can test whether this
        /// panel currently exists.
        /// </summary>
        public static bool V_IsOPen = false;

        [SerializeField]
        private List<NewArtifactItem> m_artifactList = new List<NewArtifactItem>();

        //背包神器列表
        [SerializeField]
        private MU.UI.Base.ScrollItemList m_artifactBagList;

        //界数列表
        [SerializeField]
        private GameObject m_jieshuListObj;
        [SerializeField]
        private UIToggle m_jieshuTog;
        [SerializeField]
        private UILabel m_jieshuLabel;
        /// <summary>
        /// Not serialized: these buttons are made at runtime by F_JueShuToggleHandler, then reused
        /// or trimmed each time that list is rebuilt.
        /// </summary>
        private List<UIButton> m_jueshuBtnList = new List<UIButton>();

        //培养列表
        [SerializeField]
        private GameObject m_peiyangListObj;
        [SerializeField]
        private UIToggle m_peiyangTog;
        [SerializeField]
        private UILabel m_peiyangLabel;
        [SerializeField]
        private List<UIButton> m_peiyangBtnList = new List<UIButton>();

        //部位列表
        [SerializeField]
        private GameObject m_buweiListObj;
        [SerializeField]
        private UIToggle m_buweiTog;
        [SerializeField]
        private UILabel m_buweiLabel;
        [SerializeField]
        private List<UIButton> m_buweiBtnList = new List<UIButton>();

        [SerializeField]
        private GameObject m_jieshuItemObj;

        [SerializeField]
        private UIGrid m_jieshuG;
        [SerializeField]
        private UISprite m_gridBg;

        [SerializeField]
        private UIButton m_GoToDugenBtn;


        /// <summary>
        /// Filtered result of the last F_UpdatePackView. It stays null until the first refresh, and
        /// onInititem reads it by cell index.
        /// </summary>
        private List<CEquipItem> itemInBagList;
        /// <summary>
        /// Item count from the previous refresh, so that cells beyond a shorter new list are still
        /// reset. For example, with 10 items before and 3 now, cells 0 to 9 are reset.
        /// </summary>
        private int lastBagNum = 0;


        private int jieshu = 0;
        /// <summary>
        /// Starts at -1, the same value OnPeiYangBtnClick sets for button 0.
        /// </summary>
        private int peiyang = -1;
        private int buwei = 0;

        void Start()
        {
            V_IsOPen = true;
            NewArtifactMgr.GetInstance().V_Model.F_ShowRedTip();
            Init(NewArtifactMgr.GetInstance().V_Model);
            F_InitEvent();

            m_artifactBagList.F_SetItemLoadCallBack(onInititem);

            for (int i = 0; i < m_peiyangBtnList.Count; i++) {
                EventDelegate.Add(m_peiyangBtnList[i].onClick, OnPeiYangBtnClick);
            }

            for (int i = 0; i < m_buweiBtnList.Count; i++) {
                EventDelegate.Add(m_buweiBtnList[i].onClick, OnBuWeiBtnClick);
            }

            // Cells are created once, up to the maximum bag size, and are refilled rather than
            // recreated. Cells past the filtered list are shown empty.
            for (int i = 0; i < NewArtifactMgr.GetInstance().V_Model.F_GetMaxArtifactBagNum(); i++)
            {
                m_artifactBagList.F_AddItem();
            }
            
            // Draws from data the model already holds before the request below is sent.
            F_UpdateView();
            NewArtifactMgr.GetInstance().V_NetLogic.ReqFetishInfoMessage(); 


            EventDelegate.Add(m_GoToDugenBtn.onClick, GoToBtnHandler);

        }

        void GoToBtnHandler() {
            MU.Common.Util.F_FastToOtherPanel(313.ToString());
        }

        /// <summary>
        /// Fill callback for one bag cell. A null list or an index past its end gives the cell null
        /// data, which leaves the slot empty.
        /// </summary>
        private void onInititem(GameObject obj, int index) {
            NewArtifactBagItem item = obj.GetComponent<NewArtifactBagItem>();
            if (item != null) {
                if (itemInBagList != null && itemInBagList.Count > index) {
                    item.F_SetData(itemInBagList[index]);
                }
                else {
                    item.F_SetData(null);
                }
            }
        }

        private void F_InitEvent()
        {
            BindModel(EM_ArtifactEvent.UpdateArtifactBagInfo, F_UpdatePackView);
            BindModel(EM_ArtifactEvent.UpdateArtifactEmbledInfo, F_UpdateEmbled);
            BindModel(EM_ArtifactEvent.UpdateArtifactOpenLockInfo, F_UpdateLockInfo);
        }

        private void F_UpdatePackView(params object[] arg1) {
            // The last two conditions are always passed as -1 here.
            itemInBagList = NewArtifactMgr.GetInstance().V_Model.GetShowListByCondition(jieshu, peiyang, buwei, -1, -1);
            if (itemInBagList != null)
            {
                // Loops to the larger of the old and new counts, so cells that held items and are
                // now out of range are cleared too.
                for (int i = 0; i < (lastBagNum > itemInBagList.Count ? lastBagNum : itemInBagList.Count); i++) {
                    m_artifactBagList.F_ResetItem(i);
                }

                m_artifactBagList.F_UpdateItemList();
                lastBagNum = itemInBagList.Count;
            }
        }

        private void F_UpdateLockInfo(params object[] arg1)
        {
            List<int> unlockInfo = NewArtifactMgr.GetInstance().V_Model.unlockFetishs;
            // Entry i controls m_artifactList[i]. A value of 1 unlocks the slot, and any other
            // value locks it.
            for (int i = 0; i < unlockInfo.Count; i++)
            {
                if (unlockInfo[i] == 1)
                {
                    m_artifactList[i].F_SetLock(false);
                }
                else
                {
                    m_artifactList[i].F_SetLock(true);
                }
            }
        }

        private void F_UpdateEmbled(params object[] arg1)
        {
            for (int i = 0; i < m_artifactList.Count; i++)
            {
                // Kinds are 1-based, so slot 0 shows kind 1.
                m_artifactList[i].F_SetData(NewArtifactMgr.GetInstance().V_Model.GetHasEmbedInfoByKind(i + 1));
            }
        }

        private void F_UpdateView()
        {
            // The params parameter lets these methods serve as event handlers and also be called
            // here with no arguments.
            F_UpdatePackView();
            F_UpdateLockInfo();
            F_UpdateEmbled();
        }

        protected override void OnDestroy()
        {
            // These must match the three bindings made in F_InitEvent.
            UnBindModel(EM_ArtifactEvent.UpdateArtifactBagInfo, F_UpdatePackView);
            UnBindModel(EM_ArtifactEvent.UpdateArtifactEmbledInfo, F_UpdateEmbled);
            UnBindModel(EM_ArtifactEvent.UpdateArtifactOpenLockInfo, F_UpdateLockInfo);
            V_IsOPen = false;
            // Pairs with the F_ShowRedTip call made in Start.
            NewArtifactMgr.GetInstance().V_Model.F_RewmoveNewTip();
        }

        void OnDisable() {
        
        }

        public void F_ShowTipHandler() {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinArtifactStateTips, true);
        }

        void OnEnable() {
            // While this tab is shown inside the bag window, that window's pack, clear-up button
            // and gold info are hidden. Nothing is hidden if the bag window is absent.
            WinBag winBag = (WinBag)Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag);
            if(winBag != null)
            {
                winBag.F_ShowBagPack(false);
                winBag.F_ShowClearUpBtn(false);
                winBag.F_SetGoldInfoShow(false);
            }
        }

        /// <summary>
        /// Rebuilds the dropdown from GetShowJieshuList each time it is toggled. Existing buttons
        /// are reused, missing ones are cloned from m_jieshuItemObj, and surplus ones are
        /// destroyed. Each button's name holds its value so that OnJieShuBtnClick can parse it
        /// back.
        /// </summary>
        public void F_JueShuToggleHandler(bool val) {
            m_jieshuListObj.SetActive(val);

            List<int> list = NewArtifactMgr.GetInstance().V_Model.GetShowJieshuList();
            GameObject obj = null;
            for (int i = 0; i < list.Count; i++) {
                if (m_jueshuBtnList.Count > i) {
                    obj = m_jueshuBtnList[i].gameObject;
                    obj.SetActive(true);
                    obj.name = list[i].ToString();
                    if (list[i] == 0) {
                        obj.GetComponentInChildren<UILabel>().text = Localization.Get("Artifact_Peiyang_JieShu0");
                    }
                    else {
                        obj.GetComponentInChildren<UILabel>().text = Localization.Get("Artifact_Peiyang_JieShu" + list[i]);
                    }
                }
                else {
                    // The clone goes under the template's parent with its scale reset to one. Only
                    // new clones get the click handler, because reused buttons received it when
                    // they were created.
                    obj = GameObject.Instantiate(m_jieshuItemObj);
                    obj.SetActive(true);
                    obj.name = list[i].ToString();
                    obj.transform.parent = m_jieshuItemObj.transform.parent;
                    obj.transform.localScale = Vector3.one;
                    if (list[i] == 0) {
                        obj.GetComponentInChildren<UILabel>().text = Localization.Get("Artifact_Peiyang_JieShu0");
                    }
                    else {
                        obj.GetComponentInChildren<UILabel>().text = Localization.Get("Artifact_Peiyang_JieShu" + list[i]);
                    }
                    EventDelegate.Add(obj.GetComponent<UIButton>().onClick, OnJieShuBtnClick);
                    m_jueshuBtnList.Add(obj.GetComponent<UIButton>());
                }
            }

            if (m_jueshuBtnList.Count > list.Count) {
                // Walks backwards so that RemoveAt does not shift entries that are still to be
                // visited.
                for (int i = m_jueshuBtnList.Count - 1; i >= list.Count; i--) {
                    GameObject.DestroyObject(m_jueshuBtnList[i].gameObject);
                    m_jueshuBtnList.RemoveAt(i);
                }
            }

            // At most 4 rows set the grid position and background size. With 2 entries, y is -24 +
            // 62 = 38 and the height is 134. With 6 entries, offset caps at 4, giving y = 162 and
            // height 258.
            int offset = list.Count;
            if (list.Count > 4) {
                offset = 4;
            }
            m_jieshuG.transform.localPosition = new Vector3(m_jieshuG.transform.localPosition.x, -24 + (offset - 1) * 62, m_jieshuG.transform.localPosition.z);
            m_gridBg.height = 10 + offset * 62;
            m_jieshuG.Reposition();
        }

        void OnJieShuBtnClick() {
            // The dropdown closes first, even when no current button is found.
            m_jieshuTog.value = false;
            if (UIButton.current == null)
            {
                return;
            }
            // The name was set to the value in F_JueShuToggleHandler. int.Parse throws if a name
            // is not an integer.
            int value = int.Parse(UIButton.current.gameObject.name);

            jieshu = value;
            if (value == 0)
            {
                m_jieshuLabel.text = Localization.Get("Artifact_Peiyang_JieShu0");
            }
            else {
                m_jieshuLabel.text = Localization.Get("Artifact_Peiyang_JieShu" + value);
            }
            // The scroll view is reset before the bag is rebuilt for the new filter.
            m_artifactBagList.F_ResetScrollView();
            F_UpdatePackView();
        }

        public void F_peiyangToggleHandler(bool val) {
            m_peiyangListObj.SetActive(val);
        }

        void OnPeiYangBtnClick() {
            m_peiyangTog.value = false;
            if (UIButton.current == null)
            {
                return;
            }
            // Button 0 maps to -1, button 1 to 1 and any other value to 0. The label key below
            // still uses the raw button value.
            int value = int.Parse(UIButton.current.gameObject.name);
            if (value == 0)
            {
                peiyang = -1;
            }
            else if (value == 1)
            {
                peiyang = 1;
            }
            else {
                peiyang = 0;
            }
            m_artifactBagList.F_ResetScrollView();
            F_UpdatePackView();
            m_peiyangLabel.text = Localization.Get("Artifact_Peiyang_State" + value);
        }

        public void F_buweiToggleHandler(bool val) {
            m_buweiListObj.SetActive(val);
        }

        void OnBuWeiBtnClick() {
            m_buweiTog.value = false;
            if (UIButton.current == null)
            {
                return;
            }
            int value = int.Parse(UIButton.current.gameObject.name);
            // Unlike peiyang, the parsed value is stored unchanged and also names the label key.
            buwei = value;
            m_artifactBagList.F_ResetScrollView();
            F_UpdatePackView();
            m_buweiLabel.text = Localization.Get("Artifact_Peiyang_BuWei" + value);
        }
    }
}
