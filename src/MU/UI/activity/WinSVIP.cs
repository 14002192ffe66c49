/*
 * Window for the supreme member activity 10031. Start requests activity details, runs the base
 * start, then builds item icons from global config entry 87, a semicolon-separated list of item
 * ids. F_Refresh takes a server reply, fills the name and contact labels and starts loading the
 * picture from its URL. A failed load waits two seconds and tries again, repeating until a load
 * succeeds.
 */
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    /// <summary>
    /// 至尊会员.
    /// </summary>
    public class WinSVIP : BaseWindow
    {
        private const int ACTIVITY_ID = 10031;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_ItemPrefab;


        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UILabel m_QQLabel;

        [SerializeField]
        private UITexture m_Img;

        /// <summary>
        /// Kept in a field so each retry loads the URL most recently set by F_Refresh.
        /// </summary>
        private string m_ImgUrl = string.Empty;
        protected override void Start()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITY_ID, (byte)PRIZE_STATE.ReqDetail);
 	         base.Start();
             InitInfos();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSVIP;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        private void InitInfos()
        {
            CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(87);
            // With no config entry, no icons are built.
            if (global != null) InitItems(global.q_string_value);
        }

        private void InitItems(string txt)
        {
            if (string.IsNullOrEmpty(txt)) return;
            // For example "101;;102;" gives ids 101 and 102; empty pieces are skipped. int.Parse
            // throws on a non-numeric piece, which ends the loop.
            string[] items = txt.Split(';');

            for (int i = 0; i < items.Length; i++)
            {
                if (string.IsNullOrEmpty(items[i])) continue;

                int id = int.Parse(items[i]);

                GameObject itemGo = GameObject.Instantiate(m_ItemPrefab);
                if (null != itemGo)
                {
                    itemGo.SetActive(true);
                    // Scale and position are reset after parenting so each clone sits at the grid
                    // origin at unit scale.
                    itemGo.transform.parent = m_Grid.transform;
                    itemGo.transform.localScale = Vector3.one;
                    itemGo.transform.localPosition = Vector3.zero;

                    ItemIconBase icon = itemGo.GetComponent<ItemIconBase>();
                    if (null != icon)
                    {
                        icon.F_Refresh(id);
                    }
                }
            }
        }

        public void F_Refresh(ResActivitySuperVipMessage info)
        {
            m_QQLabel.text = info.contact;
            m_NameLabel.text = info.name;
            m_ImgUrl = info.pictureUrl;
            RefreshImg();
        }

        private void RefreshImg()
        {
            // On success the texture is applied and the widget resized to it; a null texture
            // leaves the image unchanged. On error a Retry coroutine starts.
            StartCoroutine(FileUtil.F_LoadFile(m_ImgUrl, (www) =>
            {
                if (null != www.texture)
                {
                    m_Img.mainTexture = www.texture;
                    m_Img.MakePixelPerfect();
                }
            }, null, (error) =>
            {
                StartCoroutine(Retry());
            }));
        }

        /// <summary>
        /// Waits two seconds, then calls RefreshImg, whose error handler starts another Retry, so
        /// attempts repeat until one succeeds or Unity stops the coroutines when the window is
        /// destroyed.
        /// </summary>
        System.Collections.IEnumerator Retry()
        {
            yield return new WaitForSeconds(2.0f);
            RefreshImg();
        }
    }
}
