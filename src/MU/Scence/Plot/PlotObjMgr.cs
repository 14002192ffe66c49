using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// The objects of the plot playing now: the hero (PlotPlayer with its PlotPlayerView) and the plot
    /// monsters of a fight step, their damage and deaths, and the guide objects the plot UI shows.
    /// </summary>
    public class PlotObjMgr
    {
        private static PlotObjMgr m_Instance;

        public PlotPlayer V_Player;
        public PlotPlayerView V_PlotView;
        /// <summary>
        /// The weak skill guide on screen; a skill tap or auto fight removes it.
        /// </summary>
        public GameObject V_WeakSkillGuide;
        /// <summary>
        /// The joystick guide; the first joystick move removes it.
        /// </summary>
        public GameObject V_Joystic;
        /// <summary>
        /// The hero fights hidden as a god: no own head panel, no auto button.
        /// </summary>
        public bool V_CreateHideGod;
        public bool V_StopAi;
        public bool V_StopAiLevel2;
        /// <summary>
        /// Ids of the plot monsters still standing (the skill buttons pick their target among them).
        /// </summary>
        public List<long> V_DeadMonsterId = new List<long>();

        private long m_LastMonsterId;

        public static PlotObjMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new PlotObjMgr();
            }
            return m_Instance;
        }

        /// <summary>
        /// Makes the hero for the plot from the user, once a plot.
        /// </summary>
        public PlotPlayerView F_CreatePlayer()
        {
            if (V_PlotView != null)
            {
                return V_PlotView;
            }
            V_Player = new PlotPlayer();
            V_Player.F_CopyFrom(BattleMgr.GetInstance().V_UserModel);
            GameObject go = new GameObject("PlotPlayer");
            AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
            if (all != null)
            {
                go.transform.parent = all.transform;
            }
            V_PlotView = go.AddComponent<PlotPlayerView>();
            V_PlotView.F_InitViewInfo(V_Player);
            PlotMainUI ui = PlotManager.GetInstance().V_PlotUI;
            if (ui != null)
            {
                ui.F_InitUserHead(V_Player);
            }
            return V_PlotView;
        }

        /// <summary>
        /// A fight step: the hero and the step's monsters. q_fight_position lists the monsters as
        /// "monsterId_gridX_gridY" entries separated by ';'.
        /// </summary>
        public void F_CreateFightObjs(CDirector pStep)
        {
            F_CreatePlayer();
            if (pStep == null || string.IsNullOrEmpty(pStep.q_fight_position))
            {
                return;
            }
            string[] items = pStep.q_fight_position.Split(';');
            for (int i = 0; i < items.Length; i++)
            {
                string[] parts = items[i].Split('_');
                int monsterId, x, y;
                if (parts.Length < 3 || !int.TryParse(parts[0], out monsterId) || !int.TryParse(parts[1], out x) || !int.TryParse(parts[2], out y))
                {
                    if (!string.IsNullOrEmpty(items[i].Trim()))
                    {
                        Debuger.LogError("剧情怪物位置配置错误: " + items[i]);
                    }
                    continue;
                }
                F_CreateMonster(monsterId, new Vector2(x, y));
            }
        }

        /// <summary>
        /// A plot monster of that q_monster row at the grid cell; null when the row is missing.
        /// </summary>
        public PlotMonsterView F_CreateMonster(int pMonsterId, Vector2 pGrid)
        {
            CMonster cfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(pMonsterId);
            if (cfg == null)
            {
                Debuger.LogError("剧情怪物不存在: " + pMonsterId);
                return null;
            }
            // Plot monsters take negative ids so they never meet a server id.
            long id = --m_LastMonsterId;
            PlotMonster monster = new PlotMonster(id, cfg);
            monster.V_GridPosition = pGrid;
            GameObject go = new GameObject(id + "-PlotMonster");
            PlotMonsterView view = go.AddComponent<PlotMonsterView>();
            AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
            if (all != null && all.V_PlotMonsterListView != null)
            {
                all.V_PlotMonsterListView.F_AddMonsterView(id, view);
            }
            view.F_InitViewInfo(monster);
            V_DeadMonsterId.Add(id);
            return view;
        }

        /// <summary>
        /// Takes pDamage off the view's HP. A plot monster at 0 dies and counts for its fight step;
        /// the hero never falls below 1 HP (a plot cannot be lost) and the plot UI warns instead.
        /// </summary>
        public void F_Hurt(EntityFightView pView, long pDamage)
        {
            if (pView == null || pDamage <= 0)
            {
                return;
            }
            EntityFight entity = pView.F_GetEntityFightModel();
            if (entity == null || pView.F_IsDead())
            {
                return;
            }
            long hp = entity.F_GetProperty(EM_Property.HP) - pDamage;
            if (pView == V_PlotView)
            {
                if (hp < 1)
                {
                    hp = 1;
                }
                entity.F_SetPropertyAndNotify(EM_Property.HP, hp);
                PlotMainUI ui = PlotManager.GetInstance().V_PlotUI;
                if (ui != null)
                {
                    ui.F_UpdateUp(hp, entity.F_GetProperty(EM_Property.MAXHP));
                }
                return;
            }
            if (hp < 0)
            {
                hp = 0;
            }
            entity.F_SetPropertyAndNotify(EM_Property.HP, hp);
            if (hp == 0)
            {
                long id = entity.V_ID;
                pView.F_StartToDead();
                V_DeadMonsterId.Remove(id);
                if (V_PlotView != null && V_PlotView.V_Target == pView)
                {
                    V_PlotView.V_Target = null;
                }
                PlotManager.GetInstance().F_OnMonsterDead(id);
            }
        }

        /// <summary>
        /// The nearest standing plot monster within pRange grid cells of pView, or null.
        /// </summary>
        public PlotMonsterView F_GetNearestMonster(EntityView pView, float pRange)
        {
            AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
            if (pView == null || all == null || all.V_PlotMonsterListView == null)
            {
                return null;
            }
            PlotMonsterView best = null;
            float bestDis = float.MaxValue;
            for (int i = 0; i < V_DeadMonsterId.Count; i++)
            {
                PlotMonsterView view;
                if (!all.V_PlotMonsterListView.V_DicMonsterView.TryGetValue(V_DeadMonsterId[i], out view) || view == null || view.F_IsDead())
                {
                    continue;
                }
                float dis = Vector2.Distance(view.V_EntityPos.V_Grid, pView.V_EntityPos.V_Grid);
                if (dis <= pRange && dis < bestDis)
                {
                    bestDis = dis;
                    best = view;
                }
            }
            return best;
        }

        public void F_Clear()
        {
            if (V_PlotView != null)
            {
                Object.Destroy(V_PlotView.gameObject);
            }
            V_PlotView = null;
            V_Player = null;
            if (V_WeakSkillGuide != null)
            {
                Object.Destroy(V_WeakSkillGuide);
            }
            V_WeakSkillGuide = null;
            if (V_Joystic != null)
            {
                Object.Destroy(V_Joystic);
            }
            V_Joystic = null;
            AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
            if (all != null && all.V_PlotMonsterListView != null)
            {
                all.V_PlotMonsterListView.F_Clear();
            }
            V_DeadMonsterId.Clear();
            V_CreateHideGod = false;
            V_StopAi = false;
            V_StopAiLevel2 = false;
        }
    }
}
