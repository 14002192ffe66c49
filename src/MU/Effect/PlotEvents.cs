/*
 * Defines the plot events that show dialogue over a black screen, plus a component that loads
 * scene objects while a plot runs. PlotBlackHead, PlotBlackText and PlotBlackWord each hold a
 * serialized array of entries. On F_Play, each of them first resolves the localized name and text
 * of every entry, then copies the entries into parallel arrays and passes them to the matching
 * PlotFunction method. PlotCallback passes its raw parameter string to PlotFunction.F_Callback.
 * PlotDynamicLoad loads an asset asynchronously and parents it under its own object. F_HandOther
 * can then re-parent that object onto a point inside another PlotDynamicLoad's loaded object, but
 * only after the other one reports V_bLoad.
 */
using UnityEngine;

namespace MU.Effect
{
    #region PlotBlackHead
    /// <summary>
    /// 黑屏显示对话
    /// </summary>
    public class PlotBlackHead : IPlotEvent
    {
        /// <summary>
        /// 对白头数组
        /// </summary>
        [SerializeField]
        private PlotHead[] v_HeadList;

        public PlotBlackHead()
        {
        }

        /// <summary>
        /// 对白头数组
        /// </summary>
        public PlotHead[] HeadList
        {
            // Returns the serialized array itself, not a copy, so changes made through it alter
            // the event's entries.
            get { return v_HeadList; }
        }

