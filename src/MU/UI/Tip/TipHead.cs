/*
 * Fills the header of an item tooltip: the icon, the quality-colored name with suit prefix and
 * strengthen suffix, the score rows, the artifact slot and unlock hint, the type, level and
 * attribute limits, the fashion rows and the expiry text. F_Refresh is the entry point. It caches
 * the item, its equip or pack cast and the tip type in fields, sets the labels, and then runs
 * RefreshFashion, calLostTime and calPosition in that order, because calPosition reads which
 * labels ended up active and how tall they are. calPosition stores how far the separator line
 * moved below its default height, and F_GetDeltaY hands that to the caller. F_RefreshLostTime and
 * F_AddNameAdditionInfo work on the state left by the last F_Refresh.
 */
using UnityEngine;
using MU.Define;
using System;
using MU.Common;
using MU.Entity;
using MU.Manager;
using MU.Scence;
using MU.Data;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Property;

namespace MU.UI.Tip {
    public class TipHead : BaseMonoBehaviour {

        #region serialize

        /// <summary>
        /// Extra spacing in local units that calPosition keeps between the score row and the limit
        /// label of an owned equip.
        /// </summary>
        private const int VERTICAL_GAP = 7;
        /// <summary>
        /// Scale factor multiplied into every separator-line offset in calPosition; at 1 the
        /// offsets apply as written, so -DIFF_METERIAL_DESIGN * 35 places the line at y = -35.
        /// </summary>
        private const float DIFF_METERIAL_DESIGN = 1f;

        [SerializeField]
        private TipItem m_item;

        [SerializeField]
        private UILabel m_nameLabel;
        [SerializeField]
        private GameObject m_baseScoreParent;
        [SerializeField]
        private UILabel m_baseScoreLabel;
        [SerializeField]
        private GameObject m_ScoreParent;
        [SerializeField]
        private UILabel m_scoreLabel;
        [SerializeField]
        private GameObject m_line;

        [SerializeField]
        private UILabel m_typeLabel;

        [SerializeField]
        private UILabel m_limit;

        [SerializeField]
        private UILabel m_lostTime;         // 过期时间

        [SerializeField]
        private UILabel m_jobLabel;

        [SerializeField]
        private GameObject m_jobParent;

        [SerializeField]
        private GameObject m_fashionExpParent;

        [SerializeField]
        private UILabel m_fashionExp;

        [SerializeField]
        private UILabel m_fashionType;		//预览三个字

        [SerializeField]
        private UILabel m_artifactScoreLabel;
        [SerializeField]
        private GameObject m_ArtifactScoreParent;
        [SerializeField]
        private UILabel m_artifactPosLabel;
        [SerializeField]
        private GameObject m_ArtifactPosParent;

        [SerializeField]
        private UILabel m_ArtifactNeedFubenL;

        #endregion
        /// <summary>
        /// Item from the latest F_Refresh; calPosition and RefreshFashion read this field, not a
        /// parameter.
        /// </summary>
        private CItemBase m_itemBase;

        /// <summary>
        /// Tip type from the latest refresh; it picks config-duration or live expiry in calLostTime
        /// and decides whether the fashion rows show.
        /// </summary>
        private EM_ItemTipType m_curTipType;

        /// <summary>
        /// Non-null only when the last refreshed item is a CEquipItem; the expiry methods fall back
        /// to m_packItem when it is null.
        /// </summary>
        private CEquipItem m_equipItem;

        private CPackItem m_packItem;

        /// <summary>
        /// Distance the separator line sits below y = -28, computed at the end of calPosition and
        /// returned by F_GetDeltaY.
        /// </summary>
        private float m_deltaY;

        /// <summary>
        /// Set by calLostTime and F_RefreshLostTime: true once the remaining time is zero or less,
        /// false while time remains, and left unchanged for items without expiry.
        /// </summary>
        public bool V_OutTime;
        #region function

