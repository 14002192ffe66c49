/*
 * Holds the data behind task conditions and their display: a plot jump target, per-part
 * strengthening requirements, a function unlock level, dungeon kill and end-time progress, guide
 * arrow settings and a worn-equipment count requirement. The F_Init methods parse
 * underscore-separated config strings into these models, and StrengthModel first splits its config
 * on ';' into one entry per part. For StrengthModel, F_Init builds the part list, F_SetLevel then
 * fills in current levels, and V_CurPart reads them, so that order matters.
 */
namespace MU.Base.Task
{
    /// <summary>
    /// 剧情关卡组件模型类型
    /// </summary>
    public class PlotModel
    {
        public int v_StartPlotId;//开始关卡ID
        public int v_TargetMapId;//目标地图ID
        public int v_TargetPosX;//目的X
        public int v_TargetPosY;//目的Y
        public int v_TargetPlotId;//目标关卡ID
        public bool v_EnterRoom = false;//进入房间
    }

    /// <summary>
    /// 强化换装条件组件类型
    /// </summary>
    public class StrengthPart
    {
        public int v_PartType = 0;
        public int v_Level = 0;
        public string v_PartName = string.Empty;   //物品仓库类配置表q_pJson字段结构：part：部位
        public int v_NeedLevel = 0;
    }
    public class StrengthModel
    {
        /// <summary>
        /// Entries keep config order, and that order decides which unfinished part V_CurPart
        /// returns first.
        /// </summary>
        public System.Collections.Generic.List<StrengthPart> m_PartList = new System.Collections.Generic.List<StrengthPart>();
        
        /// <summary>
        /// Returns the first part whose current level is still below its needed level. If every
        /// part is met, it returns the last entry, so the list must hold at least one entry.
        /// Example: weapon at level 5 of 5 and clothes at level 1 of 3 returns clothes.
        /// </summary>
        public StrengthPart V_CurPart
        {
            get
            {
                    for (int i = 0; i < m_PartList.Count; i++)
                    {
                        if (m_PartList[i].v_Level < m_PartList[i].v_NeedLevel)
                        {
                            return m_PartList[i];
                        }
                    }
                return m_PartList[m_PartList.Count - 1];
            }
        }
        /// <summary>
        /// Clearing first makes a second call replace the list instead of appending to it. For
        /// example, "1_5;3_2" gives two parts: type 1 needing 5 and type 3 needing 2. Each starts
        /// at level 0 until F_SetLevel runs, and a segment without an underscore makes the index
        /// lookup throw.
        /// </summary>
        public void F_Init(string strConfig)
        {
            m_PartList.Clear();
            string[] tmp = strConfig.Split(';');
            for (int i = 0; i < tmp.Length; i++)
            {
                string[] strConfigs = tmp[i].Split('_');
                StrengthPart strength = new StrengthPart();
                strength.v_PartType = int.Parse(strConfigs[0]);
                // A part type with no matching case gets an empty name.
                strength.v_PartName = GetStrengthPartName((strength.v_PartType));
                strength.v_NeedLevel = int.Parse(strConfigs[1]);
                m_PartList.Add(strength);
            }
        }

        /// <summary>
        /// Every entry with a matching type is updated, so duplicate types all receive the level. A
        /// type not in the list changes nothing.
        /// </summary>
        public void F_SetLevel(int iPartType,int iLevel)
        {
            for (int i = 0; i < m_PartList.Count; i++)
            {
                if(m_PartList[i].v_PartType == iPartType)
                {
                    m_PartList[i].v_Level = iLevel;
                }
            }
        }

