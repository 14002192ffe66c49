/*
 * Fills in and lays out the body of an item tooltip. F_Refresh chooses a branch from two things:
 * whether the item is a CEquipItem, and the tip type. The branches are fashion tips, equipment
 * tips that run a fixed series of section refreshers, and plain items that show a description plus
 * pet or horse skills. Each refresher fills one label or group from item config, player state and
 * database tables, and switches it on or off. reposition then stacks every visible section
 * downward with m_startY and grows the collider; it reads heights that the refreshers store in
 * fields (m_offStone, petHeight, fashionHeight), so it must run last.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Data.Net;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Base.Ring;
using MU.Data;
using MU.Entity;
using MU.Ring;

namespace MU.UI.Tip
{
    /// <summary>
    /// Tooltip body component whose labels and row templates are serialized from the prefab. V_Job,
    /// V_Level and V_Player are public so they can be set before F_Refresh; refreshNever and
    /// refreshSuit read them.
    /// </summary>
    public class TipBody : BaseMonoBehaviour
    {

        /// <summary>
        /// Half of the spacing between stacked sections; reposition adds it twice, so most sections
        /// are followed by 60 units beyond their own height.
        /// </summary>
        private const int VERTICALGAP = 30;
        /// <summary>
        /// Generic description label, filled from GetDescTxt on the plain-item path and hidden by
        /// refreshZhuoYue and refreshFashion.
        /// </summary>
        [SerializeField]
        private UILabel m_itemDesc = null;
        [SerializeField]
        private UILabel m_zhuoyueAttr = null;
        [SerializeField]
        private UILabel m_stones = null;
        /// <summary>
        /// Template stone row; refreshStone uses it as the first row and clones it for every
        /// further slot, parenting each clone beside it.
        /// </summary>
        [SerializeField]
        private EquipTipStone m_stone = null;
        [SerializeField]
        private UILabel m_baseAttr = null;
        [SerializeField]
        private UIProgressBar m_strengThen = null;
        [SerializeField]
        private UILabel m_strengThenLabel = null;
        [SerializeField]
        private BoxCollider m_collider = null;
        /// <summary>
        /// Receives the bracketed preview count that refreshZhuoYue writes for unowned items with
        /// no rolled attributes.
        /// </summary>
        [SerializeField]
        private UILabel m_zhuoyueShow = null;
        [SerializeField]
        private UILabel m_washAttr = null;
        [SerializeField]
        private UILabel m_forgeAttr = null;

        //套装相关
        [SerializeField]
        private UILabel m_suitNameLabel = null;
        [SerializeField]
        private UILabel m_suitInfoLabel = null;
        [SerializeField]
        private UILabel m_neverDesc = null;
        /// <summary>
        /// Fashion attribute block; refreshFashion shows it and stores the height it reports in
        /// fashionHeight.
        /// </summary>
        [SerializeField]
        private FashionContentTip m_fashionContent = null;
        [SerializeField]
        private UILabel m_PurifyAttrLabel = null;

        //器灵属性
        [SerializeField]
        private UILabel m_artifactAttr = null;

        //图腾属性
        [SerializeField]
        private UILabel m_TotemAttr = null;

        /// <summary>
        /// Receives the bracketed preview count for unowned totems, written by refershTotem.
        /// </summary>
        [SerializeField]
        private UILabel m_TotemZhuoYueCnt;


        /// <summary>
        /// Container for instantiated pet skill rows; reposition moves it as one block.
        /// </summary>
        [SerializeField]
        private GameObject m_petSkillParent = null;
        /// <summary>
        /// Template pet skill row cloned by refreshPetSkill; each clone is placed relative to this
        /// template's local position.
        /// </summary>
        [SerializeField]
        private TipPetSkillItem m_petSkillItem = null;


        /// <summary>
        /// Container for instantiated horse skill rows, moved as one block by reposition.
        /// </summary>
        [SerializeField]
        private GameObject m_horseSkillParent = null;
        [SerializeField]
        private TipHorseSkillItem m_horseSkillItem = null;

        /// <summary>
        /// Job of the character the tip describes. refreshNever uses it for character table lookups
        /// and, when it is not above zero, falls back to the local user's job for the target-level
        /// lookup.
        /// </summary>
        public int V_Job = -1;

        /// <summary>
        /// Level of the described character. While it stays at or below zero, refreshNever shows
        /// "????" as the current effect value unless the item is equipped by the local user.
        /// </summary>
        public int V_Level = -1;

        /// <summary>
        /// Item from the last F_Refresh; GetDescTxt, refreshPetSkill, refreshHorseSkill and
        /// refreshFashion read its config.
        /// </summary>
        private CItemBase m_item = null;

        /// <summary>
        /// Set only when the item is a CEquipItem; the equipment refreshers dereference it and rely
        /// on F_Refresh having assigned it first.
        /// </summary>
        private CEquipItem m_equipItem = null;

        /// <summary>
        /// Running vertical cursor for reposition, zero or negative. Each visible section moves
        /// down by the current value, then pushes the cursor further down by its own height plus
        /// gap.
        /// </summary>
        private float m_startY = 0;

        /// <summary>
        /// Player whose worn equipment is counted for suit progress; when null, refreshSuit counts
        /// the local user's equipment instead.
        /// </summary>
        public Player V_Player = null;

        /// <summary>
        /// Height of the stone block measured by refreshStone; reposition uses it in place of the
        /// stones label height because the block includes cloned rows.
        /// </summary>
        private float m_offStone = 0;

        /// <summary>
        /// Number of pet skill rows laid out by the last refreshPetSkill.
        /// </summary>
        private int m_petSkillNum = 0;



        /// <summary>
        /// Height returned by FashionContentTip.F_Refresh; reposition adds it plus 50 units when
        /// the fashion content is shown.
        /// </summary>
        private int fashionHeight;


        /// <summary>
        /// Static list reused by GetEquipEffects on every call and across all instances. The
        /// returned reference is this same list, so its contents hold only until the next call.
        /// </summary>
        private static List<List<int>> temEquipEffects = new List<List<int>>();


        /// <summary>
        /// Returns how far the body extends past 160 units below its origin, never negative.
        /// Example: an m_startY of -400 gives 240, and an m_startY of -100 gives 0.
        /// </summary>
        public float F_GetOffset()
        {
            return Mathf.Max(0, -m_startY - 160);
        }

        /// <summary>
        /// Summed height of the skill rows built by refreshPetSkill or refreshHorseSkill; both
        /// write it, and reposition reads it for whichever skill parent is active.
        /// </summary>
        private int petHeight = 0;

        /// <summary>
        /// 获取描述
        /// </summary>
        private string GetDescTxt()
        {
            // Builds the description from q_describe and fills placeholders in three cases:
            // cure-ring effect items, ResetDaySpiritMax items and ShieldExp items. All other items
            // keep the raw text, and the result is empty when no item has been set.
            string descTxt = string.Empty;
            if (m_item == null)
            {
                return string.Empty;
            }
            descTxt = m_item.V_Cfg.q_describe;
            if (UtilItem.F_IsCureRingEffect(m_item.V_Cfg.q_id))
            {
                // The pattern is greedy, so it captures everything from the first "{" to the last
                // "}" as one segment, which is later deleted, filled in, or put back without its
                // braces.
                Regex re = new Regex(@"{(.+)}");
                RingData ring = RingMgr.GetInstance().v_model.F_GetRingData(EM_RingType.Rt_ZhiYu);
                // Without ring data for Rt_ZhiYu, the whole braced segment, braces included, is
                // deleted.
                if (ring == null)
                {
                    descTxt = re.Replace(descTxt, string.Empty);
                }
                else
                {
                    // If nothing matches, Groups[1].Value is empty and the later replace has no
                    // match to substitute.
                    Match m = re.Match(descTxt);
                    string item1 = m.Groups[1].Value;
                    // Ring q_skill is a comma list of "job_group_skillid" entries. Only the first
                    // entry whose job fits the local user's job is used, and the loop stops there
                    // even if no skill model is found. If no entry fits, item1 stays as captured,
                    // so the segment reappears without braces and with "s1" untouched.
                    string[] skills = ring.v_RingConfig.q_skill.Split(',');
                    for (int i = 0; i < skills.Length; i++)
                    {
                        if (string.IsNullOrEmpty(skills[i])) continue;
                        string[] each = skills[i].Split('_');
                        if (each.Length > 2 && UtilJob.IsFitJob(each[0], BattleMgr.GetInstance().V_UserModel.V_Job))
                        {
                            int group = int.Parse(each[1]);
                            int vskillid = int.Parse(each[2]);
                            CSkillModel skillModel = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(group, vskillid);
                            if (skillModel != null)
                            {
                                // q_skill_key is a ";"-list of "level_value" pairs. The loop keeps
                                // the value of the last pair whose level is at or below the user's
                                // level and stops at the first higher level, so pairs must be in
                                // ascending order. Example: "1_100;50_200;100_300" at level 60
                                // gives 200.
                                string[] sk = skillModel.q_skill_key.Split(';');
                                int skillValue = 0;
                                int maskLv = BattleMgr.GetInstance().V_UserModel.V_Level;
                                for (int j = 0; j < sk.Length; j++)
                                {
                                    if (string.IsNullOrEmpty(sk[j])) continue;
                                    string[] ds = sk[j].Split('_');
                                    if (ds.Length > 1)
                                    {
                                        int x = int.Parse(ds[0]);
                                        int y = int.Parse(ds[1]);
                                        if (maskLv < x) break;
                                        skillValue = y;
                                    }
                                }
                                // Scales the item's effect value by the skill value in
                                // ten-thousandths. Example: q_effict_value "5000" and skillValue
                                // 2000 give 5000 × 2000 / 10000 = 1000, which replaces "s1". A
                                // result of zero or below, including when no level pair qualified,
                                // blanks the segment.
                                int effectValue = int.Parse(m_item.V_Cfg.q_effict_value) * skillValue / 10000;
                                if (effectValue > 0)
                                {
                                    item1 = item1.Replace("s1", effectValue.ToString());
                                }
                                else
                                {
                                    item1 = string.Empty;
                                }
                            }
                            break;
                        }
                    }
                    // Replaces the full braced match, braces included, with the worked text.
                    descTxt = re.Replace(descTxt, item1);
                }
            }
            else if (m_item.V_Cfg.q_type == (int)EM_ItemType.ResetDaySpiritMax)
            {
                // q_value is "multiplier_levelcap", and the user's level is clamped to the cap.
                // The character table's q_rexp for the user's job at that level is multiplied by
                // the multiplier in long arithmetic, and the product fills {0}. Example: "3_200"
                // at level 250 uses level 200, so a q_rexp of 1000000 yields 3000000 before
                // Util.F_Num2String formats it.
                int lv = BattleMgr.GetInstance().V_UserModel.V_Level;
                if (!string.IsNullOrEmpty(m_item.V_Cfg.q_value))
                {
                    string[] spArr = m_item.V_Cfg.q_value.Split('_');
                    if (spArr.Length > 1)
                    {
                        int sp = int.Parse(spArr[0]);
                        int lvl = int.Parse(spArr[1]);
                        if (lv >= lvl)
                        {
                            lv = lvl;
                        }
                        CCharacter chara = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(BattleMgr.GetInstance().V_UserModel.V_Job, lv);
                        if (chara != null)
                        {
                            long item3 = sp * (long)chara.q_rexp;
                            string expText = Util.F_Num2String(item3);
                            descTxt = string.Format(descTxt, expText);
                        }
                    }
                }
            }
            else if (m_item.V_Cfg.q_type == (int)EM_ItemType.ShieldExp)
            {
                // Same scheme on the shield level: the level is raised to at least 1 before
                // capping, and q_shield_rexp comes from the shield table.
                int lv = BattleMgr.GetInstance().V_UserModel.V_ShieldLv;
                if (lv < 1)
                {
                    lv = 1;
                }
                if (!string.IsNullOrEmpty(m_item.V_Cfg.q_value))
                {
                    string[] spArr = m_item.V_Cfg.q_value.Split('_');
                    if (spArr.Length > 1)
                    {
                        int sp = int.Parse(spArr[0]);
                        int lvl = int.Parse(spArr[1]);
                        if (lv >= lvl)
                        {
                            lv = lvl;
                        }
                        CShield chara = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldCfg(lv);
                        if (chara != null)
                        {
                            long item3 = sp * (long)chara.q_shield_rexp;
                            string expText = Util.F_Num2String(item3);
                            descTxt = string.Format(descTxt, expText);
                        }
                    }
                }
            }
            // Config text stores line breaks as a backslash followed by n; they become real
            // newlines here.
            descTxt = descTxt.Replace("\\n", "\n");
            return descTxt;
        }

        /// <summary>
        /// Stores the item, fills the sections for its branch, then lays them out. A null item
        /// returns before anything changes, leaving the current layout as it is.
        /// </summary>
        public void F_Refresh(CItemBase pItem, EM_ItemTipType itemTipType)
        {
            if (pItem == null)
            {
                return;
            }
            m_item = pItem;
            // Equipment path: fashion tip types use only the fashion content, and every other type
            // runs the section refreshers.
            if (pItem is CEquipItem)
            {
                this.m_equipItem = pItem as CEquipItem;

                //装备属性
                if (itemTipType == EM_ItemTipType.Fashion || itemTipType == EM_ItemTipType.BagFashion || itemTipType == EM_ItemTipType.NotButtonFashion || itemTipType == EM_ItemTipType.FlashSaleFashion)
                {
                    refreshFashion();
                }
                else
                {
                    // Order matters here. refreshZhuoYue hides the description label first.
                    // refershArtifact and refershTotem run last because, for their item kinds,
                    // they hide labels that earlier steps may have shown.
                    this.refreshZhuoYue();
                    this.refershWash();
                    this.refreshForge();
                    this.refreshStone();
                    this.refreshBase();
                    this.refreshStrength();
                    this.refreshSuit();
                    this.refreshNever();
                    this.RefreshPurifyInfo();
                    //器灵属性
                    this.refershArtifact();

                    //图腾属性
                    this.refershTotem();
                }
                // Equipment tips never show pet or horse skill rows.
                m_petSkillParent.SetActive(false);
                m_horseSkillParent.SetActive(false);
            }
            else if (itemTipType == EM_ItemTipType.Fashion || itemTipType == EM_ItemTipType.BagFashion || itemTipType == EM_ItemTipType.NotButtonFashion || itemTipType == EM_ItemTipType.FlashSaleFashion)
            {
                // Non-equipment items with a fashion tip type also use the fashion content alone.
                refreshFashion();
            }
            else
            {
                // Plain items: every equipment section is hidden, leaving only the description and
                // any pet or horse skill list.
                m_strengThen.gameObject.SetActive(false);
                m_zhuoyueAttr.gameObject.SetActive(false);
                m_stones.gameObject.SetActive(false);
                m_baseAttr.gameObject.SetActive(false);
                m_washAttr.gameObject.SetActive(false);
                m_forgeAttr.gameObject.SetActive(false);
                m_suitInfoLabel.gameObject.SetActive(false);
                m_neverDesc.gameObject.SetActive(false);
                m_PurifyAttrLabel.gameObject.SetActive(false);
                // The visibility test uses the raw q_describe, while the text shown is the
                // processed result of GetDescTxt.
                if (!string.IsNullOrEmpty(pItem.V_Cfg.q_describe))
                {
                    m_itemDesc.gameObject.SetActive(true);
                    this.m_itemDesc.text = GetDescTxt();
                }
                else
                {
                    m_itemDesc.gameObject.SetActive(false);
                }
                this.refreshPetSkill();
                this.refreshHorseSkill();
            }
            // Layout runs only after every section has set its visibility and height.
            this.reposition();
        }

        private void reposition()
        {
            // Sections are placed in a fixed order, each offset by m_startY relative to its
            // current local position. Example from an m_startY of 0 with only base (height 80) and
            // description (height 50) visible: base moves by 0, m_startY becomes -140, the
            // description moves down 140, and m_startY ends at -230. The strength bar itself is
            // not moved; it only reserves 55 units.
            if (this.m_strengThen.gameObject.activeSelf)
            {
                this.m_startY = this.m_startY - 55;
            }
            if (this.m_baseAttr.gameObject.activeSelf)
            {
                this.m_baseAttr.transform.localPosition = this.m_baseAttr.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_baseAttr.height + VERTICALGAP + VERTICALGAP);
            }
            if (this.m_neverDesc.gameObject.activeSelf)
            {
                this.m_neverDesc.transform.localPosition = this.m_neverDesc.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_neverDesc.height + VERTICALGAP + VERTICALGAP);
            }
            if (this.m_zhuoyueAttr.gameObject.activeSelf)
            {
                this.m_zhuoyueAttr.transform.localPosition = this.m_zhuoyueAttr.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_zhuoyueAttr.height + VERTICALGAP + VERTICALGAP);
            }
            if (this.m_washAttr.gameObject.activeSelf)
            {
                this.m_washAttr.transform.localPosition = this.m_washAttr.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_washAttr.height + VERTICALGAP + VERTICALGAP);
            }
            if (this.m_forgeAttr.gameObject.activeSelf)
            {
                this.m_forgeAttr.transform.localPosition = this.m_forgeAttr.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_forgeAttr.height + VERTICALGAP + VERTICALGAP);
            }

            // 器灵属性
            if (this.m_artifactAttr.gameObject.activeSelf)
            {
                this.m_artifactAttr.transform.localPosition = this.m_artifactAttr.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_artifactAttr.height + VERTICALGAP + VERTICALGAP);
            }

            // 图腾属性
            if (this.m_TotemAttr.gameObject.activeSelf)
            {
                this.m_TotemAttr.transform.localPosition = this.m_TotemAttr.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_TotemAttr.height + VERTICALGAP + VERTICALGAP);
            }

            // Stones advance by m_offStone rather than the label height, since that value includes
            // the cloned rows.
            if (this.m_stones.gameObject.activeSelf)
            {
                this.m_stones.transform.localPosition = this.m_stones.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_offStone + VERTICALGAP + VERTICALGAP);
            }
            if (this.m_PurifyAttrLabel.gameObject.activeSelf)
            {
                this.m_PurifyAttrLabel.transform.localPosition += new Vector3(0, this.m_startY);
                this.m_startY -= this.m_PurifyAttrLabel.height + VERTICALGAP + VERTICALGAP;
            }
            if (this.m_suitInfoLabel.gameObject.activeSelf)
            {
                this.m_suitInfoLabel.transform.localPosition = this.m_suitInfoLabel.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_suitInfoLabel.height + VERTICALGAP + VERTICALGAP);
            }
            // The description is followed by a fixed 40-unit gap instead of two VERTICALGAP.
            if (this.m_itemDesc.gameObject.activeSelf)
            {
                this.m_itemDesc.transform.localPosition = this.m_itemDesc.transform.localPosition + new Vector3(0, this.m_startY);
                this.m_startY = this.m_startY - (this.m_itemDesc.height + 40);
            }

            // fashionHeight comes from refreshFashion, with a 50-unit gap.
            if (m_fashionContent.gameObject.activeSelf)
            {
                m_fashionContent.transform.localPosition += new Vector3(0, this.m_startY);
                this.m_startY -= fashionHeight + 50;
            }

            // The pet and horse sections each add a single gap, and both advance by petHeight.
            if (m_petSkillParent.activeSelf)
            {
                m_petSkillParent.transform.localPosition += new Vector3(0, this.m_startY);
                this.m_startY -= petHeight + VERTICALGAP;
            }

            if (m_horseSkillParent.activeSelf)
            {
                m_horseSkillParent.transform.localPosition += new Vector3(0, this.m_startY);
                this.m_startY -= petHeight + VERTICALGAP;
            }

            // The collider's height grows by the total stacked distance, -m_startY, which is zero
            // or positive.
            this.m_collider.size += new Vector3(0, -m_startY);
        }

        /// <summary>
        /// Keeps the strength bar hidden on the equipment path, so reposition skips its 55-unit
        /// reservation there.
        /// </summary>
        private void refreshStrength()
        {
            this.m_strengThen.gameObject.SetActive(false);
        }

        /// <summary>获取装备效果</summary>
        /// <returns>装备效果</returns>
        private List<List<int>> GetEquipEffects()
        {
            // Parses q_equip_effect, a ";"-list of "_"-separated integers, into one list per
            // effect. Empty entries, entries equal to "0" and unparsable parts are skipped, and
            // effects with no numbers are dropped, so every returned list has an element 0.
            // Example: "1_5;0;3_2_150" gives [[1,5],[3,2,150]].
            temEquipEffects.Clear();
            if (m_equipItem == null || m_equipItem.V_Cfg == null || string.IsNullOrEmpty(m_equipItem.V_Cfg.q_equip_effect))
            {
                return temEquipEffects;
            }
            string[] effectsArr = m_equipItem.V_Cfg.q_equip_effect.Split(';');
            foreach (var effectsStr in effectsArr)
            {
                if (string.IsNullOrEmpty(effectsStr) || effectsStr == "0") { continue; }
                string[] eachEffectArr = effectsStr.Split('_');
                int parsed = 0;
                List<int> effects = new List<int>();
                foreach (var effectPart in eachEffectArr)
                {
                    if (string.IsNullOrEmpty(effectPart)) { continue; }
                    if (int.TryParse(effectPart, out parsed))
                    {
                        effects.Add(parsed);
                    }
                }
                if (effects.Count == 0) { continue; }
                temEquipEffects.Add(effects);
            }
            return temEquipEffects;
        }


        private void refreshNever()
        {
            // Shows level-based effect text for effect types 1 and 2; types 3 and 4 are skipped
            // here because refreshZhuoYue renders them. Each line pairs a current value with the
            // value at a target level, and lines are appended with no separator of their own.
            List<List<int>> effects = this.GetEquipEffects();
            string descTxt = string.Empty;
            foreach (List<int> effect in effects)
            {
                int effectType = effect[0];
                if (effectType == 3 || effectType == 4) { continue; }
                string curValue = "????";
                string behindValue = string.Empty;
                // The current value comes from the described character's job and level when
                // V_Level is set; otherwise it stays "????".
                if (this.V_Level > 0)
                {
                    CCharacter command = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(this.V_Job, this.V_Level);
                    curValue = string.Empty + (effectType == 1 ? command.q_equip_effect : command.q_weapon_effect);
                }
                // If the item is among the local user's equipped items, the user's level replaces
                // V_Level, still combined with V_Job.
                if (BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(this.m_equipItem.V_ID) != null)
                {
                    CCharacter cC = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(this.V_Job, BattleMgr.GetInstance().V_UserModel.V_Level);
                    curValue = string.Empty + (effectType == 1 ? cC.q_equip_effect : cC.q_weapon_effect);
                }
                // The target level is the integer in global config entry 747; the lookup uses
                // V_Job when positive, else the local user's job.
                int globalId = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(747).q_int_value;
                if (this.V_Job > 0)
                {
                    CCharacter cCl = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(this.V_Job, globalId);
                    behindValue = (effectType == 1 ? cCl.q_equip_effect : cCl.q_weapon_effect) + (string.Empty);
                }
                else
                {
                    CCharacter cC = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(BattleMgr.GetInstance().V_UserModel.V_Job, globalId);
                    behindValue = (effectType == 1 ? cC.q_equip_effect : cC.q_weapon_effect) + (string.Empty);
                }
                // Type 1 reads q_equip_effect into ItemTip_Desc34, and type 2 reads
                // q_weapon_effect into ItemTip_Desc39. Any other type is logged as an error and
                // adds no text.
                if (effectType == 1)
                {
                    descTxt += string.Format(Localization.Get("ItemTip_Desc34"), curValue, behindValue);
                }
                else if (effectType == 2)
                {
                    descTxt += string.Format(Localization.Get("ItemTip_Desc39"), curValue, behindValue);
                }
                else
                {
                    Debug.LogErrorFormat("未实现的装备效果类型 装备id:{0} 效果类型:{1}", this.m_equipItem.V_Cfg.q_id, effectType);
                }
            }

            // An empty result hides the section.
            if (string.IsNullOrEmpty(descTxt))
            {
                this.m_neverDesc.gameObject.SetActive(false);
            }
            else
            {
                this.m_neverDesc.gameObject.SetActive(true);

                this.m_neverDesc.text = descTxt;
            }
        }

        private void RefreshPurifyInfo()
        {
            // Lists up to two purify slots. A slot whose level is above zero looks up its promote
            // row by item kind, slot number and level. q_up_client is "type_value", and the value
            // divided by 100 fills the localized string for that type. Example: "3_1250" fills
            // ItemTip_EquPurify_AttrType_3 with 12.5.
            if (m_equipItem == null || !m_equipItem.F_HasPurify())
            {
                m_PurifyAttrLabel.gameObject.SetActive(false);
                return;
            }
            CItem config = m_equipItem.V_Cfg;
            if (config == null)
            {
                return;
            }
            m_PurifyAttrLabel.gameObject.SetActive(true);

            List<string> values = new List<string>();
            if (m_equipItem.V_EquPurifyLv1 > 0)
            {
                CEquipPromote pPromote = DBMgr.GetInstance().V_ItemConfigDB.F_GetEquipPurifyInfo(config.q_kind, 1, m_equipItem.V_EquPurifyLv1);
                if (pPromote != null)
                {
                    string[] attrArr = pPromote.q_up_client.Split('_');
                    if (attrArr.Length > 1)
                    {
                        int type = int.Parse(attrArr[0]);
                        int value = int.Parse(attrArr[1]);

                        values.Add(string.Format(Localization.Get(string.Format("ItemTip_EquPurify_AttrType_{0}", type)), value / 100f));
                    }
                }
            }
            if (m_equipItem.V_EquPurifyLv2 > 0)
            {
                CEquipPromote pPromote = DBMgr.GetInstance().V_ItemConfigDB.F_GetEquipPurifyInfo(config.q_kind, 2, m_equipItem.V_EquPurifyLv2);
                if (pPromote != null)
                {
                    string[] attrArr = pPromote.q_up_client.Split('_');
                    if (attrArr.Length > 1)
                    {
                        int type = int.Parse(attrArr[0]);
                        int value = int.Parse(attrArr[1]);

                        values.Add(string.Format(Localization.Get(string.Format("ItemTip_EquPurify_AttrType_{0}", type)), value / 100f));
                    }
                }
            }

            if (values != null && values.Count > 0)
            {
                // Slot lines are joined by newlines, slot 1 first.
                m_PurifyAttrLabel.text = string.Join("\n", values.ToArray());
            }
        }

        /// <summary>套装属性</summary>
        private void refreshSuit()
        {
            // Suit progress for the item's highest suit id. Worn pieces with the same suit id are
            // counted among V_Player's equipment, or among the local user's when V_Player is null.
            if (this.m_equipItem != null && this.m_equipItem.V_CurMaxSuitId > 0)
            {
                CSuitNew bbNew = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(this.m_equipItem.V_CurMaxSuitId);
                if (bbNew != null)
                {
                    int carryingParts = 0;//穿戴的套装件数
                    int totalItemsInSuit = 0;//套装总件数
                    Dictionary<EM_EquWearType, CEquipItem> equipments = (this.V_Player == null) ? BattleMgr.GetInstance().V_UserModel.GetAllEquips() : this.V_Player.F_GetEquips();
                    foreach (CEquipItem bbC in equipments.Values)
                    {
                        if (bbC != null && bbC.V_CurMaxSuitId == bbNew.q_id)
                        {
                            carryingParts = carryingParts + 1;
                        }
                    }
                    // q_attribute is a ";"-list whose entries start with a piece count before ":".
                    // The count in the last entry becomes the suit total. Example: "2:…;4:…;6:…"
                    // with 3 pieces worn titles the suit with 3 and 6.
                    string[] attrList = bbNew.q_attribute.Split(';');
                    List<SuitInfo> SuitList = new List<SuitInfo>();
                    for (int i = 0; i < attrList.Length; i++)
                    {
                        string[] strList = attrList[i].Split(':');
                        int result = Convert.ToInt32(strList[0]);
                        totalItemsInSuit = result;
                        SuitInfo si = new SuitInfo(attrList[i], result <= carryingParts, carryingParts != 0);
                        SuitList.Add(si);
                    }
                    // The detail text is built from the same equipment dictionary used for the
                    // count.
                    this.m_suitInfoLabel.text = UtilItem.F_GetSuitInfo(this.m_equipItem.V_CurMaxSuitId, equipments);
                    this.m_suitNameLabel.text = bbNew.q_name + string.Format(Localization.Get("script_TipBody_desc0"), carryingParts, totalItemsInSuit);
                }
                else
                {
                    this.m_suitInfoLabel.gameObject.SetActive(false);
                }
            }
            else
            {
                this.m_suitInfoLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>基础属性</summary>
        private void refreshBase()
        {
            // Shows the precomputed base attribute text, then adds extra lines for wings. A wing
            // with no rolled good attributes gets the white preview built from the part of
            // q_equipshow_value after '#'. Otherwise SetWingAttr builds the lines from the rolled
            // values.
            string baseats = this.m_equipItem.V_EquipBaseAtr;

            if (!string.IsNullOrEmpty(baseats))
            {
                this.m_baseAttr.gameObject.SetActive(true);
                this.m_baseAttr.text = baseats;
            }
            else
            {
                this.m_baseAttr.gameObject.SetActive(false);
            }

            if (m_equipItem.V_EquipType == EM_EquWearType.Wing)
            {
                if (m_equipItem.V_GoodAttributes == null || m_equipItem.V_GoodAttributes.Count == 0)
                {
                    m_baseAttr.text += "\n" + parseZhuoYue(false);
                }
                else
                {
                    SetWingAttr(m_equipItem.V_GoodAttributes);
                }
            }
        }

        // 设置灵羽属性
        private void SetWingAttr(Dictionary<int, int> attrs)
        {
            // Uses the part of q_equipshow_value before '#'. An empty result hides the base label,
            // even if base text was set just before.
            string value = UtilItem.F_GetWingAttrBase(attrs, m_equipItem.V_Cfg.q_equipshow_value.Split('#')[0]);

            if (!string.IsNullOrEmpty(value))
            {
                this.m_baseAttr.gameObject.SetActive(true);
                this.m_baseAttr.text += value;
            }
            else
            {
                this.m_baseAttr.gameObject.SetActive(false);
            }
        }

        /// <summary>宝石属性</summary>
        private void refreshStone()
        {
            // Owned items (V_ID above zero) with open grids show their actual gems. Other items
            // show a preview of empty slots taken from the gem-equip table. Both paths add one
            // slot for each VIP stone tier the player has not reached.
            if (this.m_equipItem.V_ID > 0)
            {
                if (this.m_equipItem.V_OpenGrid.Count > 0)
                {
                    this.m_stones.text = string.Empty;

                    List<EquipTipStone> childTipStones = new List<EquipTipStone>();
                    this.m_stones.gameObject.SetActive(true);
                    Dictionary<int, GemInfo> gems = this.m_equipItem.V_GemInfo;
                    List<GemInfo> gemsVec = new List<GemInfo>(gems.Values);

                    // Gems are ordered by gem level, highest first; each gem id is its item
                    // config's q_value. Pairs lacking an item config compare equal.
                    gemsVec.Sort((g1, g2) =>
                    {
                        CItem cfg1 = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(g1.itemModelId, 0);
                        CItem cfg2 = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(g2.itemModelId, 0);
                        if (cfg1 != null && cfg2 != null)
                        {
                            CGem gem1 = DBMgr.GetInstance().V_GemStoneDB.F_GetGemStoneInfoById(int.Parse(cfg1.q_value));
                            CGem gem2 = DBMgr.GetInstance().V_GemStoneDB.F_GetGemStoneInfoById(int.Parse(cfg2.q_value));
                            return -gem1.q_level.CompareTo(gem2.q_level);
                        }
                        return 0;
                    });
                    // Slot count is the VIP model's hole count plus one for each tier in
                    // V_VipStoneOpenList above the player's VIP level. Example: 2 holes and 3
                    // tiers, with only the first tier reached, give 4 slots and a starting
                    // m_offStone of 140.
                    int slots = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetGemHole(this.m_equipItem);
                    int vipLevel = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.level;
                    for (int i = 0; i < UtilTip.V_VipStoneOpenList.Count; i++)
                    {
                        if (vipLevel < UtilTip.V_VipStoneOpenList[i].V_VipLevel)
                        {
                            slots++;
                        }
                    }
                    this.m_offStone = 35 * slots;
                    // Row 1 is the template itself; rows 2 through slots are clones placed 34
                    // units apart below it.
                    childTipStones.Add(this.m_stone);
                    for (int j = 2; j < slots + 1; j++)
                    {
                        GameObject equipTipStone = UnityEngine.Object.Instantiate(this.m_stone.gameObject);
                        equipTipStone.transform.parent = this.m_stone.transform.parent;
                        equipTipStone.transform.localPosition = this.m_stone.transform.localPosition + new Vector3(0, (j - 1) * -34);
                        equipTipStone.transform.localScale = Vector3.one;
                        EquipTipStone tipStone = equipTipStone.GetComponent<EquipTipStone>();
                        childTipStones.Add(tipStone);
                    }
                    int count = 0;
                    int curHeight = 0;
                    // Each row with a gem is filled and pushed down by the summed extra heights of
                    // earlier filled rows, and adds its extra height plus 6 to m_offStone. A gem
                    // position of 100 or more marks a VIP slot whose tier is
                    // V_VipStoneOpenList[position - 100].
                    for (int k = 0; k < slots; k++)
                    {
                        if (k < gemsVec.Count)
                        {
                            GemInfo gemInfo = gemsVec[k];
                            childTipStones[k].F_MsgIn(gemInfo);
                            this.m_offStone = this.m_offStone + childTipStones[k].F_ExtraHeight() + 6;
                            childTipStones[k].transform.localPosition = childTipStones[k].transform.localPosition + new Vector3(0, -curHeight);
                            curHeight += (childTipStones[k].F_ExtraHeight() + 6);
                            if (gemInfo.position >= 100)
                            {
                                count++;
                                childTipStones[k].F_ShopVipInfo(UtilTip.V_VipStoneOpenList[gemInfo.position - 100].V_VipLevel);
                            }
                        }
                        else
                        {
                            // Empty rows past the open grids take VIP tiers in list order. They
                            // continue from count, which is shared with the gem branch, and are
                            // locked while the player's VIP level is below the tier.
                            childTipStones[k].F_MsgIn(new GemInfo());
                            childTipStones[k].transform.localPosition = childTipStones[k].transform.localPosition + new Vector3(0, -curHeight);
                            if (k >= this.m_equipItem.V_OpenGrid.Count && count < UtilTip.V_VipStoneOpenList.Count)
                            {
                                childTipStones[k].F_ShopVipInfo(UtilTip.V_VipStoneOpenList[count].V_VipLevel);
                                if (vipLevel < UtilTip.V_VipStoneOpenList[count].V_VipLevel)
                                {
                                    childTipStones[k].F_Lock();
                                }
                                count++;
                            }
                        }
                    }
                }
                else
                {
                    this.m_stones.gameObject.SetActive(false);
                }
            }
            else
            {
                // Preview path: the gem count depends on step level, equip type and unique level.
                // With no row or a count of zero, the stones section is hidden.
                CGemEquip getGemEquipInfo = DBMgr.GetInstance().V_GemStoneDB.F_GetGemEquipInfo(this.m_equipItem.V_Cfg.q_equip_steplv, (int)this.m_equipItem.V_EquipType, this.m_equipItem.V_Cfg.q_set_uniquelevel);
                if (getGemEquipInfo != null && getGemEquipInfo.q_gem_num > 0)
                {
                    string unSetStr = Localization.Get("ItemTip_Static_Unset");
                    this.m_stones.gameObject.SetActive(true);
                    int num = getGemEquipInfo.q_gem_num;
                    List<EquipTipStone> childTipStones = new List<EquipTipStone>();

                    int vipLevel = BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.level;
                    for (int i = 0; i < UtilTip.V_VipStoneOpenList.Count; i++)
                    {
                        if (vipLevel < UtilTip.V_VipStoneOpenList[i].V_VipLevel)
                        {
                            num++;
                        }
                    }

                    //第一物品额外处理
                    int count = 0;
                    // The template is row 0, and clones are rows 1 to num-1 at 34-unit spacing.
                    // Rows at or past q_gem_num are the VIP extras, labelled and locked in tier
                    // order. The label gains one "unset" line per row.
                    for (int i = 1; i < num; i++)
                    {
                        GameObject equipTipStone = UnityEngine.Object.Instantiate(this.m_stone.gameObject);
                        equipTipStone.transform.parent = this.m_stone.transform.parent;
                        equipTipStone.transform.localPosition = this.m_stone.transform.localPosition + new Vector3(0, i * -34);
                        equipTipStone.transform.localScale = Vector3.one;
                        EquipTipStone tipStone = equipTipStone.GetComponent<EquipTipStone>();
                        tipStone.F_FreshStoneAttribute(0);
                        tipStone.F_HideDesc(0);
                        unSetStr = unSetStr + "\n" + Localization.Get("ItemTip_Static_Unset");

                        if (i >= getGemEquipInfo.q_gem_num)
                        {
                            VipStone vipStone = UtilTip.V_VipStoneOpenList[count++];
                            tipStone.F_ShopVipInfo(vipStone.V_VipLevel);
                            tipStone.F_Lock();
                        }
                        childTipStones.Add(tipStone);
                    }
                    this.m_stones.text = unSetStr;
                    // The block height grows by the label height, which spans all the unset lines.
                    this.m_offStone = this.m_offStone + this.m_stones.height;
                    this.m_stone.F_FreshStoneAttribute(0);
                    this.m_stone.F_HideDesc(0);
                    for (int j = 0; j < childTipStones.Count; j++)
                    {
                        // Clone descriptions are hidden with the stones label width passed in,
                        // while the template gets 0.
                        childTipStones[j].F_HideDesc(this.m_stones.width);
                    }

                }
                else
                {
                    this.m_stones.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>卓越属性</summary>
        private void refreshZhuoYue()
        {
            // Hides the generic description, since equipment tips do not show it. Wings show text
            // built from rolled attributes and q_value, while artifacts and pet equipment hide
            // this section and return early.
            this.m_itemDesc.gameObject.SetActive(false);
            if (m_equipItem.V_EquipType == EM_EquWearType.Wing) // 翅膀
            {
                if (m_equipItem == null || m_equipItem.V_Cfg == null)
                {
                    return;
                }
                string str = UtilItem.F_GetWingExcellence(m_equipItem.V_GoodAttributes, m_equipItem.V_Cfg.q_value);

                if (string.IsNullOrEmpty(str))
                {
                    m_zhuoyueAttr.gameObject.SetActive(false);
                }
                else
                {
                    m_zhuoyueAttr.gameObject.SetActive(true);
                    m_zhuoyueAttr.text = str;
                }

                return;
            }
            else if (m_equipItem.V_ItemType == EM_ItemType.Artifact) // 器灵
            {
                m_zhuoyueAttr.gameObject.SetActive(false);
                return;
            }
            else if (m_equipItem.V_EquipType == EM_EquWearType.Pet) // 魔宠装备
            {
                m_zhuoyueAttr.gameObject.SetActive(false);
                return;
            }

            // Other equipment starts from UtilItem's combined attribute text. An unowned item with
            // no such text and a unique level of 2 or more instead shows a bracketed preview count
            // in m_zhuoyueShow and the coloured preview lines from parseZhuoYue.
            string ss = UtilItem.F_GetExcellenceAndExtra(m_equipItem);

            if (string.IsNullOrEmpty(ss) && m_equipItem != null && m_equipItem.V_ID == 0 && this.m_equipItem.V_Cfg.q_set_uniquelevel >= 2)
            {
                this.m_zhuoyueShow.text = string.Format("({0})", UtilItem.F_GetShowItemExcellence(m_equipItem.V_Cfg.q_set_uniquelevel));
                ss = this.parseZhuoYue(true);
            }
            // Effect types 3 and 4 are prepended, so later effects appear above earlier ones. Type
            // 3 reads a count at index 1, a percentage at index 2 divided by 100 and another at
            // index 5 divided by 1000, with missing indices read as 0. Example: [3,5,250,0,0,1500]
            // formats 5, 2.5 and 1.5 into ItemTip_Desc41. Type 4 uses only indices 1 and 2 with
            // ItemTip_Desc42.
            List<List<int>> effects = this.GetEquipEffects();
            foreach (List<int> effect in effects)
            {
                int effectType = effect[0];
                if (effectType == 3)
                {
                    int num = effect.Count > 1 ? effect[1] : 0;
                    float per = (float)(effect.Count > 2 ? effect[2] : 0) / 100;
                    float per2 = (float)(effect.Count > 5 ? effect[5] : 0) / 1000;
                    ss = Localization.Format("ItemTip_Desc41", num, per, per2) + '\n' + ss;
                }
                else if (effectType == 4)
                {
                    int num = effect.Count > 1 ? effect[1] : 0;
                    float per = (float)(effect.Count > 2 ? effect[2] : 0) / 100;
                    ss = Localization.Format("ItemTip_Desc42", num, per) + '\n' + ss;
                }
            }

            // An empty result hides the section; otherwise it is shown with the combined text.
            if (string.IsNullOrEmpty(ss))
            {
                this.m_zhuoyueAttr.gameObject.SetActive(false);
            }
            else
            {
                this.m_zhuoyueAttr.gameObject.SetActive(true);
                this.m_zhuoyueAttr.text = ss;
            }
        }

        /// <summary>洗练属性</summary>
        private void refershWash()
        {
            // Wash text from UtilItem.F_GetWash; an empty string hides the section.
            string zhuoyue = UtilItem.F_GetWash(m_equipItem);

            if (string.IsNullOrEmpty(zhuoyue))
            {
                this.m_washAttr.gameObject.SetActive(false);
            }
            else
            {
                this.m_washAttr.gameObject.SetActive(true);
                this.m_washAttr.text = zhuoyue;
            }
        }

        /// <summary>锻造属性</summary>
        private void refreshForge()
        {
            // Forge text from UtilItem.F_GetForge; an empty string hides the section.
            string zhuoyue = UtilItem.F_GetForge(m_equipItem);

            if (string.IsNullOrEmpty(zhuoyue))
            {
                this.m_forgeAttr.gameObject.SetActive(false);
            }
            else
            {
                this.m_forgeAttr.gameObject.SetActive(true);
                this.m_forgeAttr.text = zhuoyue;
            }
        }

        // 器灵属性
        private void refershArtifact()
        {
            // Applies only to artifact items and hides the equipment sections that do not apply to
            // them. Unowned artifacts show the coloured preview from parseZhuoYue. Owned ones
            // rebuild their rolled attributes as "key_value;key_value" in dictionary enumeration
            // order for UtilItem.F_GetCommonAttr. Example: {101: 50, 102: 30} becomes
            // "101_50;102_30".
            if (m_equipItem == null || m_equipItem.V_ItemType != EM_ItemType.Artifact)
            {
                this.m_artifactAttr.gameObject.SetActive(false);
                return;
            }
            m_strengThen.gameObject.SetActive(false);
            m_zhuoyueAttr.gameObject.SetActive(false);
            m_stones.gameObject.SetActive(false);
            m_washAttr.gameObject.SetActive(false);
            m_forgeAttr.gameObject.SetActive(false);
            m_suitInfoLabel.gameObject.SetActive(false);
            m_neverDesc.gameObject.SetActive(false);
            m_PurifyAttrLabel.gameObject.SetActive(false);
            string str = string.Empty; 
            if (m_equipItem.V_ID == 0) // 显示卓越属性
            {
                str = parseZhuoYue(true);
            }
            else // 显示已洗练属性
            {
                string attr = string.Empty;
                int index = 0;
                foreach (var item in m_equipItem.V_GoodAttributes)
                {
                    attr += item.Key + "_" + item.Value;
                    // The separator goes between entries only, never after the last one.
                    if (index < m_equipItem.V_GoodAttributes.Count - 1)
                    {
                        attr += ";";
                    }
                    ++index;
                }
                str = UtilItem.F_GetCommonAttr(attr, 2);
            }

            if (string.IsNullOrEmpty(str))
            {
                this.m_artifactAttr.gameObject.SetActive(false);
            }
            else
            {
                this.m_artifactAttr.gameObject.SetActive(true);
                this.m_artifactAttr.text = str;
            }
        }

        // 图腾属性
        private void refershTotem()
        {
            // Same flow as refershArtifact for totem items, with F_GetTotemCommonAttr for owned
            // ones. Unowned totems show a preview only when their unique level is above zero, and
            // the bracketed count goes to m_TotemZhuoYueCnt.
            if (m_equipItem == null || m_equipItem.V_ItemType != EM_ItemType.Totem)
            {
                this.m_TotemAttr.gameObject.SetActive(false);
                return;
            }
            m_strengThen.gameObject.SetActive(false);
            m_zhuoyueAttr.gameObject.SetActive(false);
            m_stones.gameObject.SetActive(false);
            m_washAttr.gameObject.SetActive(false);
            m_forgeAttr.gameObject.SetActive(false);
            m_suitInfoLabel.gameObject.SetActive(false);
            m_neverDesc.gameObject.SetActive(false);
            m_PurifyAttrLabel.gameObject.SetActive(false);
            string str = string.Empty; 
            if (m_equipItem.V_ID == 0) // 显示卓越属性
            {
                int level = m_equipItem.V_Cfg.q_set_uniquelevel;
                if (level > 0)
                {
                    m_TotemZhuoYueCnt.text = string.Format("({0})", UtilItem.F_GetShowTotemExcellence(level));
                    str = parseZhuoYue(true);
                }
            }
            else // 显示已洗练属性
            {
                string attr = string.Empty;
                int index = 0;
                foreach (var item in m_equipItem.V_GoodAttributes)
                {
                    attr += item.Key + "_" + item.Value;
                    if (index < m_equipItem.V_GoodAttributes.Count - 1)
                    {
                        attr += ";";
                    }
                    ++index;
                }
                str = UtilItem.F_GetTotemCommonAttr(attr, 2);
            }

            if (string.IsNullOrEmpty(str))
            {
                this.m_TotemAttr.gameObject.SetActive(false);
            }
            else
            {
                this.m_TotemAttr.gameObject.SetActive(true);
                this.m_TotemAttr.text = str;
            }
        }

        private void refreshPetSkill()
        {
            // Magic-book items only: the first '_' part of q_value is the pet skill id. Skills
            // unlocked for the user's job are looked up at level 1 and sorted with precious ones
            // first. Each is instantiated from the template under m_petSkillParent, placed below
            // the previous one by its V_Height, and the summed height goes to petHeight for
            // reposition.
            if (m_item != null && m_item.V_Cfg != null && m_item.V_Cfg.q_type == (int)EM_ItemType.MagicBook)
            {
                string value = m_item.V_Cfg.q_value;
                if (!string.IsNullOrEmpty(value))
                {
                    m_petSkillParent.SetActive(true);
                    int petSkill = int.Parse(value.Split('_')[0]);
                    List<int> skillList = DBMgr.GetInstance().V_EudemonCofigDB.F_GetUnLockSkill(petSkill, BattleMgr.GetInstance().V_UserModel.V_Job);
                    List<CMagicbookSkill> magicSkillList = new List<CMagicbookSkill>();
                    for (int i = 0; i < skillList.Count; i++)
                    {
                        magicSkillList.Add(DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonSkillInfo(skillList[i], 1));
                    }
                    // Null entries compare equal to anything rather than being ordered.
                    magicSkillList.Sort((p1, p2) =>
                    {
                        if (p1 != null && p2 != null)
                        {
                            return -p1.q_is_precious.CompareTo(p2.q_is_precious);
                        }
                        return 0;
                    });
                    if (magicSkillList.Count > 0)
                    {
                        this.m_petSkillNum = magicSkillList.Count;
                        petHeight = 0;
                        for (int i = 0; i < magicSkillList.Count; i++)
                        {
                            TipPetSkillItem tempItem = GameObject.Instantiate(m_petSkillItem);
                            tempItem.gameObject.SetActive(true);
                            tempItem.transform.parent = m_petSkillParent.transform;
                            tempItem.transform.localScale = UnityEngine.Vector3.one;
                            tempItem.transform.localPosition = m_petSkillItem.transform.localPosition + new UnityEngine.Vector3(0, -petHeight);
                            tempItem.F_MsgIn(magicSkillList[i]);
                            petHeight += tempItem.V_Height;
                        }
                    }
                    else
                    {
                        m_petSkillParent.SetActive(false);
                    }
                }
                else
                {
                    this.m_petSkillParent.SetActive(false);
                }
            }
            else
            {
                this.m_petSkillParent.SetActive(false);
            }
        }

        private void refreshHorseSkill()
        {
            // Horse-skill items only: q_value is a ";"-list of skill key ids. Each id is looked up
            // and instantiated as a row under m_horseSkillParent, and ids with no config are
            // skipped. Row heights are summed into petHeight, which reposition also uses for the
            // horse section.
            if (m_item != null && m_item.V_Cfg != null && m_item.V_Cfg.q_type == (int)EM_ItemType.HorseSkill)
            {
                string value = m_item.V_Cfg.q_value;
                if (!string.IsNullOrEmpty(value))
                {
                    m_horseSkillParent.SetActive(true);
                    string[] skillArr = value.Split(';');
                    if (skillArr != null && skillArr.Length > 0)
                    {
                        petHeight = 0;
                        for (int i = 0; i < skillArr.Length; i++)
                        {
                            int skillkeyId = int.Parse(skillArr[i]);
                            CHorseSkill skillList = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetHorseSkillByKeyId(skillkeyId);
                            if (skillList != null)
                            {
                                TipHorseSkillItem tempItem = GameObject.Instantiate(m_horseSkillItem);
                                tempItem.gameObject.SetActive(true);
                                tempItem.transform.parent = m_horseSkillParent.transform;
                                tempItem.transform.localScale = UnityEngine.Vector3.one;
                                tempItem.transform.localPosition = m_horseSkillItem.transform.localPosition + new UnityEngine.Vector3(0, -petHeight);
                                tempItem.F_MsgIn(skillList);
                                petHeight += tempItem.V_Height;
                            }
                        }
                    }
                    else
                    {
                        m_horseSkillParent.SetActive(false);
                    }
                }
                else
                {
                    this.m_horseSkillParent.SetActive(false);
                }
            }
        }

        private void refreshFashion()
        {
            // Hides every other section and shows the fashion content. Attributes come from the
            // fashion attribute table for the item id, and the active fashion level comes from
            // FashionMgr. The content's F_Refresh returns its height, kept in fashionHeight for
            // reposition.
            m_itemDesc.gameObject.SetActive(false);
            m_strengThen.gameObject.SetActive(false);
            m_zhuoyueAttr.gameObject.SetActive(false);
            m_stones.gameObject.SetActive(false);
            m_baseAttr.gameObject.SetActive(false);
            m_washAttr.gameObject.SetActive(false);
            m_forgeAttr.gameObject.SetActive(false);
            m_suitInfoLabel.gameObject.SetActive(false);
            m_neverDesc.gameObject.SetActive(false);
            m_PurifyAttrLabel.gameObject.SetActive(false);
            m_fashionContent.gameObject.SetActive(true);
            m_artifactAttr.gameObject.SetActive(false);
            m_TotemAttr.gameObject.SetActive(false);
            var cfg = DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel(m_item.V_Cfg.q_id);
            int prefix = FashionMgr.GetInstance().Model.GetActiveFashionLevelByItemId(m_item.V_Cfg.q_id);
            if (cfg != null)
            {
                fashionHeight = m_fashionContent.F_Refresh(cfg.q_fashion_attribute_1, cfg.q_fashion_attribute_2, cfg.q_fashion_attribute_3
                    , m_item.V_Cfg.q_name, prefix);
            }
        }

        private string parseZhuoYue(bool pAddColor = true)
        {
            // Builds preview lines from q_equipshow_value using label colour tags of the form
            // [rrggbb]…[-], one line per ";" entry, joined by newlines. Example: "Atk_+5" with
            // colour gives "[1eff00]Atk[-][fffffe]+5[-]".
            string ss = string.Empty;
            string str = "[1eff00]{0}[-]";
            string whiteFormat = "[fffffe]{0}[-]";
            if (!string.IsNullOrEmpty(this.m_equipItem.V_Cfg.q_equipshow_value))
            {
                // With colour, the whole value is split on ';'. Without it, only the part after
                // '#' is used, and a value with no '#' throws on the [1] index.
                string[] strArrayTemp = pAddColor ? this.m_equipItem.V_Cfg.q_equipshow_value.Split(';') : this.m_equipItem.V_Cfg.q_equipshow_value.Split('#')[1].Split(';');
                for (int i1 = 0; i1 < strArrayTemp.Length; i1++)
                {
                    string[] strArrayTemp1 = strArrayTemp[i1].Split('_');
                    if (i1 > 0)
                    {
                        ss = ss + "\n";
                    }
                    if (strArrayTemp1.Length > 1)
                    {
                        // Two-part entries give a green name and a white value when coloured, or
                        // two white parts with a space between when not.
                        ss = ss + (pAddColor ? string.Format(str, strArrayTemp1[0]) : string.Format(whiteFormat, strArrayTemp1[0])) + (pAddColor ? string.Format(whiteFormat, strArrayTemp1[1]) : " " + string.Format(whiteFormat, strArrayTemp1[1]));
                    }
                    else
                    {
                        // Single-part entries give a green name alone when coloured, or a white
                        // name with a trailing space when not.
                        ss = ss + (pAddColor ? string.Format(str, strArrayTemp1[0]) : string.Format(whiteFormat, strArrayTemp1[0]) + " ");
                    }
                }
            }
            return ss;
        }
    }
}
