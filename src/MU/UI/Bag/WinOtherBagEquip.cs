/*
 * Fills a window with another player's profile and worn equipment. F_InitEquipData is the entry
 * point. It sets which of the friend and guild-invite buttons show, fills the name, level, title,
 * fight power and guild labels, and groups the received equipment by wear slot. It then builds a
 * display-only Player, fills each slot and sums gem levels, and spawns a PlayerView rendered into
 * m_showTexture through ShotByOrthographic. Update then waits for the model to load before playing
 * an idle animation on the body, and later on the wing. OnDestroy removes the cameras and model
 * created during init.
 */
using MU.Data.Net;
using UnityEngine;
using System.Collections.Generic;
using MU.Base.Guild;
using MU.Manager;
using MU.Scence.Battle;
using Core.Panel;
using MU.Scence.Battle.EntityView;
using MU.Define;
using MU.Entity;
using MU.Property;
using Core.Net.Sockets;
using MU.Relation;
using Core.MVC;
using MU.Guild;
using MU.Common;

namespace MU.UI.Bag
{
    /// <summary>
    /// 玩家点击其他玩家头像 显示这个玩家的装备
    /// </summary>
    public class WinOtherBagEquip : BaseWindow
    {
        [SerializeField]
        private List<OtherBagEquipItem> m_equipPartList = new List<OtherBagEquipItem>();

        [SerializeField]
        private UITexture m_showTexture = null;
        [SerializeField]
        private UITable m_nametable = null;
        [SerializeField]
        private UILabel m_nameLabel = null;
        [SerializeField]
        private UISprite m_levelSp = null;
        [SerializeField]
        private UILabel m_levelLabel = null;
        [SerializeField]
        private UILabel m_newTitleLab = null;
        [SerializeField]
        private UILabel m_FightPower = null;

        [SerializeField]
        private UILabel m_GuildName = null;
        [SerializeField]
        private UIButton m_btnfri = null;
        [SerializeField]
        private UIButton m_btnGuild = null;

        /// <summary>
        /// Returned by F_ShowNextTexture during init. OnDestroy destroys its camera object and
        /// removes the orthographic camera by its index.
        /// </summary>
        CameraData m_cameraData;

        /// <summary>
        /// Set once the body idle has been played, so Update starts it only once.
        /// </summary>
        bool m_bObjLoad = false;
        MU.Scence.Battle.EntityView.PlayerView m_player;
        MU.Entity.Player player;

        /// <summary>
        /// True means no wing animation is pending. Update sets it false when the data has a wing
        /// equip, and back to true once the wing's animator has been played.
        /// </summary>
        bool m_bWingLoad = true;
        /// <summary>
        /// Stays -1 until F_InitEquipData runs; the friend and guild buttons send requests for this
        /// id.
        /// </summary>
        long playerid = -1;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinOtherBagEquip;
        }