        /// <summary>
        /// Null pItem returns with every label left as the previous item set it. m_packItem is
        /// only overwritten, never cleared, so it can still hold the item from an earlier refresh;
        /// m_equipItem, read first, is cleared for a non-equip.
        /// </summary>
        public void F_Refresh( CItemBase pItem ,EM_ItemTipType pType)
        {
            if ( pItem == null )
                return;
            if ( pItem is CEquipItem )
            {
                m_equipItem = pItem as CEquipItem;
            }
            else
            {
                m_equipItem = null;
                m_packItem = pItem as CPackItem;
            }

            m_curTipType = pType;
            m_itemBase = pItem;
            // A positive V_ID refreshes the icon from the item instance; otherwise only its config
            // V_Cfg is used.
            if ( pItem.V_ID > 0 )
                m_item.F_Refresh( pItem );
            else
                m_item.F_Refresh( pItem.V_Cfg );
            m_item.F_SetNum( (int)m_itemBase.V_Num );

            // Owned equips (positive id) take their per-item quality, everything else the config
            // quality; the result is a format string whose {0} wraps the name below.
            string refreshColor = Util.GetColorStr( m_equipItem != null && m_equipItem.V_ID > 0 ? UtilItem.F_GetEquipQualityLv( pItem ) : UtilItem.F_GetItemRealQuality( pItem.V_Cfg ) );

            string suitName = string.Empty;
            // The suit name is prefixed only for equips with a suit id; a missing suit config
            // leaves the prefix empty.
            if ( m_equipItem != null && m_equipItem.V_HasSuitId )
            {
                CSuitNew vInfo = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo( m_equipItem.V_NewSuitEpicId );
                if ( vInfo != null )
                {
                    suitName = vInfo.q_name;
                }
            }
            string vNameRefresh = string.Empty;
            vNameRefresh = string.Format( refreshColor, suitName + pItem.V_Cfg.q_name );
            
            // 属性 s  最大强化等级  mu/UI/tip/tipHead 
            if ( pItem is CEquipItem )
            {
                CEquipItem vEquipItem = pItem as CEquipItem;

                // An equip without a positive id hides both score rows; otherwise they show its
                // base and total score.
                if ( vEquipItem.V_ID <= 0 )
                {
                    m_baseScoreParent.SetActive( false );
                    m_ScoreParent.SetActive( false );
                }
                else
                {
                    m_baseScoreParent.SetActive( true );
                    m_ScoreParent.SetActive( true );
                    m_baseScoreLabel.text = vEquipItem.V_BaseScore + "";
                    m_scoreLabel.text = vEquipItem.V_Score + "";
                }
                // Equips never show the type label; only the non-equip branch turns it on.
                m_typeLabel.gameObject.SetActive( false );

                // Artifacts use their own slot and score rows, with the score taken from
                // V_BaseScore, and the generic score rows are hidden afterwards.
                if ( m_equipItem.V_ItemType == EM_ItemType.Artifact )
                {//仙器信息计算 mu/UI/tip/tipHead
                    m_ArtifactPosParent.SetActive(true);
                    m_ArtifactScoreParent.SetActive(true);
                    m_artifactScoreLabel.text = m_equipItem.V_BaseScore + "";
                    CFetish vItemInfo = DBMgr.GetInstance().V_NewArtifactDB.GetFetishById( m_equipItem.V_Cfg.q_id );
                    if (vItemInfo != null)
                    {
                        // The slot key is built by appending q_kind to the prefix, so q_kind 2
                        // reads "Artifact_Peiyang_BuWei2".
                        m_artifactPosLabel.text = Localization.Get( "Artifact_Peiyang_BuWei" + vItemInfo.q_kind );

                        // Only artifacts with q_culture 1 get a suffix: with q_lv 10, strengthen
                        // level 10 or more adds "( MAX )", level 4 adds "+4", level 0 adds
                        // nothing.
                        if ( vItemInfo.q_culture == 1 )
                        {
                            if (vItemInfo.q_lv <= m_equipItem.V_StrengLv)
                            {
                                vNameRefresh += " [1fff00]( MAX )[-]";
                            }
                            else if (m_equipItem.V_StrengLv > 0)
                            {
                                vNameRefresh += " [1fff00]+" + vEquipItem.V_StrengLv + "[-]";
                            }
                        }

                    }

                    // The unlock hint shows only when the artifact's step is above the step
                    // NewArtifactMgr reports as unlocked.
                    if ( m_equipItem.V_Cfg.q_equip_steplv > NewArtifactMgr.GetInstance().V_Model.V_unlockStep )
                    {
                        NGUITools.SetActive( m_ArtifactNeedFubenL.gameObject, true );
                        CGlobal vGlobaConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig( 815 );
                        if ( vGlobaConfig != null && !string.IsNullOrEmpty( vGlobaConfig.q_string_value) )
                        {
                            // Global config 815 is read as ';'-separated entries indexed by step
                            // minus one, each '_'-separated with the dungeon id in the second
                            // field; for step 2 and "a_11;b_22" the id is 22.
                            int vFubenId = int.Parse(vGlobaConfig.q_string_value.Split(';')[m_equipItem.V_Cfg.q_equip_steplv - 1].Split('_')[1]);
                            CDungeonBase vFubenBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(vFubenId);
                            if (vFubenBase != null)
                            {
                                // Only the first space-separated word of the dungeon name goes
                                // into the hint text.
                                m_ArtifactNeedFubenL.text = string.Format(Localization.Get("Artifact_Get_Tips_warm"), vFubenBase.q_name.Split(' ')[0]);
                            }
                            else
                            {
                                m_ArtifactNeedFubenL.text = string.Empty;
                            }
                        }
                        else
                        {
                            m_ArtifactNeedFubenL.text = string.Empty;
                        }
                    }
                    else
                    {
                        NGUITools.SetActive( m_ArtifactNeedFubenL.gameObject, false);
                    }
                    // These are hidden after the owned-equip branch above may have turned them on,
                    // so artifacts only ever show the artifact score row.
                    m_baseScoreParent.SetActive(false);
                    m_ScoreParent.SetActive(false);
                }
                else
                {
                    // Non-artifact equips decide MAX from V_IsMaxStrength instead of a config
                    // level; strengthen level 0 adds no suffix.
                    if ( vEquipItem.V_StrengLv > 0 )
                    {
                        if ( vEquipItem.V_IsMaxStrength )
                        {
                            vNameRefresh += " [1fff00]( MAX )[-]";
                        }
                        else
                        {
                            vNameRefresh += " [1fff00]+" + vEquipItem.V_StrengLv + "[-]";
                        }
                    }
                    m_ArtifactPosParent.SetActive( false );
                    m_ArtifactScoreParent.SetActive(false);
                    NGUITools.SetActive( m_ArtifactNeedFubenL.gameObject, false );
                }
            }
            else
            {
                // Non-equips hide every score and artifact row and show the item type name in
                // their place.
                m_ArtifactPosParent.SetActive( false );
                m_ArtifactScoreParent.SetActive(false);
                NGUITools.SetActive( m_ArtifactNeedFubenL.gameObject, false );
                m_baseScoreParent.SetActive( false );
                m_ScoreParent.SetActive( false );
                //宝石或坐骑属性
                m_typeLabel.gameObject.SetActive( true );
                m_typeLabel.text = UtilItem.GetItemTypeName( pItem.V_Cfg.q_type );
            }

            m_nameLabel.text = vNameRefresh;

            string vNeedLvStr = string.Empty;
            // A level requirement is shown only when q_level is above 1, in the red format when
            // the player's level is below it; e.g. q_level 50 with player level 40 is red, with 60
            // it is plain.
            if ( pItem.V_Cfg.q_level > 1 )
            {
                User user = BattleMgr.GetInstance().V_UserModel;
                int vLv = (int)user.F_GetProperty( EM_Property.LEVEL );
                if ( vLv >= pItem.V_Cfg.q_level )
                    vNeedLvStr = Localization.Get( "ItemTip_Static_NeedLev" ) + " " + Util.F_ChageToSoulLevelSt( pItem.V_Cfg.q_level );
                else
                    vNeedLvStr = string.Format( Localization.Get( "design_tips_color_red" ), Localization.Get( "ItemTip_Static_NeedLev" ) + " " + Util.F_ChageToSoulLevelSt( pItem.V_Cfg.q_level ) );// 战魂           
            }

            // The limit label gets the level line, then the attribute-limit text on a new line;
            // when either is empty the other stands alone.
            string desc = UtilItem.F_GetAtrLimit( pItem );

            if ( !string.IsNullOrEmpty( desc ) )
            {
                if ( string.IsNullOrEmpty( vNeedLvStr ) )
                {
                    m_limit.text = desc;
                }
                else
                {
                    m_limit.text = vNeedLvStr + "\n" + desc;
                }
            }
            else
            {
                m_limit.text = vNeedLvStr;
            }
            // Diamond consume gift boxes replace the limit text with spend progress, capped at the
            // requirement: 150 spent of 100 required shows "100/100".
            if (pItem.V_ItemType == EM_ItemType.DiamondConsumeGift)
            {
                CPackItem packItem = pItem as CPackItem;
                int consumption = Math.Min(packItem.V_Consumption, packItem.V_ConsumptionRequired);
                if (packItem != null)
                {
                    m_limit.text = string.Format(Localization.Get("design_costbox_cost_desc"), consumption + "/" + packItem.V_ConsumptionRequired);
                }
            }
            // These three run last and in this order: calPosition checks whether the expiry label
            // is active and reads the final limit label height.
            RefreshFashion( true );
            
            
            calLostTime();

            calPosition();
        }
        
