/*
 * Shows a preview of eudemon quality tiers for the local player. On Start it loads the tier list
 * from config, reads the player's eudemon info from the battle view, builds one list item per tier
 * in a centering grid, and creates a model-show object whose camera texture is displayed in the
 * window. Centering an item selects it, which refreshes the attack label, unlocked skill icons,
 * name sprite and model for that tier. The player's current tier is marked and centered after a
 * short delay, and the shared m_CurIdx and m_DefaultIdx decide which center events take effect.
 */
namespace MU.UI.eudemon
{
    using Core.MVC;
    using Core.Panel;
    using MU.Base.Eudemon;
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Scence.Battle.EntityView;
    using MU.Scence.GameResDownLoad.Model;
    using MU.Tool;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    
    public class WinEudemonPreview : BaseWindow
    {
        [SerializeField]
        private UILabel m_AttrLabel;
        [SerializeField]
        private GameObject m_SkillItemPrefab;
        [SerializeField]
        private UIGrid m_SkillGrid;
        [SerializeField]
        private UITexture m_ShowTexture;
        [SerializeField]
        private UITable m_InfosTable;
        [SerializeField]
        private GameObject m_SkillObj;
        [SerializeField]
        private GameObject m_AttrObj;
        [SerializeField]
        private UISprite m_NameSpr;
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UICenterOnChild m_Center;
        [SerializeField]
        private GameObject m_ModelShowPrefab;
        /// <summary>
        /// Selected index into m_QualityList, also the key in m_Items; -1 until the first accepted
        /// center event, and OnCenterItem uses that to reject centering on anything but the default
        /// tier.
        /// </summary>
        private int m_CurIdx = -1;
        /// <summary>
        /// Index of the tier matching the player's step level; stays -1 when there is no eudemon
        /// info or no tier matches, and then OnCenterItem ignores every center event.
        /// </summary>
        private int m_DefaultIdx = -1;
        private string m_ModelResName = "";
        private EudemonShow m_ModelShow;
        /// <summary>
        /// Pool of skill icons that only grows; SetSkills hides all of them and reuses them before
        /// creating new ones.
        /// </summary>
        private List<EudemonSkillItemIcon> m_SkillIcons = new List<EudemonSkillItemIcon>();
        /// <summary>
        /// Keyed by tier index; each item's GameObject name is that same index as text, which
        /// OnCenterItem parses back.
        /// </summary>
        private Dictionary<int, EudemonPreviewItem> m_Items = new Dictionary<int, EudemonPreviewItem>();
        private List<CMagicbookQuality> m_QualityList;
        /// <summary>
        /// OnClickModel plays one of these at random.
        /// </summary>
        private string[] m_AnimNameArr = new string[] { "attack", "idle1" };
        private CUserEudemon m_UserEudemonInfo;

        /// <summary>
        /// Order matters: the eudemon info must be loaded before InitItemList so items show the
        /// player's stars, and InitItemList must run before InitCurIdx, which indexes m_Items
        /// directly.
        /// </summary>
        protected override void Start()
        {
            this.m_QualityList = DBMgr.GetInstance().V_EudemonCofigDB.F_GetMinEudemonQualitys();
            // Looks up the eudemon view belonging to the local user's ID; if it or its info is
            // missing, the window still builds but no default tier is set.
            EudemonView target = (EudemonView) BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (target != null)
            {
                this.m_UserEudemonInfo = target.F_GetUserEudemonInfo();
                if (this.m_UserEudemonInfo != null)
                {
                    this.Init(this.m_UserEudemonInfo);
                    base.BindModel(EM_EudemonEvent.EudemonStepChange, new Core.MVC.Notifier.StandardDelegate(this.OnQualityChange));
                }
            }
            // Delegate.Combine appends this handler to any callbacks already on onCenter rather
            // than replacing them.
            this.m_Center.onCenter = (UICenterOnChild.OnCenterCallback) Delegate.Combine(this.m_Center.onCenter, new UICenterOnChild.OnCenterCallback(this.OnCenterItem));
            base.Start();
            this.InitModelShow();
            this.InitItemList();
            this.InitCurIdx();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEudemonPreview;
        }