        /// <summary>
        /// Opening is never refused; the check plays the second-level window effect as a side step.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_btnfri.onClick, OnApplyFriendClick);
            EventDelegate.Add(m_btnGuild.onClick, OnGuildInviteClick);
        }

        /// <summary>
        /// Slots are listed in wear-type order starting at 1, so wear type 1 maps to index 0 and
        /// wear type 3 to index 2. Types past the list end are logged and not shown. It passes the
        /// player field, so it must run after that Player is built.
        /// </summary>
        private void SetItem(EM_EquWearType pType, MU.Property.CEquipItem pItem = null)
        {
            int index = (int)pType - 1;
            if (index < m_equipPartList.Count)
            {
                OtherBagEquipItem equipItem = m_equipPartList[index];
                equipItem.F_Refresh(pItem, player);
            }
            else
            {
                Debuger.LogError("Beyond the array");
            }
        }

        /// <summary>
        /// Releases what F_InitEquipData created: the render camera object, the orthographic camera
        /// registration and the spawned model. Perspective cameras are cleared as well.
        /// </summary>
        protected override void OnDestroy()
        {
            GameObject.Destroy(m_cameraData.cameraObject);
            ShotByPerspective.GetInstance().F_DestroyAllCamera();
            if (m_player != null)
            {
                GameObject.Destroy(m_player.gameObject);
            }

            ShotByOrthographic.GetInstance().F_RemoveCamera(m_cameraData.index);

            base.OnDestroy();
        }

        void OnApplyFriendClick()
        {
            // The request is sent without waiting for any reply, and the window closes at once;
            // the guild invite below does the same.
            RelationMgr.GetInstance().v_net.F_ReqAddRelationMessage(playerid, string.Empty, 1);
            OnClickCloseBtn();
        }

        void OnGuildInviteClick()
        {
            ReqInviteJoinGuildMessage mes = new ReqInviteJoinGuildMessage();
            mes.playerId = playerid;
            SocketManager.GetInstance().F_SendMsg(mes);
            OnClickCloseBtn();
        }

        /// <summary>
        /// Polls every frame until the view reports its load finished and has an avatar, because
        /// only then can its Animator be played.
        /// </summary>
        void Update()
        {
            if (!m_bObjLoad && m_player != null &&
                m_player.F_GetLoadAniFinish() && m_player.F_GetEntityAvatar() != null)
            {
                Animator animator = m_player.F_GetEntityAvatar().GetComponent<Animator>();
                animator.Play("establish_idle1");

                // Only the wing slot decides whether a wing animation is still pending.
                var weaponModel = player.F_GetEquipInfoByType(EM_EquWearType.Wing);
                if (weaponModel != null)
                {
                    this.m_bWingLoad = false;
                }
                else
                {
                    this.m_bWingLoad = true;
                }


                m_bObjLoad = true;

            }
            // The wing transform can appear on a later frame than the body, so this check repeats
            // each frame until it is found.
            if (!this.m_bWingLoad && m_player != null)
            {

                Transform wingParent = m_player.F_GetWeaponObj(EM_EquWearType.Wing);

                if (wingParent != null)
                {

                    Animator animator = wingParent.GetComponent<Animator>();
                    animator.Play("establish_idle1");
                    this.m_bWingLoad = true;
                }
            }
        }

        public void F_InitEquipData(OtherPlayerInfo otherPlayerInfo, bool isCrossServer = false)
        {
            playerid = otherPlayerInfo.personId;

            long guildID = BattleMgr.GetInstance().V_UserModel.GetGuildID();
            bool isLeader = false;
            GuildMember userInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
            if (userInfo != null && userInfo.V_Info.guildPowerLevel <= 2)
            {
                isLeader = true;
            }

            // The invite button shows only when all of these hold: the viewed player has no guild
            // (id 0), the local user has one, and the local user's guild power level is 2 or
            // lower. The view must also not be cross-server.
            if (otherPlayerInfo.guildId == 0 && guildID != 0 && isLeader && !isCrossServer)
            {
                m_btnGuild.gameObject.SetActive(true);
            }
            else
            {
                m_btnGuild.gameObject.SetActive(false);
            }
            // The friend button is hidden for existing friends and for any cross-server view.
            if (RelationMgr.GetInstance().v_model.F_HasFriend(playerid) || isCrossServer)
            {
                m_btnfri.gameObject.SetActive(false);
            }
            else
            {
                m_btnfri.gameObject.SetActive(true);
            }

            m_FightPower.text = otherPlayerInfo.fightpower.ToString();
            if (otherPlayerInfo.otherGuildInfo != null && !string.IsNullOrEmpty(otherPlayerInfo.otherGuildInfo.guildName))
            {
                string guildName = otherPlayerInfo.otherGuildInfo.guildName;
                // Drops everything up to and including the first '.', so "A.Knights" becomes
                // "Knights". With no '.', IndexOf gives -1, the start becomes 0 and the name is
                // kept whole.
                int lastPointIndex = guildName.IndexOf('.') + 1;
                guildName = guildName.Substring(lastPointIndex, guildName.Length - lastPointIndex);
                m_GuildName.text = Localization.Get("script_WinOtherBagEquip_desc0") + guildName;
            }

            // Applies the same prefix stripping to the player name.
            m_nameLabel.text = otherPlayerInfo.name.Substring(otherPlayerInfo.name.IndexOf('.') + 1);
            m_levelLabel.text = " Lv." + otherPlayerInfo.level;
            MU.Common.Util.F_SetLevelState(otherPlayerInfo.level, m_levelSp, m_levelLabel, false);

            UserModel uModel = BattleMgr.GetInstance().V_UserModel;
            // Once the title is set, the callback repositions the name table so its rows lay out
            // around the new title text.
            uModel.F_SetPlayerNewTitleName(otherPlayerInfo.newTitleId, m_newTitleLab, null, false, 0, () =>
            {
                if (m_nametable != null)
                {
                    m_nametable.Reposition();
                }
            });
            // Keyed by the config's q_kind, and items without a config are dropped. The first item
            // of each kind wins. A second MainRing fills SecondRing if that is free (and the
            // reverse), and any other duplicate is dropped. For example, with three MainRing
            // items, the first goes to MainRing, the second to SecondRing and the third is
            // ignored.
            Dictionary<EM_EquWearType, CEquipItem> equipDic = new Dictionary<EM_EquWearType, CEquipItem>();
            for (int i = 0; i < otherPlayerInfo.equips.Count; i++)
            {
                CEquipItem equipItem = new CEquipItem(otherPlayerInfo.equips[i]);
                if (null != equipItem && null != equipItem.V_Cfg)
                {
                    EM_EquWearType type = (EM_EquWearType)equipItem.V_Cfg.q_kind;
                    // 计算那其他玩家的装备显示在界面上

                    if (false == equipDic.ContainsKey(type))
                    {
                        // 添加数据
                        equipDic.Add(type, equipItem);
                    }
                    else
                    {
                        //主戒指 第二戒指没有则添加
                        if (type == EM_EquWearType.MainRing && !equipDic.ContainsKey(EM_EquWearType.SecondRing))
                        {
                            equipDic.Add(EM_EquWearType.SecondRing, equipItem);
                        }
                        else if (type == EM_EquWearType.SecondRing && !equipDic.ContainsKey(EM_EquWearType.MainRing))
                        {
                            equipDic.Add(EM_EquWearType.MainRing, equipItem);
                        }
                    }
                }
            }
            // The Player is built for display only, from the appearance fields and the grouped
            // equipment. SetItem needs it, so it is created before the slots are filled.
            player = new MU.Entity.Player();
            player.F_PlayerInitShowInfo(
            otherPlayerInfo.job,
            otherPlayerInfo.armor,
            otherPlayerInfo.armorLevel,
            otherPlayerInfo.weapon,
            otherPlayerInfo.weaponLevel,
            otherPlayerInfo.weaponOther,
            otherPlayerInfo.weaponOtherLevel,
            otherPlayerInfo.wing,
            otherPlayerInfo.wingLevel);
            player.F_SetEquip(equipDic);
            player.InitFashion(otherPlayerInfo.armorFashion, otherPlayerInfo.weaponFashion, otherPlayerInfo.weaponOtherFashion,
                otherPlayerInfo.showFashion);
            player.F_SetSuitFormEquip();

            foreach (var key in equipDic.Keys)
            {
                // Wear type 0 would map to slot index -1 in SetItem, so it is skipped.
                if (key == 0)
                    continue;
                SetItem(key, equipDic[key]);
            }


            // For each slot, the effect config lists wear types whose items' rare stars are summed
            // into that slot's gem level. For example, a list of MainRing and SecondRing with
            // stars 3 and 2 gives 5; listed types with no item add nothing. Slots with no list
            // leave V_DicGemLevel untouched.
            foreach (var dic in equipDic)
            {
                int gemLevels = 0;
                List<int> cfgList = DBMgr.GetInstance().V_EffectConfigDB.F_GetEffectData((int)dic.Key);
                if (cfgList != null)
                {
                    for (int i = 0; i < cfgList.Count; i++)
                    {
                        EM_EquWearType wearType = (EM_EquWearType)cfgList[i];
                        if (equipDic.ContainsKey(wearType))
                            gemLevels += equipDic[wearType].V_RareStar;
                    }

                    player.V_DicGemLevel[dic.Key] = gemLevels;
                }
            }

            // The new object has no parent. It is placed at the window's local position and then
            // handed to F_ShowNextTexture. Scale and lift are applied after that call.
            GameObject go = new GameObject("otherPlayer-" + otherPlayerInfo.personId);
            m_player = go.AddComponent<PlayerView>();
            if (m_player != null)
            {

                m_player.F_OnlyInitView(player);
                m_player.transform.localPosition = this.transform.localPosition;
                m_cameraData = ShotByOrthographic.GetInstance().F_ShowNextTexture(m_showTexture, m_player.gameObject, 0.8F, 0);
                m_player.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                m_player.transform.position += new Vector3(0, 0.4f, 0);

                // A TouchRotate on the texture, if present, is pointed at the spawned model.
                var touch = m_showTexture.GetComponent<TouchRotate>();
                if (null != touch)
                {
                    touch.F_SetCurTarget(m_player.gameObject);
                }
            }
        }
    }
}
