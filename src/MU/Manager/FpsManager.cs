/*
 * Limits how many monsters, players and effects the battle scene may show, from the image-quality
 * settings and the measured frame rate. UpdateParams reads the per-quality caps into the static
 * MAX_* values. Once Start has registered EnterFrame, it samples fps every 5 frames and, when the
 * value changes, ThresholdChange scales the live Max*Num caps from those statics.
 * SetIsEnableWithMapId decides per map whether the limits apply at all and whether the top-quality
 * monster cap is forced. The singleton's field initializers read BattleMgr's view dictionaries, so
 * BattleMgr's view managers must exist before the first GetInstance call.
 */
using System;
using System.Collections.Generic;
using MU.Entity;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using MU.Scence.Battle.EntityView;


namespace MU.Manager
{
    public class FpsManager
    {
        /// <summary>
        /// Counts as 100% speed: measured fps is clamped to this value, and ThresholdChange and
        /// IsPerformGood divide by it.
        /// </summary>
        public const int FULL_FRAME = 30;
        public const int Low_FRAME = 24;

        //默认配置
        public static int MAX_ROLE_NUM = 0;
        /// <summary>
        /// Base caps for the current image quality, written only by UpdateParams; they stay 0 until
        /// it runs.
        /// </summary>
        public static int MAX_PLAYER_NUM = 0;
        public static int MAX_MONSTER_NUM = 0;
        public static int MAX_EFFECT_NUM = 0;
        public static int MAX_HITEFFECT_NUM = 0;
        public bool IsRunning;
        /// <summary>
        /// fps is sampled on every 5th frame, and this count is also the numerator of the fps
        /// formula.
        /// </summary>
        const int FRAME_COUNT_INTER = 5;

        /// <summary>
        /// Last sampled fps, clamped to at most 30.
        /// </summary>
        public float V_Fps;
        
        /// <summary>
        /// Every 6th frame, the sync net logic is asked to re-check pending entity creation.
        /// </summary>
        const int CHECK_ENTIY_CREATE_INTER = 6;

        /// <summary>
        /// This class only reads this counter, comparing it with MaxEffectNum in IsCanCreateEffect.
        /// </summary>
        public int currentShowEffect;

        //实时配置
        int MaxRoleNum = MAX_ROLE_NUM;
        /// <summary>
        /// Live caps start as copies of the statics at construction, so an UpdateParams call made
        /// later has no effect on them until ThresholdChange runs; IsCanCreateMonster also
        /// overwrites MaxMonsterNum on top-quality maps.
        /// </summary>
        public int MaxMonsterNum = MAX_MONSTER_NUM;
        public int MaxPlayerNum = MAX_PLAYER_NUM;
        public int MaxEffectNum = MAX_EFFECT_NUM;
        public int MaxHitEffectNum = MAX_HITEFFECT_NUM;

        /// <summary>
        /// The dictionaries are captured once by reference, so the counts read later follow the
        /// current views.
        /// </summary>
        private Dictionary<long, MonsterView> DicMonsterView = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.V_DicMonsterView;
        private Dictionary<long, EudemonView> DicEudemonView = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.V_DicEudemonView;
        private Dictionary<long, GuardView> DicGuardView = BattleMgr.GetInstance().V_AllViewMgr.V_GuardListView.V_DicGuardView;

        private bool _isEnable = true;
        //图像质量top表
        private bool _isTopQuality = false;

        /// <summary>
        /// Both map lists are parsed lazily on the first SetIsEnableWithMapId call and reused
        /// afterwards; the top list comes from global config 1045 and the excluded list from 744.
        /// </summary>
        private List<int> _topMapIdList = null;

        private List<int> _mapIdList = null;
        public bool GetIsEnable()
        {
            return _isEnable;
        }