        /// <summary>
        /// Turns off the up, down and cannot-use markers on the icon; F_Refresh does not reset them
        /// itself.
        /// </summary>
        public void F_HideSub()
        {
            m_item.F_RefreshUp( false );
            m_item.F_RefreshDown( false );
            m_item.F_RefreshIfCanNotUse( false );
        }

        public void F_HideArrow()
        {
        }

        /// <summary>
        /// Repeats the live-expiry branch of calLostTime regardless of tip type, using the item
        /// fields left by the last F_Refresh, so it only works after a refresh has run.
        /// </summary>
        public void F_RefreshLostTime()
        {
            int vOldLostTime = 0;
            if ( m_equipItem != null )
                vOldLostTime = m_equipItem.V_LostTime;
            else
                vOldLostTime = m_packItem.V_LostTime;
            if ( vOldLostTime > 0 )
            {
                string vTimeStr = string.Empty;

                int vLastTime = 0;
                // V_LostTime is an absolute server timestamp; e.g. 1000 against a server time of
                // 400 leaves 600 seconds, shown through RoudTimeTextForSecsTips.
                vLastTime = vOldLostTime - BattleMgr.V_ServerTime;
                if ( vLastTime > 0 )
                {
                    string dayStr = Util.RoudTimeTextForSecsTips( vLastTime );
                    vTimeStr = string.Format( Localization.Get( "ItemTip_AfterExpired" ), dayStr );

                    V_OutTime = false;
                }
                else
                {
                    vTimeStr = Localization.Get( "ItemTip_HaveExpired" );

                    V_OutTime = true;
                }

                m_lostTime.text = vTimeStr; /*ItemTip_AfterExpired*/ // 该物品将在{0}后过期 0 HaveExpired
                m_lostTime.gameObject.SetActive( true );
            }
            else
            {
                m_lostTime.gameObject.SetActive( false );
                return;
            }
        }

