/*
 * Shows one horcrux's upgrade panel: its level, name, series background, current and next-level
 * attributes, the upgrade currency it needs, and a 3D model rendered to a texture. F_SetDate
 * stores the config row and redraws everything from the player's record in HorcruxMgr and the
 * level-up rows in the config DB, setting hasMax and hasEnongh along the way. The upgrade button
 * reads those two flags to choose between an item tip, a max-level message and a network upgrade
 * request. Start binds the horcrux upgrade event to UpdateInfo, which plays the upgrade effects
 * and redraws with the stored row, and OnDestroy removes that binding.
 */
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.GameResDownLoad.Model;
using MU.Tool;
using MU.UI.Base;
using System;
using System.Collections.Generic;
using Core.Timer;
using UnityEngine;

namespace MU.UI.Horcrux
{
    public class WinHorcruxUpgradeView : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_LvL;
        [SerializeField]
        private UILabel m_NameL;
        [SerializeField]
        private UISprite m_NameS;
        [SerializeField]
        private UIButton m_UpgradeBtn;
        [SerializeField]
        private List<UILabel> m_attrTypeNameLs;
        [SerializeField]
        private List<UILabel> m_attrLs;
        [SerializeField]
        private List<UILabel> m_nextAttrLs;
        /// <summary>
        /// Cost item icon; its model id is also the item that needItemBtnHAndler opens a tip for.
        /// </summary>
        [SerializeField]
        private ItemIconBase m_conItem;
        [SerializeField]
        private UILabel m_ItemNameL;
        [SerializeField]
        private UILabel m_NeedNumL;
        [SerializeField]
        private UILabel m_hasMaxTip;
        [SerializeField]
        private GameObject m_ModelShowPrefab;
        [SerializeField]
        private UITexture m_ShowTexture;

        /// <summary>
        /// Effect templates; F_InitEffect clones them rather than showing them, so each upgrade
        /// gets its own copies.
        /// </summary>
        [SerializeField]
        private GameObject m_UpgradeSuccessE;
        [SerializeField]
        private GameObject m_UpgradeE;
        
        /// <summary>
        /// Series backgrounds; F_SetDate shows the one whose number matches q_seriesid and hides
        /// the rest.
        /// </summary>
        [SerializeField]
        private GameObject m_bg1;
        [SerializeField]
        private GameObject m_bg2;
        [SerializeField]
        private GameObject m_bg3;
        [SerializeField]
        private GameObject m_bg4;
        
        [SerializeField]
        private UIButton m_itemBtn;

        /// <summary>
        /// Config row last passed to F_SetDate; UpdateInfo redraws from it and the upgrade button
        /// sends its q_id.
        /// </summary>
        private CHorcruxBase m_configDate;
        private UI3DModelShow m_ModelShow;
        /// <summary>
        /// True when the model viewer belongs to the caller of F_SetDate; this window then neither
        /// rotates it, loads a model into it, nor destroys it.
        /// </summary>
        private bool isModelFromParent = false;
        /// <summary>
        /// Set by F_SetDate: hasMax when no row exists for the next level, hasEnongh when the owned
        /// currency covers the cost. hasEnongh starts false and changes only when the cost string
        /// parses, so without one it keeps its last value.
        /// </summary>
        private bool hasMax = false;
        private bool hasEnongh = false;

        private void Update()
        {
            // Spins an owned model by 1 degree around Y every frame; multiplying on the left
            // applies the turn in the parent's axes.
            if (m_ModelShow != null && m_ModelShow.V_Model != null && !isModelFromParent)
            {

                m_ModelShow.V_Model.transform.localRotation = Quaternion.Euler(0, 1, 0) * m_ModelShow.V_Model.transform.localRotation;
            }
        }
        /// <summary>
        /// Lets F_SetDate set up the model viewer and load the model only on its first call with a
        /// row.
        /// </summary>
        private bool hasInitModel = false;

