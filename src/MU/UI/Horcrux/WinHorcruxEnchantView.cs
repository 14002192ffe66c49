/*
 * Shows the enchant state of one horcrux: score, unlocked enchant attributes with colored
 * progress, greyed rows for configured attributes still locked, and the item cost of the next
 * enchant. F_setData stores the config and renders from the manager's record for its id; the
 * enchant-update event plays effects and reruns it with the same config, and fields kept from the
 * previous render reveal the score gain and any newly opened row. The enchant button acts on flags
 * the last render set. A 3D model is either borrowed from the caller or instantiated here, and
 * only an owned one is rotated and destroyed.
 */
using UnityEngine;
using Core.Panel;
using System;
using MU.UI.Base;
using MU.Data.Config;
using MU.Manager;
using MU.Tool;
using MU.Define;
using MU.Property;
using MU.Bag;
using Core.Timer;
using System.Collections.Generic;
using MU.Common;
using MU.Scence.Battle;
using MU.Data.Net;
using static Core.MVC.Notifier;
namespace MU.UI.Horcrux
{
    public class WinHorcruxEnchantView : BaseWindow
    {
        [SerializeField] private UIButton m_enchantBtn;
        [SerializeField] private UILabel m_ScroeL;
        [SerializeField] private List<UILabel> m_enchantAttrNameLs;
        [SerializeField] private List<UILabel> m_enchantAttrLs;
        [SerializeField] private List<UILabel> m_enchantProgressLs;
        [SerializeField] private ItemIconBase m_conItem;
        [SerializeField] private UILabel m_NeedNumL;
        [SerializeField] private UIButton m_tipBtn;
        [SerializeField] private UILabel m_hasMaxTipL;
        [SerializeField] private UILabel m_addScoreL;
        [SerializeField] private UILabel m_notMaxTipL;

        [SerializeField] private GameObject m_ModelShowPrefab;
        [SerializeField] private UITexture m_ShowTexture;
        [SerializeField] private GameObject m_EnchantSuccessE;
        [SerializeField] private GameObject m_EnchantE;
        [SerializeField] private GameObject m_EnchantAttrE;
        [SerializeField] private GameObject m_bg1;
        [SerializeField] private GameObject m_bg2;
        [SerializeField] private GameObject m_bg3;
        [SerializeField] private GameObject m_bg4;

        [SerializeField] private UIButton m_itemBtn;

        private int m_attrNum = 4;
        /// <summary>
        /// Score shown by the previous render; -1 means none yet, so the first render shows no
        /// gain.
        /// </summary>
        private int m_lastScore = -1;
        /// <summary>
        /// Unlocked attribute count from the previous render; it stays -1 until the first render,
        /// so that render never plays the row effect.
        /// </summary>
        private int hasOpenAttrNum = -1;
        private CHorcruxBase m_configData;
        private UI3DModelShow m_ModelShow;
        /// <summary>
        /// True when the model display came from the caller through F_setData; such a model is
        /// never rotated, re-modelled or destroyed here.
        /// </summary>
        private bool isModelFromParent = false;
        /// <summary>
        /// Set by each render that finds a record: true only when every unlocked attribute has full
        /// progress and no configured attribute is still locked.
        /// </summary>
        private bool hasMax = false;
        /// <summary>
        /// Whether the bag holds enough enchant items; it is updated only by renders that are not
        /// maxed.
        /// </summary>
        private bool hasEnongh = false;
        /// <summary>
        /// Makes F_setData set up and load the model only for the first non-null data it receives.
        /// </summary>
        private bool hasInitModel = false;
        protected override void Start()
        {


            base.Start();

            // InitModelShow does nothing once m_ModelShow exists, so if Start runs before the
            // first F_setData, a display passed there is ignored and this window keeps its own.
            InitModelShow();
            Init(HorcruxMgr.F_GetInstance().V_model);
            EventDelegate.Add(m_enchantBtn.onClick, F_EnchantBtnHandler);
            EventDelegate.Add(m_tipBtn.onClick, F_ShowTipBtnHandler);
            // UpdateInfo stays subscribed to enchant updates until OnDestroy unbinds it.
            BindModel(EM_HorcruxEvent.UpdateHorcruxEnchant, UpdateInfo);
            EventDelegate.Add(m_itemBtn.onClick, needItemBtnHAndler);
        }

