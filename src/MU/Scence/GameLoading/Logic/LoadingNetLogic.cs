/*
 * Reports map-loading progress to the server. When a map finishes loading, the load type is stored
 * on the battle manager and one of two finish messages is sent with the screen size. Once
 * everything has loaded, an all-finished message is sent and function id 1601 is queued for
 * delayed opening.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.Scence.GameLoading.Logic
{
	public class LoadingNetLogic
	{
		public LoadingNetLogic()
		{
		}

		public void F_LoadingMapSuccess(EM_LoadMapType pType)
		{
			// Stored before either branch runs, so the battle manager keeps the type whichever
			// message is sent.
			BattleMgr.GetInstance().V_LastLoadMapType = pType;
			// Any type other than Normal takes the change-map branch, whose message carries no
			// type field.
			if (pType == EM_LoadMapType.Normal)
			{
				Debuger.Log(new object[]
				{
					"发=====>ReqLoadFinishMessage"
				});
				ReqLoadFinishMessage reqLoadFinishMessage = new ReqLoadFinishMessage();
				reqLoadFinishMessage.type = (byte)pType;
				reqLoadFinishMessage.width = Screen.width;
				reqLoadFinishMessage.height = Screen.height;
				SocketManager.GetInstance().F_SendMsg(reqLoadFinishMessage, false);
			}
			else
			{
				Debuger.Log(new object[]
				{
					"发=====>ReqLoadFinishForChangeMapMessage"
				});
				ReqLoadFinishForChangeMapMessage reqLoadFinishForChangeMapMessage = new ReqLoadFinishForChangeMapMessage();
				reqLoadFinishForChangeMapMessage.width = Screen.width;
				reqLoadFinishForChangeMapMessage.height = Screen.height;
				SocketManager.GetInstance().F_SendMsg(reqLoadFinishForChangeMapMessage, false);
			}
		}

		public void F_MapAllLoadFinish()
		{
			ReqLoadFinishForAllMessage reqLoadFinishForAllMessage = new ReqLoadFinishForAllMessage();
			SocketManager.GetInstance().F_SendMsg(reqLoadFinishForAllMessage, false);
			List<int> list = new List<int>();
			list.Add(1601);
			FunctionOpenMgr.GetInstance().F_OpenFunctionDelayed(list);
		}
	}
}
