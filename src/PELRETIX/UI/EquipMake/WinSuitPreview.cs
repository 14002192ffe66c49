/*
 * Builds a preview of the local player's model wearing the equipped main-hand, second-hand and
 * armor models, renders it through an orthographic camera into a texture, and shows a suit's name
 * and attribute text. F_Refresh creates the model and camera. The suit effect is not applied in
 * that call, so Update keeps calling InitSuitEff until one of its paths sets m_HasInitSuitEff.
 * OnDestroy tears down the cameras and the preview model that F_Refresh created.
 */
using System;
using UnityEngine;
using Core.Panel;

namespace MU.UI.EquipMake
{
    public class WinSuitPreview : BaseWindow
    {
        [SerializeField]
        UITexture m_showTexture;
        [SerializeField]
        UILabel m_NameLabel;
        [SerializeField]
        UILabel m_AttLabel;

        Core.MVC.CameraData m_cameraData;
        Scence.Battle.EntityView.PlayerView m_PlayerView;
        /// <summary>
        /// Stays false until a suit effect has been applied or requested, and Update polls on it.
        /// </summary>
        bool m_HasInitSuitEff=false;
        Data.Config.CSuitNew m_Cfg;
        int m_MaxCnt;
        public WinSuitPreview()
        {

        }
        /// <summary>
        /// Plays the second-level window effect and always allows the window to open.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinSuitPreview;
        }

        /// <summary>
        /// Removes the preview camera object, all perspective cameras and the preview model, then
        /// drops the orthographic camera entry by its index before the base cleanup.
        /// </summary>
        protected override void OnDestroy()
        {
            GameObject.Destroy(m_cameraData.cameraObject);
            Core.MVC.ShotByPerspective.GetInstance().F_DestroyAllCamera();

            if (m_PlayerView != null)
                GameObject.Destroy(m_PlayerView.gameObject);
            Core.MVC.ShotByOrthographic.GetInstance().F_RemoveCamera(m_cameraData.index);
            base.OnDestroy();
        }

        public void F_Refresh(Data.Config.CSuitNew cfg,int cnt )
        {
            if (cfg == null)
                return;

            m_Cfg = cfg;
            m_MaxCnt = cnt;
            m_NameLabel.text = cfg.q_name;
            Entity.Player player = new Entity.Player();
            var userInfo = Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            var mainHand = userInfo.F_GetEquipItem(Define.EM_EquWearType.MainHand);
            var minorHand = userInfo.F_GetEquipItem(Define.EM_EquWearType.SecondHand);
            var jewelry = userInfo.F_GetEquipItem(Define.EM_EquWearType.Armor);
            int starLv = 0;
            // The config string is a ';'-separated list of "job_level" pairs. The first pair whose
            // job matches the player sets starLv, which stays 0 when none matches; e.g. "1_5;2_7"
            // for job 2 gives 7.
            var adornLevelModelConfig = Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(694);
            if (adornLevelModelConfig != null && string.IsNullOrEmpty(adornLevelModelConfig.q_string_value) == false)
            {
                var adornLevelModels = adornLevelModelConfig.q_string_value.Split(';');
                for (int i = 0; i < adornLevelModels.Length; i++)
                {
                    var adornLevel = adornLevelModels[i].Split('_');
                    var job = int.Parse(adornLevel[0]);
                    var adornLv = int.Parse(adornLevel[1]);
                    if (job == userInfo.V_Job)
                    {
                        starLv = adornLv;
                        break;
                    }
                }
            }
            // The step line is wrapped in the color format and followed by the suit info text for
            // the suit id.
            m_AttLabel.text = string.Format(Localization.Get("ItemTip_Color2"), string.Format(Localization.Get("design_newsuit_desc9"), cfg.q_equip_steplv));
            m_AttLabel.text += MU.Common.UtilItem.F_GetSuitInfo(cfg.q_id);

            // Empty slots pass model id 0, and the armor slot's model id goes into wingId.
            var dressId = mainHand == null ? 0 : mainHand.V_ModelID;
            var offHandModelID = minorHand == null ? 0 : minorHand.V_ModelID;
            var wingId = 0;
            if (jewelry != null)
            {
                wingId = jewelry.V_ModelID;
            }
            player.F_PlayerInitShowInfo(userInfo.V_Job, wingId, 1, dressId, 1, offHandModelID, 1, starLv, 1);

            m_PlayerView = new GameObject("SuitPlayerPreview").AddComponent<Scence.Battle.EntityView.PlayerView>();
            if(m_PlayerView!=null)
            {
                m_PlayerView.F_OnlyInitView(player);
                // The model takes the window's local position before the texture camera is set up,
                // and only afterwards is it scaled to 0.6 and raised 0.4 units.
                m_PlayerView.transform.localPosition = transform.localPosition;
                m_cameraData = Core.MVC.ShotByOrthographic.GetInstance().F_ShowNextTexture(m_showTexture, m_PlayerView.gameObject, 0.8f, 0f);
                m_PlayerView.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                m_PlayerView.transform.position += new Vector3(0, 0.4f, 0);

                // When the texture has a TouchRotate, it is pointed at the model so that dragging
                // turns it.
                var rotate = m_showTexture.GetComponent<Core.MVC.TouchRotate>();
                if (null != rotate)
                {
                    rotate.F_SetCurTarget(m_PlayerView.gameObject);
                }
            }
        }