        private void Update()
        {


            if (m_ModelShow != null && m_ModelShow.V_Model != null && !isModelFromParent)
            {
                // Turns an owned model by one degree about the Y axis each frame; a borrowed one
                // is left to its owner.
                m_ModelShow.V_Model.transform.localRotation = Quaternion.Euler(0, 1, 0) * m_ModelShow.V_Model.transform.localRotation;
            }
        }

        /// <summary>
        /// Shows the ways-to-obtain tip for the item currently in the cost icon, which F_setData
        /// refreshes to the enchant item id.
        /// </summary>
        private void needItemBtnHAndler()
        {


            CPackItem item = new CPackItem(DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_conItem.V_ModelId));
            if (item != null)
            {
                UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
            }
        }

        #region 特效
        /// <summary>
        /// Clones the success and enchant effect templates under their own parents at their
        /// positions and shows the clones; the templates are left as they are, so every enchant
        /// update plays fresh copies.
        /// </summary>
        private void F_InitEffect()
        {

            if (m_EnchantSuccessE != null && m_EnchantE != null)
            {


                GameObject sucessEffect = NGUITools.AddChild(m_EnchantSuccessE.transform.parent.gameObject, m_EnchantSuccessE.gameObject);

                GameObject effect = NGUITools.AddChild(m_EnchantE.transform.parent.gameObject, m_EnchantE.gameObject);

                if (sucessEffect != null && effect != null)
                {

                    sucessEffect.SetActive(true);

                    sucessEffect.transform.localPosition = m_EnchantSuccessE.transform.localPosition;


                    effect.SetActive(true);

                    effect.transform.localPosition = m_EnchantE.transform.localPosition;


                    // The clones are destroyed after a 3000 timer delay; the check on this skips
                    // that when the window itself has already been destroyed.
                    TimerHeap.AddTimer(3000, 0, () =>
                    {
                        if (this)
                        {
                            if (sucessEffect != null && effect != null)
                            {
                                Destroy(sucessEffect);
                                Destroy(effect);

                            }
                        }






                    });
                }















            }
        }

        /// <summary>
        /// Plays one copy of the attribute effect under the given row label, copying the template's
        /// local position and scale, and removes it after the same 3000 delay.
        /// </summary>
        private void F_InitAttrEffect(GameObject parent)
        {

            if (m_EnchantAttrE != null)
            {
                GameObject attrEffect = NGUITools.AddChild(parent, m_EnchantAttrE.gameObject);




                if (attrEffect != null)
                {

                    attrEffect.SetActive(true);

                    attrEffect.transform.localPosition = m_EnchantAttrE.transform.localPosition;

                    attrEffect.transform.localScale = m_EnchantAttrE.transform.localScale;



                    TimerHeap.AddTimer(3000, 0, () =>
                    {
                        if (this)
                        {
                            if (attrEffect != null)
                            {

                                Destroy(attrEffect);
                            }
                        }






                    });
                }















            }
        }
        #endregion






