/*
 * Binds eight server reply ids to handlers in MessagePool and turns each reply into one call on
 * SoulGatherMgr's model; the class keeps no state of its own. Each handler casts with as, drops
 * the reply when the cast yields null, and then passes the message or its fields on unchanged.
 * F_InitEvent has to run before these replies arrive for any of them to reach the model.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Soul gather replies (731440-731446 and the swallow setting echo 731407): each one is applied
	/// to SoulGatherMgr's model, which raises the matching EM_SoulGatherEvent.
	/// </summary>
	public class SoulGatherNetLogic
	{
		/// <summary>
		/// Each id is paired with the message type the pool builds for it; the single add (731442)
		/// and the batch add (731446) end in the same model call.
		/// </summary>
		public void F_InitEvent()
		{
			MessagePool.GetInstance().F_Register(731440, typeof(ResAllSoulAttributeInfoMessage), ResAllSoulAttributeInfo);
			MessagePool.GetInstance().F_Register(731441, typeof(ResEmbedSoulAttributeChangedMessage), ResEmbedSoulAttributeChanged);
			MessagePool.GetInstance().F_Register(731442, typeof(ResSoulAttributeAddedMessage), ResSoulAttributeAdded);
			MessagePool.GetInstance().F_Register(731443, typeof(ResSoulAttributeRemovedMessage), ResSoulAttributeRemoved);
			MessagePool.GetInstance().F_Register(731444, typeof(ResSoulAttributeMiscChangedMessage), ResSoulAttributeMiscChanged);
			MessagePool.GetInstance().F_Register(731445, typeof(ResDegradationSoulAttributeMessage), ResDegradationSoulAttribute);
			MessagePool.GetInstance().F_Register(731446, typeof(ResBatchSoulAttributeAddedMessage), ResBatchSoulAttributeAdded);
			MessagePool.GetInstance().F_Register(731407, typeof(ResChangeSoulAttributeSettingMessage), ResChangeSoulAttributeSetting);
		}

		private SoulGatherModel Model
		{
			// Read through SoulGatherMgr on every access, so each handler uses whatever model the
			// manager holds at that moment.
			get { return SoulGatherMgr.F_GetInstance().v_model; }
		}

		// 全部器灵信息
		private void ResAllSoulAttributeInfo(Message pInfo)
		{
			ResAllSoulAttributeInfoMessage msg = pInfo as ResAllSoulAttributeInfoMessage;
			if (msg == null)
				return;
			Model.F_SetAllInfo(msg);
		}

		// 镶嵌改变 (id 0: the hole at position was emptied)
		private void ResEmbedSoulAttributeChanged(Message pInfo)
		{
			ResEmbedSoulAttributeChangedMessage msg = pInfo as ResEmbedSoulAttributeChangedMessage;
			if (msg == null)
				return;
			Model.F_EmbedChanged(msg.position, msg.soulAttributeId, msg.modelId);
		}

		// 背包添加
		private void ResSoulAttributeAdded(Message pInfo)
		{
			ResSoulAttributeAddedMessage msg = pInfo as ResSoulAttributeAddedMessage;
			// A single add also needs its info: a reply without it changes nothing. The info is
			// wrapped in a one-item list so both add paths share F_PackAdd.
			if (msg == null || msg.info == null)
				return;
			Model.F_PackAdd(new List<SoulAttributeInfo> { msg.info });
		}

		// 背包批量添加
		private void ResBatchSoulAttributeAdded(Message pInfo)
		{
			ResBatchSoulAttributeAddedMessage msg = pInfo as ResBatchSoulAttributeAddedMessage;
			if (msg == null)
				return;
			Model.F_PackAdd(msg.infos);
		}

		// 背包移除 (isSwallowRemove: eaten by an upgrade)
		private void ResSoulAttributeRemoved(Message pInfo)
		{
			ResSoulAttributeRemovedMessage msg = pInfo as ResSoulAttributeRemovedMessage;
			if (msg == null)
				return;
			Model.F_PackRemove(msg.soulAtrributeIds, msg.isSwallowRemove);
		}

		// 其他信息改变
		private void ResSoulAttributeMiscChanged(Message pInfo)
		{
			ResSoulAttributeMiscChangedMessage msg = pInfo as ResSoulAttributeMiscChangedMessage;
			if (msg == null)
				return;
			Model.F_SetMisc(msg);
		}

		// 降级(分解)返还
		private void ResDegradationSoulAttribute(Message pInfo)
		{
			ResDegradationSoulAttributeMessage msg = pInfo as ResDegradationSoulAttributeMessage;
			if (msg == null)
				return;
			// The three returned amounts go in the order stone, exp, promote stone.
			Model.F_OnResolve(msg.stoneNum, msg.expNum, msg.promoteStoneNum);
		}

		// 自动吞噬品质设置
		private void ResChangeSoulAttributeSetting(Message pInfo)
		{
			ResChangeSoulAttributeSettingMessage msg = pInfo as ResChangeSoulAttributeSettingMessage;
			if (msg == null)
				return;
			Model.V_SwallowSetting = msg.swallowSetting;
		}
	}
}
