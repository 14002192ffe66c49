/*
 * Drives one serialized skill slot. Refresh applies the lock state, loads the skill's round icon,
 * stores the quality and skill model, and writes the localized stage text with the quality number.
 * SetLock flips the lock overlay against the activation effect.
 */
using System;
using MU.Data.Net;
using UnityEngine;

namespace MU.UI.Ring
{
    [Serializable]
    public class DiamondSkillItem
    {
        public GameObject Object;
        public GameObject Effect;
        public GameObject Lock;
        public GameObject ActivateEffect;
        public UISprite Icon;
        public UILabel Level;
        public Data.Config.CSkillModel SkillModel;
        public Data.Config.CDiamondQuality DiamondQuality;

        /// <summary>
        /// Static, so every item shares it, and each Refresh reloads it from Localization.
        /// </summary>
        private static string textFormat;
        public void Refresh(Data.Config.CDiamondQuality quality,int skillId,bool isLock)
        {
            textFormat = Localization.Get("SoulEquip_Stage");
            SetLock(isLock);
            DiamondQuality = quality;
            // The lookup always uses skill level 1. A null model is still stored in SkillModel,
            // and the sprite keeps its old icon when there is no model or icon name.
            Data.Config.CSkillModel model = Manager.DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillId, 1);
            if (model != null && !string.IsNullOrEmpty(model.q_icon_round))
            {
                string path = Tool.PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.SkillIcon, model.q_icon_round);
                SetIcon(path, model.q_icon_round);
            }
            SkillModel = model;
            Level.text = String.Format(textFormat,quality.q_quality);
        }
        public void SetLock(bool lockFlag)
        {
            Lock.SetActive(lockFlag);
            // The lock and the activation effect are always opposite, so exactly one of them is
            // visible.
            ActivateEffect.SetActive(!lockFlag);
        }
        void SetIcon(string iconPath,string iconName)
        {
            Tool.AtlasHelper.GetInstance().F_ChangeImageAtlas(Icon,iconPath,false,iconName);
        }
    }
}