        /// <summary>
        /// Resolves the model name to a horcrux model path and loads it with the given camera id; a
        /// borrowed display is left unchanged.
        /// </summary>
        private void SetModel(string modelName, int cameraId)
        {

            if (null != m_ModelShow && !isModelFromParent)
            {
                string modelPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.HorcruxModel, modelName);
                m_ModelShow.F_SetModel(modelPath, null, cameraId);
            }



        }


        /// <summary>
        /// 初始化模型
        /// </summary>
        /// <returns></returns>
        private void InitModelShow(UI3DModelShow modelShow = null)
        {


            // Only the first call that finds the prefab set and no display yet decides ownership;
            // later calls change nothing.
            if (m_ModelShowPrefab != null && m_ModelShow == null)
            {

                if (modelShow != null)
                {
                    // A caller's display is reused: its camera texture is shown in this window and
                    // the flag marks it as borrowed.
                    m_ModelShow = modelShow;
                    isModelFromParent = true;

                    m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;

                }
                else
                {
                    // Otherwise a new copy of the prefab is made and placed far from the origin at
                    // (-99999, 99999); the window then owns it.
                    GameObject go = GameObject.Instantiate(m_ModelShowPrefab);
                    go.transform.localPosition = new Vector3(-99999, 99999);
                    m_ModelShow = go.GetComponent<UI3DModelShow>();
                    if (null != m_ModelShow)
                    {
                        m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                    }



                    isModelFromParent = false;
                }


            }

        }

        /// <summary>
        /// Handler for the enchant-update event: plays the enchant effects, then re-renders with
        /// the stored config, so the score gain and any new row are measured against the previous
        /// render.
        /// </summary>
        private void UpdateInfo(params object[] args)
        {

            F_InitEffect();


            F_setData(m_configData);
        }

        protected override void OnDestroy()
        {
            // Only an owned model instance is destroyed; a borrowed one stays with the caller.
            if (null != m_ModelShow && !isModelFromParent)
            {
                Destroy(m_ModelShow.gameObject);
            }

            m_lastScore = 0;
            base.OnDestroy();


            UnBindModel(EM_HorcruxEvent.UpdateHorcruxEnchant, UpdateInfo);
        }
        /// <summary>
        /// Renders the window for the given config; with null data it only clears the stored
        /// config. The model parameter counts only on the first non-null call.
        /// </summary>
        public void F_setData(CHorcruxBase data, UI3DModelShow modelShow = null)
        {


            m_configData = data;




            if (m_configData != null)
            {
                // Exactly one background shows for series 1 to 4; any other series hides all four.
                m_bg1.SetActive(m_configData.q_seriesid == 1);
                m_bg2.SetActive(m_configData.q_seriesid == 2);
                m_bg3.SetActive(m_configData.q_seriesid == 3);
                m_bg4.SetActive(m_configData.q_seriesid == 4);

                if (!hasInitModel)
                {
                    hasInitModel = true;
                    InitModelShow(modelShow);

                    SetModel(m_configData.q_model, m_configData.q_camera);
                }


                // With no record for this id, only the backgrounds and model change and the flags
                // keep their previous values.
                var hbData = HorcruxMgr.F_GetInstance().V_model.F_GetHorcruxRecord(m_configData.q_id);
                if (hbData != null)
                {
                    // A row effect plays only after an earlier render and when the unlocked count
                    // has grown and still fits the label list; going from 2 to 3 plays it on row
                    // index 2.
                    if (hasOpenAttrNum != -1 && hbData.enchantAttrs.Count > hasOpenAttrNum && hbData.enchantAttrs.Count <= m_enchantAttrNameLs.Count)
                    {
                        //开启小特效
                        F_InitAttrEffect(m_enchantAttrNameLs[hbData.enchantAttrs.Count - 1].gameObject);


                    }

                    hasOpenAttrNum = hbData.enchantAttrs.Count;
                    // Assumed maxed until an attribute below full progress or a locked attribute
                    // clears it.
                    hasMax = true;
                    // Shows the gain since the last render, for example a score going from 120 to
                    // 150 shows +30; no change, a drop or the first render shows nothing.
                    if (m_lastScore != -1 && (hbData.enchantScore - m_lastScore) > 0)
                    {
                        m_addScoreL.text = "+" + (hbData.enchantScore - m_lastScore);
                    }
                    else
                    {

                        m_addScoreL.text = string.Empty;

                    }


                    m_lastScore = hbData.enchantScore;
                    m_ScroeL.text = hbData.enchantScore.ToString();
                    // Shown here and hidden again below if the horcrux turns out to be maxed.
                    NGUITools.SetActive(m_notMaxTipL.gameObject, true);
                    for (int i = 0; i < hbData.enchantAttrs.Count; ++i)
                    {

                        if (i < m_enchantAttrLs.Count)
                        {
                            // Name and value share the color picked for the attribute's progress;
                            // the name comes from localization keyed by attribute number.
                            m_enchantAttrNameLs[i].text = HorcruxMgr.F_GetInstance().V_model.F_GetColorByProgress(hbData.enchantAttrs[i].progress) + Localization.Get("design_horcrux_enchantname" + hbData.enchantAttrs[i].attrNo) + "[-]";
                            m_enchantAttrLs[i].text = HorcruxMgr.F_GetInstance().V_model.F_GetColorByProgress(hbData.enchantAttrs[i].progress) + "+" + UtilItem.F_GetCommonOneAttr(hbData.enchantAttrs[i].attrNo, hbData.enchantAttrs[i].attrValue) + "[-]";
                            // Progress is shown divided by 100 as a percent, so 5000 reads as 50%.
                            m_enchantProgressLs[i].text = "[fffffe](" + hbData.enchantAttrs[i].progress / 100 + "%)[-]";

                            // Progress counts as full at 10000 or more; any lower value clears
                            // hasMax.
                            if (hbData.enchantAttrs[i].progress / 10000 < 1)
                            {
                                hasMax = false;
                            }
                        }

                    }

                    int logoIndex = 0;
                    // Locked rows fill the slots right after the unlocked ones, in config order.
                    int nextSlot = hbData.enchantAttrs.Count;
                    // q_attr lists attributes as id_value pairs separated by commas; with four
                    // attributes already unlocked the locked pass is skipped.
                    if (!string.IsNullOrEmpty(m_configData.q_attr) && hbData.enchantAttrs.Count < 4)
                    {

                        string[] attrAll = m_configData.q_attr.Split(',');

                        for (int i = 0; i < attrAll.Length; ++i)
                        {
                            string[] attrOne = attrAll[i].Split('_');
                            // Every configured attribute not yet unlocked produces a locked row.
                            if (!HorcruxMgr.F_GetInstance().V_model.F_HasAttrById(int.Parse(attrOne[0]), hbData.enchantAttrs))
                            {
                                hasMax = false;
                                logoIndex = nextSlot;
                                if (logoIndex < m_enchantAttrNameLs.Count)
                                {
                                    m_enchantAttrNameLs[logoIndex].text = "[a8a8a8]" + Localization.Get("design_horcrux_enchantname" + attrOne[0]) + "[-]";
                                    // The preview value is the configured value scaled by
                                    // q_attrratio over 10000, for example 200 with a ratio of 5000
                                    // gives 100.
                                    m_enchantAttrLs[logoIndex].text = "[a8a8a8]+" + UtilItem.F_GetCommonOneAttr(int.Parse(attrOne[0]), (int.Parse(attrOne[1]) * m_configData.q_attrratio) / 10000) + "[-]";
                                    m_enchantProgressLs[logoIndex].text = "[a8a8a8]" + Localization.Get("design_horcrux_canenchant_max_attrTip") + "[-]";
                                }
                                nextSlot++;
                            }

                        }

                    }


                    // When maxed, the max tip replaces the other tip and the cost icon is hidden.
                    if (hasMax)
                    {
                        NGUITools.SetActive(m_hasMaxTipL.gameObject, true);
                        NGUITools.SetActive(m_notMaxTipL.gameObject, false);
                        m_conItem.gameObject.SetActive(false);

                    }
                    else
                    {
                        NGUITools.SetActive(m_hasMaxTipL.gameObject, false);


                        m_conItem.gameObject.SetActive(true);
                        // q_enchant holds the enchant cost as itemId_count.
                        string[] itemData = m_configData.q_enchant.Split('_');
                        int itemId = int.Parse(itemData[0]);
                        int itemCount = int.Parse(itemData[1]);


                        int myItemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId);
                        m_conItem.F_Refresh(itemId);
                        string itemCountstr = string.Empty;
                        // When short, the owned count is colored red, for example 3 owned of 5
                        // needed shows a red 3 followed by /5, and the enchant button then shows
                        // the obtain tip instead.
                        if (itemCount > myItemCount)
                        {
                            hasEnongh = false;
                            itemCountstr = "[ff0000]" + myItemCount + "[-]" + "/" + itemCount;
                        }

                        else
                        {
                            hasEnongh = true;
                            itemCountstr = myItemCount + "/" + itemCount;
                        }

                        m_conItem.F_SetNumTxt(itemCountstr);
                    }
                }



            }







        }

        /// <summary>
        /// 检测能否打开
        /// </summary>
        /// <returns></returns>
        public override bool F_CheckCanOpen()
        {
            // Opening is never refused; the check plays the second-level window effect.
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 返回WinType
        /// </summary>
        /// <returns></returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinHorcruxEnchantView;
        }



        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();


        }
        /// <summary>
        /// Uses the flags from the last render: without enough items and not maxed it shows where
        /// to get the item; when maxed it shows a configured system message; otherwise it sends the
        /// enchant request for this horcrux id.
        /// </summary>
        private void F_EnchantBtnHandler()
        {
            if (m_configData != null)
            {

                if (!hasEnongh && !hasMax)
                {
                    needItemBtnHAndler();
                }
                else
                {
                    if (hasMax)
                    {
                        CSystemmessage config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(225013);
                        if (config != null)
                        {
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { config.q_system_message });
                        }
                    }
                    else
                    {

                        HorcruxMgr.F_GetInstance().V_net.F_ReqHorcruxEnchantMessage(m_configData.q_id);


                    }

                }


            }
        }
        /// <summary>
        /// Opens the separate enchant tip window.
        /// </summary>
        private void F_ShowTipBtnHandler()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorcruxEnchantTipView);

        }


    }
}