        public void F_ShowBind()
        {
            m_item.F_SetBind( true );
        }


        public string F_GetName()
        {
            return m_nameLabel.text;
        }

        /// <summary>
        /// Appends to the current name text; the next F_Refresh overwrites it.
        /// </summary>
        public void F_AddNameAdditionInfo( string additionInfoStr )
        {
            m_nameLabel.text +=  additionInfoStr;
        }
        #endregion

        


        private void calLostTime()
        {
            int vOldLostTime = 0;
            // Shop and show-only tips use the config q_effective_time as a duration in minutes;
            // all other tips use the item's absolute V_LostTime.
            if ( m_curTipType == EM_ItemTipType.Shop || m_curTipType == EM_ItemTipType.ItemOnlyShow )
            {
                if ( m_equipItem != null )
                {
                    vOldLostTime = m_equipItem.V_Cfg.q_effective_time;
                    // Pet equips in these tip types also get their up and down markers hidden.
                    if (m_equipItem.V_EquipType == EM_EquWearType.Pet)
                    {
                        m_item.F_RefreshUp( false );
                        m_item.F_RefreshDown( false );
                    }
                }
                else
                    vOldLostTime = m_packItem.V_Cfg.q_effective_time;
            }
            else
            {
                if ( m_equipItem != null )
                    vOldLostTime = m_equipItem.V_LostTime;
                else
                    vOldLostTime = m_packItem.V_LostTime;
            }
            if ( vOldLostTime > 0 )
            {
                string vTimeStr = string.Empty;

                int vLastTime = 0;
                if ( m_curTipType == EM_ItemTipType.Shop || m_curTipType == EM_ItemTipType.ItemOnlyShow )
                {
                    // Config minutes become seconds, so q_effective_time 90 gives 5400 seconds and
                    // is never counted as expired.
                    vLastTime = vOldLostTime * 60;
                }
                else
                {
                    vLastTime = vOldLostTime - BattleMgr.V_ServerTime;
                }
                if ( vLastTime > 0 )
                {
                    string dayStr = Util.RoudTimeTextForSecsTips( vLastTime );
                    vTimeStr = string.Format( Localization.Get( "ItemTip_AfterExpired" ), dayStr );

                    V_OutTime = false;
                }
                else
                {
                    vTimeStr = Localization.Get( "ItemTip_HaveExpired" );

                    V_OutTime = true;
                }

                m_lostTime.text = vTimeStr; /*ItemTip_AfterExpired*/ // 该物品将在{0}后过期 0 HaveExpired
                m_lostTime.gameObject.SetActive( true );
            }
            else
            {
                // Zero or less means the item has no expiry: the label is hidden and V_OutTime
                // keeps its previous value.
                m_lostTime.gameObject.SetActive( false );
                return;
            }
        }



