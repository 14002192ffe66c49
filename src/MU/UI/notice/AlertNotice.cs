/*
 * Shows a notice alert whose title and description come from JSON text loaded from the configured
 * notice URL. F_InitNotice downloads the text on first use, shows a waiting state meanwhile and
 * caches the result in noticedata; later calls reuse the cache. An empty response, a parse
 * failure, or a timer that fires before any text has arrived closes the alert. Refresh fills the
 * labels and resizes the background and its collider to fit the description. If the alert is
 * destroyed during the first entry into the game, the login window is shown again.
 */
using System.Collections;
using LitJson;
using MU.Common;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using Core.Timer;
using UnityEngine;
using Log = Debuger;

namespace MU.UI.notice
{
    public class AlertNotice : Core.Panel.BaseAlert
    {
        [SerializeField] private UILabel m_TitleLabel;
        [SerializeField] private UILabel m_DescLabel;
        [SerializeField] private UIWidget m_BgBox;
        [SerializeField] private GameObject m_NoticeObjs;
        [SerializeField] private GameObject m_WaitObjs;
        [SerializeField] private GameObject m_Mask;

        /// <summary>
        /// Empty until a download succeeds. F_InitNotice uses this to choose between downloading
        /// and reusing the cached text.
        /// </summary>
        private string noticedata = string.Empty;
        /// <summary>
        /// -1 means the background's starting height has not been recorded yet.
        /// </summary>
        private int m_BaseBgHeight = -1;

        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.AlertNotice;
        }


        public override void F_OpenAlertPar(object[] pPar, System.Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void OnDestroy()
        {
            // While V_IsFirstEnterGame is set, closing the notice reactivates the login window.
            if (BattleMgr.GetInstance().V_IsFirstEnterGame)
            {
                var loginWin = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView);
                if (null != loginWin)
                {
                    loginWin.gameObject.SetActive(true);
                }
            }
            if (this != null)
            {
                base.OnDestroy();
            }
        }

        public void F_InitNotice(bool isUpdate = false)
        {
            if (string.IsNullOrEmpty(noticedata))
            {
                m_WaitObjs.SetActive(true);
                m_NoticeObjs.SetActive(false);
                var url = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.NoticeURL);
                var Pid = LoginMgr.GetInstance().V_AccoutInfo.V_Pid;
                var Gid = LoginMgr.GetInstance().V_AccoutInfo.V_Gid;
                var platForm = LoginMgr.GetInstance().V_AccoutInfo.V_PlatForm;
                // Appends platCode, gid and pid from the account info, in that order, as a query
                // string on the configured URL.
                string Url = string.Format("{0}?platCode={1}&gid={2}&pid={3}",url , platForm, Gid, Pid);
                StartCoroutine(FileUtil.F_LoadFile(Url, www =>
                {
                    // An empty response closes the alert and leaves noticedata empty.
                    if (string.IsNullOrEmpty(www.text))
                    {
                        this.OnClickCloseBtn();
                        return;
                    }
                    // Any exception here closes the alert and skips the save. noticedata may
                    // already be set by then, so a later call takes the cached branch.
                    try
                    {
                        m_NoticeObjs.SetActive(true);
                        m_WaitObjs.SetActive(false);
                        noticedata = www.text;
                        this.Refresh(noticedata);
                        DBMgr.GetInstance().V_SettingConfigDB.F_SaveNotice(noticedata);
                    }
                    catch
                    {
                        this.OnClickCloseBtn();
                    }
                }, null, err => { }));
                
                // Closes the alert if no notice text has been stored when the timer fires. The
                // this and gameObject checks and the empty catch cover an alert that was already
                // destroyed by then.
                TimerHeap.AddTimer(8 * 1000, 0, () =>
                {
                    if (string.IsNullOrEmpty(noticedata) && this != null && gameObject != null)
                    {
                        try
                        {
                            this.OnClickCloseBtn();
                        }
                        catch
                        {
                        }
                    }
                }, 0);
            }
            else
            {
                // The cached branch shows the notice straight away with no download and no timer.
                m_NoticeObjs.SetActive(true);
                m_WaitObjs.SetActive(false);
                try
                {
                    this.Refresh(noticedata);
                }
                catch
                {
                    this.OnClickCloseBtn();
                }
            }
        }

        private IEnumerator DelayGetNotic()
        {
            // Waits two seconds, then runs F_InitNotice with isUpdate left at false.
            yield return new WaitForSeconds(2f);
            this.F_InitNotice();
        }

        public void F_ShowMask(bool show)
        {
            m_Mask.SetActive(show);
        }

        private void Refresh(string txt)
        {
            // Parses the whole text; the title and desc fields are read as strings.
            JsonData itemData = JsonMapper.ToObject(txt);
            if (itemData != null)
            {
                m_TitleLabel.text = itemData["title"].ToString();
                m_DescLabel.text = itemData["desc"].ToString();
                // The background is its original height plus the description's height, so repeated
                // Refresh calls give the same size. The collider is resized to match and moved down by half the height,
                // keeping its top edge in place.
                if (m_BaseBgHeight < 0)
                {
                    m_BaseBgHeight = m_BgBox.height;
                }
                var height = m_DescLabel.height + m_BaseBgHeight;
                m_BgBox.height = height;
                var box = m_BgBox.gameObject.GetComponent<BoxCollider>();
                if (null != box)
                {
                    var s = box.size;
                    s.y = height;
                    box.size = s;
                    var center = box.center;
                    center.y = -(height/2);
                    box.center = center;
                }
            }
            else
            {
                // A null parse result closes the alert and logs an error.
                this.OnClickCloseBtn();
                Log.LogError("转换成json格式错误！");
            }
        }

        public void OnClickOKBtn()
        {
            OnClickCloseBtn();
        }
    }
}
