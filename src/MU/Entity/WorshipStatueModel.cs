/*
 * Holds the client state of one worship statue in the current map, built from a server statue
 * record plus the map and NPC config tables. The constructor takes the map id from the scene
 * manager and copies owner data when the record is present. It then picks a fallback declaration
 * and a rank effect, resolves the NPC config from map id, job and index, and turns the configured
 * grid cell into a world position. Because the NPC lookup depends on V_BelongJob, the stored
 * config reflects the job at the time of the last lookup. F_InitMonsterConfig repeats that lookup
 * on demand, and F_GetResPath repeats it only when the config is null.
 */
using MU.Data.Config;
using MU.Define;
using UnityEngine;

namespace MU.Entity
{
    /// <summary>
    /// 膜拜雕像model
    /// </summary>
    public class WorshipStatueModel : EntityFight
    {
        /// <summary>
        /// 领取该雕像的玩家默认的uuid 0代表任然未膜拜
        /// </summary>
        public long V_DefaultId;

        /// <summary>
        /// 当前雕像领取的职业
        /// </summary>
        public int V_BelongJob;

        /// <summary>
        /// 地图Id
        /// </summary>
        public int V_MapId;

        /// <summary>
        /// 膜拜雕像当前的idx
        /// </summary>
        public int V_Idx;

        /// <summary>
        /// 公会名称
        /// </summary>
        public string V_GuideName;

        /// <summary>
        /// 真正的公会名称
        /// </summary>
        public string V_RealGuildName;

        /// <summary>
        /// 膜拜玩家名称
        /// </summary>
        public string V_PlayerName;

        /// <summary>
        /// 膜拜玩家宣言
        /// </summary>
        public string V_Declaration;

        /// <summary>
        /// 默认膜拜雕像的资源路径
        /// </summary>
        public string V_DefaultStatueResPath;

        /// <summary>
        /// 默认的Npc配置表
        /// </summary>
        public CNpc m_NpcConfig;
        
        /// <summary>
        /// 雕像所在的格子坐标
        /// </summary>
        public Vector3 V_Pos;

        /// <summary>
        /// 夺取时候的等级特效
        /// </summary>
        public string V_RankEffPath;

        /// <summary>
        /// 膜拜时候的特效
        /// </summary>
        public string V_WorshipEffPath;

        public WorshipStatueModel()
        {
        }

        /// <summary>
        /// 膜拜雕像初始化
        /// </summary>
        /// <param name="idx">当前膜拜雕像的idx</param>
        /// <param name="data">膜拜雕像的信息</param>
        public WorshipStatueModel(int idx,Data.Net.WorshipStatueInfo data)
        {
            // The map id is read from the scene manager at construction, so the statue must be
            // built after the current map is set; every later table lookup uses it.
            V_MapId = Manager.SceneMgr.GetInstance().V_CurrentMapId;
            V_Idx = idx;
            V_Type = EM_EntityType.Statue;
            // data may be null here, so each read is guarded. The label is prepended only for
            // display, and V_RealGuildName keeps the bare name.
            V_GuideName = Localization.Get("design_mission_union") + (data != null ? data.guildName : null);
            V_RealGuildName = data != null ? data.guildName : null;
            V_PlayerName = data != null ? data.name : null;

            V_WorshipEffPath = Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, "tx_mobai_aperture");

			if (data != null)
			{
				V_BelongJob = data.job;
				if (data.playerId != 0)
				{
					// A claimed statue takes the owner's player id as its entity id.
					V_ID = data.playerId;
				}
				else
				{
					// With no owner the id falls back to the index, so idx 1 with playerId 0 gives
					// V_ID 1. When data is null, V_ID is not set here at all.
					V_ID = idx;
				}
				// A null or empty declaration shows the localized default text instead.
				if (string.IsNullOrEmpty(data.declaration))
				{
					V_Declaration = Localization.Get("design_mobai_desc24");
				}
				else
				{
					V_Declaration = data.declaration;
				}
            }
            // Only a claimed statue (job not 0) gets a rank effect: index 0 uses the king effect
            // and any other index the second one. With null data the job stays 0, so the path is
            // empty.
            if (V_BelongJob != 0)
            {
                string path = idx == 0 ? "tx_mobai_king" : "tx_mobai_second";
                V_RankEffPath = Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Scene, path);
            }
            else
            {
                V_RankEffPath = string.Empty;
            }
			// The NPC id is keyed by map, job and index, so the chosen NPC, and with it the name
			// and model, follows V_BelongJob.
			int monsterId = Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetWorshipStatueNpcId(V_MapId, V_BelongJob, V_Idx);
            m_NpcConfig = Manager.DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(monsterId);
			V_Name = m_NpcConfig.q_name;

			Vector2 pos = Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetStatueGridPos(V_MapId, V_Idx);
            // Config stores grid cells, which are converted here to a world position.
            V_Pos = EntityPos.F_Grid2World(pos.x, pos.y);
        }

        /// <summary>
        /// 雕像是否被征服有归属
        /// </summary>
        public bool F_IsBelong()
        {
            // Ownership is judged only by a nonzero job, not by V_ID.
            return V_BelongJob != 0;
        }

        /// <summary>
        /// 初始化雕像的Npc配置
        /// </summary>
        public void F_InitMonsterConfig()
        {
            // Repeats the constructor's lookup, so it should be called after V_BelongJob changes
            // to pick the matching NPC.
            int monsterId = Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetWorshipStatueNpcId(V_MapId, V_BelongJob, V_Idx);
            m_NpcConfig = Manager.DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(monsterId);
        }

        /// <summary>
        /// 重置为默认数据
        /// </summary>
        public void F_ResetToDefault()
        {
            // Matches the constructor's fallback for an unowned statue. m_NpcConfig is left
            // unchanged here.
            V_ID = V_Idx;
            V_BelongJob = 0;
        }

        /// <summary>
        /// 修改膜拜宣言
        /// </summary>
        public void F_ChangeDeclaration()
        {
            // Only raises the change event; V_Declaration is not modified here, so it must be
            // assigned before this call.
            Refresh(EM_ActivityEvent.ChanegDeclaration);
        }

        /// <summary>
        /// 获取膜拜雕像的资源路径
        /// </summary>
        /// <returns></returns>
        public override string F_GetResPath()
        {
            // Lazy lookup for a model whose config was never resolved, using the current job.
            if (m_NpcConfig == null)
            {
                int monsterId = Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetWorshipStatueNpcId(V_MapId, V_BelongJob, V_Idx);
                m_NpcConfig = Manager.DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(monsterId);
            }
            // Recomputed and stored in m_ResPath on every call.
            m_ResPath = Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Npc, m_NpcConfig.q_resource);
            return m_ResPath;
        }
    }
}
