/*
 * Routes each plot action either to the runtime or to the plot editor, chosen by the bDebug flag
 * the caller passes. With bDebug false, the methods drive PlotManager's PlotMainUI and
 * SoundManager, and with bDebug true they forward to the static v_Editor if one is set. fTime is
 * accepted by every method but not read here. The chat-style displays also pause the PlotRoot at
 * runtime. Two helpers sit alongside: one fixes line breaks in text and one moves an object
 * hierarchy to a named layer.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using MU.Scence.Plot;

namespace MU.Effect
{
    public class PlotFunction
    {
        /// <summary>
        /// A static shared by all callers; while it is null, every debug-mode call here does
        /// nothing and returns its default.
        /// </summary>
        public static PlotEditor v_Editor = null;

        /// <summary>
        /// Only the editor supplies a camera; at runtime this always returns null.
        /// </summary>
        public static GameObject F_GetCameraObj(bool bDebug)
        {
            if (bDebug)
            {
                if (v_Editor != null)
                {
                    return v_Editor.F_GetCameraObj();
                }
            }

            return null;
        }

        /// <summary>
        /// At runtime this returns SoundManager's play id, which F_StopSound takes back; in debug
        /// mode it always returns 0.
        /// </summary>
        public static int F_PlaySound(bool bDebug, float fTime, int SoundId)
        {
            if (!bDebug)
            {       
                return Core.Sound.SoundManager.GetInstance().F_PlayUISound(SoundId);
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_PlaySound(SoundId);
                }
            }

            return 0;
        }

        /// <summary>
        /// SoundPlayId should be the value F_PlaySound returned at runtime.
        /// </summary>
        public static void F_StopSound(bool bDebug, float fTime, int SoundPlayId)
        {
            if (!bDebug)
            {
                Core.Sound.SoundManager.GetInstance().F_StopUISound(SoundPlayId);
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_StopSound(SoundPlayId);
                }
            }
        }

        /// <summary>
        /// 剧情Chat
        /// </summary>
        public static void F_BlackBorder(bool bDebug, float fTime, PlotRoot pt, bool[] LeftList, string[] NameList, string[] ChatList, string[] IconList,
                                    bool[] FlipList, string[] ColorList,
                                    string[] SoundList)
        {
            // At runtime the plot root is paused after the chat is shown, even when no UI exists;
            // in debug mode the editor gets the root and handles pausing itself.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowPlotChat(LeftList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
                }

                if (pt != null)
                {
                    pt.F_Pause(true);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_BlackBorder(pt, LeftList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
                }
            }
        }

        /// <summary>
        /// 旁白
        /// </summary>
        public static void F_BlackWord(bool bDebug, float fTime, PlotRoot pt, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                                    string[] SoundList)
        {
            // Unlike F_BlackBorder, this does not pause the plot at runtime; timing comes from
            // TimeList.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowPlotWord(LeftList, TimeList, NameList, ChatList,  ColorList, SoundList);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_BlackWord(pt, LeftList, TimeList, NameList,  ChatList, ColorList, SoundList);
                }
            }
        }

        /// <summary>
        /// 剧情Movie
        /// </summary>
        public static void F_BlackMovie(bool bDebug, float fTime, PlotRoot pt, float[] TimeList, string[] ChatList, string[] IconList, string[] ColorList,
                                    string[] SoundList)
        {
            // Shows movie-style lines with per-line times and icons; there are no names and no
            // pause.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowPlotMovie(TimeList, ChatList, IconList, ColorList,  SoundList);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_BlackMovie(pt, TimeList, ChatList, IconList, ColorList, SoundList);
                }
            }
        }

        /// <summary>
        /// 剧情Head
        /// </summary>
        public static void F_BlackHead(bool bDebug, float fTime, PlotRoot pt,bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] IconList,
                                    bool[] FlipList, string[] ColorList,
                                    string[] SoundList)
        {
            // Passes the head entries straight through with their timings and does not pause.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowPlotHead(LeftList, TimeList, NameList, ChatList, IconList, FlipList, ColorList,
                        SoundList);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_BlackHead(pt, LeftList, TimeList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
                }
            }
        }

        /// <summary>
        /// 剧情文字说明
        /// </summary>
        public static void F_BlackText(bool bDebug, float fTime, PlotRoot pt, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                                    string[] SoundList)
        {
            // Text display has no side, icon or flip data; it only forwards timings, names, texts,
            // colours and sounds.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowPlotText(TimeList, NameList, ChatList, ColorList, SoundList);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_BlackText(pt, TimeList, NameList, ChatList, ColorList, SoundList);
                }
            }
        }

        /// <summary>
        /// 黑幕
        /// </summary>
        public static void F_Black(bool bDebug, float fTime, bool bBlack)
        {
            // Turns the black curtain on or off with bBlack.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowBlack(bBlack);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_ShowBlack(bBlack);
                }
            }
        }

        /// <summary>
        /// Npc聊天
        /// </summary>
        public static void F_NpcChat(bool bDebug, float fTime, PlotRoot pt, NpcChatType ChatType, NpcChatInfo ChatInfo)
        {
            // At runtime ChatInfo must be non-null, because its NPC parent is activated before the
            // UI is checked, so the NPC appears even without a UI.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;

                ChatInfo.v_NpcParent.SetActive(true);

                if (v_PlotUI != null)
                {
                    // A Border chat pauses the root, but only when a UI exists; any other chat
                    // type falls through to the word display with timings.
                    if (ChatType == NpcChatType.Border)
                    {
                        v_PlotUI.F_ShowPlotChat(
                             ChatInfo.v_LeftList,
                             ChatInfo.v_NameList,
                             ChatInfo.v_ChatList,
                             ChatInfo.v_IconList, 
                             ChatInfo.v_FlipList,
                             ChatInfo.v_NameColorList,
                             ChatInfo.v_SoundList
                            );

                        if (pt != null)
                        {
                            pt.F_Pause(true);
                        }
                    }
                    else
                    {
                        v_PlotUI.F_ShowPlotWord(
                            ChatInfo.v_LeftList,
                            ChatInfo.v_TimeList,
                            ChatInfo.v_NameList,
                            ChatInfo.v_ChatList,
                            ChatInfo.v_NameColorList,
                            ChatInfo.v_SoundList
                            );
                    }
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_NpcChat(pt, ChatType, ChatInfo);
                }
            }
        }

        /// <summary>
        /// 剧情名字
        /// </summary>
        public static void F_BlackName(bool bDebug, float fTime, string IconName, bool bShow, float fDelayHide)
        {
            // fDelayHide reaches only the runtime UI; the editor receives the icon name and show
            // flag only.
            if (!bDebug)
            {
                PlotMainUI v_PlotUI = PlotManager.GetInstance().V_PlotUI;
                if (v_PlotUI != null)
                {
                    v_PlotUI.F_ShowBlackName(IconName, bShow, fDelayHide);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_BlackName(IconName, bShow);
                }
            }
        }

        public static void F_Callback(bool bDebug, float fTime, string Parameters)
        {
        }

        /// <summary>
        /// 暂停剧情
        /// </summary>
        public static void F_PausePlot(bool bDebug, float fTime, PlotRoot pt, bool bPause)
        {
            // pt.F_Pause(bPause) pauses or resumes the plot at runtime; a null root is ignored.
            if (!bDebug)
            {
                if (pt != null)
                {
                    pt.F_Pause(bPause);
                }
            }
            else
            {
                if (v_Editor != null)
                {
                    v_Editor.F_PausePlot(pt, bPause);
                }
            }
        }

        /// <summary>
        /// For example, "A\\n\\nB" typed as text becomes "A\n\nB", splits into "A", "" and "B", and
        /// is joined back as "A\nB". "A\n" keeps its trailing break, and "" returns "".
        /// </summary>
        public static string F_CorrectWrap(string str)
        {
            Regex reg = new Regex("\n");

            // This converts the two-character sequence backslash-n, as typed into serialized data,
            // into a real newline before splitting.
            str = str.Replace("\\n", "\n");

            string[] ss = reg.Split(str);
            if ((ss != null) && (ss.Length > 0))
            {
                string sResult = string.Empty;
                for (int i = 0; i < ss.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ss[i]))
                    {
                        sResult += ss[i];

                        // A break follows each non-empty piece except the last, and empty pieces
                        // add nothing, so runs of blank lines collapse into single breaks.
                        if (i < ss.Length - 1)
                        {
                            sResult += "\n";
                        }
                    }
                }

                return sResult;
            }

            return string.Empty;
        }

        /// <summary>
        /// 修改剧情layer
        /// </summary>
        public static void F_PlotChangeLayer(GameObject Obj, string LayerName)
        {
            // The layer name is resolved once and the index is reused for the whole hierarchy.
            int iLayer = LayerMask.NameToLayer(LayerName);
            ChangeLayer(Obj, iLayer);
        }

        private static void ChangeLayer(GameObject Obj, int iLayer)
        {
            // The layer is written only when it differs from the target.
            if (Obj.layer != iLayer)
            {
                Obj.layer = iLayer;
            }

            // Recurses depth-first, so every descendant at any depth gets the same layer.
            foreach (Transform Child in Obj.transform)
            {
                ChangeLayer(Child.gameObject, iLayer);
            }
        }
    }
}