        private void calPosition()
        {

            // The limit label goes under the score row with VERTICAL_GAP for an owned equip, at
            // the hidden base-score row for other equips, and 12 units below the type label for
            // non-equips.
            if ( m_itemBase is CEquipItem && m_equipItem != null && m_equipItem.V_ID > 0)
            {
                m_limit.transform.localPosition = m_ScoreParent.transform.localPosition + new Vector3( 0, 
                    -m_ScoreParent.GetComponent<UILabel>().height - VERTICAL_GAP );
            }
            else if ( m_itemBase is CEquipItem )
            {
                m_limit.transform.localPosition = m_baseScoreParent.transform.localPosition;
            }
            else
            {
                m_limit.transform.localPosition = m_baseScoreParent.transform.localPosition + new Vector3( 0, -m_typeLabel.height - 12 );
            }


            // A visible expiry label pins the line at y = -35; otherwise it sits 4.3 above the
            // limit label's bottom but never above -28, e.g. limit y -20 with height 40 gives
            // -55.7.
            if ( m_lostTime.gameObject.activeSelf )
            {
                m_line.transform.localPosition = new Vector3( -DIFF_METERIAL_DESIGN * 15, -DIFF_METERIAL_DESIGN * 35 );
            }
            else
            {
                m_line.transform.localPosition = new Vector3( -DIFF_METERIAL_DESIGN * 15, Mathf.Min( -DIFF_METERIAL_DESIGN * 28,
                    m_limit.transform.localPosition.y - m_limit.height + DIFF_METERIAL_DESIGN * 4.3f ) );
            }

            // 是时装拉高横线
            if ( IsFashion( m_curTipType ) )
            {
                m_line.transform.localPosition = new Vector3( -DIFF_METERIAL_DESIGN * 15, -DIFF_METERIAL_DESIGN * 35 );
            }
            // A visible, non-empty dungeon hint also pins the line at -35, overriding the choices
            // above.
            if (m_ArtifactNeedFubenL.gameObject.activeSelf && !string.IsNullOrEmpty(m_ArtifactNeedFubenL.text))
            {
                m_line.transform.localPosition = new Vector3( -DIFF_METERIAL_DESIGN * 15, -DIFF_METERIAL_DESIGN * 35 );
            }


            // Because the line is never above -28, this is zero or more: a line at -35 gives 7, a
            // line at -55.7 gives 27.7.
            m_deltaY = -DIFF_METERIAL_DESIGN * 28 - m_line.transform.localPosition.y;
        }

