/*
 * Holds progress for a level task: F_Init stores the model id and counts given by the caller. It
 * then looks up the ring config for that id to fill v_RingName.
 */
using System;
using MU.Manager;
using MU.Data.Config;

// ADD:闯关卡

namespace MU.Base.Task
{
    public class CopyLevelModel
    {
        public int              v_iModelid;                                   //模型Id
        public int              v_iNum;                                             //建筑物数量
        public int              v_iNeedNum = 1;                                     //需求的数量
        public String           v_RingName = "";                                    //光环名称
        #region 方法定义
        public void                            F_Init(int iModelId,int iNum,int iNeedNum)
        {
            v_iModelid = iModelId;
            v_iNum = iNum;
            v_iNeedNum = iNeedNum;
            CRing tRing = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(v_iModelid);
            // If no ring config matches, v_RingName keeps its previous value, empty by default.
            if (tRing != null)
            {
                v_RingName = tRing.q_name;
            }
        }
        #endregion
    }
}
