/*
 * Drives one character slot on the role-selection screen. F_Init fills the slot's labels and
 * sprites from a CharacterInfo, or switches the slot to its create-character view when the info is
 * null. CreateModel builds a PlayerView preview from the character's equipment: suit-effect ids,
 * gem levels per wear slot, fashion and four equipped slots. The preview is built only once per
 * slot. F_Sel later shows or hides that model, plays the slot's tween and changes the camera bloom
 * setting for the selected role type. The stored info and m_RoleObj link these calls: F_Init with
 * null clears the model so that CreateModel can build a new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Manager;
using MU.Data.Config;
using MU.Property;
using MU.Define;
using MU.Data.Net;
using MU.UI;
using MU.Common;
using MU.Data;
using MU.Entity;
using Core.Asset;
using MU.Tool;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;
using CharacterInfo = MU.Data.Net.CharacterInfo;

namespace MU.UI.SelRole
{
    /// <summary>
    /// One instance per selectable slot; its serialized widgets are assigned in the Unity
    /// inspector.
    /// </summary>
    public class SelRoleInfo : BaseMonoBehaviour
    {
        #region 成员变量

        [SerializeField]
        private UILabel v_RoleName;

        [SerializeField]
        private UILabel v_RoleLevel;

        [SerializeField]
        private UISprite v_RoleLevelSp;

        [SerializeField]
        private UISprite v_RoleIcon_d;

        [SerializeField]
        private UISprite v_RoleBackground;

        [SerializeField]
        private TweenPosition v_RoleTween;

        [SerializeField]
        private UISprite v_RoleIcon_a;

        [SerializeField]
        private GameObject v_RoleUIObj;

        [SerializeField]
        private GameObject v_CreateUIObj;

        [SerializeField]
        private GameObject v_ActiveButton;

        [SerializeField]
        private GameObject v_DisactiveButton;

        [SerializeField]
        private BoxCollider v_Collider;

        [SerializeField]
        private GameObject v_RoleDespHighLight;

        /// <summary>
        /// Root object of the 3D preview built by CreateModel; while it is non-null, CreateModel
        /// returns at once.
        /// </summary>
        private GameObject m_RoleObj;
        /// <summary>
        /// Character shown in the slot, set by F_Init; V_PlayerId and V_RoleType read it, and both
        /// fall back to 0 or RoleType_None when it is null.
        /// </summary>
        private CharacterInfo v_Info;

        public long V_PlayerId
        {
            get
            {
                if (v_Info != null) return v_Info.playerId;

                return 0;
            }
        }

        public RoleType V_RoleType
        {
            get
            {
                if (v_Info != null)
                {
                    // The hundreds digit of job picks the role type: job 305 gives 305 / 100 = 3,
                    // so RoleType_AC. Jobs below 100 or at 500 and above give RoleType_None.
                    if(v_Info.job / 100 == 1)
                    {
                        return RoleType.RoleType_SM;
                    }
                    else if (v_Info.job / 100 == 2)
                    {
                        return RoleType.RoleType_MG;
                    }
                    else if (v_Info.job / 100 == 3)
                    {
                        return RoleType.RoleType_AC;
                    }
                    else if (v_Info.job / 100 == 4)
                    {
                        return RoleType.RoleType_EG;
                    }
                }

                return RoleType.RoleType_None;
            }
        }

        public GameObject V_RoleObj
        {
            get { return m_RoleObj; }
        }

        public void F_Init(CharacterInfo Info, GameObject Parent)
        {
            v_Info = Info;

            if (Info != null)
            {
                // Base jobs outside the four listed systems match no case, so the icon and
                // background sprites keep whatever names they already had.
                switch (MU.Common.UtilJob.F_GetBaseJob(v_Info.job))
                {
                    case EM_JobSystemType.BowmenSystem:
                        {
                            v_RoleIcon_a.spriteName = "chuangjue_0003";
                            v_RoleIcon_d.spriteName = "chuangjue_0007";
                            v_RoleBackground.spriteName = "chuangjue_0011";
                        }
                        break;
                    case EM_JobSystemType.WarriorSystem:
                        {
                            v_RoleIcon_a.spriteName = "chuangjue_0002";
                            v_RoleIcon_d.spriteName = "chuangjue_0006";
                            v_RoleBackground.spriteName = "chuangjue_0010";
                        }
                        break;
                    case EM_JobSystemType.MagicianSystem:
                        {
                            v_RoleIcon_a.spriteName = "chuangjue_0004";
                            v_RoleIcon_d.spriteName = "chuangjue_0008";
                            v_RoleBackground.spriteName = "chuangjue_0012";
                        }
                        break;
                    case EM_JobSystemType.EragonSystem:
                        {
                            v_RoleIcon_a.spriteName = "chuangjue_0005";
                            v_RoleIcon_d.spriteName = "chuangjue_0009";
                            v_RoleBackground.spriteName = "chuangjue_0013";
                        }
                        break;
                }

                // The name shown has its channel prefix removed by FilterName.
                v_RoleName.text = string.Format("{0}", this.FilterName(Info.name));
                v_RoleLevel.text = "lv." + Info.level;
                // Gives the level label and its sprite their look from the level value; the label
                // text has to be set first.
                Util.F_SetLevelState(Info.level,v_RoleLevelSp,v_RoleLevel);

                v_RoleUIObj.SetActive(true);
                v_CreateUIObj.SetActive(false);
            }
            else
            {
                // The preview is hidden and its reference is dropped, so a later CreateModel call
                // builds a new model instead of returning early.
                if (m_RoleObj != null)
                {
                    m_RoleObj.SetActive(false);
                    m_RoleObj = null;
                }
                v_RoleIcon_a.spriteName = "chuangjue_0017";
                v_RoleIcon_d.spriteName = "chuangjue_0017";
                v_RoleName.text = string.Empty;
                v_RoleLevel.text = string.Empty;

                v_RoleUIObj.SetActive(false);
                v_CreateUIObj.SetActive(true);
            }

            // The highlight always starts off here; F_Sel turns it on for the selected slot.
            v_RoleDespHighLight.SetActive(false);
        }

        /// <summary>
        /// Builds the 3D preview under Parent. pInfo must not be null, because its equips, job and
        /// fashion fields are read directly.
        /// </summary>
        public void CreateModel(CharacterInfo pInfo, GameObject Parent)
        {
            if (m_RoleObj) return;

            m_RoleObj = new GameObject();
            m_RoleObj.name = "SelPlayer";
            m_RoleObj.transform.parent = Parent.transform;
            PlayerView _View = m_RoleObj.AddComponent<PlayerView>();

            Dictionary<int, int> dicSuitEpic = new Dictionary<int, int>();
            Dictionary<EM_EquWearType, CEquipItem> dicEquipEntity = new Dictionary<EM_EquWearType, CEquipItem>();
            //计算套装效果
            if (pInfo.equips != null)
            {
                // The equipment is read in one pass. Pieces that carry a suit id are counted per
                // suit, and the first piece with a config is kept for each wear type. A later
                // piece of the same type is ignored.
                for (int i = 0; i < pInfo.equips.Count; ++ i)
                {
                    var one = new CEquipItem(pInfo.equips[i]);

                    int newSuitEpicId = one.V_NewSuitEpicId;
                    if (newSuitEpicId > 0)
                    {
                        if (dicSuitEpic.ContainsKey(newSuitEpicId))
                        {
                            // For example, three pieces that share suit id 7 leave dicSuitEpic[7]
                            // = 3.
                            dicSuitEpic[newSuitEpicId] = dicSuitEpic[newSuitEpicId] + 1;
                        }
                        else
                        {
                            dicSuitEpic[newSuitEpicId] = 1;
                        }
                    }

                    if (one.V_Cfg != null)
                    {
                        if (!dicEquipEntity.ContainsKey(one.V_EquipType))
                        {
                            dicEquipEntity.Add(one.V_EquipType, one);
                        }
                    }
                }
            }

            List<int> epicIds = new List<int>();
            var itr = dicSuitEpic.GetEnumerator();
            while (itr.MoveNext())
            {
                  int suitid = itr.Current.Key;
                  int count = itr.Current.Value;
                  // The suit id and its piece count together choose the effect row. Rows that
                  // resolve to the same q_id are added only once.
                  CSuitEffect cfg = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitEffInfo(suitid, count);
                  if (cfg != null && !epicIds.Contains(cfg.q_id))
                  {
                      epicIds.Add(cfg.q_id);
                  }
            }


           // The new PlayerView is checked before use; the whole setup below is skipped when it is
           // null.
           if (_View != null)
            {
                _View.F_AddSuitEffIds(epicIds);
                // Player is the data object handed to the view. It holds placeholder id, name and
                // dragon values, because the preview only needs looks.
                Player con = new Player();
                con.V_ID = 0;
                con.V_Type = EM_EntityType.Player;
                con.V_Name = String.Empty;
                con.V_GuildName = null;
                con.V_SuitEffIds = epicIds;
                con.V_DragonId = 1;
                PlayerInfo info = new PlayerInfo();
                info.job = pInfo.job;
                info.level = pInfo.level;
                info.name = string.Empty;
                info.hp = 1;
                info.dragonId = 1;
                con.V_SuitEffIds = epicIds;

                _View.V_IsCreateRole = true; //通知内部，现在是在创建角色界面，在播放部分出生动作时需要特殊效果处理

                //宝石效果
                var itrEntity = dicEquipEntity.Values;
                // For each kept equipment type, the effect config lists linked wear types. The
                // V_RareStar values of the kept pieces in those types are summed. For example, if
                // the list is Armor and Wing, with armor at 3 stars and wing at 2, the gem level
                // stored for that type is 5.
                foreach (var entityOne in itrEntity)
                {
                    int totalGemLevel = 0;
                    var effGems = DBMgr.GetInstance().V_EffectConfigDB.F_GetEffectData((int)entityOne.V_EquipType);
                    if (effGems != null)
                    {
                        for (int i = 0; i < effGems.Count; ++i)
                        {
                            var oneType = (EM_EquWearType)effGems[i];
                            if (dicEquipEntity.ContainsKey(oneType))
                            {
                                totalGemLevel += dicEquipEntity[oneType].V_RareStar;
                            }
                        }

                        //关联宝石刷新
                        con.V_DicGemLevel[entityOne.V_EquipType] = totalGemLevel;
                    }
                }
                
                // Properties come from the reduced PlayerInfo, which holds job, level, hp 1 and
                // dragon 1.
                PropertyParse.ParseProperty(info, con);
                con.FashionInfo.FashionChange(pInfo.armorFashion, pInfo.weaponFashion, pInfo.weaponOtherFashion, pInfo.showFashion);

                // The same fashion ids are also pushed into the shared fashion model and the
                // battle user model, not only into this preview.
                FashionMgr.GetInstance().Model.F_RefreshPlayerInfo(pInfo.armorFashion, pInfo.weaponFashion, pInfo.weaponOtherFashion);
                BattleMgr.GetInstance().V_UserModel.InitFashion(pInfo.armorFashion, pInfo.weaponFashion, pInfo.weaponOtherFashion, pInfo.showFashion);
                int equipCount = pInfo.equips != null ? pInfo.equips.Count : 0;
                // Armor, main hand and second hand are read from fixed indices 2, 0 and 1. Each is
                // added only when the list is long enough.
                if (equipCount > 2) con.F_AddEquip(EM_EquWearType.Armor, pInfo.equips[2].itemModelId, pInfo.equips[2].itemLevel);
                if (equipCount > 0) con.F_AddEquip(EM_EquWearType.MainHand, pInfo.equips[0].itemModelId, pInfo.equips[0].itemLevel); 
                if (equipCount > 1) con.F_AddEquip(EM_EquWearType.SecondHand, pInfo.equips[1].itemModelId, pInfo.equips[1].itemLevel);
                // Wing comes from slot 11, after armor from slot 2 and the two hands from slots 0
                // and 1. The preview reads fixed indices, so a slot missing from a null or short
                // equipment list is simply not added.
                if (equipCount > 11) con.F_AddEquip(EM_EquWearType.Wing, pInfo.equips[11].itemModelId, pInfo.equips[11].itemLevel);
                // Deferred action stored on the view. It takes the view's first child as the body,
                // attaches RoleRandAction to it and sets its role and job before setActions.
                _View.v_selRoleAction = () => 
                {
                    var browentity = _View.transform.GetChild(0).gameObject;
                    RoleRandAction rra = browentity.gameObject.AddComponent<RoleRandAction>();

                    // For a job of 412 this gives 412 / 100 - 1 = 3, and that integer is cast
                    // straight to RoleType. A dragon is requested only when the result equals
                    // RoleType_EG.
                    RoleType rt = (RoleType)(pInfo.job / 100 - 1);
                    bool needCreateDragon = (rt == RoleType.RoleType_EG);
                    rra.RoleType = rt;
                    rra.RoleJob = info.job;
                    rra.setActions();

                    if (needCreateDragon)
                    {
                        // The dragon loads asynchronously, so it is linked to the role's action
                        // component only from inside the load callback.
                        F_CreateDragon((dra) =>
                        {
                            rra.F_SetDragonAndEragon(rra.gameObject, dra.gameObject);
                        });
                    }
                };
                // The deferred action above is assigned before this call.
                _View.F_InitViewInfo(con);
				

                // All four previewed slots get quality 2, whatever the actual items are.
                _View.F_ChangeEquQuality(EM_EquWearType.Armor, 2);
                _View.F_ChangeEquQuality(EM_EquWearType.MainHand, 2);
                _View.F_ChangeEquQuality(EM_EquWearType.SecondHand, 2);
                _View.F_ChangeEquQuality(EM_EquWearType.Wing, 2);
                
                // Raises the model 10 units above Parent's origin in local space.
                _View.transform.localPosition = new Vector3(0f, 10f, 0f);
                
                _View.OnFashionRefresh();
            }
        }

        /// <summary>
        /// Loads the fixed dragon asset. It parents the dragon under m_RoleObj with local position,
        /// rotation and scale reset, and hides it. It then makes sure the dragon has a
        /// DragonRandAction and passes that component to pCallback.
        /// </summary>
        private void F_CreateDragon(Action<DragonRandAction> pCallback)
        {
            string DragonID = "dragon005";
            string respath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, DragonID);
            AssetManager.GetInstance().F_GetAsset(respath, (AssetObj) =>
            {
                // Unity's null comparison is true once this component has been destroyed. In that
                // case the loaded object is destroyed and no parenting is done.
                if (this == null)	// 防止界面已经被强制关闭的情况
                {
                    GameObject.Destroy(AssetObj);
                    return;
                }
                GameObject DragonObj = AssetObj as GameObject;
                DragonObj.transform.parent = m_RoleObj.transform;
                DragonObj.transform.localPosition = Vector3.zero;
                DragonObj.transform.localEulerAngles = Vector3.zero;
                DragonObj.transform.localScale = Vector3.one;
                DragonObj.SetActive(false);
                var dra = DragonObj.GetComponent<DragonRandAction>();
                if (dra == null) 
                {
                    dra = DragonObj.AddComponent<DragonRandAction>();
                }
                if (pCallback != null)
                {
                    pCallback(dra); 
                }
            });

        }


        private void setShow(GameObject target, bool ifShow)
        {
            target.SetActive(ifShow);
        }

        /// <summary>
        /// Selecting a slot shows its model and restarts its role animation, plays the slot tween
        /// forward, swaps the two buttons and turns on the highlight. Deselecting hides the model
        /// and reverses these steps.
        /// </summary>
        public void F_Sel(bool bSel)
        {
            if (m_RoleObj != null)
            {
                setShow(m_RoleObj, bSel);

                if (bSel)
                {
                    // RoleRandAction is looked for first on the model root. If it is not there,
                    // the child named "00-" is activated and the component is searched for in the
                    // children.
                    RoleRandAction roleAction = m_RoleObj.GetComponent<RoleRandAction>();
                    if (roleAction != null)
                    {
                        roleAction.RoleType = V_RoleType;
                        // The role type given here comes from V_RoleType, which uses the job's
                        // hundreds digit.
                        roleAction.F_Init(false);
                    }
                    else
                    {
                        Transform entity = m_RoleObj.transform.FindChild("00-");
                        if (entity != null) { entity.gameObject.SetActive(true); }
                        roleAction = m_RoleObj.GetComponentInChildren<RoleRandAction>();
                        if (roleAction != null)
                        {
                            roleAction.RoleType = V_RoleType;
                            roleAction.F_Init(false);
                        }
                    }
                }
            }
            // The tween is enabled only while the slot is selected; it plays forward into the
            // selected pose and in reverse out of it.
            v_RoleTween.enabled = bSel;
            if (bSel)
            {
                v_RoleTween.PlayForward();
            }
            else
            {
                v_RoleTween.PlayReverse();
            }

            v_ActiveButton.SetActive(bSel);
            v_DisactiveButton.SetActive(!bSel);
            // The collider is enabled only while the slot is unselected.
            v_Collider.enabled = !bSel;
            if (bSel)
            {
                // Only RoleType_MG turns bloom crinkle on, and the other three listed types turn
                // it off. RoleType_None matches no case and leaves the camera unchanged.
                switch (V_RoleType)
                {
                    case RoleType.RoleType_AC:
                        {
                            enableSpread(false);
                        }
                        break;
                    case RoleType.RoleType_MG:
                        {
                            enableSpread(true);
                        }
                        break;
                    case RoleType.RoleType_SM:
                        {
                            enableSpread(false);
                        }
                        break;
                    case RoleType.RoleType_EG:
                        {
                            enableSpread(false);
                        }
                        break;
                }

            }	//if (bSel)

            v_RoleDespHighLight.SetActive(bSel);
        }

        /// <summary>
        /// Sets crinkle on the main camera's BloomAndLensFlares. Nothing happens when there is no
        /// main camera or it has no such component.
        /// </summary>
        private void enableSpread(bool pIsEnable)
        {
            BloomAndLensFlares bloom = null;
            if (Camera.main != null)
                bloom = Camera.main.gameObject.GetComponent<BloomAndLensFlares>();

            if (bloom != null)
            {
                bloom.crinkle = pIsEnable;
            }
        }

        /// <summary>
        /// 过滤掉渠道角色名开头的前缀.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string FilterName(string name)
        {
            // Only the text after the first '.' is kept: "ch.abc.d" becomes "abc.d", and a name
            // with no dot comes back unchanged. name must not be null, since IndexOf is called on
            // it.
            int loc_dian = name.IndexOf('.');
            if (loc_dian >= 0)
            {
                string chan_name = name.Substring(loc_dian + 1);
                return chan_name;
            }
            else
            {
                return name;
            }
        }
        #endregion
    }
}
