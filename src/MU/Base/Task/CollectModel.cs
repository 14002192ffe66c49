/*
 * Models a collection task as an ordered list of collection targets built from config. F_Init
 * turns each '_'-separated NPC id into a CollectObj filled from the NPC config database.
 * F_GetCollectObj picks the target that matches current progress m_CollectNum, and clamps to the
 * last one once progress reaches the needed count. CollectObj is a plain data holder that defaults
 * to 3 seconds and stoppable.
 */
using System;
using System.Collections.Generic;
using MU.Manager;
using MU.Data.Config;

// ADD:采集物品任务模型

namespace MU.Base.Task
{
    public class CollectObj
    {
        public String           m_Name = "";                                //采集物品名称(测试使用)
        public int              v_iNpcId;                                   //采集物品Npc->Id
        public int              m_MapId;                                    //采集Npc所在地图
        public int              v_iPosX;                                    //玩家X坐标
        public int              v_iPosY;                                    //玩家Y坐标
        public float            v_CollectTime = 3.0f;                       //采集Npc需要的时间
        public bool             v_CanStop = true;                           //true:采集过程中可以停止，false:采集任务不可以停止，必须一直采集
        #region 构造
        public CollectObj()
        {
        }
        #endregion
    }
    public class CollectModel
    {
        public int              m_CollectNum;                                       //采集到的物品个数
        public int              m_NeedCollectNum;                                 //需求采集的物品个数
        public List<CollectObj> m_ObjList = new List<CollectObj>();              //采集物品的位置信息
        #region 方法定义
        public void             F_Init(String strConfig)
        {
            // Clearing first lets F_Init run again without duplicating targets.
            m_ObjList.Clear();
            //格式:12_15 每项为一个采集Npc的Id,需求数量为项数
            String[] strNpc = strConfig.Split('_');
            // The need count equals the number of ids and is counted before the lookups, so an id
            // with no config still counts; e.g. "12_15" needs 2.
            m_NeedCollectNum = strNpc.Length;
            for (int i = 0; i < m_NeedCollectNum; i++)
            {
                int iNpcId = int.Parse(strNpc[i]);
                CNpc npcConfig = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iNpcId);
                if (npcConfig != null)
                {
                    CollectObj obj = new CollectObj();
                    obj.v_iNpcId = iNpcId;
                    obj.m_Name = npcConfig.q_name;
                    obj.m_MapId = npcConfig.q_map;
                    obj.v_iPosX = npcConfig.q_x;
                    obj.v_iPosY = npcConfig.q_y;
                    // The config value is divided by 1000 into a float, e.g. 2500 becomes 2.5.
                    obj.v_CollectTime = npcConfig.q_collecttime / 1000.0f;
                    obj.v_CanStop = true;
                    m_ObjList.Add(obj);
                }
                else
                {
                    Debuger.LogError("没有找到指定配置Id:" + iNpcId +"的采集物品Npc!");
                }
            }
        }
        public CollectObj       F_GetCollectObj()
        {
            int iIndex = m_CollectNum;
            // With 2 needed and m_CollectNum at 2 or more, index 1, the last target, is returned.
            if (iIndex >= m_NeedCollectNum) iIndex = m_NeedCollectNum - 1;
            return m_ObjList[iIndex];
        }
        #endregion
    }
}
