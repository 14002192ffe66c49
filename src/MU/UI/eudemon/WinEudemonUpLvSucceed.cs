/*
 * Fills a result window from a CMagicbookQuality config. F_Refresh creates a model-show object on
 * first use, points the window's UITexture at that show's camera texture, loads the config's model
 * into it, sets the name label, and writes into the attribute label the star at which the model
 * unlocks for the config's step. The show object is destroyed with the window.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Data.Config;
using MU.Manager;
using MU.Tool;
using Core.MVC;

namespace MU.UI.eudemon
{
    public class WinEudemonUpLvSucceed : BaseWindow
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UITexture m_ShowTexture;
        [SerializeField]
        private GameObject m_ModelShowPrefab; //模型show

        [SerializeField]
        private UILabel m_AttrLabel;

        EudemonShow m_ModelShow;

        protected override void Start()
        {
            base.Start();
        }

        protected override void OnDestroy()
        {
            // Instantiate is called without a parent, so the show object is a separate root and
            // would otherwise outlive this window.
            if (null != m_ModelShow)
            {
                Object.Destroy(m_ModelShow.gameObject);
            }

            base.OnDestroy();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEudemonUpLvSucceed;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect as a side effect; opening is never refused.
            ShowSecondLevelWindowEffect();

            return true;
        }

        private void InitModelShow()
        {
            if (m_ModelShowPrefab != null)
            {
                GameObject obj = Object.Instantiate(m_ModelShowPrefab);
                if (null != obj)
                {
                    Vector3 pos = obj.transform.localPosition;
                    pos.y += 1000;
                    obj.transform.localPosition = pos;
                    m_ModelShow = obj.GetComponent<EudemonShow>();
                    if (null != m_ModelShow)
                    {
                        // If the instance has no EudemonShow, m_ModelShow stays null, SetModel
                        // does nothing, and the next F_Refresh instantiates again.
                        m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                    }
                }
            }
            else
            {
                Debuger.LogError("m_eudemon_show 丢失");
            }

        }

        private void SetModel(string modelName, int uiCameraId)
        {
            if (null != m_ModelShow)
            {
                // GetComponent returns null when the texture has no TouchRotate; that value is
                // still passed on with the model.
                var rotate = m_ShowTexture.GetComponent<TouchRotate>();
                m_ModelShow.F_SetModel(modelName, rotate, uiCameraId);
            }

        }

        private void SetAttackLabel(int val)
        {
            // The value is stored scaled by 100, so 250 is formatted as 2.5.
            m_AttrLabel.text = string.Format(Localization.Get("eudemon_Attack_UpLv"), val / 100f);
        }

        private void SetShowSkinLv(int val)
        {
            m_AttrLabel.text = string.Format(Localization.Get("design_Eudemon_decs16"), val);
        }

        private int GetShowSkinLv(int step, int maxLv)
        {
            // Scans stars 0 through maxLv inclusive and returns the q_star of the first entry
            // whose q_model_unlock is 1. If stars 0 to 2 are 0 and star 3 is 1, star 3's q_star is
            // returned. If no entry matches, the result is 0.
            for (int i = 0; i <= maxLv; ++i)
            {
                var qualityCfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(step, i);
                if (qualityCfg != null && qualityCfg.q_model_unlock == 1)
                {
                    return qualityCfg.q_star;
                }
            }

            return 0;
        }

        /// <summary>
        /// 刷新当前界面
        /// </summary>
        public void F_Refresh(CMagicbookQuality cfg)
        {
            // A null config leaves the window unchanged.
            if (cfg != null)
            {
                // The show object is instantiated on the first refresh and reused afterwards;
                // OnDestroy destroys the one held in m_ModelShow.
                if (null == m_ModelShow)
                {
                    InitModelShow();
                }
                // 模型
                var path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleEudemon, cfg.q_resmodel);
                SetModel(path, cfg.q_resmodel_ui);
                // 名字
                m_NameLabel.text = cfg.q_name;
                var maxLv = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(cfg.q_steplv);
                var showSkinLv = GetShowSkinLv(cfg.q_steplv, maxLv);
                // Overwrites m_AttrLabel, the same label SetAttackLabel writes to.
                SetShowSkinLv(showSkinLv);
            }
        }

    }
}