        protected override void Start()
        {
            base.Start();
            // Called with null, so if no viewer exists yet this window makes its own; a viewer
            // passed later to F_SetDate is then ignored.
            InitModelShow(null);
            Init(HorcruxMgr.F_GetInstance().V_model);
            EventDelegate.Add(m_UpgradeBtn.onClick, F_UpgradeBtnHandler);
            // Each time this event fires, UpdateInfo plays the upgrade effects and redraws the
            // panel.
            BindModel(EM_HorcruxEvent.UpdateHorcruxUpgarde, UpdateInfo);
            EventDelegate.Add(m_itemBtn.onClick, needItemBtnHAndler);
        }

        private void needItemBtnHAndler()
        {
            // Builds a pack item from the cost icon's item id so the tip can list ways to obtain
            // it.
            CPackItem item = new CPackItem(DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_conItem.V_ModelId,0));
            if (item != null)
            {
                UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
            }
        }

        private void F_InitEffect()
        {
            if (m_UpgradeSuccessE != null && m_UpgradeE != null)
            {
                // Clones both templates under the templates' own parents and copies their local
                // positions, so the copies appear where the templates sit.
                GameObject sucessEffect = NGUITools.AddChild(m_UpgradeSuccessE.transform.parent.gameObject,m_UpgradeSuccessE.gameObject);
                GameObject effect = NGUITools.AddChild(m_UpgradeE.transform.parent.gameObject,m_UpgradeE.gameObject);

                if (sucessEffect != null && effect != null)
                {
                    sucessEffect.SetActive(true);
                    sucessEffect.transform.localPosition = m_UpgradeSuccessE.transform.localPosition;
                    effect.SetActive(true);
                    effect.transform.localPosition = m_UpgradeE.transform.localPosition;

                    // 3秒后回调，销毁特效
                    TimerHeap.AddTimer(3000, 0, () =>
                    {
                        // Unity's overloaded null check is false once the window or either clone
                        // has been destroyed, so the timer does nothing if the window closed
                        // before it fired.
                        if (this!=null && sucessEffect != null && effect != null)
                        {
                            Destroy(sucessEffect);
                            Destroy(effect);
                        }
                    }); 
                }
            }
        }

        private void SetModel(string modelName, int cameraId)
        {
            if (null != m_ModelShow && !isModelFromParent)
            {
                // Resolves the model name to a horcrux model resource path; the viewer's camera
                // renders it to the texture shown in m_ShowTexture.
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.HorcruxModel, modelName);
                m_ModelShow.F_SetModel(path, null, cameraId);
            }
        }

        private void InitModelShow(UI3DModelShow modelShow = null)
        {
            // Runs only while no viewer is set, so the first call decides whether the viewer is
            // owned or shared.
            if (m_ModelShowPrefab != null && m_ModelShow == null)
            {
                if (modelShow != null)
                {
                    m_ModelShow = modelShow;
                    isModelFromParent = true;
                    m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                }
                else
                {
                    // Own viewer: instantiated from the prefab and moved far from the UI so its
                    // camera renders it apart; its render texture becomes the window's texture.
                    GameObject go = UnityEngine.Object.Instantiate(m_ModelShowPrefab);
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

        protected override void OnDestroy()
        {
            // Only a viewer this window created is destroyed; a shared one is left to its owner.
            if (null != m_ModelShow && !isModelFromParent)
            {
                UnityEngine.Object.Destroy(m_ModelShow.gameObject);
            }

            base.OnDestroy();
            UnBindModel(EM_HorcruxEvent.UpdateHorcruxUpgarde, UpdateInfo);
        }
        
        private void UpdateInfo(params object[] args)
        {
            // Effects come first, then the redraw reuses the row stored by the last F_SetDate.
            F_InitEffect();
            F_SetDate(m_configDate);
        }
        
        public void F_SetDate(CHorcruxBase data, UI3DModelShow modelShow = null)
        {
            m_configDate = data;

            if (m_configDate != null)
            {
                // A q_seriesid outside 1 to 4 hides all four backgrounds.
                m_bg1.SetActive(m_configDate.q_seriesid==1);
                m_bg2.SetActive(m_configDate.q_seriesid==2);
                m_bg3.SetActive(m_configDate.q_seriesid==3);
                m_bg4.SetActive(m_configDate.q_seriesid==4);
                
                // The model is set up only for the first row; later calls keep that model even for
                // another horcrux.
                if (!hasInitModel)
                {
                hasInitModel = true;
                    InitModelShow(modelShow);
                SetModel(m_configDate.q_model, m_configDate.q_camera);
                }

                // Without a player record for this id nothing below is updated, so the previous
                // texts stay on screen.
                HorcruxBean hbean = HorcruxMgr.F_GetInstance().V_model.F_GetHorcruxRecord(m_configDate.q_id);
                if (hbean != null)
                {
                    m_LvL.text = "Lv."+hbean.level;
                    m_NameL.text = m_configDate.q_name;
                    m_NameS.spriteName = m_configDate.q_namepic;

                    CHorcruxLevup nowDate = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxLevup(hbean.id,hbean.level);
                    // A missing row for level+1 is what marks the horcrux as maxed.
                    CHorcruxLevup nextAttrDate = DBMgr.GetInstance().V_HorcruxConfigDB.F_GetHorcruxLevup(hbean.id,hbean.level+1);

                    if (nextAttrDate == null)
                    {
                        hasMax = true;
                        NGUITools.SetActive(m_hasMaxTip.gameObject,true, false);
                        m_conItem.gameObject.SetActive(false);

                        // At max both columns are filled from the current row, so the next-level
                        // column repeats the current values.
                        if (nowDate != null && !string.IsNullOrEmpty(nowDate.q_attr))
                        {
                            // q_attr is a comma list of type_value pairs; for "1_100,3_20" two
                            // rows are filled, the first titled by the localization key
                            // design_horcrux_forge_1 and showing the formatted value 100.
                            string[] attrLs = nowDate.q_attr.Split(',');
                            int i = 0;
                            for (; i < attrLs.Length; i++)
                            {
                                NGUITools.SetActive(m_attrLs[i].gameObject,true, false);
                                m_attrTypeNameLs[i].text = "[e2be6e]"+Localization.Get("design_horcrux_forge_" + attrLs[i].Split('_')[0])+"[-]";
                                m_attrLs[i].text = UtilItem.F_GetCommonOneAttr(int.Parse(attrLs[i].Split('_')[0]),int.Parse(attrLs[i].Split('_')[1]),true);
                                m_nextAttrLs[i].text = "[1eff00]"+UtilItem.F_GetCommonOneAttr(int.Parse(attrLs[i].Split('_')[0]),int.Parse(attrLs[i].Split('_')[1]),true)+"[-]";
                            }
                            for (; i < m_attrLs.Count; i++)
                            {
                                NGUITools.SetActive(m_attrLs[i].gameObject, true, false);
                            }
                        }
                    }
                    else
                    {
                        hasMax = false;
                        NGUITools.SetActive(m_hasMaxTip.gameObject,false, false);
                        m_conItem.gameObject.SetActive(true);                        
                        // Cost and attributes are drawn only when the current row has attributes;
                        // the cost icon then shows the item whose id is the first
                        // underscore-separated part of q_item.
                        if (nowDate != null && !string.IsNullOrEmpty(nowDate.q_attr))
                        {
                            //当前属性
                            m_conItem.F_Refresh(int.Parse(nowDate.q_item.Split('_')[0]));
                            
                            // q_coin is kind_amount: kinds 1 to 4 pick which currency count from
                            // HorcruxMgr is compared, and any other kind leaves the owned amount
                            // at 0. For "2_500" with 300 mid coins, hasEnongh becomes false and
                            // the icon shows 300 in red over 500.
                            if (!string.IsNullOrEmpty(nowDate.q_coin))
                            {
                                string[] coins = nowDate.q_coin.Split('_');
                                if (coins.Length > 1)
                                {
                                    long m_HasPar = 0;
                                    int m_NeedPar = int.Parse(coins[1]);
                                    string showStr = string.Empty;
                                    if(coins[0] == "1")
                                    {
                                        m_HasPar = HorcruxMgr.F_GetInstance().V_model.V_lowIcionNum;
                                    }
                                    else if (coins[0] == "2")
                                    {
                                        m_HasPar = HorcruxMgr.F_GetInstance().V_model.V_midIcionNum;
                                    }
                                    else if (coins[0] == "3")
                                    {
                                        m_HasPar = HorcruxMgr.F_GetInstance().V_model.V_highIcionNum;
                                    }else if (coins[0] == "4")
                                    {
                                        m_HasPar = HorcruxMgr.F_GetInstance().V_model.V_extraCoinNum;
                                    }
                                    
                                    // Equal amounts count as enough; the owned amount is formatted
                                    // by Util.F_CostToDotString while the needed amount is printed
                                    // as is.
                                    if (m_NeedPar > m_HasPar)
                                    {
                                        hasEnongh = false;
                                        showStr = "[ff0000]" + Util.F_CostToDotString(m_HasPar) + "[-]/" + m_NeedPar;
                                    }
                                    else
                                    {
                                        hasEnongh = true;
                                        showStr = Util.F_CostToDotString(m_HasPar) + "/" + m_NeedPar;
                                    }
                                    m_conItem.F_SetNumTxt(showStr);
                                }
                            }
                            string[] attrLs = nowDate.q_attr.Split(',');
                            int i = 0;
                            for (; i < attrLs.Length; i++)
                            {
                                NGUITools.SetActive(m_attrLs[i].gameObject,true, false);
                                m_attrTypeNameLs[i].text = "[e2be6e]"+Localization.Get("design_horcrux_forge_" + attrLs[i].Split('_')[0])+"[-]";
                                m_attrLs[i].text = UtilItem.F_GetCommonOneAttr(int.Parse(attrLs[i].Split('_')[0]),int.Parse(attrLs[i].Split('_')[1]),true);
                            }
                            for (; i < m_attrLs.Count; i++)
                            {
                                NGUITools.SetActive(m_attrLs[i].gameObject,true, false);
                            }
                            //下一级属性
                            attrLs = nextAttrDate.q_attr.Split(',');
                            // Next-level values come from the level+1 row in the green tag; its
                            // q_attr must also hold type_value pairs, since unlike the current row
                            // it is not checked for emptiness.
                            for (int j = 0; j < attrLs.Length; j++)
                            {
                                NGUITools.SetActive(m_nextAttrLs[j].gameObject,true, false);
                                m_nextAttrLs[j].text = "[1eff00]"+UtilItem.F_GetCommonOneAttr(int.Parse(attrLs[j].Split('_')[0]),int.Parse(attrLs[j].Split('_')[1]),true)+"[-]";
                            }
                        }
                    }
                }
            }
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect and always allows the window to open.
            ShowSecondLevelWindowEffect();
            return true;
        }


        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinHorcruxUpgradeView;
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        private void F_UpgradeBtnHandler()
        {
            // Checks run in order: lacking currency opens the cost item's tip, then a maxed
            // horcrux shows system message 225005 as a tip, and only otherwise is the upgrade
            // request sent for q_id; the redraw follows when the upgrade event fires.
            if (m_configDate != null)
            {
                if (!hasEnongh)
                {
                    needItemBtnHAndler();
                }else if (hasMax)
                {
                    CSystemmessage tip =DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(225005);
                    if (tip !=null)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { tip.q_system_message }, false, true);
                    }
                }
                else
                {
                    HorcruxMgr.F_GetInstance().V_net.F_ReqHorcruxUpgradeMessage(m_configDate.q_id);
                }
            }
        }
    }
}
