/*
 * Static battle helpers: the signed yaw from one point to another, shader toggles for
 * outfit-change effects, a pair of rank-type mappings, and auto-fight targeting. F_GoToAutoFight
 * calls F_GetPerfectCoord, which walks the map's coordinate table and estimates each monster's hit
 * against the player's level, defense and damage reductions. It keeps the coordinate on an
 * unlocked map whose damage comes closest to the job's HP warning threshold without exceeding it.
 * F_GoToAutoFight then picks a random spawn point from that coordinate and moves the player there,
 * jumping maps if needed. Auto-fight is switched off during the move and back on when the player
 * arrives.
 */
using System;
using System.Collections.Generic;
using MU.Entity;
using MU.Scence.Battle;
using UnityEngine;
using MU.Manager;
using MU.Data.Config;
using MU.Define;
using MU.Tool;

namespace MU.Common
{
    public class UtilFight
    {
        public UtilFight()
        {
        }

        #region 角色旋转
        /// <summary>
        /// 取得相对的角度
        /// </summary>
        /// <returns></returns>
        public static float GetSourceToTagetRotation(Vector3 pSource, Vector3 pTaget)
        {
            Vector3 tempDir = pTaget - pSource;
            float from = Vector3.Angle(Vector3.forward, tempDir.normalized);
            // Vector3.Angle is unsigned (0 to 180), so the sign comes from the cross product's y.
            // A target along +x gives (0,1,0), so the result is +90, while a target along -x gives
            // -90, matching Unity's yaw that turns forward toward +x.
            from = Vector3.Cross(Vector3.forward, tempDir).y > 0 ? from : -from;
            return from;
        }
        #endregion

        #region 玩家第一次造型变形和二次造型变形特效
        public static void F_ChangeSuit(GameObject pTarget, bool pStream1Toggle = false, bool pStream2Toggle = false, float pStreamEntensity = 0)
        {
            if (pTarget != null)
            {
                // Only the first Renderer found on the object or its children is changed; reading
                // .material gives that renderer its own material instance.
                var temp = pTarget.GetComponentInChildren<Renderer>();
                if (temp != null && temp.material != null)
                {
                    Material m = temp.material;
                    // Each property is set only if the shader declares it; the booleans are
                    // written as 1 or 0.
                    if (m.HasProperty("_Stream01Toggle"))
                    {
                        m.SetFloat("_Stream01Toggle", pStream1Toggle ? 1 : 0);
                    }
                    if (m.HasProperty("_Stream02Toggle"))
                    {
                        m.SetFloat("_Stream02Toggle", pStream2Toggle ? 1 : 0);
                    }
                    if (m.HasProperty("_StreamIntensity"))
                    {
                        m.SetFloat("_StreamIntensity", pStreamEntensity);
                    }
                }
            }
        }
        #endregion

        #region 待转移
        //得到类型index
        public static int F_GetRankType(int pType)
        {
            // Maps 1→6, 2→1, 3→4, 4→3 and 6→2; 5 and any other value come back unchanged.
            switch (pType)
            {
                case 1:
                    pType = 6;
                    break;
                case 2:  //终末          
                    pType = 1;
                    break;
                case 3: //无尽  
                    pType = 4;
                    break;
                case 4: //地狱
                    pType = 3;
                    break;
                case 5:
                    break;
                case 6:
                    pType = 2;
                    break;
            }
            return pType;
        }
        //得到类型
        public static int F_GetRankTypeRe(int pType)
        {
            // Inverse of F_GetRankType, so applying one after the other returns the starting
            // value; for example, 2 maps to 1 and back to 2.
            switch (pType)
            {
                case 6:
                    pType = 1;
                    break;
                case 1:  //终末          
                    pType = 2;
                    break;
                case 4: //无尽  
                    pType = 3;
                    break;
                case 3: //地狱
                    pType = 4;
                    break;
                case 5:
                    break;
                case 2:
                    pType = 6;
                    break;
            }
            return pType;
        }
        #endregion
        public static void F_GoToAutoFight()
        {
            CMonsterCoord coord = UtilFight.F_GetPerfectCoord();
            //未发现最佳坐标
            if (coord == null)
            {
                return;
            }
            
            List<Vector2> coordList = new List<Vector2>();
            if (coord != null)
            {
                string[] levels = coord.q_level.Split('_');
                // Only the text after the first '|' is parsed, as ';'-separated "x_y" grid points;
                // for example, "prefix|12_30;15_28" yields (12,30) and (15,28).
                string[] monsters = coord.q_monster_name.Split('|')[1].Split(';');
                for (int i = 0; i < monsters.Length; i++)
                {
                    string[] coordStr = monsters[i].Split('_');
                    float posX = float.Parse(coordStr[0]);
                    float posY = float.Parse(coordStr[1]);
                    coordList.Add(new Vector2(posX, posY));
                }
            }

            // The integer Random.Range excludes its upper bound, so any spawn point from index 0
            // to Count-1 can be chosen.
            Vector2 selectPos = coordList[UnityEngine.Random.Range(0, coordList.Count)];
            Vector3 pos = EntityPos.F_Grid2World(selectPos.x, selectPos.y);
            if (coord.q_map != SceneMgr.GetInstance().V_CurrentMapId)
            {
                // On another map, auto-fight stays off during the jump, and the completion
                // callback turns it back on after arrival.
                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_JumpMapMove(coord.q_map, pos, 3, () => 
                {
                    BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
                });
            }
            else
            {
                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_Move(pos, 3);
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_ShowAutoFindPath(true);
                // The reach action clears itself first so it runs only once, then stops movement
                // and re-enables auto-fight.
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_ReachAction = () =>
                {
                    BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_ReachAction = null;
                    BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();

                        BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;

                };
            }
        }

