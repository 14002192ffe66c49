using Core.Net.Sockets;
using MU.Data.Net;
using MU.Entity;
using MU.Property;
using MU.Skill;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// The user's skill messages: the learned skills, the shortcut bar and the geniuses (talents)
	/// go into SkillMgr.V_SkillModel; the requests study a skill, fill a shortcut grid, spend or
	/// reset genius points and cast a skill on the ground. SkillMgr creates it and calls F_InitEvent.
	/// </summary>
	public class SkillNetLogic
	{
		private SkillModel V_Model
		{
			get { return SkillMgr.GetInstance().V_SkillModel; }
		}

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(107101, typeof(SkillInfosMessage), OnSkillInfos);
			pool.F_Register(107102, typeof(SkillAddMessage), OnSkillAdd);
			pool.F_Register(107104, typeof(SkillRemoveMessage), OnSkillRemove);
			pool.F_Register(107107, typeof(SkillChangeMessage), OnSkillChange);
			pool.F_Register(108101, typeof(ShortCutInfosMessage), OnShortCutInfos);
			pool.F_Register(108102, typeof(ShortCutAddMessage), OnShortCutAdd);
			pool.F_Register(108103, typeof(ShortCutRemoveMessage), OnShortCutRemove);
			pool.F_Register(102113, typeof(ResGeniusPointsMessage), OnGeniusPoints);
			pool.F_Register(102116, typeof(ResGeniusMessage), OnGeniusInfos);
			pool.F_Register(102117, typeof(ResGeniusUpdateMessage), OnGeniusUpdate);
		}

		#region replies
		private void OnSkillInfos(Message pInfo)
		{
			V_Model.F_InitSkills((SkillInfosMessage)pInfo);
		}

		/// <summary>
		/// A skill learned while playing: kept, flagged new, and announced (now, or after the plot).
		/// </summary>
		private void OnSkillAdd(Message pInfo)
		{
			SkillAddMessage msg = (SkillAddMessage)pInfo;
			CSkillItem item = V_Model.F_AddSkill(msg.skill);
			V_Model.F_AddNewSkill(item.V_ModelID);
			V_Model.Refresh(Define.EM_SkillEvent.HasSkillChange, item.V_ModelID);
			Ring.RingMgr.GetInstance().v_model.F_UpdateRingSkillLevel(item.V_ModelID);
			SkillMgr.GetInstance().F_ShowNewSkill(item);
		}

		private void OnSkillRemove(Message pInfo)
		{
			SkillRemoveMessage msg = (SkillRemoveMessage)pInfo;
			V_Model.F_RemoveSkill(msg.skillModelId);
			V_Model.Refresh(Define.EM_SkillEvent.HasSkillChange, msg.skillModelId);
		}

		/// <summary>
		/// A learned skill changed (level, cd): a new item replaces it, so its config is read
		/// again at the new level; a ring's potential that is this skill shows the new level.
		/// </summary>
		private void OnSkillChange(Message pInfo)
		{
			SkillChangeMessage msg = (SkillChangeMessage)pInfo;
			CSkillItem item = V_Model.F_AddSkill(msg.skills);
			V_Model.Refresh(Define.EM_SkillEvent.HasSkillChange, item.V_ModelID);
			Ring.RingMgr.GetInstance().v_model.F_UpdateRingSkillLevel(item.V_ModelID);
		}

		private void OnShortCutInfos(Message pInfo)
		{
			V_Model.F_InitShortCuts(((ShortCutInfosMessage)pInfo).shortcut);
		}

		private void OnShortCutAdd(Message pInfo)
		{
			V_Model.F_SetShortCut(((ShortCutAddMessage)pInfo).shortcut);
		}

		private void OnShortCutRemove(Message pInfo)
		{
			V_Model.F_RemoveShortCut(((ShortCutRemoveMessage)pInfo).shortcutGrid);
		}

		private void OnGeniusPoints(Message pInfo)
		{
			V_Model.F_SetGeniusPoint(((ResGeniusPointsMessage)pInfo).geniusPoints);
		}

		private void OnGeniusInfos(Message pInfo)
		{
			V_Model.F_InitGenius(((ResGeniusMessage)pInfo).infos);
		}

		private void OnGeniusUpdate(Message pInfo)
		{
			ResGeniusUpdateMessage msg = (ResGeniusUpdateMessage)pInfo;
			V_Model.F_UpdateGenius(msg.geniusId, msg.level, msg.maxLevel);
		}
		#endregion

		#region requests
		/// <summary>
		/// Studies (or levels up) a skill; pType is the EM_SkillType kind of the skill, pItemModelId
		/// the extra book item used (0 = none).
		/// </summary>
		public void F_ReqStudySkill(int pType, int pSkillModelId, int pItemModelId)
		{
			ReqStudySkillMessage msg = new ReqStudySkillMessage();
			msg.type = (byte)pType;
			msg.skillModelId = pSkillModelId;
			msg.itemModelId = pItemModelId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Puts a learned skill on a shortcut grid (replacing what is there); the server answers
		/// with ShortCutAdd.
		/// </summary>
		public void F_SendAddShortCutSkill(int pGrid, int pSkillModelId)
		{
			AddShortCutMessage msg = new AddShortCutMessage();
			msg.shortcutType = SkillModel.V_SHORTCUT_TYPE_SKILL;
			CSkillItem item = V_Model.F_GetSkillItem(pSkillModelId);
			msg.shortcutSource = item != null ? item.V_ID : 0;
			msg.shortcutSourceModel = pSkillModelId;
			msg.shortcutGrid = pGrid;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Asks for the genius levels and points.
		/// </summary>
		public void F_ReqGeniusPoint()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqGeniusMessage());
		}

		/// <summary>
		/// Spends a point on a genius; -1 resets all geniuses.
		/// </summary>
		public void F_ReqActive(int pGeniusId)
		{
			ReqActiveGeniusMessage msg = new ReqActiveGeniusMessage();
			msg.geniusId = pGeniusId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Casts a skill at a grid position with no target (pX/pY in grids, sent in map pixels).
		/// </summary>
		public void F_AttackGround(int pActionId, int pSkillId, int pX, int pY, int pDirection)
		{
			ReqAttackNullMessage msg = new ReqAttackNullMessage();
			msg.actionId = (byte)pActionId;
			msg.skillId = pSkillId;
			msg.x = pX * EntityPos.V_GRID_PIXEL_LEN;
			msg.y = pY * EntityPos.V_GRID_PIXEL_LEN;
			msg.direction = pDirection;
			SocketManager.GetInstance().F_SendMsg(msg);
		}
		#endregion
	}
}
