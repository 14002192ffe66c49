using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// The drop-down of a main-UI group button (ring activity, rewards, facebook…): the alert holds
    /// one button group a main-UI button, each group object named after its EM_FunctionType. It
    /// shows the group of the button that opened it (parameters: the button's world position, its
    /// EM_FunctionType), placed under that button; a click outside (the mask) closes it. A group's
    /// buttons close it and open what the code ties to them (below).
    /// </summary>
    public class AlertMainUIBtnList : BaseAlert
    {
        [SerializeField]
        private List<GameObject> m_Groups = new List<GameObject>();
        [SerializeField]
        private Transform m_Content;
        [SerializeField]
        private UIButton m_MaskBtn;

        private EM_FunctionType m_Function;

        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.AlertMainUIBtnList;
        }

        protected override void Start()
        {
            base.Start();
            if (m_MaskBtn != null)
            {
                EventDelegate.Add(m_MaskBtn.onClick, OnClickCloseBtn);
            }
        }

        public EM_FunctionType V_Function
        {
            get { return m_Function; }
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
            m_CloseCallBack = pCloseCallBackFun;
            Vector3 pos = (Vector3)pPar[0];
            m_Function = (EM_FunctionType)pPar[1];
            string groupName = m_Function.ToString();
            for (int i = 0; i < m_Groups.Count; i++)
            {
                if (m_Groups[i] != null)
                {
                    m_Groups[i].SetActive(m_Groups[i].name == groupName);
                }
            }
            Transform content = m_Content != null ? m_Content : transform;
            content.position = pos;
        }

        // The groups' buttons (the prefab's clicks). Ring activity: the ring-find button, whose red dot
        // RingActivityMainUIView keeps from the four ring-activity steps, the tabs of WinRingActivity.
        public void F_OnClickRingFind()
        {
            OpenWin(EM_WinType.WinRingActivity);
        }

        // Rewards: the 38xx gifts of EM_QFunction (level reward, collect, seven days, gift exchange).
        public void F_OnClickLevelReward()
        {
            OpenWin(EM_WinType.WinLevelReward);
        }

        public void F_OnClickCollectReward()
        {
            OpenWin(EM_WinType.WinColectReward);
        }

        public void F_OnClickSevenDays()
        {
            OpenWin(EM_WinType.WinSevenDaysReward);
        }

        public void F_OnClickGiftExchange()
        {
            OpenWin(EM_WinType.WinGiftExchange);
        }

        // Facebook: PhoneHelper's Facebook calls (EM_QFunction FaceBookInvite, LikeUs).
        public void F_OnClickFaceBookInvite()
        {
            OnClickCloseBtn();
            MU.Tool.PhoneHelper.GetInstance().F_FaceBookFriendInvite();
        }

        public void F_OnClickOpenFaceBook()
        {
            OnClickCloseBtn();
            MU.Tool.PhoneHelper.GetInstance().F_OpenFaceBook();
        }

        public void F_OnClickLikeUs()
        {
            OnClickCloseBtn();
            MU.Tool.PhoneHelper.GetInstance().F_FacebookLikeUs();
        }

        private void OpenWin(EM_WinType pType)
        {
            OnClickCloseBtn();
            UIManager.GetInstance().F_ShowWin(pType);
        }
    }
}