        /// <summary>
        /// 事件类型
        /// </summary>
        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_BlackHead; }
        }

        /// <summary>
        /// 执行
        /// </summary>
        public override void F_Play()
        {
            base.F_Play();
            // A null list skips the display call entirely, while an empty list still calls
            // PlotFunction.F_BlackHead with zero-length arrays.
            if (v_HeadList != null)
            {
                // These arrays run in parallel, so index i in each of them describes v_HeadList[i]
                // and the display receives the entries aligned and in authoring order.
                bool[] bleft = new bool[v_HeadList.Length];
                float[] timelen = new float[v_HeadList.Length];
                string[] name = new string[v_HeadList.Length];
                string[] text = new string[v_HeadList.Length];
                string[] icon = new string[v_HeadList.Length];
                bool[] flip = new bool[v_HeadList.Length];
                string[] color = new string[v_HeadList.Length];
                string[] sound = new string[v_HeadList.Length];
                // Localization is applied in its own pass before the copy so the copy reads the
                // resolved name and text; F_SetText overwrites the entry's fields in place.
                for (int i = 0; i < v_HeadList.Length; i++)
                {
                    v_HeadList[i].F_SetText();
                }
                for (int i = 0; i < v_HeadList.Length; i++)
                {
                    bleft[i] = v_HeadList[i].m_bLeft;
                    timelen[i] = v_HeadList[i].m_TimeLen;
                    name[i] = v_HeadList[i].m_ChatName;
                    // F_CorrectWrap turns typed backslash-n sequences into real line breaks and
                    // drops empty lines before the text reaches the display.
                    text[i] = PlotFunction.F_CorrectWrap(v_HeadList[i].m_ChatText);
                    icon[i] = v_HeadList[i].m_ChatIcon;
                    flip[i] = v_HeadList[i].m_bFlip;
                    // The colour enum is converted to the string form that the display methods
                    // take.
                    color[i] = PlotRoot.GetPlotColor(v_HeadList[i].m_NameColor);

                    sound[i] = v_HeadList[i].m_ChatSound;
                }
                // v_DebugMode, m_CurTime and m_PlotRoot are inherited from IPlotEvent; the debug
                // flag decides whether PlotFunction drives the runtime UI or the editor.
                PlotFunction.F_BlackHead(v_DebugMode, m_CurTime, m_PlotRoot, bleft, timelen, name, text, icon, flip, color, sound);
            }
        }

        /// <summary>
        /// 自动纠正
        /// </summary>
        public override void F_AutoCorrection()
        {
            if (v_HeadList != null)
            {
                for (int i = 0; i < v_HeadList.Length; i++)
                {
                    string name = v_HeadList[i].m_ChatName;

                    name = name.Replace(" ", string.Empty);     // 去掉空格，防止主角识别不出来
                    // Only an exact lowercase "user" is capitalised, after spaces are removed; for
                    // example " us er " becomes "user" and then "User", while "USER" stays as it
                    // is.
                    if (name == "user")
                    {
                        name = "User";
                    }
                    v_HeadList[i].m_ChatName = name;
                }
            }
        }
    }
    #endregion

    #region PlotBlackText
    /// <summary>
    /// 电子词条数据
    /// </summary>
    [System.Serializable]
    public class PlotText
    {
        /// <summary>
        /// 时间长度
        /// </summary>
        public float m_TimeLen = 0.0f;

        /// <summary>
        /// 名称本地化表
        /// </summary>
        public string m_NameLocalization = string.Empty;

        /// <summary>
        /// 姓名
        /// </summary>
        public string m_ChatName = string.Empty;

        /// <summary>
        /// 文字本地化表
        /// </summary>
        public string m_TextLocalization = string.Empty;

        /// <summary>
        /// 词条内容
        /// </summary>
        public string m_ChatText = string.Empty;

        /// <summary>
        /// 名称颜色
        /// </summary>
        public PlotColorType m_NameColor = PlotColorType.Yellow;

        /// <summary>
        /// 音效
        /// </summary>
        public string m_ChatSound = string.Empty;

        /// <summary>
        /// 设置文本信息（当有本地化设置时，本地化对话；否则含有写死的信息）
        /// </summary>
        public void F_SetText()
        {
            // A non-empty localization key replaces the typed name; an empty key keeps the
            // hard-coded m_ChatName. Once replaced, the typed value is gone from this entry.
            if (!(string.IsNullOrEmpty(m_NameLocalization)))
            {
                m_ChatName = Localization.Get(m_NameLocalization);
            }

            // Same rule for the text: the key wins when set, otherwise m_ChatText stays as
            // authored.
            if (!(string.IsNullOrEmpty(m_TextLocalization)))
            {
                m_ChatText = Localization.Get(m_TextLocalization);
            }
        }
    }

    /// <summary>
    /// 黑屏电子文字
    /// </summary>
    public class PlotBlackText : IPlotEvent
    {
        /// <summary>
        /// 电子文字数组
        /// </summary>
        [SerializeField]
        private PlotText[] v_WordList;

        public PlotBlackText()
        {
        }

        /// <summary>
        /// 词条数组
        /// </summary>
        public PlotText[] WordList
        {
            // Returns the live serialized array, not a copy.
            get { return v_WordList; }
        }

        /// <summary>
        /// 事件类型
        /// </summary>
        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_BlackText; }
        }

        /// <summary>
        /// 执行
        /// </summary>
        public override void F_Play()
        {
            // Follows the same two passes as PlotBlackHead.F_Play, but with no side, icon or flip
            // data, because PlotText has no such fields.
            base.F_Play();
            // A null list shows nothing, while an empty list still reaches F_BlackText with
            // zero-length arrays.
            if (v_WordList != null)
            {
                float[] timelen = new float[v_WordList.Length];
                string[] name = new string[v_WordList.Length];
                string[] text = new string[v_WordList.Length];
                string[] color = new string[v_WordList.Length];
                string[] sound = new string[v_WordList.Length];
                // Localization must finish before the copy loop, or the arrays would carry the
                // hard-coded name and text.
                for (int i = 0; i < v_WordList.Length; i++)
                {
                    v_WordList[i].F_SetText();
                }
                for (int i = 0; i < v_WordList.Length; i++)
                {
                    timelen[i] = v_WordList[i].m_TimeLen;
                    name[i] = v_WordList[i].m_ChatName;
                    // Literal backslash-n sequences become line breaks and blank lines are
                    // dropped.
                    text[i] = PlotFunction.F_CorrectWrap(v_WordList[i].m_ChatText);
                    color[i] = PlotRoot.GetPlotColor(v_WordList[i].m_NameColor);

                    sound[i] = v_WordList[i].m_ChatSound;
                }
                // No icons are passed, and F_BlackText receives only timings, names, texts,
                // colours and sounds.
                PlotFunction.F_BlackText(v_DebugMode, m_CurTime, m_PlotRoot, timelen, name, text, color, sound);
            }
        }

        /// <summary>
        /// 自动纠正
        /// </summary>
        public override void F_AutoCorrection()
        {
            if (v_WordList != null)
            {
                for (int i = 0; i < v_WordList.Length; i++)
                {
                    string name = v_WordList[i].m_ChatName;

                    name = name.Replace(" ", string.Empty);     // 去掉空格，防止主角识别不出来
                    // After spaces are removed, only the exact lowercase "user" is rewritten to
                    // "User"; other casings are left unchanged.
                    if (name == "user")
                    {
                        name = "User";
                    }
                    v_WordList[i].m_ChatName = name;
                }
            }
        }
    }
    #endregion

    #region PlotBlackWord
    /// <summary>
    /// 词条数据
    /// </summary>
    [System.Serializable]
    public class PlotWord
    {
        /// <summary>
        /// 是否在屏幕左侧
        /// </summary>
        public bool m_bLeft = false;

        /// <summary>
        /// 时间长度
        /// </summary>
        public float m_TimeLen = 0.0f;

        /// <summary>
        /// 名称本地化表
        /// </summary>
        public string m_NameLocalization = string.Empty;

        /// <summary>
        /// 姓名
        /// </summary>
        public string m_ChatName = string.Empty;

        /// <summary>
        /// 文字本地化表
        /// </summary>
        public string m_TextLocalization = string.Empty;

        /// <summary>
        /// 词条内容
        /// </summary>
        public string m_ChatText = string.Empty;

        /// <summary>
        /// 名称颜色
        /// </summary>
        public PlotColorType m_NameColor = PlotColorType.Yellow;

        /// <summary>
        /// 音效
        /// </summary>
        public string m_ChatSound = string.Empty;

        /// <summary>
        /// 设置文本信息（当有本地化设置时，本地化对话；否则含有写死的信息）
        /// </summary>
        public void F_SetText()
        {
            // An empty name key leaves the typed m_ChatName in place; a set key overwrites it with
            // the localized value.
            if (!(string.IsNullOrEmpty(m_NameLocalization)))
            {
                m_ChatName = Localization.Get(m_NameLocalization);
            }

            // The text follows the same rule, so a localized entry loses its typed text after the
            // first call.
            if (!(string.IsNullOrEmpty(m_TextLocalization)))
            {
                m_ChatText = Localization.Get(m_TextLocalization);
            }
        }
    }

    /// <summary>
    /// 黑屏词条类
    /// </summary>
    public class PlotBlackWord : IPlotEvent
    {
        /// <summary>
        /// 电子文字数组
        /// </summary>
        [SerializeField]
        private PlotWord[] v_WordList;

        public PlotBlackWord() 
        {
        }

        /// <summary>
        /// 词条数组
        /// </summary>
        public PlotWord[] WordList
        {
            // Exposes the live serialized array rather than a copy.
            get { return v_WordList; }
        }

        /// <summary>
        /// 事件类型
        /// </summary>
        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_BlackWord; }
        }

        /// <summary>
        /// 执行
        /// </summary>
        public override void F_Play()
        {
            // Like PlotBlackHead.F_Play without icons or flip, but it keeps the left or right side
            // per entry for F_BlackWord.
            base.F_Play();
            if (v_WordList != null)
            {
                // Parallel arrays: index i in each one refers to v_WordList[i].
                bool[] bleft = new bool[v_WordList.Length];
                float[] timelen = new float[v_WordList.Length];
                string[] name = new string[v_WordList.Length];
                string[] text = new string[v_WordList.Length];
                string[] color = new string[v_WordList.Length];
                string[] sound = new string[v_WordList.Length];
                // This resolves localization in place before the values are read below.
                for (int i = 0; i < v_WordList.Length; i++)
                {
                    v_WordList[i].F_SetText();
                }
                for (int i = 0; i < v_WordList.Length; i++)
                {
                    bleft[i] = v_WordList[i].m_bLeft;
                    timelen[i] = v_WordList[i].m_TimeLen;
                    name[i] = v_WordList[i].m_ChatName;
                    text[i] = PlotFunction.F_CorrectWrap(v_WordList[i].m_ChatText);
                    color[i] = PlotRoot.GetPlotColor(v_WordList[i].m_NameColor);

                    sound[i] = v_WordList[i].m_ChatSound;
                }
                // PlotFunction.F_BlackWord does not pause the plot, unlike the chat display in
                // F_BlackBorder.
                PlotFunction.F_BlackWord(v_DebugMode, m_CurTime, m_PlotRoot, bleft, timelen, name, text, color, sound);
            }
        }

        /// <summary>
        /// 自动纠正
        /// </summary>
        public override void F_AutoCorrection()
        {
            if (v_WordList != null)
            {
                for (int i = 0; i < v_WordList.Length; i++)
                {
                    string name = v_WordList[i].m_ChatName;

                    name = name.Replace(" ", string.Empty);     // 去掉空格，防止主角识别不出来
                    // Space removal comes first, so "u ser" also ends up as "User".
                    if (name == "user")
                    {
                        name = "User";
                    }
                    v_WordList[i].m_ChatName = name;
                }
            }
        }
    }
    #endregion

    #region PlotCallback
    /// <summary>
    /// 呼叫类
    /// </summary>
    public class PlotCallback : IPlotEvent
    {
        /// <summary>
        /// 呼叫参数（类型：name：位置|name：位置|name：位置） 每组名字和位置用逗号分开
        /// </summary>
        [SerializeField]
        private string v_Parameters = string.Empty;

        /// <summary>
        /// 事件类型
        /// </summary>
        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_CallBack; }
        }

        /// <summary>
        /// 执行
        /// </summary>
        public override void F_Play()
        {
            base.F_Play();
            // The parameter string is passed unparsed, and no plot root is given to this call.
            PlotFunction.F_Callback(v_DebugMode, m_CurTime, v_Parameters);
        }
    }
    #endregion

    /// <summary>
    /// 动态加载类
    /// </summary>
    public class PlotDynamicLoad : BaseMonoBehaviour
    {
        /// <summary>
        /// Debug模式
        /// </summary>
        public bool v_DebugMode = true;

        /// <summary>
        /// 挂点位置
        /// </summary>
        public string v_HandPath = string.Empty;

        /// <summary>
        /// 子挂点是否设置为0
        /// </summary>
        public bool v_bChildPos = false;

        /// <summary>
        /// 相对位置信息
        /// </summary>
        public Vector3 v_LocPos = Vector3.zero;
        /// <summary>
        /// Local rotation as Euler angles in degrees; which object it is applied to depends on
        /// v_bChildPos and on which method applies it.
        /// </summary>
        public Vector3 v_LocRot = Vector3.zero;
        /// <summary>
        /// Local scale defaults to Vector3.zero, so wherever these values are applied without being
        /// set, the object is scaled to nothing.
        /// </summary>
        public Vector3 v_LocSize = Vector3.zero;

        /// <summary>
        /// 需要动态加载的物体
        /// </summary>
        public string v_LoadPath = string.Empty;

        /// <summary>
        /// 需要排挂点的物体
        /// </summary>
        public PlotDynamicLoad v_HandOther = null;

        /// <summary>
        /// Notified through F_DynamicLoadFinish when a load succeeds; F_HandOther does nothing
        /// while this is null.
        /// </summary>
        public PlotRoot m_PlotRoot = null;

        // 是否加载完成
        private bool m_bLoad = false;
        // 是否挂载完成
        private bool m_bHand = false;

        // 动态加载进来的物体
        private GameObject m_LoadObj = null;

        /// <summary>
        /// 是否加载完成
        /// </summary>
        public bool V_bLoad
        {
            // Becomes true once the load callback has run, whether or not it produced an object,
            // or at once in debug mode; other instances poll it in F_HandOther.
            get { return m_bLoad; }
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        public void F_LoadRes()
        {
            // In debug mode no asset is loaded and the component counts as loaded at once, so
            // m_LoadObj stays null and FindHandPoint returns null.
            if (v_DebugMode == false)
            {
                // With an empty load path nothing is requested and m_bLoad stays false, so any
                // PlotDynamicLoad that hangs onto this one keeps waiting.
                if (string.IsNullOrEmpty(v_LoadPath) == false)
                {
                    Core.Asset.AssetManager.GetInstance().F_GetAsset(v_LoadPath, delegate(Object Obj)
                    {
			            // The callback can arrive after this component was destroyed; Unity's
			            // overloaded equality then reports null, and the loaded object is
			            // destroyed instead of being attached.
			            if(this == null)
			            {
				            GameObject.Destroy(Obj);
					        return;
			            }


                        // If the load gives no object, no parenting or layer change happens and
                        // the root is not notified; only the flag below is set.
                        if (Obj != null)
                        {
                            m_LoadObj = (GameObject)Obj;
                            // Assigning transform.parent keeps the world pose, so the local values
                            // are overwritten right after.
                            m_LoadObj.transform.parent = this.transform;
                            // When v_bChildPos is set, the loaded child takes the configured local
                            // values; otherwise it sits exactly on this object with unit scale.
                            if (v_bChildPos)
                            {
                                m_LoadObj.transform.localPosition = this.v_LocPos;
                                m_LoadObj.transform.localEulerAngles = this.v_LocRot;
                                m_LoadObj.transform.localScale = this.v_LocSize;
                            }
                            else
                            {
                                m_LoadObj.transform.localPosition = Vector3.zero;
                                m_LoadObj.transform.localEulerAngles = Vector3.zero;
                                m_LoadObj.transform.localScale = Vector3.one;
                            }

                            // This moves the loaded object and all its descendants to the "Plot"
                            // layer.
                            PlotFunction.F_PlotChangeLayer(m_LoadObj, "Plot");

                            // The Animator is taken from the loaded root only and may be null;
                            // every PlotAni on this object receives the same reference.
                            Animator AniCom = m_LoadObj.GetComponent<Animator>();
                            PlotAni[] AniPlots = this.gameObject.GetComponents<PlotAni>();
                            foreach (PlotAni itrPlotAni in AniPlots)
                            {
                                itrPlotAni.F_SetAni(AniCom);
                            }
                            // The flag is set before notifying the root, so any V_bLoad check made
                            // during F_DynamicLoadFinish already sees true.
                            m_bLoad = true;
                            m_PlotRoot.F_DynamicLoadFinish();
                        }
                        // A failed load also counts as finished, so a dependent calling
                        // F_HandOther will proceed, find no hand point and log an error rather
                        // than wait forever.
                        m_bLoad = true;
                    }, true, true, false, false, true, false);
                }
            }
            else
            {
                m_bLoad = true;
            }
        }

        /// <summary>
        /// 加载另一个的挂点
        /// </summary>
        public void F_HandOther()
        {
            // Once attachment is done every call returns at once; until then each call retries, so
            // this can be called repeatedly while waiting for the other object.
            if (m_bHand == false)
            {
                if (m_PlotRoot != null)
                {
                    // Without another object to hang onto, attachment counts as done immediately.
                    if (v_HandOther == null)
                    {
                        m_bHand = true;
                    }
                    else if (v_HandOther.V_bLoad)
                    {
                        // Builds the full path of the other object. For example, other path
                        // "Root/A" and name "B" give "Root/A/B"; our path "Root/A/B/Bone/Hand" is
                        // longer, so strPath becomes "Root/A/B/" and strPointPath becomes
                        // "Bone/Hand".
                        string strPath = v_HandOther.v_HandPath + "/" + v_HandOther.gameObject.name;
                        string strPointPath = string.Empty;
                        // Only the lengths are compared, so v_HandPath is expected to start with
                        // the other object's full path. If it is not longer, strPointPath stays
                        // empty and we attach to the loaded root.
                        if (v_HandPath.Length > strPath.Length)
                        {
                            strPath += "/";
                            strPointPath = v_HandPath.Substring(strPath.Length);
                        }
                        // The point is looked up inside the other component's loaded object, not
                        // its own transform.
                        Transform HandPoint = v_HandOther.FindHandPoint(strPointPath);
                        if (HandPoint != null)
                        {
                            // Re-parenting keeps the world pose; the local transform block below
                            // then sets the local values.
                            this.gameObject.transform.parent = HandPoint.transform;
                        }
                        else
                        {
                            // A missing point is logged, but m_bHand is still set below, so the
                            // lookup is not retried.
                            Debuger.LogError("剧情动画的物体：" + this.gameObject.name + "路径为：" + strPointPath + "物体找不到!");
                        }
                        m_bHand = true;
                    }
                    // This block runs on every call while m_bHand is false and m_PlotRoot is set,
                    // including calls that are still waiting for the other object to load.
                    if (v_bChildPos)
                    {
                        this.gameObject.transform.localPosition = Vector3.zero;
                        this.gameObject.transform.localRotation = Quaternion.identity;
                        this.gameObject.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        this.gameObject.transform.localPosition = v_LocPos;
                        this.gameObject.transform.localEulerAngles = v_LocRot;
                        this.gameObject.transform.localScale = v_LocSize;
                    }
                }
            }
        }

        /// <summary>
        /// 寻找挂点
        /// </summary>
        /// <param name="strPath">挂点所在路径</param>
        /// <returns></returns>
        public Transform FindHandPoint(string strPath)
        {
            // An empty path means the loaded object's root; null is returned while nothing is
            // loaded, including always in debug mode.
            if (string.IsNullOrEmpty(strPath))
            {
                if (m_LoadObj != null)
                {
                    return m_LoadObj.transform;
                }
            }
            else
            {
                if (m_LoadObj != null)
                {
                    // Resolves a slash-separated path below the loaded root and returns null when
                    // no such child exists.
                    Transform HandPoint = m_LoadObj.transform.FindChild(strPath);
                    return HandPoint;
                }
            }
            return null;
        }


    }
}