        #region 寻找最完美坐标 = "地图id" + "=" + "坐标组合" + "=" +”怪物组合“+ "=" + "技能"+"=" + "怪物掉落grade = 最大的"
        /// <summary>
        /// These values are compared with the player's current stats to decide whether m_lastCoord
        /// can be returned without rescanning.
        /// </summary>
        private static int m_preLevel = 0;
        private static int m_def = 0;
        private static float m_reduceDm = 0;
        private static float m_reduceFixDm = 0;
        private static CMonsterCoord m_lastCoord;
        public static CMonsterCoord F_GetPerfectCoord()
        {
            List<CCoord> list = DBMgr.GetInstance().V_MapConfigDB.V_CoordInfo;
            if (list != null)
            {
                int level = BattleMgr.GetInstance().V_UserModel.V_Level;
                int def = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.DEFENSE);
                // REDUCE_INJURE is read as a fraction scaled by 10000; for example, 1500 becomes
                // 0.15.
                float reduceDm = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.REDUCE_INJURE) / 10000.0f;
                float reduceFixDm = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.DMMAGE_FIX_REDUCE);
                int job = BattleMgr.GetInstance().V_UserModel.V_Job;

                if (m_lastCoord != null && m_preLevel == level && m_def == def && Mathf.Abs(m_reduceDm - reduceDm) < 0.01f && Mathf.Abs(m_reduceFixDm - reduceFixDm) < 0.01f)
                {
                    return m_lastCoord;
                }
                CCharacter character = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel(job, level);
                // The job's HP warning value at this level is the ceiling that a monster's
                // estimated hit must not exceed.
                int maxHp = character.q_hp_warning;

                int cehckCondition = int.MaxValue;
                CCoord result = null;
                for (int i = 0; i < list.Count; i++)
                {
                    CCoord coord = list[i];

                    CMonster monster = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(coord.q_monster_id);
                    // The attack multiplier grows by 1/30 for each grade beyond 20 above the
                    // player's level, capped at 4. For example, grade 80 against level 40 gives
                    // 20/30 + 1 ≈ 1.667, and monsters within 20 grades get 1.
                    float rate = Mathf.Min(Mathf.Max(monster.q_grade - level - 20f, 0) / 30.0f, 3) + 1;
                    // For example, attack 300 × 1.667 = 500, minus defense 200 gives 300, times (1
                    // - 0.15) gives 255, plus fixed add 45 gives 300, times a skill factor of 2
                    // gives 600, minus a fixed reduction of 100 gives dm 500.
                    float dm = ((monster.q_attack * rate  - def) * (1 - reduceDm) + monster.q_fixed_add) * coord.q_monster_skill - reduceFixDm;
                    int hpCost = maxHp - (int)dm;
                    // With maxHp 1000 and dm 500, hpCost is 500; the smallest non-negative hpCost
                    // means the hardest hit still under the threshold.
                    if (hpCost >= 0)
                    {
                        int mapId = coord.q_map_id;
                        //需要满足寻路 かつ 最小要求
                        if (hpCost < cehckCondition && TransportMgr.GetInstance().IsMapUnLock(mapId))
                        {
                            cehckCondition = hpCost;
                            result = coord;
                        }
                    }
                    else
                    {
                        // The scan stops at the first entry whose hit exceeds the threshold; later
                        // entries are never examined.
                        break;
                    }
                }

                if (result != null)
                {
                    // What is remembered and returned is the monster coordinate looked up by the
                    // winning entry's monster id, not the CCoord itself.
                    m_lastCoord = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterCoordByMonster(result.q_monster_id);
                    return m_lastCoord;
                }
            }
            // Reached when the coordinate table is null or no entry on an unlocked map stays
            // within the threshold.
            return null;
        }
        #endregion
    }
}