        private string GetStrengthPartName(int iPartType)
        {
            switch(iPartType)
            {
                case (int)StrengthPartType.E_StrengthWeapon:
                    return MU.Common.TaskText.v_QiangHuaWuQi;
                case (int)StrengthPartType.E_StrengthSubweapon:
                    return MU.Common.TaskText.v_QiangHuaFuShouWuQi;
                case (int)StrengthPartType.E_StrengthClothes:
                    return MU.Common.TaskText.v_QiangHuaKaiJia;
                case (int)StrengthPartType.E_StrengthHelment:
                    return MU.Common.TaskText.v_QiangHuaTouKui;
                case (int)StrengthPartType.E_StrengthNecklace:
                    return MU.Common.TaskText.v_QiangHuaXiangLian;
                case (int)StrengthPartType.E_StrengthGlove:
                    return MU.Common.TaskText.v_QiangHuaHuShou;
                case (int)StrengthPartType.E_StrengthShoes:
                    return MU.Common.TaskText.v_QiangHuaHuTui;
                case (int)StrengthPartType.E_StrengthBelt:
                    return MU.Common.TaskText.v_QiangHuaXueZi;
                case (int)StrengthPartType.E_StrengthBracelet:
                    return  MU.Common.TaskText.v_QiangHuaShengQi;
                case (int)StrengthPartType.E_StrengthAccessory2:
                    return  MU.Common.TaskText.v_QiangHuaDiErShengQi;
                case (int)StrengthPartType.E_StrengthReel:
                    return MU.Common.TaskText.v_QiangHuaChiBang;
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// 功能节点等级解锁条件组件类型
    /// </summary>
    public class SystemLevelModel
    {
        public int v_iModelid = 0;       
        public int v_iFunctionId = 0;    
        public string v_FunctionName = string.Empty;//功能节点名称  
        public int v_Level = 0;//当前等级
        public int v_NeedLevel = 0;//需求等级
        
        /// <summary>
        /// For example, "12_30" sets function id 12 and needed level 30, and the name is looked up
        /// from the function-open config by that id. A null or empty string keeps the defaults, and
        /// v_Level is not set here.
        /// </summary>
        public void F_Init(string strConfig)
        {
            if (!string.IsNullOrEmpty(strConfig))
            {
                string[] array = strConfig.Split('_');
                v_iFunctionId = int.Parse(array[0]);
                MU.Data.Config.CActive activeInfo = MU.Manager.DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId((MU.Define.EM_QFunction)v_iFunctionId);
                v_FunctionName = activeInfo.q_name;
                v_NeedLevel = int.Parse(array[1]);
            }
        }

    }

    /// <summary>
    /// 副本任务组件模型类型
    /// </summary>
    public class TaskCopyModel
    {
        private int m_KillNum = 0;//击杀数量
        private int m_NeedKillNum = 0;//需要击杀数量
        private int m_DungeonEndTime = 0;//副本结束时间

        public int v_iKillNum
        {
            get { return m_KillNum; }
        }

        public int v_iNeedKillNum
        {
            get { return m_NeedKillNum; }
        }

        public int v_DungeonEndTime
        {
            get { return m_DungeonEndTime; }
        }

        /// <summary>
        /// Both values are overwritten with absolute counts rather than added to.
        /// </summary>
        public void F_ChangeKillNum(int pKillNum,int pNeedKill)
        {
            m_KillNum = pKillNum;
            m_NeedKillNum = pNeedKill;
        }

        /// <summary>
        /// The end time is stored exactly as passed, with no conversion.
        /// </summary>
        public void F_ChangeEndTime(int pTime)
        {
            m_DungeonEndTime = pTime;
        }

    }

    /// <summary>
    /// 引导箭头点击控件组件模型类型
    /// </summary>
    public class TaskGuideModel
    {
        public bool v_bGuide = false;//是否显示箭头特效
        public bool v_bGuideHit = false;//是否显示箭头点击字样
        public int v_GuideType = 1; //配置ID
        public string v_GuideText = string.Empty; //箭头界面下方字样

        public int v_FinishGuideType = 1; // 完成配置ID
        public string v_FinishGuideText = string.Empty;  //任务完成界面下方字样

    }

    /// <summary>
    /// 强化组件类型
    /// </summary>
    public class WearNumLevelModel
    {
        public int v_iStrengthNum = 0;
        public int v_iNum = 0;//已拥有装备
        public int v_iNeedNum = 1;

        /// <summary>
        /// The first field is the needed count and the second is the strength level, so "3_7" gives
        /// v_iNeedNum 3 and v_iStrengthNum 7. v_iNum is left unchanged, and an empty string keeps
        /// the default need of 1.
        /// </summary>
        public void F_Init(string strConfig)
        {
            if (!string.IsNullOrEmpty(strConfig))
            {
                string[] array = strConfig.Split('_');              
                v_iNeedNum = int.Parse(array[0]);
                v_iStrengthNum = int.Parse(array[1]);               
            }
        }

    }

}
