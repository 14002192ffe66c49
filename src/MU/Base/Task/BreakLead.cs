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

        /// <summary>
        /// Parses a task's q_break_guide: entries separated by ';', each
        /// "buttonType_winType_pageId_indexId_buttonName" (the last three may be left out). Empty,
        /// "0" or malformed entries give nothing; an empty list when none is left.
        /// </summary>
        public static System.Collections.Generic.List<BreakLead> F_Parse(string pStr, bool pShow)
        {
            System.Collections.Generic.List<BreakLead> list = new System.Collections.Generic.List<BreakLead>();
            if (string.IsNullOrEmpty(pStr) || pStr == "0")
            {
                return list;
            }
            string[] entries = pStr.Split(';');
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split('_');
                if (parts.Length < 2)
                {
                    continue;
                }
                BreakLead lead = new BreakLead();
                lead.v_bShow = pShow;
                if (!int.TryParse(parts[0], out lead.v_ButtonType) || !int.TryParse(parts[1], out lead.v_WinType))
                {
                    continue;
                }
                if (parts.Length > 2)
                {
                    int.TryParse(parts[2], out lead.m_PageId);
                }
                if (parts.Length > 3)
                {
                    int.TryParse(parts[3], out lead.m_IndexId);
                }
                lead.v_ButtonName = parts.Length > 4 ? parts[4] : string.Empty;
                list.Add(lead);
            }
            return list;
        }
    }
}
