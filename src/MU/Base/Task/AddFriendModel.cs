/*
 * Tracks a friend-adding task: the needed count comes from a config string and v_iNum holds
 * current progress.
 */
using System;

// ADD:添加好友的任务模型

namespace MU.Base.Task
{
    public class AddFriendModel
    {
        public int              v_iNum;                                             //添加好有含量
        public int              v_iNeedNum;                                         //需求添加好友数量
        #region 方法定义
        public void                            F_Init(String strConfig)
        {
            if (!String.IsNullOrEmpty(strConfig))
            {
                String[] strFriend = strConfig.Split('_');
                // Only the second '_' field is read; e.g. "x_5" sets v_iNeedNum to 5, and a string
                // without '_' leaves it unchanged.
                if (strFriend.Length > 1)
                {
                    v_iNeedNum = int.Parse(strFriend[1]);
                }
            }
        }
        #endregion
    }
}