        public void SetIsEnableWithMapId(int mapId)
        {
            //此表为开启自动控制地图需要不受自动控制的地图
            if (_mapIdList == null)
            {
                // Semicolon-separated map ids; a non-numeric piece, such as an empty one from a
                // trailing ';', makes int.Parse throw.
                CGlobal globalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(744);
                string[] vStrs = globalConfig.q_string_value.Split(';');
                int[] vNums = new int[vStrs.Length];
                for (int i = 0; i < vNums.Length; i++)
                {
                    vNums[i] = int.Parse(vStrs[i]);
                }
               _mapIdList = new List<int>(vNums);
            }
            _isEnable = true;
            // With a list of "101;102" and mapId 102, _isEnable becomes false and every
            // IsCanCreate* method returns true.
            _isEnable = !_mapIdList.Contains(mapId);

            //此表为图像质量top列表，在此表里能开启最高解析度（人数）
            if (_topMapIdList == null)
            {
                CGlobal globalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1045);
                string[] vStrs = globalConfig.q_string_value.Split(';');
                int[] vNums = new int[vStrs.Length];
                for (int i = 0; i < vNums.Length; i++)
                {
                    vNums[i] = int.Parse(vStrs[i]);
                }
                _topMapIdList = new List<int>(vNums);
            }
            _isTopQuality = false;
            _isTopQuality = _topMapIdList.Contains(mapId);
        }

        //获取场景内角色个数（模型）
        public int GetMonsterLength()
        {
            // Counts guard, eudemon and monster view objects currently in the scene.
            return DicGuardView.Count + DicEudemonView.Count + DicMonsterView.Count;
        }

        //获取场景内角色个数（真实）
        public int GetMonsterModelLength()
        {
            // Uses the model's near-monster list in place of the monster views; ThresholdChange
            // uses this count to leave room for players in peace mode.
            return BattleMgr.GetInstance().V_EntityModel.V_NearMonster.Count + DicGuardView.Count + DicEudemonView.Count;
        }

        //是否可以创建怪物
        public bool IsCanCreateMonster()
        {
            return IsCanCreateMonster(0);
        }

        //是否可以创建怪物 并带入预计创建怪物数量
        public bool IsCanCreateMonster(int vWillCreateNum)
        {
            // While control is off for this map, creation is never refused.
            if (!_isEnable)
            {
                return true;
            }
            if (_isTopQuality)
            {
                CSettingConfigDB settingConfigDB = DBMgr.GetInstance().V_SettingConfigDB;
                // On top-quality maps, every call replaces the fps-scaled cap with the
                // High-quality monster cap.
                MaxMonsterNum = settingConfigDB.F_GetControlVal(EM_ImageQuality.High, EM_FPSControlType.EntityMonster);
            }

            // The comparison is strict: with a cap of 20, 15 present and 5 requested, 5 > 5 is
            // false; even with 0 requested, at least one slot must be free.
            int MonsterCanCreateNum = GetInstance().MaxMonsterNum - GetInstance().GetMonsterLength();

            return MonsterCanCreateNum > vWillCreateNum;

        }

        //是否可以创建玩家
        public bool IsCanCreatePlayer(int vWillCreateNum)
        {
            if (!_isEnable)
            {
                return true;
            }

            int PlayerCanCreateNum = GetInstance().MaxPlayerNum - BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.V_PlayerViewDict.Count;
            // Unlike the monster check this uses >=: with a cap of 10, 8 present and 2 requested,
            // creation is allowed.
            return PlayerCanCreateNum >= vWillCreateNum;
        }

        //是否可以创建特效
        public bool IsCanCreateEffect()
        {
            if (!_isEnable)
            {
                return true;
            }

            return currentShowEffect < MaxEffectNum;
        }


        static FpsManager _instance;

		public static FpsManager GetInstance()
		{
            if (_instance == null)
                _instance = new FpsManager();
			return _instance;
		}
        //image解析度变化时，更新参数
        public void UpdateParams()
        {
            // The stored int setting is cast directly to the quality enum.
            EM_ImageQuality vQuality = (EM_ImageQuality)SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.ImageQuality);
            CSettingConfigDB settingConfigDB = DBMgr.GetInstance().V_SettingConfigDB;
            // Only the statics change here; the live caps follow at the next ThresholdChange.
            MAX_ROLE_NUM = settingConfigDB.F_GetControlVal(vQuality, EM_FPSControlType.AllEntityNum);
            MAX_PLAYER_NUM = settingConfigDB.F_GetControlVal(vQuality, EM_FPSControlType.OtherEntityPlayer);
            MAX_MONSTER_NUM = settingConfigDB.F_GetControlVal(vQuality, EM_FPSControlType.EntityMonster);
            MAX_EFFECT_NUM = settingConfigDB.F_GetControlVal(vQuality, EM_FPSControlType.OtherEffect);
            MAX_HITEFFECT_NUM = settingConfigDB.F_GetControlVal(vQuality, EM_FPSControlType.HitEffect);