        protected override void OnDestroy()
        {
            // The model-show object is instantiated without a parent, so it is not destroyed with
            // the window and must be removed here.
            if (null != this.m_ModelShow)
            {
                UnityEngine.Object.Destroy(this.m_ModelShow.gameObject);
            }
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            base.ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        private void InitModelShow()
        {
            if (this.m_ModelShowPrefab != null)
            {
                GameObject modelShowObj = UnityEngine.Object.Instantiate<GameObject>(this.m_ModelShowPrefab);
                // Vector3 is a struct, so the position is copied, raised by 100 on y, and assigned
                // back.
                Vector3 localPosition = modelShowObj.transform.localPosition;
                localPosition.y += 100f;
                modelShowObj.transform.localPosition = localPosition;
                this.m_ModelShow = modelShowObj.GetComponent<EudemonShow>();
                if (null != this.m_ModelShow)
                {
                    // The window's texture displays the model camera's texture, so the 3D model
                    // appears inside the UI.
                    this.m_ShowTexture.mainTexture = this.m_ModelShow.V_Camera.V_Texture;
                }
            }
        }

        private void InitCurIdx()
        {
            if (this.m_UserEudemonInfo != null)
            {
                // Takes the first tier whose q_steplv equals the player's step level; later
                // duplicates are ignored by the break.
                for (int i = 0; i < this.m_QualityList.Count; i++)
                {
                    CMagicbookQuality quality = this.m_QualityList[i];
                    if (quality.q_steplv == this.m_UserEudemonInfo.V_StepLv)
                    {
                        // Relies on CreateItem having stored an entry for every index.
                        this.m_Items[i].F_ShowMark(true);
                        this.m_DefaultIdx = i;
                        // Invoke calls by method name after 0.01 seconds, so renaming
                        // SetDefaultSelect would silently stop the default centering.
                        base.Invoke("SetDefaultSelect", 0.01f);
                        break;
                    }
                }
            }
        }

        private void InitItemList()
        {
            for (int i = 0; i < this.m_QualityList.Count; i++)
            {
                this.CreateItem(i, this.m_QualityList[i]);
            }
            this.m_Grid.Reposition();
        }

        private void CreateItem(int idx, CMagicbookQuality cfg)
        {
            GameObject itemObj = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemPrefab);
            if (null != itemObj)
            {
                itemObj.SetActive(true);
                itemObj.transform.parent = this.m_Grid.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = Vector3.zero;
                // The index becomes the object name so OnCenterItem can recover which tier was
                // centered.
                itemObj.name = idx.ToString();
                EudemonPreviewItem component = itemObj.GetComponent<EudemonPreviewItem>();
                if (null != component)
                {
                    // The player's star in this tier's step; a locked step (-1), or no eudemon info,
                    // shows as level 0, the locked text.
                    int lv = (this.m_UserEudemonInfo != null) ? this.m_UserEudemonInfo.F_GetStepLv(cfg.q_steplv) : 0;
                    // Passes the clamped star level and the maximum stars for this step from
                    // config.
                    component.F_Refresh(cfg, (lv < 0) ? 0 : lv, DBMgr.GetInstance().V_EudemonCofigDB.F_GetMaxStarByStepLv(cfg.q_steplv));
                    component.F_Select(false);
                    this.m_Items[idx] = component;
                }
            }
        }

        /// <summary>
        /// CenterOn fires the onCenter callback, so OnCenterItem receives the default index and
        /// makes the first selection.
        /// </summary>
        private void SetDefaultSelect()
        {
            if (this.m_Items.ContainsKey(this.m_DefaultIdx))
            {
                this.m_Center.CenterOn(this.m_Items[this.m_DefaultIdx].transform);
            }
        }

        private void RefreshInfo()
        {
            // Only the upper bound is checked; m_CurIdx comes from SetSelectItem with a parsed
            // item name, which is a valid index.
            if (this.m_CurIdx < this.m_QualityList.Count)
            {
                CMagicbookQuality quality = this.m_QualityList[this.m_CurIdx];
                this.SetAttackLabel(quality.q_break_attributes);
                this.SetSkills(quality.q_steplv);
                string name = quality.q_resmodel;
                if (name != this.m_ModelResName)
                {
                    // Tiers past index 1 fall back to the "default_hs" model when late resources
                    // are not downloaded; for example index 2 shows "default_hs" until the
                    // download finishes.
                    if ((this.m_CurIdx > 1) && !GameResDownLoadModel.F_IsDownedLateRes())
                    {
                        name = "default_hs";
                    }
                    string modelName = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleEudemon, name);
                    this.SetModel(modelName, quality.q_resmodel_ui);
                }
                this.m_NameSpr.spriteName = quality.q_name_resource;
                this.m_NameSpr.MakePixelPerfect();
                // Re-lays out the table after the attribute and skill blocks may have been shown
                // or hidden.
                this.m_InfosTable.Reposition();
            }
        }

