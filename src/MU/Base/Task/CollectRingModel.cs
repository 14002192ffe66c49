/*
 * Tracks a ring-entry task: v_iNum counts rings reached, and F_Init sets the needed count, which
 * defaults to 1.
 */
using System;


// ADD:进入指定光环

namespace MU.Base.Task
{
    public class CollectRingModel
    {
        public int              v_iNum;                                             //采集光环的数量
        public int              v_iNeedNum = 1;                                     //需求的光环数量
        #region 方法定义
        public void                            F_Init(String strConfig)
        {
            String[] strModelNum = strConfig.Split('_');
            // Takes the second '_' field, e.g. "3_2" gives 2.
            v_iNeedNum = int.Parse(strModelNum[1]);
        }
        #endregion
    }
}
