using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Property;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// The buff messages of the battle map (113xxx) and the hp a buff takes (102108): the user's
	/// whole buff list, a buff added to, changed on or removed from an entity in view, a new value
	/// and time of one of the user's buffs. The entity's buff list raises BuffInfoChange, which its
	/// view shows.
	/// </summary>
	public partial class BattleNetLogic
	{
		partial void InitBuffEvent()
		{
			MessagePool.GetInstance().F_Register(113101, typeof(ResBuffsMessage), F_ResBuffs);//自己的buff列表
			MessagePool.GetInstance().F_Register(113102, typeof(ResAddBuffMessage), F_ResAddBuff);//添加buff
			MessagePool.GetInstance().F_Register(113103, typeof(ResRemoveBuffMessage), F_ResRemoveBuff);//移除buff
			MessagePool.GetInstance().F_Register(113104, typeof(ResBuffInfoMessage), F_ResBuffInfo);//buff数值变化
			MessagePool.GetInstance().F_Register(113105, typeof(ResChangeBuffMessage), F_ResChangeBuff);//buff改变
			MessagePool.GetInstance().F_Register(102108, typeof(ResChangeHpByBuffMessage), F_ResChangeHpByBuff);//buff伤害
		}

		/// <summary>
		/// The buff item of a buff the server sends: its instance id, model, time left (seconds),
		/// stacks and the values its description shows.
		/// </summary>
		public static CBuffItem F_CreateBuffItem(BuffInfo pInfo)
		{
			CBuffItem item = new CBuffItem(pInfo.modelId);
			item.V_ID = pInfo.buffId;
			item.V_RemainTime = pInfo.remain;
			item.V_OverLay = pInfo.overlay;
			item.V_Value = pInfo.value;
			item.V_Value2 = pInfo.value2;
			item.V_Percent = pInfo.percent;
			return item;
		}

		private void F_ResBuffs(Message pInfo)
		{
			ResBuffsMessage msg = pInfo as ResBuffsMessage;
			User user = BattleMgr.GetInstance().V_UserModel;
			user.V_BuffList.Clear();
			for (int i = 0; i < msg.buff.Count; i++)
			{
				user.V_BuffList.Add(F_CreateBuffItem(msg.buff[i]));
			}
			user.Refresh(EM_PlayerEvent.BuffInfoChange, new object[0]);
		}

		private void F_ResAddBuff(Message pInfo)
		{
			ResAddBuffMessage msg = pInfo as ResAddBuffMessage;
			EntityFight entity = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.personId);
			if (entity != null && msg.buff != null)
			{
				entity.F_AddBuff(F_CreateBuffItem(msg.buff));
			}
		}

		private void F_ResChangeBuff(Message pInfo)
		{
			ResChangeBuffMessage msg = pInfo as ResChangeBuffMessage;
			EntityFight entity = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.personId);
			if (entity != null && msg.buff != null)
			{
				entity.F_AddBuff(F_CreateBuffItem(msg.buff));
			}
		}

		private void F_ResRemoveBuff(Message pInfo)
		{
			ResRemoveBuffMessage msg = pInfo as ResRemoveBuffMessage;
			EntityFight entity = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.personId);
			if (entity != null)
			{
				entity.F_DelBuff(msg.buffId);
			}
		}

		/// <summary>
		/// One of the user's buffs has a new value and time left.
		/// </summary>
		private void F_ResBuffInfo(Message pInfo)
		{
			ResBuffInfoMessage msg = pInfo as ResBuffInfoMessage;
			User user = BattleMgr.GetInstance().V_UserModel;
			for (int i = 0; i < user.V_BuffList.Count; i++)
			{
				CBuffItem item = user.V_BuffList[i];
				if (item.V_ID == msg.buffId)
				{
					item.V_Value = msg.value;
					item.V_RemainTime = msg.remain;
					user.F_AddBuff(item);
					return;
				}
			}
		}

		/// <summary>
		/// A buff hurts its targets: each loses the damage (never below 0).
		/// </summary>
		private void F_ResChangeHpByBuff(Message pInfo)
		{
			ResChangeHpByBuffMessage msg = pInfo as ResChangeHpByBuffMessage;
			for (int i = 0; i < msg.infos.Count; i++)
			{
				EntityFight target = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.infos[i].targetId);
				if (target != null)
				{
					target.F_SetPropertyAndNotify(EM_Property.HP, System.Math.Max(0, target.F_GetProperty(EM_Property.HP) - msg.infos[i].damage));
				}
			}
		}
	}
}