        /// <summary>
        /// Type 1 effects change the armor object and count as done only if that object already
        /// exists, so Update retries until the model has it. Other types attach the jewelry effect
        /// plus the user's suit effect ids. When no effect row is found the flag stays false, so
        /// the lookup runs again every frame.
        /// </summary>
        void InitSuitEff()
        {
            if(m_Cfg!=null)
            {
                var suitEff=Manager.DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitEffInfo(m_Cfg.q_id, m_MaxCnt);
                if(suitEff!=null)
                {
                    if(suitEff.q_type==1)
                    {
                        Transform armorObj = m_PlayerView.F_GetWeaponObj(Define.EM_EquWearType.Armor);
                        if (null != armorObj)
                        {
                            MU.Common.UtilFight.F_ChangeSuit(armorObj.gameObject, suitEff.q_blink_id == 1, suitEff.q_blink_id02 == 1, suitEff.q_blink_ratio);
                            m_HasInitSuitEff = true;
                        }
                    }
                    else
                    {
                        AddJewelryEff(suitEff.q_effect_id);
                        m_PlayerView.F_AddSuitEffIds(Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_SuitEffIds);
                    }
                }
            }
        }

        /// <summary>
        /// Returns without setting the flag when the name is empty or the wing socket is missing,
        /// so Update tries again.
        /// </summary>
        void AddJewelryEff(string effName)
        {
            if (string.IsNullOrEmpty(effName))
                return;

            Transform wingSocket = m_PlayerView.F_GetAttachTransform(Define.EM_EffectPointType.equ_hit_wing);
            if (null == wingSocket)
                return;

            // Removing an earlier instance keeps repeated calls from stacking effects on the
            // socket.
            Transform JewelryEff = wingSocket.Find("JewelryEff");
            if (null != JewelryEff)
            {
                GameObject.Destroy(JewelryEff.gameObject);
            }

            var effPath = Tool.PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.GameEff, effName);
            Core.Asset.AssetManager.GetInstance().F_GetAssetAndCheckPool(effPath, delegate (UnityEngine.Object Obj)
            {
                // The load finishes asynchronously, so if the window has been destroyed by then,
                // the loaded object is discarded instead of attached.
                if (null == this)
                {
                    GameObject.Destroy(Obj);
                    return;
                }
                GameObject effObj = Obj as GameObject;
                if (effObj)
                {
                    // The name lets a later call find and replace this object. The zeroed local
                    // transform and the window's layer let the preview camera render it.
                    effObj.name = "JewelryEff";
                    effObj.transform.parent = wingSocket;
                    effObj.transform.localScale = Vector3.one;
                    effObj.transform.localPosition = Vector3.zero;
                    effObj.transform.localRotation = Quaternion.identity;
                    NGUITools.SetLayer(effObj, gameObject.layer);
                }
            }, true);
            // Set as soon as the load is requested, before the callback runs, so Update does not
            // request it again.
            m_HasInitSuitEff = true;
        }

        private void Update()
        {
            if (!m_HasInitSuitEff && m_PlayerView != null && null != m_PlayerView.gameObject)
            {
                InitSuitEff();
            }
        }
    }
}
