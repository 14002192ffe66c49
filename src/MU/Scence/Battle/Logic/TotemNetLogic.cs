/*
 * Connects the totem protocol to the totem model. F_InitEvent registers eight response handlers.
 * Each handler casts the incoming message to its registered type and passes its fields to one
 * TotemModel method. The request methods only fill a message and send it through SocketManager;
 * they change no local state. So the model changes only when a response handler runs, and no
 * handler runs until F_InitEvent has been called.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Totem messages (Res 528310-528317, Req 528301-528305) into TotemMgr.V_Model.
	/// </summary>
	public class TotemNetLogic
	{
		/// <summary>
		/// Looked up through TotemMgr on every access rather than cached, so handlers always write
		/// to whatever model the manager holds at that moment.
		/// </summary>
		private TotemModel V_Model { get { return TotemMgr.GetInstance().V_Model; } }

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(528310, typeof(ResTotemActionMessage), ResTotemAction);
			pool.F_Register(528311, typeof(ResTotemAddMessage), ResTotemAdd);
			pool.F_Register(528312, typeof(ResTotemMessage), ResTotem);
			pool.F_Register(528313, typeof(ResTotemRemoveMessage), ResTotemRemove);
			pool.F_Register(528314, typeof(ResTotemStrengthenMessage), ResTotemStrengthen);
			pool.F_Register(528315, typeof(ResTotemUnloadMessage), ResTotemUnload);
			pool.F_Register(528316, typeof(ResTotemWearMessage), ResTotemWear);
			pool.F_Register(528317, typeof(ResExtendTotemCountMessage), ResExtendTotemCount);
		}

		private void ResTotem(Message pMsg)
		{
			// A direct cast that matches the type registered for 528312 in F_InitEvent; it would
			// throw if the registration and the cast named different types.
			ResTotemMessage msg = (ResTotemMessage)pMsg;
			V_Model.F_RefreshTotemInfo(msg.labels, msg.backpack, msg.extendCount);
		}

		/// <summary>
		/// A totem was activated (status 1) or released (0).
		/// </summary>
		private void ResTotemAction(Message pMsg)
		{
			ResTotemActionMessage msg = (ResTotemActionMessage)pMsg;
			// Any status other than 1 is passed to the model as false.
			V_Model.F_UpdateTotemStatus(msg.totemId, msg.status == 1);
		}

		private void ResTotemAdd(Message pMsg)
		{
			ResTotemAddMessage msg = (ResTotemAddMessage)pMsg;
			V_Model.F_AddTotemItemToPack(msg.info);
		}

		private void ResTotemRemove(Message pMsg)
		{
			ResTotemRemoveMessage msg = (ResTotemRemoveMessage)pMsg;
			V_Model.F_RemoveTotemItemFromPack(msg.id);
		}

		private void ResTotemStrengthen(Message pMsg)
		{
			ResTotemStrengthenMessage msg = (ResTotemStrengthenMessage)pMsg;
			V_Model.F_TotemEquipStrength(msg.totemId, msg.info);
		}

		private void ResTotemUnload(Message pMsg)
		{
			ResTotemUnloadMessage msg = (ResTotemUnloadMessage)pMsg;
			V_Model.F_OnTotemUnloadEquip(msg.totemId, msg.position);
		}

		private void ResTotemWear(Message pMsg)
		{
			ResTotemWearMessage msg = (ResTotemWearMessage)pMsg;
			V_Model.F_OnTotemWearEquip(msg.totemId, msg.equipInfo);
		}

		private void ResExtendTotemCount(Message pMsg)
		{
			ResExtendTotemCountMessage msg = (ResExtendTotemCountMessage)pMsg;
			V_Model.F_OnExtraAddTotemCntChange(msg.extendCount);
		}

		public void F_ReqTotemAction(int pTotemId, byte pStatus)
		{
			ReqTotemActionMessage msg = new ReqTotemActionMessage();
			msg.totemId = pTotemId;
			msg.status = pStatus;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqTotemUnload(int pTotemId, byte pPosition)
		{
			ReqTotemUnloadMessage msg = new ReqTotemUnloadMessage();
			msg.totemId = pTotemId;
			msg.position = pPosition;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqTotemWear(int pTotemId, long pEquipId)
		{
			ReqTotemWearMessage msg = new ReqTotemWearMessage();
			msg.totemId = pTotemId;
			msg.equipId = pEquipId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Strengthens the equipment at a totem position by consuming the chosen equipment.
		/// </summary>
		public void F_ReqTotemStrengthen(int pTotemId, byte pPosition, List<long> pEquipIds, bool pDouble)
		{
			ReqTotemStrengthenMessage msg = new ReqTotemStrengthenMessage();
			msg.totemId = pTotemId;
			msg.position = pPosition;
			// The flag travels as a byte: 1 for double, 0 otherwise.
			msg.isDouble = (byte)(pDouble ? 1 : 0);
			// A null list is skipped rather than passed to AddRange, which throws on null; the
			// request is then sent with no equipment ids added.
			if (pEquipIds != null)
			{
				msg.equipIds.AddRange(pEquipIds);
			}
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Buys one more activatable totem slot; the server checks the cost.
		/// </summary>
		public void F_ReqAddExtraTotemCnt()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqExtendTotemCountMessage());
		}
	}
}