        private void SetSelectItem(int idx)
        {
            // Selecting the already selected index does nothing, so repeated center events on the
            // same item cause no refresh.
            if (this.m_CurIdx != idx)
            {
                if (this.m_Items.ContainsKey(this.m_CurIdx))
                {
                    this.m_Items[this.m_CurIdx].F_Select(false);
                }
                this.m_CurIdx = idx;
                if (this.m_Items.ContainsKey(this.m_CurIdx))
                {
                    this.m_Items[this.m_CurIdx].F_Select(true);
                }
                this.RefreshInfo();
            }
        }

        private void SetAttackLabel(int val)
        {
            if (val > 0)
            {
                this.m_AttrObj.SetActive(true);
                // The config value is divided by 100 before formatting, so 250 is shown as 2.5.
                this.m_AttrLabel.text = string.Format(Localization.Get("eudemon_Attack_UpLv"), val / 100f);
            }
            else
            {
                this.m_AttrObj.SetActive(false);
            }
        }

        private void HideAllSkillIcons()
        {
            for (int i = 0; i < this.m_SkillIcons.Count; i++)
            {
                this.m_SkillIcons[i].gameObject.SetActive(false);
            }
        }

        private void SetSkills(int steplv)
        {
            // Icons are pooled: with 2 pooled and 3 skills, 2 are reused and 1 created; a later
            // tier with 1 skill shows only the first and leaves the other 2 hidden.
            this.HideAllSkillIcons();
            List<CMagicbookSkill> list = DBMgr.GetInstance().V_EudemonCofigDB.F_GetUnLockSkillByStepLv(steplv);
            // With no unlocked skills the whole skill block is hidden and the grid is not
            // repositioned.
            if (list.Count == 0)
            {
                this.m_SkillObj.SetActive(false);
            }
            else
            {
                this.m_SkillObj.SetActive(true);
                for (int i = 0; i < list.Count; i++)
                {
                    CMagicbookSkill skill = list[i];
                    if (i < this.m_SkillIcons.Count)
                    {
                        this.m_SkillIcons[i].F_SetModel(skill.skill_id);
                        this.m_SkillIcons[i].F_RefreshNewMark();
                        this.m_SkillIcons[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        this.CreateSkillIcon(skill.skill_id, skill.skill_lv);
                    }
                }
                this.m_SkillGrid.Reposition();
            }
        }

        private void CreateSkillIcon(int modelId, int lv)
        {
            GameObject skillItemObj = UnityEngine.Object.Instantiate<GameObject>(this.m_SkillItemPrefab);
            if (null != skillItemObj)
            {
                skillItemObj.SetActive(true);
                skillItemObj.transform.parent = this.m_SkillGrid.transform;
                skillItemObj.transform.localPosition = Vector3.zero;
                skillItemObj.transform.localScale = Vector3.one;
                EudemonSkillItemIcon component = skillItemObj.GetComponent<EudemonSkillItemIcon>();
                if (null != component)
                {
                    component.F_SetModel(modelId);
                    component.F_RefreshNewMark();
                    // Added to the pool only when the prefab has the icon component, so the pool
                    // index matches the skill list index.
                    this.m_SkillIcons.Add(component);
                }
            }
        }

        private void SetModel(string modelName, int uiCameraId)
        {
            if (null != this.m_ModelShow)
            {
                // The TouchRotate on the display texture, possibly null, is handed to the model
                // show together with the UI camera id from config.
                TouchRotate component = this.m_ShowTexture.GetComponent<TouchRotate>();
                this.m_ModelShow.F_SetModel(modelName, component, uiCameraId);
            }
        }

        /// <summary>
        /// A step-change event redraws the currently selected tier, so star and skill data stay
        /// current.
        /// </summary>
        private void OnQualityChange(params object[] args)
        {
            this.RefreshInfo();
        }

        private void OnCenterItem(GameObject centerObj)
        {
            // Throws if a grid child's name is not an integer, so only objects from CreateItem may
            // sit in the grid.
            int idx = int.Parse(centerObj.name);
            if (this.m_DefaultIdx >= 0)
            {
                // Before anything is selected, only the default tier's centering is accepted, so
                // centering events before SetDefaultSelect runs are dropped.
                if ((this.m_CurIdx < 0) && (idx != this.m_DefaultIdx))
                {
                    return;
                }
                this.SetSelectItem(idx);
            }
        }

        public void OnClickModel()
        {
            // The integer Random.Range excludes its upper bound, giving 0 or 1 here.
            int index = UnityEngine.Random.Range(0, this.m_AnimNameArr.Length);
            string animName = this.m_AnimNameArr[index];
            this.m_ModelShow.F_PlayAnim(animName, string.Empty);
        }
    }
}
