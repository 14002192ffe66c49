/*
 * Switches a UI between named states. UIState keeps a list of states; each holds common settings,
 * kept at matching indexes across all states, and private settings owned by one state. Applying a
 * state runs each setting's handler to push its stored value onto the target GameObject. A
 * handler's Init copies the target's current value into a setting, and Handle writes that value
 * back. The begin state is applied once at runtime, on the first Awake, CurStateIdx read or
 * F_SetState call, whichever comes first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.Base
{
    public class UIState : MonoBehaviour
    {
        [System.Serializable]
        public class State
        {
            public string name;
            public List<UISetting> commonSettings = new List<UISetting>();
            public List<UISetting> privateSettings = new List<UISetting>();

            public State(string name)
            {
                this.name = name;
            }
        }
        /// <summary>
        /// Common settings share slot indexes: index i in every state refers to the same target and
        /// type, which the add, remove and set-target methods keep in step.
        /// </summary>
        public UIButton V_btn;
        public int V_beginState;
        /// <summary>
        /// A new component starts with two states.
        /// </summary>
        public List<State> V_states = new List<State>() { new State("提起"), new State("按下") };

        bool m_cache;
        /// <summary>
        /// Stays -1 until a state is applied, including when V_beginState is out of range.
        /// </summary>
        int m_curStateIdx = -1;

        public int CurStateIdx
        {
            get
            {
                Cache();
                return m_curStateIdx;
            }
        }

        //此函数与V_states数量一定是一致的【重要】
        public string[] Names
        {
            get
            {
                string[] names = new string[V_states.Count];
                for (int i = 0; i < V_states.Count; i++)
                {
                    names[i] = V_states[i].name;
                }
                return names;
            }
        }

        void Awake()
        {
            Cache();
        }

        void Cache()
        {
            // Outside play mode this returns before setting m_cache, so in the editor the begin
            // state is never applied.
            if (!Application.isPlaying) return;
            if (m_cache) return;
            // The flag is set before F_SetState runs, because F_SetState calls Cache again and
            // must return at once.
            m_cache = true;
            if (V_beginState >= 0 && V_beginState < V_states.Count)
            {
                F_SetState(V_beginState, true);
            }
        }
        //添加
        public void F_AddState()
        {
            // The name number starts at Count + 1 and counts up until it is unused: with two
            // states it tries 3, then 4 if that name is taken, and so on.
            int idx = V_states.Count + 1;
            string name = string.Format("状态{0}", idx++);
            while (V_states.FindIndex(s => s.name == name) != -1)
            {
                name = string.Format("状态{0}", idx++);
            }
            // Common settings are copied from the first state so the new state keeps the same
            // slots as the others.
            var first = V_states.Count == 0 ? null : V_states[0];
            var state = new State(name);
            V_states.Add(state);
            if (first != null)
            {
                foreach (var setting in first.commonSettings)
                {
                    var copy = new UISetting();
                    copy.type = setting.type;
                    copy.go = setting.go;
                    // Init reads the target's current value, so the copy starts from how the
                    // object looks now, not from the first state's stored value.
                    copy.GetHandle().Init(copy);
                    state.commonSettings.Add(copy);
                }
            }
            NGUITools.SetDirty(gameObject);
        }
        public void F_RemoveState(int idx)
        {
            // The index must be valid; List.RemoveAt throws otherwise.
            V_states.RemoveAt(idx);
            NGUITools.SetDirty(gameObject);
        }
        public void F_AddCommonSetting(enUISetting type)
        {
            foreach (var state in V_states)
            {
                // The new setting has no target yet, so no value is captured; F_SetCommonGo does
                // that later.
                var setting = new UISetting();
                setting.type = type;
                state.commonSettings.Add(setting);
            }
            NGUITools.SetDirty(gameObject);
        }
        public void F_RemoveCommonSetting(int idx)
        {
            foreach (var state in V_states)
            {
                state.commonSettings.RemoveAt(idx);
            }
            NGUITools.SetDirty(gameObject);
        }
        public void F_SetCommonGo(int idx, GameObject go)
        {
            foreach (var state in V_states)
            {
                // Every state captures the same current value, so all states hold identical values
                // until they are edited one by one.
                var setting = state.commonSettings[idx];
                setting.go = go;
                setting.GetHandle().Init(setting);
            }
            NGUITools.SetDirty(gameObject);
        }
        public void F_AddPrivateSetting(State state, enUISetting type)
        {
            // Settings are added only to states that belong to this component.
            if (V_states.IndexOf(state) == -1) return;
            var setting = new UISetting();
            setting.type = type;
            state.privateSettings.Add(setting);
            NGUITools.SetDirty(gameObject);
        }
        public void F_RemovePrivateSetting(State state, UISetting setting)
        {
            if (V_states.IndexOf(state) == -1 || state.privateSettings.IndexOf(setting) == -1) return;
            state.privateSettings.Remove(setting);
            NGUITools.SetDirty(gameObject);
        }
        public void F_SetState(int state, bool force = false)
        {
            Cache();
            // Reapplying the current state is skipped unless force is set; Cache uses force to
            // apply the begin state.
            if (state == m_curStateIdx && !force) return;
            if (state < 0 || state >= V_states.Count) return;
            m_curStateIdx = state;
            var curState = V_states[state];
            foreach (var setting in curState.commonSettings)
            {
                setting.GetHandle().Handle(setting);
            }
            // Private settings run after common ones, so a private setting on the same target and
            // property decides the final value.
            foreach (var setting in curState.privateSettings)
            {
                setting.GetHandle().Handle(setting);
            }

            NGUITools.SetDirty(gameObject);
        }
    }

    [System.Serializable]
    public class UISetting
    {
        /// <summary>
        /// Only the value field that matches type is used: bVal for visibility, fVal for alpha,
        /// v3Val for scale, position and rotation, clrVal for color.
        /// </summary>
        public enUISetting type;
        public GameObject go;
        public bool bVal;
        public float fVal;
        public Vector3 v3Val;
        public Color clrVal;
        /// <summary>
        /// These names follow the same order as g_handles.
        /// </summary>
        public static string[] V_Type_Names = { "可见", "透明", "缩放", "位置", "旋转", "颜色" };

        /// <summary>
        /// One shared, stateless handler per type, indexed by the enum's int value, so this order
        /// must match enUISetting.
        /// </summary>
        static UISettingHandle[] g_handles = {
                new UISettingHandleGameObject(),
                new UISettingHandleAlpha(),
                new UISettingHandleScale(),
                new UISettingHandlePos(),
                new UISettingHandleRotate(),
                new UISettingHandleColor(),
        };
        //设置处理器
        public UISettingHandle GetHandle()
        {
            var handle = g_handles[(int)type];
            if (handle == null)
            {
                handle = new UISettingHandle();
                g_handles[(int)type] = handle;
                Debug.LogErrorFormat("未实现的类型：{0}", type);
            }
            return handle;
        }
        public T Get<T>() where T : Component
        {
            // Returns null when there is no target or the target lacks the component.
            return go != null ? go.GetComponent<T>() : null;
        }
    }
    /// <summary>
    /// Base handler does nothing; the subclasses override OnInit to capture a value and OnHandle to
    /// apply it.
    /// </summary>
    public class UISettingHandle
    {
        //用于状态切换的初始化
        public void Init(UISetting setting)
        {
            OnInit(setting);
        }
        //实际处理过程处理
        public void Handle(UISetting setting)
        {
            OnHandle(setting);
        }

        protected virtual void OnInit(UISetting setting)
        {
        }
        protected virtual void OnHandle(UISetting setting)
        {
        }
    }
    //透明度
    public class UISettingHandleAlpha : UISettingHandle
    {
        protected override void OnInit(UISetting setting)
        {
            var target = setting.Get<UIRect>();
            if (target == null) return;
            setting.fVal = target.alpha;
        }
        protected override void OnHandle(UISetting setting)
        {
            var target = setting.Get<UIRect>();
            if (target == null) return;
            target.alpha = setting.fVal;
        }
    }
    //颜色
    public class UISettingHandleColor : UISettingHandle
    {
        protected override void OnInit(UISetting setting)
        {
            var target = setting.Get<UIWidget>();
            if (target == null) return;
            setting.clrVal = target.color;
        }
        protected override void OnHandle(UISetting setting)
        {
            var target = setting.Get<UIWidget>();
            if (target == null) return;
            target.color = setting.clrVal;
        }
    }
    //可见
    public class UISettingHandleGameObject : UISettingHandle
    {
        protected override void OnInit(UISetting setting)
        {
            if (setting.go == null) return;
            // Uses activeSelf, the object's own flag, not whether its parents are active.
            setting.bVal = setting.go.activeSelf;
        }
        protected override void OnHandle(UISetting setting)
        {
            if (setting.go == null) return;
            setting.go.SetActive(setting.bVal);
        }
    }
    //位置
    public class UISettingHandlePos : UISettingHandle
    {
        protected override void OnInit(UISetting setting)
        {
            if (setting.go == null) return;
            setting.v3Val = setting.go.transform.localPosition;
        }
        protected override void OnHandle(UISetting setting)
        {
            if (setting.go == null) return;
            setting.go.transform.localPosition = setting.v3Val;
        }
    }
    //旋转
    public class UISettingHandleRotate : UISettingHandle
    {
        protected override void OnInit(UISetting setting)
        {
            if (setting.go == null) return;
            // eulerAngles is world-space rotation, while position and scale use local values.
            setting.v3Val = setting.go.transform.eulerAngles;
        }
        protected override void OnHandle(UISetting setting)
        {
            if (setting.go == null) return;
            setting.go.transform.eulerAngles = setting.v3Val;
        }
    }
    //缩放
    public class UISettingHandleScale : UISettingHandle
    {
        protected override void OnInit(UISetting setting)
        {
            if (setting.go == null) return;
            setting.v3Val = setting.go.transform.localScale;
        }
        protected override void OnHandle(UISetting setting)
        {
            if (setting.go == null) return;
            setting.go.transform.localScale = setting.v3Val;
        }
    }

}
