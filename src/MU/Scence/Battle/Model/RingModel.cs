/*
 * Holds the player's ring state on the client and tells listeners when it changes. The state
 * covers six race groups of RaceData, ladder and moba season ring records, soul ring progress,
 * diamond data and ring mastery selections. Server-driven methods overwrite this state, raise
 * model messages through Refresh or F_RefreshEvent, and often write "true"/"false" flags with
 * DBMgr.F_SetGlobalVal. F_Init must run before any method that indexes m_RaceList by race, because
 * it creates the six RaceData entries and the diamond-skill cache. Ring-type lookups search the
 * races in dictionary order and delegate to the first RaceData that knows the ring.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using MU.Base.Ring;
using MU.Base.Task;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Ring;
using MU.Skill;
using MU.Task;
using MU.UI;
using UnityEngine;

namespace MU.Scence.Battle.Model {
	/// <summary>
	/// Model that keeps ring data for all races, both season ladders, diamonds and masteries. Its
	/// changes reach views as EM_RingModelMsg and EM_DiamondModelMsg refreshes.
	/// </summary>
	public class RingModel : Core.MVC.Model {
		public RingModel() {
		}

		/// <summary>
		/// Returns the live dictionary, not a copy, so callers that change it change the model.
		/// </summary>
		public Dictionary<EM_RingRaceType, RaceData> V_RaceList {
			get { return this.m_RaceList; }
		}

		/// <summary>
		/// Set by F_GetRing the first time a ring is obtained and by F_SetRingNew; readers can
		/// overwrite it to clear the marker.
		/// </summary>
		public EM_RingType V_NewGetRing {
			get { return this.m_NewGetRing; }
			set { this.m_NewGetRing = value; }
		}

		/// <summary>
		/// Set only together with V_NewGetRing, and only when the newly obtained ring is Rt_Invade
		/// or Rt_Defense.
		/// </summary>
		public EM_RingType V_NewGetInvadeRing {
			get { return this.m_NewGetInvadeRing; }
			set { this.m_NewGetInvadeRing = value; }
		}

		/// <summary>
		/// Keyed by diamond type. V_RefreshAllDiamond keys the entries by their position in the
		/// server list.
		/// </summary>
		public Dictionary<int, DiamondData> v_diamonds {
			get { return this.m_diamonds; }
		}

		/// <summary>
		/// Cached copy of the INNATEPOINT property, refreshed only when F_UpdateHasSp runs.
		/// </summary>
		public long V_HasSp {
			get { return this.m_lHasSp; }
		}

		/// <summary>
		/// Recomputed at the start of each F_UpdateRingState call.
		/// </summary>
		public bool V_bRingTalentOpen {
			get { return this.m_bRingTalentOpen; }
		}

		public MU.UI.Ring.DiamondSkillItem DiamondSkillItemModel {
			get { return this.m_diamondSkillItem; }
			set { this.m_diamondSkillItem = value; }
		}

		/// <summary>
		/// 初始化   实例化各个阵营
		/// </summary>
		public void F_Init() {
			// Clearing first lets F_Init run again without Dictionary.Add throwing on keys that
			// already exist.
			this.m_RaceList.Clear();
			RaceData raceData = new RaceData();
			raceData.v_RaceType = EM_RingRaceType.Human;
			this.m_RaceList.Add(raceData.v_RaceType, raceData);
			raceData = new RaceData();
			raceData.v_RaceType = EM_RingRaceType.Dwarf;
			this.m_RaceList.Add(raceData.v_RaceType, raceData);
			raceData = new RaceData();
			raceData.v_RaceType = EM_RingRaceType.Genius;
			this.m_RaceList.Add(raceData.v_RaceType, raceData);
			raceData = new RaceData();
			raceData.v_RaceType = EM_RingRaceType.God;
			this.m_RaceList.Add(raceData.v_RaceType, raceData);
			raceData = new RaceData();
			raceData.v_RaceType = EM_RingRaceType.FiveRing;
			this.m_RaceList.Add(raceData.v_RaceType, raceData);
			raceData = new RaceData();
			raceData.v_RaceType = EM_RingRaceType.King;
			this.m_RaceList.Add(raceData.v_RaceType, raceData);
			// Recreating the cache means diamond-skill lookups are reloaded after
			// re-initialisation. GetDiamondSkillByType depends on this field, which is null until
			// F_Init runs.
			this.m_skillDiamond = new Dictionary<int, CDiamondQuality[]>();
		}

		public void F_InitRace(EM_RingRaceType RaceType) {
			// The indexer throws KeyNotFoundException if F_Init has not yet created the race
			// entry.
			this.m_RaceList[RaceType].F_Init();
		}

		/// <summary>
		/// A null list is ignored and the previous equipment stays. Otherwise the list is replaced,
		/// SeasonRingEquip is raised, and the ladder upgrade flag is reset to "false" until a
		/// season update or F_CheckRing sets it again.
		/// </summary>
		public void F_EquipRings(List<int> pladderRings) {
			if (pladderRings != null) {
				this.V_EquipRingList.Clear();
				this.V_EquipRingList.AddRange(pladderRings);
				this.F_RefreshEvent(EM_RingModelMsg.SeasonRingEquip, new object[0]);
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "false");
			}
		}

		/// <summary>
		/// Moba counterpart of F_EquipRings. It replaces V_EquipMobaRingList, raises
		/// MobaSeasonRingEquip and resets UpgradeMobaRing to "false".
		/// </summary>
		public void F_EquipMobaRings(List<int> pmobaRings) {
			if (pmobaRings != null) {
				this.V_EquipMobaRingList.Clear();
				this.V_EquipMobaRingList.AddRange(pmobaRings);
				this.F_RefreshEvent(EM_RingModelMsg.MobaSeasonRingEquip, new object[0]);
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "false");
			}
		}

		/// <summary>
		/// Reuses the LadderInfo already held for mobaSeason or creates one, then overwrites its
		/// score and rank. It makes that season the current moba season and records modelId's ring
		/// attribute id. After raising MobaSeasonRingInfo, it compares the new ring against the
		/// equipped ones.
		/// </summary>
		public void F_GetMobaSeason(int modelId, int mobaRingAttributeId, int mobaSeason, int mobaSeasonScores,
			int mobaJoinedSeasonWorldRanks) {
			LadderInfo ladderInfo = null;
			if (this.V_MobaSeasonLadderInfo.ContainsKey(mobaSeason)) {
				ladderInfo = this.V_MobaSeasonLadderInfo[mobaSeason];
			} else {
				ladderInfo = new LadderInfo();
			}

			ladderInfo.V_Season = mobaSeason;
			ladderInfo.V_Score = mobaSeasonScores;
			ladderInfo.V_Rank = mobaJoinedSeasonWorldRanks;
			this.V_CurrentMobaSeason = mobaSeason;
			this.V_MobaSeasonLadderInfo[mobaSeason] = ladderInfo;
			this.V_MobaSeasonRingDic[modelId] = mobaRingAttributeId;
			this.F_RefreshEvent(EM_RingModelMsg.MobaSeasonRingInfo, new object[0]);
			this.compareMobaScore(mobaRingAttributeId);
		}

		/// <summary>
		/// Sets UpgradeMobaRing to "true" when the ring for attrId has a higher q_fight than at
		/// least one equipped ring; otherwise it sets "false". Equipped ids missing from
		/// V_MobaSeasonRingDic are skipped. Example: new ring 500, equipped rings 300 and 600, so
		/// 500 &gt; 300 gives "true". If no ring is equipped the loop never runs and the flag
		/// becomes "false".
		/// </summary>
		private void compareMobaScore(int attrId) {
			CTitansRing ctitansRing = DBMgr.GetInstance().V_RingConfigDB.F_GetTitansRing(attrId);
			// With no config for attrId the method returns before writing the flag, so the
			// previous value stays.
			if (ctitansRing == null) {
				return;
			}

			bool beatsEquipped = false;
			for (int i = 0; i < this.V_EquipMobaRingList.Count; i++) {
				int equippedRingId = this.V_EquipMobaRingList[i];
				if (this.V_MobaSeasonRingDic.ContainsKey(equippedRingId)) {
					int equippedAttrId = this.V_MobaSeasonRingDic[equippedRingId];
					CTitansRing equippedRing = DBMgr.GetInstance().V_RingConfigDB.F_GetTitansRing(equippedAttrId);
					if (ctitansRing.q_fight > equippedRing.q_fight) {
						beatsEquipped = true;
						break;
					}
				}
			}

			if (beatsEquipped) {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "true");
			} else {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "false");
			}
		}

		/// <summary>
		/// Ladder counterpart of F_GetMobaSeason, using V_SeasonLadderInfo, V_SeasonRingDic and
		/// compareScore. Unlike the moba version it leaves V_CurrentSeason unchanged.
		/// </summary>
		public void F_GetSeason(int modelId, int ladderRingAttributeId, int season, int seasonScores,
			int joinedSeasonWorldRanks) {
			LadderInfo ladderInfo = null;
			if (this.V_SeasonLadderInfo.ContainsKey(season)) {
				ladderInfo = this.V_SeasonLadderInfo[season];
			} else {
				ladderInfo = new LadderInfo();
			}

			ladderInfo.V_Season = season;
			ladderInfo.V_Score = seasonScores;
			ladderInfo.V_Rank = joinedSeasonWorldRanks;
			this.V_SeasonLadderInfo[season] = ladderInfo;
			this.V_SeasonRingDic[modelId] = ladderRingAttributeId;
			this.F_RefreshEvent(EM_RingModelMsg.SeasonRingInfo, new object[0]);
			this.compareScore(ladderRingAttributeId);
		}

		/// <summary>
		/// Same rule as compareMobaScore, but uses CLadderRing configs, V_EquipRingList and the
		/// UpgradeLadderRing flag.
		/// </summary>
		private void compareScore(int attrId) {
			CLadderRing cladderRing = DBMgr.GetInstance().V_RingConfigDB.F_GetLadderRing(attrId);
			if (cladderRing == null) {
				return;
			}

			bool beatsEquipped = false;
			for (int i = 0; i < this.V_EquipRingList.Count; i++) {
				int equippedRingId = this.V_EquipRingList[i];
				if (this.V_SeasonRingDic.ContainsKey(equippedRingId)) {
					int equippedAttrId = this.V_SeasonRingDic[equippedRingId];
					CLadderRing equippedRing = DBMgr.GetInstance().V_RingConfigDB.F_GetLadderRing(equippedAttrId);
					if (cladderRing.q_fight > equippedRing.q_fight) {
						beatsEquipped = true;
						break;
					}
				}
			}

			if (beatsEquipped) {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "true");
			} else {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "false");
			}
		}

		/// <summary>
		/// Recomputes UpgradeMobaRing from everything owned and equipped. The flag becomes "true"
		/// if at least two season rings are owned while fewer than two are equipped. It also
		/// becomes "true" if any ring is owned and none is equipped, or if some unequipped owned
		/// ring beats the q_fight of any equipped ring. Example: owned ring 2 (700) and equipped
		/// rings 1 (400) and 3 (200) give 700 &gt; 400, so "true".
		/// </summary>
		public void F_CheckMobaRing() {
			if (this.V_MobaSeasonRingDic.Count >= 2 && this.V_EquipMobaRingList.Count < 2) {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "true");
				return;
			}

			// Only reached when fewer than two rings are owned or at least two are equipped, so in
			// practice this catches exactly one owned ring with nothing equipped.
			if (this.V_MobaSeasonRingDic.Count > 0 && this.V_EquipMobaRingList.Count == 0) {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "true");
				return;
			}

			// Collects the q_fight of each equipped ring that resolves to a config; these are the
			// values that unequipped rings must beat.
			List<int> list = new List<int>();
			for (int i = 0; i < this.V_EquipMobaRingList.Count; i++) {
				int equippedRingId = this.V_EquipMobaRingList[i];
				if (this.V_MobaSeasonRingDic.ContainsKey(equippedRingId)) {
					CTitansRing ctitansRing = DBMgr.GetInstance().V_RingConfigDB
						.F_GetTitansRing(this.V_MobaSeasonRingDic[equippedRingId]);
					if (ctitansRing != null) {
						list.Add(ctitansRing.q_fight);
					}
				}
			}

			foreach (KeyValuePair<int, int> keyValuePair in this.V_MobaSeasonRingDic) {
				int key = keyValuePair.Key;
				int value = keyValuePair.Value;
				CTitansRing ownedRing = DBMgr.GetInstance().V_RingConfigDB.F_GetTitansRing(value);
				// Rings already equipped are skipped so a ring never competes against itself.
				if (ownedRing != null && !this.V_EquipMobaRingList.Contains(key)) {
					for (int j = 0; j < list.Count; j++) {
						if (ownedRing.q_fight > list[j]) {
							DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "true");
							return;
						}
					}
				}
			}

			// No unequipped ring beat any equipped value, or no fight values were collected.
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeMobaRing, "false");
		}

		/// <summary>
		/// Ladder version of F_CheckMobaRing with the same three stages. It uses V_SeasonRingDic,
		/// V_EquipRingList, F_GetLadderRing and the UpgradeLadderRing flag.
		/// </summary>
		public void F_CheckRing() {
			if (this.V_SeasonRingDic.Count >= 2 && this.V_EquipRingList.Count < 2) {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "true");
				return;
			}

			if (this.V_SeasonRingDic.Count > 0 && this.V_EquipRingList.Count == 0) {
				DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "true");
				return;
			}

			List<int> list = new List<int>();
			for (int i = 0; i < this.V_EquipRingList.Count; i++) {
				int equippedRingId = this.V_EquipRingList[i];
				if (this.V_SeasonRingDic.ContainsKey(equippedRingId)) {
					CLadderRing cladderRing = DBMgr.GetInstance().V_RingConfigDB
						.F_GetLadderRing(this.V_SeasonRingDic[equippedRingId]);
					if (cladderRing != null) {
						list.Add(cladderRing.q_fight);
					}
				}
			}

			foreach (KeyValuePair<int, int> keyValuePair in this.V_SeasonRingDic) {
				int key = keyValuePair.Key;
				int value = keyValuePair.Value;
				CLadderRing ownedRing = DBMgr.GetInstance().V_RingConfigDB.F_GetLadderRing(value);
				if (ownedRing != null && !this.V_EquipRingList.Contains(key)) {
					for (int j = 0; j < list.Count; j++) {
						if (ownedRing.q_fight > list[j]) {
							DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "true");
							return;
						}
					}
				}
			}

			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.UpgradeLadderRing, "false");
		}

		/// <summary>
		/// Rebuilds all moba season state from parallel server lists. mobaRings[i] pairs with
		/// mobaRingAttributes[i], and mobaJoinedSeasons[j] pairs with the score and rank at index
		/// j. The paired lists must be at least as long as their key lists, or indexing throws.
		/// Repeated keys keep the later values.
		/// </summary>
		public void F_InitMobaSeasonInfo(List<int> equippedMobaRings, List<int> mobaRings,
			List<int> mobaRingAttributes, List<int> mobaJoinedSeasons, List<int> mobaJoinedSeasonScores,
			List<int> mobaJoinedSeasonWorldRanks, int mobaSeason, List<int> mobaIgnoredSeasons) {
			// Assigned before the null check, so a partial message still updates the current
			// season while leaving all other moba data as it was.
			this.V_CurrentMobaSeason = mobaSeason;
			if (equippedMobaRings == null || mobaRings == null || mobaRingAttributes == null ||
			    mobaJoinedSeasons == null || mobaJoinedSeasonScores == null || mobaJoinedSeasonWorldRanks == null ||
			    mobaIgnoredSeasons == null) {
				return;
			}

			// Everything is cleared before refilling so rings or seasons the server no longer
			// sends do not linger.
			this.V_MobaSeasonLadderInfo.Clear();
			this.V_MobaSeasonRingDic.Clear();
			this.V_EquipMobaRingList.Clear();
			this.V_MobaIgnoredSeasons.Clear();
			this.V_EquipMobaRingList.AddRange(equippedMobaRings);
			this.V_MobaIgnoredSeasons.AddRange(mobaIgnoredSeasons);
			for (int i = 0; i < mobaRings.Count; i++) {
				this.V_MobaSeasonRingDic[mobaRings[i]] = mobaRingAttributes[i];
			}

			for (int j = 0; j < mobaJoinedSeasons.Count; j++) {
				LadderInfo ladderInfo = new LadderInfo();
				ladderInfo.V_Season = mobaJoinedSeasons[j];
				ladderInfo.V_Score = mobaJoinedSeasonScores[j];
				ladderInfo.V_Rank = mobaJoinedSeasonWorldRanks[j];
				this.V_MobaSeasonLadderInfo[ladderInfo.V_Season] = ladderInfo;
			}

			// The info and equip messages go out before F_CheckMobaRing sets the upgrade flag from
			// the rebuilt data.
			this.F_RefreshEvent(EM_RingModelMsg.MobaSeasonRingInfo, new object[0]);
			this.F_RefreshEvent(EM_RingModelMsg.MobaSeasonRingEquip, new object[0]);
			this.F_CheckMobaRing();
		}

		/// <summary>
		/// Ladder counterpart of F_InitMobaSeasonInfo with the same pairing rules, the same early
		/// return on any null list, and F_CheckRing at the end.
		/// </summary>
		public void F_InitSeasonInfo(List<int> equippedRings, List<int> ladderRings,
			List<int> ladderRingAttributes, List<int> joinedSeasons, List<int> joinedSeasonScores,
			List<int> joinedSeasonWorldRanks, int season, List<int> ignoredSeasons) {
			this.V_CurrentSeason = season;
			if (equippedRings == null || ladderRings == null || ladderRingAttributes == null ||
			    joinedSeasons == null || joinedSeasonScores == null || joinedSeasonWorldRanks == null ||
			    ignoredSeasons == null) {
				return;
			}

			this.V_SeasonLadderInfo.Clear();
			this.V_SeasonRingDic.Clear();
			this.V_EquipRingList.Clear();
			this.V_IgnoredSeasons.Clear();
			this.V_EquipRingList.AddRange(equippedRings);
			this.V_IgnoredSeasons.AddRange(ignoredSeasons);
			for (int i = 0; i < ladderRings.Count; i++) {
				this.V_SeasonRingDic[ladderRings[i]] = ladderRingAttributes[i];
			}

			for (int j = 0; j < joinedSeasons.Count; j++) {
				LadderInfo ladderInfo = new LadderInfo();
				ladderInfo.V_Season = joinedSeasons[j];
				ladderInfo.V_Score = joinedSeasonScores[j];
				ladderInfo.V_Rank = joinedSeasonWorldRanks[j];
				this.V_SeasonLadderInfo[ladderInfo.V_Season] = ladderInfo;
			}

			this.F_RefreshEvent(EM_RingModelMsg.SeasonRingInfo, new object[0]);
			this.F_RefreshEvent(EM_RingModelMsg.SeasonRingEquip, new object[0]);
			this.F_CheckRing();
		}

		/// <summary>
		/// Returns null for an unknown race, whereas F_InitRace and F_GetIndexRing index directly
		/// and throw.
		/// </summary>
		public RaceData F_GetRaceData(EM_RingRaceType RaceType) {
			if (this.m_RaceList.ContainsKey(RaceType)) {
				return this.m_RaceList[RaceType];
			}

			return null;
		}

		/// <summary>
		/// Asks each race in dictionary enumeration order and returns the first non-null RingData;
		/// null when no race holds the ring type.
		/// </summary>
		public RingData F_GetRingData(EM_RingType eType) {
			RingData ringData = null;
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				ringData = value.F_GetRingData(eType);
				if (ringData != null) {
					return ringData;
				}
			}

			return null;
		}

		/// <summary>
		/// Finds the race that holds eType, then returns whatever that race's F_GetRingDataNext
		/// gives, which may itself be null.
		/// </summary>
		public RingData F_GetRingDataNext(EM_RingType eType) {
			RingData ringData = null;
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				ringData = value.F_GetRingData(eType);
				if (ringData != null) {
					return value.F_GetRingDataNext(eType);
				}
			}

			return null;
		}

		/// <summary>
		/// Passes iIndex and iNextNum straight to the race; returns null when the race is absent.
		/// </summary>
		public List<EM_RingType> F_GetRingDataNextList(EM_RingRaceType eType, int iIndex, int iNextNum) {
			if (this.m_RaceList.ContainsKey(eType)) {
				return this.m_RaceList[eType].F_GetRingDataNextList(iIndex, iNextNum);
			}

			return null;
		}

		/// <summary>
		/// Same find-owning-race-then-delegate pattern as F_GetRingDataNext, calling the race's
		/// F_GetRingDataForm.
		/// </summary>
		public RingData F_GetRingDataForm(EM_RingType eType) {
			RingData ringData = null;
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				ringData = value.F_GetRingData(eType);
				if (ringData != null) {
					return value.F_GetRingDataForm(eType);
				}
			}

			return null;
		}

		/// <summary>
		/// Same pattern again, with iPageNum passed through to the owning race.
		/// </summary>
		public RingData F_GetRingDataNextPage(EM_RingType eType, int iPageNum) {
			RingData ringData = null;
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				ringData = value.F_GetRingData(eType);
				if (ringData != null) {
					return value.F_GetRingDataNextPage(eType, iPageNum);
				}
			}

			return null;
		}

		/// <summary>
		/// Same pattern, delegating to F_GetRingDataFormPage with iPageNum.
		/// </summary>
		public RingData F_GetRingDataFormPage(EM_RingType eType, int iPageNum) {
			RingData ringData = null;
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				ringData = value.F_GetRingData(eType);
				if (ringData != null) {
					return value.F_GetRingDataFormPage(eType, iPageNum);
				}
			}

			return null;
		}

		public RingData F_GetFirstRing(EM_RingRaceType eType) {
			if (this.m_RaceList.ContainsKey(eType)) {
				return this.m_RaceList[eType].F_GetFirstRing();
			}

			return null;
		}

		/// <summary>
		/// No key check here: an unknown race throws instead of returning null as F_GetFirstRing
		/// does.
		/// </summary>
		public RingData F_GetIndexRing(EM_RingRaceType eType, int iIndex) {
			return this.m_RaceList[eType].F_GetIndexRing(iIndex);
		}

		/// <summary>
		/// Compares the stored level with pLevel before overwriting it. A level-up counts only when
		/// a level above zero was already stored, so the first sync from 0 shows nothing. Example:
		/// stored 3 and incoming 4 call F_ShowSoulUp and set the flag; stored 0 and incoming 5 do
		/// neither.
		/// </summary>
		public void F_RefreshSoulRing(bool pActive, long pExp, int pLevel) {
			bool leveledUp = false;
			if (this.V_SoulRingInfo.V_Level > 0 && pLevel > this.V_SoulRingInfo.V_Level) {
				MainUIView mainUIView =
					UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
				if (mainUIView != null) {
					mainUIView.F_ShowSoulUp();
				}

				// Set even when the main UI window is not open, so listeners still learn about the
				// level-up.
				leveledUp = true;
			}

			this.V_SoulRingInfo.V_Active = pActive;
			this.V_SoulRingInfo.V_Exp = pExp;
			this.V_SoulRingInfo.V_Level = pLevel;
			// The SoulRing message carries the level-up flag so listeners can tell a level change
			// from a plain data refresh.
			this.Refresh(EM_RingModelMsg.SoulRing, new object[] {
				leveledUp
			});
		}

		/// <summary>
		/// Only rings in the Genius race are updated. Entries whose ringId is not in that race's
		/// ring list are ignored. No message is raised here.
		/// </summary>
		public void F_RefreshInvadeRingInfo(ResInvadeRingInfoMessage data) {
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.Genius);
			if (raceData != null) {
				for (int i = 0; i < data.ringInfos.Count; i++) {
					InvadeRingInfo invadeRingInfo = data.ringInfos[i];
					if (raceData.v_RingList.ContainsKey(invadeRingInfo.ringId)) {
						raceData.v_RingList[invadeRingInfo.ringId].v_CrossServerRing.F_Set(invadeRingInfo.level,
							invadeRingInfo.skillList, invadeRingInfo.ringId);
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the cross-server level and active skills of a Genius-race ring. Both change
		/// messages are raised even when the ring was not found.
		/// </summary>
		public void F_RefeshInvadeRing(int ringId, int level, List<int> activeSkillList) {
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.Genius);
			if (raceData != null && raceData.v_RingList.ContainsKey(ringId)) {
				RingData ringData = raceData.v_RingList[ringId];
				ringData.v_CrossServerRing.F_Refresh(level, activeSkillList);
			}

			this.Refresh(EM_RingModelMsg.InvadeRingLvChange, new object[] {
				ringId
			});
			this.Refresh(EM_RingModelMsg.RingSoulChange, new object[] {
				ringId
			});
		}

		/// <summary>
		/// 初始化魂环信息
		/// </summary>
		public void F_InitRingInfo(List<int> enabledRings, List<int> ownedRings, List<int> ignoredSeasons) {
			// enabledRings is positional: 0 Human, 1 Dwarf, 2 Genius, 3 God, 4 FiveRing, 5 King. A
			// negative value skips that race's F_Init. The first three indices are read without a
			// length check, so the list needs at least three entries; the later ones are optional.
			if (enabledRings[0] >= 0) {
				this.m_RaceList[EM_RingRaceType.Human].F_Init();
			}

			if (enabledRings[1] >= 0) {
				this.m_RaceList[EM_RingRaceType.Dwarf].F_Init();
			}

			if (enabledRings[2] >= 0) {
				this.m_RaceList[EM_RingRaceType.Genius].F_Init();
			}

			if (enabledRings.Count > 3 && enabledRings[3] >= 0) {
				this.m_RaceList[EM_RingRaceType.God].F_Init();
			}

			if (enabledRings.Count > 4 && enabledRings[4] >= 0) {
				this.m_RaceList[EM_RingRaceType.FiveRing].F_Init();
			}

			if (enabledRings.Count > 5 && enabledRings[5] >= 0) {
				this.m_RaceList[EM_RingRaceType.King].F_Init();
			}

			// Each owned id is resolved to its config, whose q_race string is parsed and cast to
			// the race key. The ring is then marked obtained. Ids without a config are skipped; a
			// q_race that does not parse or does not match a created race throws.
			for (int i = 0; i < ownedRings.Count; i++) {
				CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(ownedRings[i]);
				if (ring != null) {
					int race = int.Parse(ring.q_race);
					RaceData raceData = this.m_RaceList[(EM_RingRaceType) race];
					raceData.F_ChangeRing(ring, true);
				}
			}

			// Run states are set after ownership is known. The mastery tip comes last because it
			// scans the obtained FiveRing rings.
			this.F_UpdateRingState();
			this.F_RefreshEvent(EM_RingModelMsg.RingInit, new object[0]);
			this.F_RefreshEvent(EM_RingModelMsg.RingLevelUp, new object[0]);
			this.F_ShowRingMasteryRedTip();
		}

		/// <summary>
		/// Searches every race's ring list for the key pRingId. It returns true only when that
		/// entry is already marked obtained, and false for an absent id or an empty model.
		/// </summary>
		private bool HadGetRing(int pRingId) {
			if (this.m_RaceList != null && this.m_RaceList.Count > 0) {
				using (Dictionary<EM_RingRaceType, RaceData>.Enumerator enumerator =
					this.m_RaceList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						if (enumerator.Current.Value.v_RingList != null) {
							if (enumerator.Current.Value.v_RingList.Count > 0) {
								using (Dictionary<int, RingData>.Enumerator enumeratorRing =
									enumerator.Current.Value.v_RingList.GetEnumerator()) {
									while (enumeratorRing.MoveNext()) {
										if (enumeratorRing.Current.Key == pRingId) {
											if (enumeratorRing.Current.Value.v_bGet) {
												return true;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Ownership is checked before F_ChangeRing marks the ring. As a result, the new-ring
		/// markers and the RingGet message happen only on the first acquisition, while level-up and
		/// mastery refreshes happen every time.
		/// </summary>
		public void F_GetRing(int iModelId) {
			CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(iModelId);
			int race = int.Parse(ring.q_race);
			bool hadRing = this.HadGetRing(iModelId);
			RaceData raceData = this.m_RaceList[(EM_RingRaceType) race];
			raceData.F_ChangeRing(ring, true);
			if (!hadRing) {
				this.m_NewGetRing = (EM_RingType) iModelId;

				if (this.m_NewGetRing == EM_RingType.Rt_Invade || this.m_NewGetRing == EM_RingType.Rt_Defense) {
					this.m_NewGetInvadeRing = (EM_RingType) iModelId;
				}

				// RingGet is raised on the model held by RingMgr, not necessarily on this
				// instance.
				RingMgr.GetInstance().v_model.F_RefreshEvent(EM_RingModelMsg.RingGet, new object[] {
					iModelId
				});
			}

			this.F_RefreshEvent(EM_RingModelMsg.RingLevelUp, new object[0]);
			this.F_ShowRingMasteryRedTip();
		}

		public void F_SetRingNew(EM_RingType eRingId) {
			this.m_NewGetRing = eRingId;
		}

		/// <summary>
		/// Recomputes talent availability and ring run states. State 1 follows the current ring
		/// chapter. State 2 comes from the ring task's and the five-ring task's open-UI strings.
		/// State 3 is cleared on Genius rings for each activity function that is open. Nothing
		/// happens before F_Init has filled m_RaceList.
		/// </summary>
		public void F_UpdateRingState() {
			this.m_bRingTalentOpen =
				FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RingTalent);
			if (this.m_RaceList.Count > 0) {
				int chapterId =
					(int) BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.RINGCHAPTER);
				CChapter cringChapter =
					DBMgr.GetInstance().V_RingChapterConfigDB.F_GetRingChapter(chapterId);
				if (cringChapter != null) {
					// The chapter's ring is marked with true only when RINGCHAPTER_PROGRESS
					// reaches 100 or more; below that it is marked false in all six races.
					bool chapterDone = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.RINGCHAPTER_PROGRESS) >=
					            100L;
					if (chapterDone) {
						this.m_RaceList[EM_RingRaceType.Human].F_SetRingRunState(cringChapter.q_ring, 1, true);
						this.m_RaceList[EM_RingRaceType.Dwarf].F_SetRingRunState(cringChapter.q_ring, 1, true);
						this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(cringChapter.q_ring, 1, true);
						this.m_RaceList[EM_RingRaceType.God].F_SetRingRunState(cringChapter.q_ring, 1, true);
						this.m_RaceList[EM_RingRaceType.FiveRing].F_SetRingRunState(cringChapter.q_ring, 1, true);
						this.m_RaceList[EM_RingRaceType.King].F_SetRingRunState(cringChapter.q_ring, 1, true);
					} else {
						this.m_RaceList[EM_RingRaceType.Human].F_SetRingRunState(cringChapter.q_ring, 1, false);
						this.m_RaceList[EM_RingRaceType.Dwarf].F_SetRingRunState(cringChapter.q_ring, 1, false);
						this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(cringChapter.q_ring, 1, false);
						this.m_RaceList[EM_RingRaceType.God].F_SetRingRunState(cringChapter.q_ring, 1, false);
						this.m_RaceList[EM_RingRaceType.FiveRing].F_SetRingRunState(cringChapter.q_ring, 1, false);
						this.m_RaceList[EM_RingRaceType.King].F_SetRingRunState(cringChapter.q_ring, 1, false);
					}
				}

				MainTaskModel mainTaskModel =
					TaskMgr.GetInstance().v_model.F_GetRingTaskModel();
				if (mainTaskModel != null) {
					// q_openui is split on '_'. Example: "110_12" gives ["110","12"], so run state
					// 2 is set for 12. FiveRing is not included here. Both parts must parse as
					// integers.
					string[] openUiParts = mainTaskModel.V_TaskConfig.q_openui.Split(new char[] {
						'_'
					});
					// The first part must be a defined EM_WinType value and equal 110. The
					// Enum.IsDefined test runs first, and short-circuit evaluation skips the
					// comparison when it fails.
					if (openUiParts.Length > 1 && Enum.IsDefined(typeof(EM_WinType), int.Parse(openUiParts[0])) &&
					    int.Parse(openUiParts[0]) == 110) {
						this.m_RaceList[EM_RingRaceType.Human].F_SetRingRunState(int.Parse(openUiParts[1]), 2, true);
						this.m_RaceList[EM_RingRaceType.Dwarf].F_SetRingRunState(int.Parse(openUiParts[1]), 2, true);
						this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(int.Parse(openUiParts[1]), 2, true);
						this.m_RaceList[EM_RingRaceType.God].F_SetRingRunState(int.Parse(openUiParts[1]), 2, true);
						this.m_RaceList[EM_RingRaceType.King].F_SetRingRunState(int.Parse(openUiParts[1]), 2, true);
					}
				}

				MainTaskModel fiveTaskModel =
					TaskMgr.GetInstance().v_model.F_GetFiveRingTaskModel();
				if (fiveTaskModel != null && fiveTaskModel.V_TaskConfig != null &&
				    !string.IsNullOrEmpty(fiveTaskModel.V_TaskConfig.q_openui)) {
					string[] arrayFive = fiveTaskModel.V_TaskConfig.q_openui.Split(new char[] {
						'_'
					});
					// The five-ring task uses the prefix 999 with no EM_WinType check and only
					// affects the FiveRing race.
					if (arrayFive.Length > 1 && int.Parse(arrayFive[0]) == 999) {
						this.m_RaceList[EM_RingRaceType.FiveRing].F_SetRingRunState(int.Parse(arrayFive[1]), 2,
							true);
					}
				}

				// Each of the four activity checks is independent; every open one sets state 3 to
				// false on its fixed Genius argument.
				if (FunctionOpenMgr.GetInstance().V_Model
					.F_IsFunctionOpen(EM_FunctionType.RingActivityOne)) {
					this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(6, 3, false);
				}

				if (FunctionOpenMgr.GetInstance().V_Model
					.F_IsFunctionOpen(EM_FunctionType.RingActivityTwo)) {
					this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(23, 3, false);
				}

				if (FunctionOpenMgr.GetInstance().V_Model
					.F_IsFunctionOpen(EM_FunctionType.RingActivityThree)) {
					this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(45, 3, false);
				}

				if (FunctionOpenMgr.GetInstance().V_Model
					.F_IsFunctionOpen(EM_FunctionType.RingActivityFour)) {
					this.m_RaceList[EM_RingRaceType.Genius].F_SetRingRunState(46, 3, false);
				}
			}
		}

		/// <summary>
		/// Broadcasts the skill level change to all six races. It then raises SkillLevelUp with the
		/// id and a general RingLevelUp.
		/// </summary>
		public void F_UpdateRingSkillLevel(int iSkillModelId) {
			if (this.m_RaceList.Count > 0) {
				this.m_RaceList[EM_RingRaceType.Human].F_UpdateRingSkillLevel(iSkillModelId);
				this.m_RaceList[EM_RingRaceType.Dwarf].F_UpdateRingSkillLevel(iSkillModelId);
				this.m_RaceList[EM_RingRaceType.Genius].F_UpdateRingSkillLevel(iSkillModelId);
				this.m_RaceList[EM_RingRaceType.God].F_UpdateRingSkillLevel(iSkillModelId);
				this.m_RaceList[EM_RingRaceType.FiveRing].F_UpdateRingSkillLevel(iSkillModelId);
				this.m_RaceList[EM_RingRaceType.King].F_UpdateRingSkillLevel(iSkillModelId);
				this.F_RefreshEvent(EM_RingModelMsg.SkillLevelUp, new object[] {
					iSkillModelId
				});
				this.F_RefreshEvent(EM_RingModelMsg.RingLevelUp, new object[0]);
			}
		}

		/// <summary>
		/// Copies INNATEPOINT into the cache before the messages, so listeners read the new V_HasSp
		/// value.
		/// </summary>
		public void F_UpdateHasSp() {
			this.m_lHasSp = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.INNATEPOINT);
			this.F_RefreshEvent(EM_RingModelMsg.SPChange, new object[0]);
			this.F_RefreshEvent(EM_RingModelMsg.RingLevelUp, new object[0]);
		}

		public void F_UpdateCrossSerCurrency() {
			this.F_RefreshEvent(EM_RingModelMsg.RingSoulChange, new object[0]);
			this.F_SetCrossSerRingGlobalValue();
		}

		/// <summary>
		/// For the Invade and then the Defense ring, only when RingData and its cross-server part
		/// exist. An active ring gets Active "false", and its UpGrade flag mirrors F_IsCanUpGrade.
		/// An inactive ring gets Active mirroring F_IsCanUpGrade, and its UpGrade flag is left
		/// unchanged.
		/// </summary>
		public void F_SetCrossSerRingGlobalValue() {
			RingData ringData = this.F_GetRingData(EM_RingType.Rt_Invade);
			if (ringData != null && ringData.v_CrossServerRing != null) {
				if (ringData.v_CrossServerRing.V_IsActive) {
					DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.InVadeRingActive, "false");
					if (ringData.v_CrossServerRing.F_IsCanUpGrade()) {
						DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.InVadeRingUpGrade, "true");
					} else {
						DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.InVadeRingUpGrade, "false");
					}
				} else if (ringData.v_CrossServerRing.F_IsCanUpGrade()) {
					DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.InVadeRingActive, "true");
				} else {
					DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.InVadeRingActive, "false");
				}
			}

			RingData ringData2 = this.F_GetRingData(EM_RingType.Rt_Defense);
			if (ringData2 != null && ringData2.v_CrossServerRing != null) {
				if (ringData2.v_CrossServerRing.V_IsActive) {
					DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DefendRingActive, "false");
					if (ringData2.v_CrossServerRing.F_IsCanUpGrade()) {
						DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DefendRingUpGrade, "true");
					} else {
						DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DefendRingUpGrade, "false");
					}
				} else if (ringData2.v_CrossServerRing.F_IsCanUpGrade()) {
					DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DefendRingActive, "true");
				} else {
					DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DefendRingActive, "false");
				}
			}
		}

		/// <summary>
		/// Like the other update methods, this pairs its specific message with RingLevelUp so
		/// level-up listeners recompute as well.
		/// </summary>
		public void F_UpdateLevel() {
			this.F_RefreshEvent(EM_RingModelMsg.LevelChange, new object[0]);
			this.F_RefreshEvent(EM_RingModelMsg.RingLevelUp, new object[0]);
		}

		public void F_UpdateSkillBook() {
			this.F_RefreshEvent(EM_RingModelMsg.SkillBookChange, new object[0]);
			this.F_RefreshEvent(EM_RingModelMsg.RingLevelUp, new object[0]);
		}

		/// <summary>
		/// Clears each RaceData but keeps the six race entries, so F_Init is not needed again.
		/// Setting m_HasOpenMasteryIds to null makes the next mastery scan seed the open list
		/// rather than mark ids as new. Season data, soul ring info and the mastery selection list
		/// are left as they are.
		/// </summary>
		public void F_Release() {
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				value.F_Clear();
			}

			this.v_diamonds.Clear();
			if (this.m_HasOpenMasteryIds != null) {
				this.m_HasOpenMasteryIds.Clear();
				this.m_HasOpenMasteryIds = null;
			}

			this.m_NewOpenMasteryIds.Clear();
			this.RemoveUpdateLevelEvent();
		}

		/// <summary>
		/// Returns the first positive id found in race enumeration order; zero and negative values
		/// count as none and lead to -1.
		/// </summary>
		public int F_LevelUpRingId() {
			foreach (KeyValuePair<EM_RingRaceType, RaceData> keyValuePair in this.m_RaceList) {
				RaceData value = keyValuePair.Value;
				int levelUpRingId = value.F_LevelUpRingId();
				if (levelUpRingId > 0) {
					return levelUpRingId;
				}
			}

			return -1;
		}

		public EM_RingType F_GetOpenCrossSerRingType() {
			return this.m_CrossSerRing;
		}

		public void F_SetOpenCrossSerRingType(EM_RingType type) {
			this.m_CrossSerRing = type;
		}

		/// <summary>
		/// Public wrapper so other classes can raise this model's messages through the protected
		/// Refresh.
		/// </summary>
		public void F_RefreshEvent(Enum attribute, params object[] e) {
			this.Refresh(attribute, e);
		}

		/// <summary>
		/// Reads through RingMgr's model rather than this instance; true only if Rt_KuangBao exists
		/// and is obtained.
		/// </summary>
		public bool F_IsGetLastRing() {
			RingData ringData = RingMgr.GetInstance().v_model.F_GetRingData(EM_RingType.Rt_KuangBao);
			return ringData != null && ringData.v_bGet;
		}

		/// <summary>
		/// A null pInfo is ignored. An existing entry keeps its object and has level, quality and
		/// exp copied in; a new type stores pInfo itself. With pNeedUpdate false no message is
		/// raised. pIsUnlick puts pType in the payload, otherwise the payload is empty.
		/// </summary>
		public void V_UpdateDiamond(int pType, DiamondData pInfo, bool pNeedUpdate = true, bool pIsUnlick = false) {
			if (pInfo != null) {
				// Works on the dictionary of RingMgr's model, so the write lands there rather than
				// necessarily on this instance.
				Dictionary<int, DiamondData> v_diamonds = RingMgr.GetInstance().v_model.v_diamonds;
				if (v_diamonds.ContainsKey(pType)) {
					DiamondData diamondData = v_diamonds[pType];
					diamondData.v_level = pInfo.v_level;
					diamondData.v_quality = pInfo.v_quality;
					diamondData.v_exp = pInfo.v_exp;
				} else {
					v_diamonds.Add(pType, pInfo);
				}

				if (pNeedUpdate) {
					if (pIsUnlick) {
						this.Refresh(EM_DiamondModelMsg.Diamond, new object[] {
							pType
						});
					} else {
						this.Refresh(EM_DiamondModelMsg.Diamond, new object[0]);
					}
				}
			}
		}

		/// <summary>
		/// False when the type has no diamond, when no config exists for the next quality, or when
		/// no items share the current quality's effect type. Otherwise it sums the usable bag count
		/// of every such item and needs at least 10. Example: two items usable 4 and 7 times give
		/// 11, so true.
		/// </summary>
		public bool F_IsShowDotByType(int pType) {
			DiamondData diamondData;
			if (!this.v_diamonds.TryGetValue(pType, out diamondData) || diamondData == null) {
				return false;
			}

			CDiamondQuality cdiamondQuality =
				DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(pType, diamondData.v_quality);
			CDiamondQuality nextQuality =
				DBMgr.GetInstance().V_DiamondConfigDB.F_GetDiamondQuality(pType, diamondData.v_quality + 1);
			if (nextQuality == null) {
				return false;
			}

			List<CItem> itemByEffect =
				DBMgr.GetInstance().V_ItemConfigDB.GetItemByEffect(cdiamondQuality.q_effect_type);
			int usableCount = 0;
			if (itemByEffect == null || itemByEffect.Count == 0) {
				return false;
			}

			foreach (CItem config in itemByEffect) {
				usableCount += BagMgr.GetInstance().V_BagModel.F_GetItemCanUseCount(config);
			}

			return usableCount >= 10;
		}

		/// <summary>
		/// True as soon as any diamond type qualifies; false for an empty dictionary.
		/// </summary>
		public bool F_IsShowDot() {
			foreach (int diamondType in this.v_diamonds.Keys) {
				if (this.F_IsShowDotByType(diamondType)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Rebuilds the diamonds from the list, keyed by list index. Each entry is copied into a
		/// new DiamondData so the model does not share the caller's objects. It then recomputes the
		/// hint, updates the GodWeapon operate tip and GodRebuild flag, and raises a single Diamond
		/// message.
		/// </summary>
		public void V_RefreshAllDiamond(List<DiamondData> pTreasureList) {
			Dictionary<int, DiamondData> diamonds = this.v_diamonds;
			diamonds.Clear();
			if (pTreasureList != null) {
				for (int i = 0; i < pTreasureList.Count; i++) {
					DiamondData diamondData = pTreasureList[i];
					DiamondData diamondData2 = new DiamondData();
					diamondData2.v_level = diamondData.v_level;
					diamondData2.v_quality = diamondData.v_quality;
					diamondData2.v_exp = diamondData.v_exp;
					// Passing false for pNeedUpdate suppresses per-entry messages; one message is
					// raised after the loop.
					this.V_UpdateDiamond(i, diamondData2, false, false);
				}
			}

			bool value = this.F_IsShowDot();
			FunctionOpenMgr.GetInstance().V_Model
				.F_RefreshOperateTip(EM_FunctionType.GodWeapon, value);
			// bool.ToString writes "True" or "False", capitalised unlike the literal
			// "true"/"false" flags elsewhere.
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.GodRebuild, value.ToString());
			this.Refresh(EM_DiamondModelMsg.Diamond, new object[0]);
		}

		/// <summary>
		/// Same hint recomputation as the end of V_RefreshAllDiamond, without clearing data or
		/// raising a Diamond message.
		/// </summary>
		public void F_UpdateDots() {
			bool value = this.F_IsShowDot();
			FunctionOpenMgr.GetInstance().V_Model
				.F_RefreshOperateTip(EM_FunctionType.GodWeapon, value);
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.GodRebuild, value.ToString());
		}

		public void V_UpdateUnloakSkill(int skillModelId) {
			this.Refresh(EM_DiamondModelMsg.UnlockSkill, new object[] {
				skillModelId
			});
		}

		public void F_SetHideRingCD(int pCD) {
			// Float division keeps fractions: 2500 becomes 2.5, where integer division would give
			// 2.
			this.m_HideRingCD = pCD / 1000f;
			this.Refresh(EM_RingModelMsg.HideRingCDChange, new object[] {
				this.m_HideRingCD
			});
		}

		/// <summary>
		/// Lazily caches, per type, the qualities whose q_skill is non-zero. Later calls return the
		/// cached array, whatever the first lookup gave. The cache exists only after F_Init.
		/// </summary>
		public CDiamondQuality[] GetDiamondSkillByType(int type) {
			if (this.m_skillDiamond.ContainsKey(type)) {
				return this.m_skillDiamond[type];
			}

			CDiamondQuality[] qualities = DBMgr.GetInstance().V_DiamondConfigDB
				.F_GetDiamondQualityInfo(type, quality => quality.q_skill != 0);
			this.m_skillDiamond.Add(type, qualities);
			return qualities;
		}

		public List<DrogonRingInfo> V_HasRingMasteryList {
			get { return this.m_HasRingMasteryList; }
			// The setter subscribes the level handler, replaces the list and raises
			// RingMasteryChange. It then rescans opened masteries before refreshing the tip,
			// because the tip depends on both.
			set {
				this.ResetUpdateLevelEvent();
				this.m_HasRingMasteryList = value;
				this.Refresh(EM_RingModelMsg.RingMasteryChange, new object[0]);
				this.F_InitHasInitMasteryIds();
				this.F_ShowRingMasteryRedTip();
			}
		}

		/// <summary>
		/// If the ring already has an entry, its mastery is replaced and only the change message is
		/// raised. Otherwise a new entry is appended and the tip is refreshed too, since the ring
		/// now counts as selected.
		/// </summary>
		public void F_AddRingMastery(int ringId, int masteryId) {
			for (int i = 0; i < this.m_HasRingMasteryList.Count; i++) {
				if (this.m_HasRingMasteryList[i].ringId == ringId) {
					this.m_HasRingMasteryList[i].masteryId = masteryId;
					this.Refresh(EM_RingModelMsg.RingMasteryChange, new object[0]);
					return;
				}
			}

			DrogonRingInfo item = new DrogonRingInfo {
				ringId = ringId,
				masteryId = masteryId
			};
			this.m_HasRingMasteryList.Add(item);
			this.Refresh(EM_RingModelMsg.RingMasteryChange, new object[0]);
			this.F_ShowRingMasteryRedTip();
		}

		/// <summary>
		/// Removes the first entry whose ringId matches, then refreshes the tip, as the ring may
		/// now be unselected. Nothing happens if none matches.
		/// </summary>
		public void F_DeleteMastery(int ringId, int masteryId) {
			for (int i = 0; i < this.m_HasRingMasteryList.Count; i++) {
				if (this.m_HasRingMasteryList[i].ringId == ringId) {
					this.m_HasRingMasteryList.RemoveAt(i);
					this.Refresh(EM_RingModelMsg.RingMasteryChange, new object[0]);
					this.F_ShowRingMasteryRedTip();
					return;
				}
			}
		}

		public DrogonRingInfo F_GetHasSelectMasteryByRId(int ringId) {
			for (int i = 0; i < this.m_HasRingMasteryList.Count; i++) {
				if (this.m_HasRingMasteryList[i].ringId == ringId) {
					return this.m_HasRingMasteryList[i];
				}
			}

			return null;
		}

		/// <summary>
		/// True only when the stored selection for ringId equals masteryId.
		/// </summary>
		public bool F_ISSelectMasteryByMasteryId(int ringId, int masteryId) {
			for (int i = 0; i < this.m_HasRingMasteryList.Count; i++) {
				if (this.m_HasRingMasteryList[i].ringId == ringId &&
				    this.m_HasRingMasteryList[i].masteryId == masteryId) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True when any selection entry exists for ringId, whichever mastery it holds.
		/// </summary>
		public bool F_IsHasSelectMastery(int ringId) {
			for (int i = 0; i < this.m_HasRingMasteryList.Count; i++) {
				if (this.m_HasRingMasteryList[i].ringId == ringId) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// False for an unknown id or a player LEVEL below q_activelev. When q_fifthchange is 1 the
		/// job level must also be at least 5. Example: q_activelev 80, level 85, q_fifthchange 1
		/// and job level 4 give false.
		/// </summary>
		public bool F_ISMasteryCanActive(int masteryId) {
			CRingmastery ringMasteryById = DBMgr.GetInstance().V_RingConfigDB.F_GetRingMasteryById(masteryId);
			if (ringMasteryById != null) {
				int playerLevel = (int) BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
				if (playerLevel < ringMasteryById.q_activelev) {
					return false;
				}

				if (ringMasteryById.q_fifthchange == 1) {
					int jobLevel = UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job);
					return jobLevel >= 5;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// The first call after construction or F_Release seeds m_HasOpenMasteryIds with every
		/// activatable mastery of obtained FiveRing rings for the base job, so none count as new.
		/// Later calls send each through F_AddNewMasteryIds, which marks only ids not yet open.
		/// Example: first sees 11 and 12, a level-up unlocks 13, so 13 becomes new.
		/// </summary>
		private void F_InitHasInitMasteryIds() {
			bool isFirstCall = false;
			if (this.m_HasOpenMasteryIds == null) {
				isFirstCall = true;
				this.m_HasOpenMasteryIds = new List<int>();
			}

			EM_JobSystemType jobSystemType = UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.FiveRing);
			if (raceData != null) {
				using (Dictionary<int, RingData>.Enumerator enumerator = raceData.v_RingList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						if (enumerator.Current.Value.v_bGet) {
							List<CRingmastery> canActiveMastery = DBMgr.GetInstance().V_RingConfigDB
								.F_GetRingMasteryListByRIdAndJob(enumerator.Current.Value.v_RingConfig.q_id,
									(int) jobSystemType);
							for (int i = 0; i < canActiveMastery.Count; i++) {
								if (this.F_ISMasteryCanActive(canActiveMastery[i].q_id)) {
									if (isFirstCall) {
										this.m_HasOpenMasteryIds.Add(canActiveMastery[i].q_id);
									} else {
										this.F_AddNewMasteryIds(canActiveMastery[i].q_id);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves id from the new list to the open list when it was new. It then broadcasts whether
		/// any new ids remain and stores that as NewRingMastery, even when id was not new.
		/// </summary>
		public void F_DelNewMasteryIds(int id) {
			if (this.m_NewOpenMasteryIds.Contains(id)) {
				this.m_NewOpenMasteryIds.Remove(id);
				if (this.m_HasOpenMasteryIds != null && !this.m_HasOpenMasteryIds.Contains(id)) {
					this.m_HasOpenMasteryIds.Add(id);
				}
			}

			this.Refresh(EM_RingModelMsg.RingMasteryChangeRedTip, new object[] {
				this.m_NewOpenMasteryIds.Count > 0
			});
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.NewRingMastery,
				(this.m_NewOpenMasteryIds.Count > 0).ToString());
		}

		/// <summary>
		/// Adds id only if it is neither new nor already open, and only once the open list exists.
		/// The message and flag are written on every call; the mastery scan therefore raises one
		/// message per activatable mastery.
		/// </summary>
		public void F_AddNewMasteryIds(int id) {
			if (!this.m_NewOpenMasteryIds.Contains(id) && this.m_HasOpenMasteryIds != null &&
			    !this.m_HasOpenMasteryIds.Contains(id)) {
				this.m_NewOpenMasteryIds.Add(id);
			}

			this.Refresh(EM_RingModelMsg.RingMasteryChangeRedTip, new object[] {
				this.m_NewOpenMasteryIds.Count > 0
			});
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.NewRingMastery,
				(this.m_NewOpenMasteryIds.Count > 0).ToString());
		}

		public bool F_IsNewGet(int id) {
			return this.m_NewOpenMasteryIds.Contains(id);
		}

		/// <summary>
		/// True when the ring is obtained and any of its masteries for the current base job is in
		/// the new list.
		/// </summary>
		public bool F_HasNewMastery(RingData rd) {
			if (rd.v_bGet) {
				EM_JobSystemType jobSystemType =
					UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
				List<CRingmastery> canActiveMastery = DBMgr.GetInstance().V_RingConfigDB
					.F_GetRingMasteryListByRIdAndJob(rd.v_RingConfig.q_id, (int) jobSystemType);
				for (int i = 0; i < canActiveMastery.Count; i++) {
					if (this.F_IsNewGet(canActiveMastery[i].q_id)) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Rescans first so newly reachable masteries are recorded. The tip is true when some
		/// obtained FiveRing ring has no selected mastery but at least one activatable one. The
		/// result goes out as RingMasteryChangeRedTip, the same message F_AddNewMasteryIds uses for
		/// its new-id state, and into the RingMastery flag.
		/// </summary>
		public void F_ShowRingMasteryRedTip() {
			this.F_InitHasInitMasteryIds();
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.FiveRing);
			bool hasRedTip = false;
			if (raceData != null) {
				using (Dictionary<int, RingData>.Enumerator enumerator = raceData.v_RingList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						hasRedTip = this.F_HasCanButNotSelectTip(enumerator.Current.Value);
						if (hasRedTip) {
							break;
						}
					}
				}
			}

			this.Refresh(EM_RingModelMsg.RingMasteryChangeRedTip, new object[] {
				hasRedTip
			});
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.RingMastery, hasRedTip.ToString());
		}

		/// <summary>
		/// Same condition as F_ShowRingMasteryRedTip, but with no rescan, message or flag write.
		/// </summary>
		public bool F_HasRingMasteryRedTip() {
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.FiveRing);
			bool result = false;
			if (raceData != null) {
				using (Dictionary<int, RingData>.Enumerator enumerator = raceData.v_RingList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						result = this.F_HasCanButNotSelectTip(enumerator.Current.Value);
						if (result) {
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// True when any FiveRing ring has a mastery still marked new.
		/// </summary>
		public bool F_HasNewRingMasteryRedTip() {
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.FiveRing);
			bool result = false;
			if (raceData != null) {
				using (Dictionary<int, RingData>.Enumerator enumerator = raceData.v_RingList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						result = this.F_HasNewMastery(enumerator.Current.Value);
						if (result) {
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the q_id of the first FiveRing ring that meets the tip condition, or 0 if none
		/// does.
		/// </summary>
		public int F_GetFirstRingMasteryRedTip() {
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.FiveRing);
			bool showsTip = false;
			if (raceData != null) {
				using (Dictionary<int, RingData>.Enumerator enumerator = raceData.v_RingList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						showsTip = this.F_HasCanButNotSelectTip(enumerator.Current.Value);
						if (showsTip) {
							return enumerator.Current.Value.v_RingConfig.q_id;
						}
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// Fills the cache once from global config 999, a comma-separated list of integers; "3,7"
		/// gives [3,7]. If the config or its string is missing, the empty list is still cached, so
		/// later calls return false without rereading.
		/// </summary>
		public bool F_ISNotOpenByOrder(int ringId) {
			if (this.m_notOpenRingIds == null) {
				this.m_notOpenRingIds = new List<int>();
				CGlobal cglobalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(999);
				if (cglobalConfig != null && !string.IsNullOrEmpty(cglobalConfig.q_string_value)) {
					string[] notOpenIds = cglobalConfig.q_string_value.Split(new char[] {
						','
					});
					for (int i = 0; i < notOpenIds.Length; i++) {
						this.m_notOpenRingIds.Add(int.Parse(notOpenIds[i]));
					}
				}
			}

			return this.m_notOpenRingIds.Contains(ringId);
		}

		/// <summary>
		/// A tip is due when the ring is obtained, has no selected mastery, and at least one of its
		/// masteries for the base job is activatable.
		/// </summary>
		public bool F_HasCanButNotSelectTip(RingData ringData) {
			if (ringData.v_bGet) {
				EM_JobSystemType jobSystemType =
					UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
				List<CRingmastery> canActiveMastery = DBMgr.GetInstance().V_RingConfigDB
					.F_GetRingMasteryListByRIdAndJob(ringData.v_RingConfig.q_id, (int) jobSystemType);
				if (!this.F_IsHasSelectMastery(ringData.v_RingConfig.q_id)) {
					for (int i = 0; i < canActiveMastery.Count; i++) {
						if (this.F_ISMasteryCanActive(canActiveMastery[i].q_id)) {
							return true;
						}
					}
				}
			}

			return false;
		}

		private void ResetUpdateLevelEvent() {
			User v_UserModel = BattleMgr.GetInstance().V_UserModel;
			if (v_UserModel != null) {
				// Add and remove build the same key, the model name followed by the enum name
				// LEVEL, so the removal matches the subscription.
				string levelEventKey = string.Format("{0}{1}", v_UserModel.GetModelName(), EM_Property.LEVEL);
				BattleMgr.GetInstance().V_UserModel.AddEventHandler(levelEventKey, this.OnLevelUpdate);
			}
		}

		private void RemoveUpdateLevelEvent() {
			User v_UserModel = BattleMgr.GetInstance().V_UserModel;
			if (v_UserModel != null) {
				string levelEventKey = string.Format("{0}{1}", v_UserModel.GetModelName(), EM_Property.LEVEL);
				BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(levelEventKey, this.OnLevelUpdate);
			}
		}

		/// <summary>
		/// Mastery activation depends on player level, so each level change recomputes the tip.
		/// </summary>
		private void OnLevelUpdate(params object[] pParams) {
			this.F_ShowRingMasteryRedTip();
		}

		public bool F_IsFiveRing(int ringId) {
			CRing cring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(ringId);
			// True only when the ring config exists and its q_race parses to 5.
			return cring != null && int.Parse(cring.q_race) == 5;
		}

		/// <summary>
		/// For a ring in the FiveRing race, returns the selected masteryId if one is stored.
		/// Otherwise it returns the q_masteryid of the first activatable mastery for the base job.
		/// Returns 0 if the ring is not there or nothing qualifies.
		/// </summary>
		public int F_GetSelectMasteryId(int ringId) {
			RaceData raceData = this.F_GetRaceData(EM_RingRaceType.FiveRing);
			if (raceData != null) {
				using (Dictionary<int, RingData>.Enumerator enumerator = raceData.v_RingList.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						if (enumerator.Current.Value.v_RingConfig.q_id == ringId) {
							DrogonRingInfo haveMasteryByRId = this.F_GetHasSelectMasteryByRId(ringId);
							if (haveMasteryByRId == null) {
								EM_JobSystemType jobSystemType = UtilJob
									.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
								List<CRingmastery> canActiveMastery = DBMgr.GetInstance().V_RingConfigDB
									.F_GetRingMasteryListByRIdAndJob(ringId, (int) jobSystemType);
								for (int i = 0; i < canActiveMastery.Count; i++) {
									if (this.F_ISMasteryCanActive(canActiveMastery[i].q_id)) {
										return canActiveMastery[i].q_masteryid;
									}
								}
							} else {
								return haveMasteryByRId.masteryId;
							}
						}
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// q_changeID holds comma-separated "camp_id" pairs. The first pair whose camp part
		/// F_JudgeCurJobProfession accepts for the current job gives the id, or 0 if none does.
		/// Example: "1_501,2_502" with only "2" matching gives 502. Each pair needs an '_' and an
		/// integer id.
		/// </summary>
		public int F_GetRingId(CRing pConfig) {
			string q_changeID = pConfig.q_changeID;
			if (!string.IsNullOrEmpty(q_changeID)) {
				string[] campAndIdPairs = q_changeID.Split(new char[] {
					','
				});
				int Job = BattleMgr.GetInstance().V_UserModel.V_Job;
				for (int i = 0; i < campAndIdPairs.Length; i++) {
					string[] strCampAndId = campAndIdPairs[i].Split(new char[] {
						'_'
					});
					bool flag_check = UtilJob.F_JudgeCurJobProfession(strCampAndId[0], Job);
					if (flag_check) {
						return int.Parse(strCampAndId[1]);
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// Returns null when the mapped id is below pconfig.q_id, which includes a mapping of 0 for
		/// any positive id. Otherwise it loads the mapped config and finds the first q_skill pair
		/// matching the job. It returns that config only if the player has the pair's skill item;
		/// the first match decides.
		/// </summary>
		public CRing F_GetNewRingConfig(CRing pconfig) {
			int ringId = this.F_GetRingId(pconfig);
			if (pconfig.q_id > ringId) {
				return null;
			}

			CRing cring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(ringId);
			if (cring != null) {
				int job = BattleMgr.GetInstance().V_UserModel.V_Job;
				string[] skillPairs = cring.q_skill.Split(new char[] {
					','
				});
				for (int i = 0; i < skillPairs.Length; i++) {
					string[] strCampAndId = skillPairs[i].Split(new char[] {
						'_'
					});
					bool flag_check = UtilJob.F_JudgeCurJobProfession(strCampAndId[0], job);
					if (flag_check) {
						CSkillItem cskillItem =
							SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(int.Parse(strCampAndId[1]));
						if (cskillItem != null) {
							return cring;
						}

						return null;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// A skill counts as learned when the skill model returns an item for the id.
		/// </summary>
		public bool F_IsHasLearnNewRingSkill(int newSkillId) {
			CSkillItem cskillItem = SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(newSkillId);
			return cskillItem != null;
		}

		/// <summary>
		/// Public and mutable; F_RefreshSoulRing compares incoming levels against its V_Level to
		/// detect level-ups.
		/// </summary>
		public SoulRingInfo V_SoulRingInfo = new SoulRingInfo();

		/// <summary>
		/// Holds the value from F_SetHideRingCD after division by 1000.
		/// </summary>
		private float m_HideRingCD;

		/// <summary>
		/// Keyed by race; F_Init creates one RaceData per race and later code indexes all six
		/// directly.
		/// </summary>
		private Dictionary<EM_RingRaceType, RaceData> m_RaceList = new Dictionary<EM_RingRaceType, RaceData>();

		private EM_RingType m_NewGetRing;

		private long m_lHasSp;

		private bool m_bRingTalentOpen;

		private Dictionary<int, DiamondData> m_diamonds = new Dictionary<int, DiamondData>();

		private MU.UI.Ring.DiamondSkillItem m_diamondSkillItem;

		/// <summary>
		/// Null until F_Init, then filled lazily by GetDiamondSkillByType.
		/// </summary>
		private Dictionary<int, CDiamondQuality[]> m_skillDiamond;

		public int V_CurrentSeason;

		public List<int> V_IgnoredSeasons = new List<int>();

		/// <summary>
		/// Ring model id to ladder ring attribute id, resolved with F_GetLadderRing when comparing
		/// fight values.
		/// </summary>
		public Dictionary<int, int> V_SeasonRingDic = new Dictionary<int, int>();

		/// <summary>
		/// Season number to ladder score and rank; F_GetSeason updates single seasons and
		/// F_InitSeasonInfo rebuilds it.
		/// </summary>
		public Dictionary<int, LadderInfo> V_SeasonLadderInfo = new Dictionary<int, LadderInfo>();

		/// <summary>
		/// Equipped ring model ids, looked up as keys in V_SeasonRingDic.
		/// </summary>
		public List<int> V_EquipRingList = new List<int>();

		public int V_CurrentMobaSeason;

		private EM_RingType m_NewGetInvadeRing;

		private EM_RingType m_CrossSerRing;

		public List<int> V_MobaIgnoredSeasons = new List<int>();

		/// <summary>
		/// Ring model id to Titans ring attribute id for the moba season, resolved with
		/// F_GetTitansRing.
		/// </summary>
		public Dictionary<int, int> V_MobaSeasonRingDic = new Dictionary<int, int>();

		public Dictionary<int, LadderInfo> V_MobaSeasonLadderInfo = new Dictionary<int, LadderInfo>();

		/// <summary>
		/// Equipped moba ring model ids, looked up as keys in V_MobaSeasonRingDic.
		/// </summary>
		public List<int> V_EquipMobaRingList = new List<int>();

		/// <summary>
		/// One selection per ringId is kept by F_AddRingMastery, which replaces instead of
		/// appending when the ring already has an entry.
		/// </summary>
		private List<DrogonRingInfo> m_HasRingMasteryList = new List<DrogonRingInfo>();

		/// <summary>
		/// Null means the opened masteries have not been seeded yet; F_Release resets it to null.
		/// </summary>
		private List<int> m_HasOpenMasteryIds;

		/// <summary>
		/// Mastery ids that became activatable after the seeding scan and have not yet been removed
		/// by F_DelNewMasteryIds.
		/// </summary>
		private List<int> m_NewOpenMasteryIds = new List<int>();

		public string DiamondSkillTips = string.Empty;

		/// <summary>
		/// Lazily filled by F_ISNotOpenByOrder and kept for the life of the model.
		/// </summary>
		private List<int> m_notOpenRingIds;
	}
}