            Debuger.Log("quality:" + vQuality + " MAX_ROLE_NUM:" + MAX_ROLE_NUM + " MAX_PLAYER_NUM:" + MAX_PLAYER_NUM + " MAX_MONSTER_NUM:" + MAX_MONSTER_NUM + " MAX_EFFECT_NUM:" + MAX_EFFECT_NUM + " MAX_HITEFFECT_NUM:" + MAX_HITEFFECT_NUM);
        }

        public void Start()
        {
            // Start and Stop are idempotent, so repeated calls never register or unregister
            // EnterFrame twice.
            if (IsRunning)
                return;
            EnterFrameManager.GetInstance().Register(EnterFrame);
            IsRunning = true;
        }

        public void Stop()
        {
            if (!IsRunning)
                return;
            EnterFrameManager.GetInstance().UnRegister(EnterFrame);
            IsRunning = false;
        }


        /// <summary>
        /// Real time at the previous sample; it starts at 0, so the first sample measures against
        /// the time since startup.
        /// </summary>
        float m_LastTime;
        void EnterFrame()
        {
            //check fps
            if (UnityEngine.Time.frameCount % FRAME_COUNT_INTER == 0)
            {
                // For example, 5 frames in 0.25 s gives 20 fps, while 5 frames in 0.1 s gives 50,
                // which is clamped to 30.
                float vFps = UnityEngine.Mathf.Min(30f,(FRAME_COUNT_INTER / (UnityEngine.Time.realtimeSinceStartup - m_LastTime)));
                // This is an exact float comparison, so almost every sample triggers a
                // recalculation.
                if (V_Fps != vFps)
                {//update fps
                    V_Fps = vFps;
                    FpsChange();
                }

                m_LastTime = UnityEngine.Time.realtimeSinceStartup;
            }

            if (UnityEngine.Time.frameCount % CHECK_ENTIY_CREATE_INTER == 0)
            {
                SyncNetLogic logic = BattleMgr.GetInstance().V_SyncNetLogic;
                logic.CheckEntityCanCreate();
            }
        }

        void FpsChange()
        {
            ThresholdChange();
        }
        public void ThresholdChange()
        {
            // The scale has a floor of 0.5: 12 fps gives 0.4, raised to 0.5, while 24 fps gives
            // 0.8, so a MAX_EFFECT_NUM of 40 becomes 32.
            float vFpsRecale = UnityEngine.Mathf.Max(0.5f, V_Fps / FpsManager.FULL_FRAME);
            MaxEffectNum = (int)(vFpsRecale * MAX_EFFECT_NUM);
            MaxHitEffectNum = (int)(vFpsRecale * MAX_HITEFFECT_NUM);
            User vUser = BattleMgr.GetInstance().V_UserModel;


            // Without a user model the effect caps are still updated, but the role, monster and
            // player caps keep their previous values.
            if(vUser == null)
            {
                return ;
            }
            MaxRoleNum = (int)(vFpsRecale * MAX_ROLE_NUM);
            // In peace mode monsters get priority and players receive what the current monster
            // models leave: with MaxRoleNum 40, MAX_PLAYER_NUM 30 and 25 monster models, players
            // get min(30, 15) = 15.
            if (vUser.V_PkState == (int)EM_NormalPkState.Peace)
            {
                MaxMonsterNum = UnityEngine.Mathf.Min(MAX_MONSTER_NUM, MaxRoleNum);
                MaxPlayerNum = UnityEngine.Mathf.Min(MAX_PLAYER_NUM, MaxRoleNum - UnityEngine.Mathf.Min(MaxRoleNum, GetMonsterModelLength()));
            }
            else
            {
                // Otherwise players get priority: with MaxRoleNum 40 and MAX_PLAYER_NUM 30,
                // players get 30 and monsters at most min(MAX_MONSTER_NUM, 10).
                MaxPlayerNum = UnityEngine.Mathf.Min(MAX_PLAYER_NUM, MaxRoleNum);
                MaxMonsterNum = UnityEngine.Mathf.Min(MAX_MONSTER_NUM, MaxRoleNum - MaxPlayerNum);
            }
        }

        void CountEntityShow()
        {
        }

        public bool IsPerformGood()
        {
            // Holds when fps is above 18, which is 0.6 of 30.
            return V_Fps / FpsManager.FULL_FRAME > 0.6f;
        }
    }
}
