using MU.Data.Config;
using MU.Manager;

namespace MU.Base.Task
{
    public class BreakLead
    {
        //屏蔽按钮
        public bool v_bShow;

        //按钮类型 0 提示，1 任务驱动数值配置面板
        public int v_ButtonType;

        //对应窗口类型 数值战斗等手动制定
        public int v_WinType;

        //对应数值界面打开的 pageid
        public int m_PageId;

        //对应数值界面 打开的 tagIndexId
        public int m_IndexId;
 
        //对应按钮提示
        public string v_ButtonName;
    }
}