        public float F_GetDeltaY()
        {
            return m_deltaY;
        }

        /// <summary>
        /// Non-fashion tips hide the job, exp and fashion-type rows and stop; pShowRed decides
        /// whether an unfit job is drawn in red, and F_Refresh passes true.
        /// </summary>
        private void RefreshFashion( bool pShowRed )
        {
            if ( !IsFashion( m_curTipType ) )
            {
                m_jobParent.SetActive( false );
                m_fashionExpParent.SetActive( false );
                m_fashionType.gameObject.SetActive( false );
                return;
            }
            m_jobParent.SetActive( true );
            m_fashionExpParent.SetActive( true );
            m_fashionType.gameObject.SetActive( true );
            CFashionAttribute vFashionAttr = DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel( m_itemBase.V_Cfg.q_id );
            // With no fashion attribute config, the exp label keeps whatever text it held before.
            if ( vFashionAttr != null )
                m_fashionExp.text = vFashionAttr.q_resolve_exp.ToString();

            m_fashionType.text = GetFashionTypeName( m_itemBase );

            string vJob = m_itemBase.V_Cfg.q_job_limit;
            if ( !string.IsNullOrEmpty( vJob ) )
            {
                string vJobName = UtilJob.GetJobName( vJob );
                // A job limit of "0", or one with no job name, shows a generic description for
                // equips and hides the job row for other items.
                if ( string.IsNullOrEmpty( vJobName ) || vJob == "0" )
                {
                    if ( m_equipItem != null )
                    {
                        m_jobParent.gameObject.SetActive( true ); // 职业

                        m_jobLabel.text = Localization.Get( "design_tips_desc2" );
                    }
                    else
                        m_jobParent.gameObject.SetActive( false );
                }
                else
                {
                    m_jobParent.gameObject.SetActive( true ); // 职业

                    User user = BattleMgr.GetInstance().V_UserModel;
                    int vMyJob = (int)user.F_GetProperty( EM_Property.JOB );

                    // The job is drawn red only when the player's current job does not fit the
                    // limit and pShowRed is set.
                    if ( !UtilJob.IsFitJob( vJob, vMyJob ) && pShowRed )
                        m_jobLabel.text = string.Format( Localization.Get( "design_tips_color_red" ), vJobName );
                    else
                        m_jobLabel.text = vJobName;
                }
            }
        }


        /// <summary>
        /// Maps q_kind to the localized body, weapon or mount fashion name; any other kind gives an
        /// empty string.
        /// </summary>
        private string GetFashionTypeName( CItemBase item )
        {
            if ( item.V_Cfg.q_kind == (int)EM_PlayerFashionKind.BODY )
            {
                return Localization.Get( "design_fashion_type_1" );
            }
            else if ( item.V_Cfg.q_kind == (int)EM_PlayerFashionKind.WEAPON )
            {
                return Localization.Get( "design_fashion_type_2" );
            }
            else if ( item.V_Cfg.q_kind == (int)EM_PlayerFashionKind.HORSE )
            {
                return Localization.Get( "design_fashion_type_3" );
            }
            else
            {
                return string.Empty;
            }
        }



        /// <summary>
        /// Exactly these four tip types count as fashion tips, both for the fashion rows and for
        /// the raised separator line.
        /// </summary>
        private bool IsFashion( EM_ItemTipType type )
        {
            if ( type == EM_ItemTipType.Fashion || type == EM_ItemTipType.BagFashion
                || type == EM_ItemTipType.NotButtonFashion || type == EM_ItemTipType.FlashSaleFashion )
                return true;
            else
                return false;
        }
    }
}
