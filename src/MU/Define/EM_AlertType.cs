using System;

namespace MU.Define
{
    /// <summary>
    /// 弹出框类型
    /// </summary>
    [Serializable]
    public enum EM_AlertType
    {
        /// <summary>
        /// NONE is pinned at 0 and SystemTips at 1; every later member counts up from 1 by
        /// position, so ArtifactConsume is 2.
        /// </summary>
        NONE = 0,
        SystemTips = 1,
        /// <summary>
        /// Marked Serializable, so stored values are plain integers; inserting a member here
        /// renumbers every saved or inspector-set alert after it.
        /// </summary>
        ArtifactConsume,    //神器消耗
        FloatText,
        KeyBordTips,        //键盘弹出框
        SystemOneAlert,     //一个按钮
        SystemTwoAlert,     //两个按钮
        SystemThirdAlert,   //三个按钮
        CompoundChooseItemDlg, // 合成界面重复选择消耗品提示
        CompoundChoosePetDlg,  // 合成界面选完宝贝后提示有隐藏属性或多伤害的宝贝
        BossInfoTip,
        DungeonStartCountDown,
        PlayerTip,
        SystemSpecialAlert, //复活特殊弹框
        EliteDungeonCountDown,
        RenewRemindAlert,   //验证弹框
        LockScreenAlert,    //锁屏弹框
        QuickWearTips,      //快速更换装备弹框
        OpenStoreGrid,      //装备库扩充弹框
        DataNumAlert,       //带数字弹框
        SystemPayAlert,     //充值提醒弹框
        SocketConectAlert,
        SocketWaitAlert,
        AlertPlayerDie,
        EliteCondition,
        AlertNotice,
        RuneUnLock,
        AlertMainUIBtnList, // MainUI上的的btn列表
        FunctionInfo,
        AlertFireWork,      // 烟花展示
        SystemQuit,         // 退出游戏确认框
        HotUpdate,          // 热更弹框
        AlertNewAchieve,    // 新成就增加提示
        ReturnActivityBtnList,//回归活动列表
        DungeonStartCountDownSacred,//神殿副本开始倒计时
        AlertCollectFu,//集福达人弹框
        AlertPropertyLack, //属性不足弹框
        /// <summary>
        /// Append new alert types after this member to keep the existing numbers.
        /// </summary>
        AlertFacebookBtnList, // 分享资格领取转菊花 弹框
    }
}
