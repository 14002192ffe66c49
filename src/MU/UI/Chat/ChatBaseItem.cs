/*
 * Base row for chat lists: it measures and wraps a label's text, turns emoticon codes into
 * animated sprites and places them over the text. F_InitChat drives the work. F_AddFace replaces
 * each code with a fixed placeholder and spawns one sprite per code, F_CalculatePrintLen picks the
 * label width, and F_SetFacePos puts each sprite where its placeholder prints. Derived rows
 * override F_InitItem and F_PlayVoice.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Scence.Battle.Model;
using MU.UI.Base;

namespace MU.UI.Chat
{
    public class ChatBaseItem : BaseMonoBehaviour
    {
        [SerializeField]
        protected UILabel m_label;
        [SerializeField]
        protected GameObject m_Face;
        [SerializeField]
        protected UIDragScrollView m_DragScrollView;

        /// <summary>
        /// Extra vertical space that F_GetItemHeight adds to the label height; callers set it
        /// before measuring.
        /// </summary>
        protected int m_SpaceHeight;

        /// <summary>
        /// Row side set by callers: 0 keeps the face root at the label's left edge, and any other
        /// value shifts it left by the label width.
        /// </summary>
        protected int m_iPosType = 0;

        protected ChatInfo m_chatInfo;
        [SerializeField]
        protected GameObject m_FaceRoot;
        protected EM_ChatItemType m_ItemType;
        /// <summary>
        /// Cached printed widths of one square and of the whole placeholder, measured on first use.
        /// </summary>
        protected float m_fSpaceLen = 0;
        protected float m_fFaceSpaceLen = 0;
        [SerializeField]
        protected float m_fHeightOffset = 5;
        [SerializeField]
        protected int m_MaxLabelLen = 350;
        protected int m_MinLabelLen = 30;
        /// <summary>
        /// Label width chosen by F_CalculatePrintLen, clamped between the min and max lengths.
        /// </summary>
        protected int m_LabelLen = 30;
        /// <summary>
        /// Written into the text in place of each five-character emoticon code, keeping the text
        /// length unchanged and leaving room for the sprite.
        /// </summary>
        protected string m_FaceSpace = " ▪▪▪ ";
        protected List<GameObject> m_FaceList = new List<GameObject>();

        protected string m_ShowText = string.Empty;
        protected string m_PrintText = string.Empty;

        protected bool m_bVisible = true;
        protected Dictionary<int, string> m_SpaceAddList = new Dictionary<int, string>();

        public EM_ChatItemType V_ItemType
        {
            set
            {
                m_ItemType = value;
            }
            get
            {
                return m_ItemType;
            }
        }

        public ChatInfo V_ChatInfo
        {
            get
            {
                return m_chatInfo;
            }
        }

        public bool V_bVisible
        {
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
            get
            {
                return m_bVisible;
            }
        }

        public int V_PosType
        {
            set
            {
                m_iPosType = value;
            }
            get
            {
                return m_iPosType;
            }
        }

        public int V_SpaceHeight
        {
            set
            {
                m_SpaceHeight = value;
            }
            get
            {
                return m_SpaceHeight;
            }
        }
 
        public int V_MinLabelLen
        {
            set
            {
                m_MinLabelLen = value;
            }
            get
            {
                return m_MinLabelLen;
            }
        }

        public int V_MaxLabelLen
        {
            set
            {
                m_MaxLabelLen = value;
            }
            get
            {
                return m_MaxLabelLen;
            }
        }

        public int V_LabelLen
        {
            set
            {
                m_LabelLen = value;
            }
            get
            {
                return m_LabelLen;
            }
        }

        /// <summary>
        /// Measures one square in the label's font with a huge width limit so it cannot wrap,
        /// falling back to 7 if the result is not positive. A positive value is cached and never
        /// measured again.
        /// </summary>
        public float V_fSpaceLen
        {
            get
            {
                if (m_fSpaceLen <= 0)
                {
                    Vector2 size = NGUIText.CalculatePrintedSize(m_label, "▪", 10000000, 0, 0, false);
                    m_fSpaceLen = size.x;
                    if (m_fSpaceLen <= 0)
                    {
                        m_fSpaceLen = 7;
                    }
                }
                return m_fSpaceLen;
            }
        }

        /// <summary>
        /// Same lazy measurement for the whole placeholder, falling back to 1.
        /// </summary>
        public float V_fFaceSpaceLen
        {
            get
            {
                if (m_fFaceSpaceLen <= 0)
                {
                    Vector2 size = NGUIText.CalculatePrintedSize(m_label, m_FaceSpace, 10000000, 0, 0, false);
                    m_fFaceSpaceLen = size.x;
                    if (m_fFaceSpaceLen <= 0)
                    {
                        m_fFaceSpaceLen = 1;
                    }
                }
                return m_fFaceSpaceLen;
            }
        }

        public virtual void F_Init()
        {
            m_label.isKeepCharCount = true;
        }

        public virtual void F_InitItem(System.Object obj)
        {
        }

        public virtual void F_PlayVoice()
        {
        }

        /// <summary>
        /// Height used for stacking rows.
        /// </summary>
        public virtual int F_GetItemHeight()
        {
            return m_SpaceHeight + m_label.height;
        }

        /// <summary>
        /// Returns enough squares to span iLen: the floor of iLen over one square's width, plus
        /// one. With iLen 20 and a width of 7, floor(2.86) + 1 gives three squares.
        /// </summary>
        public string F_GetSpace(int iLen)
        {
            int iSpaceNum = Mathf.FloorToInt(iLen / V_fSpaceLen) + 1;
            string strX = string.Empty;
            for (int i = 0; i < iSpaceNum; i++)
            {
                strX += "▪";
            }
            return strX;
        }

        public void F_SetScrollView(UIScrollView sView)
        {
            if(m_DragScrollView != null)
            {
                m_DragScrollView.scrollView = sView;
            }
        }

        /// <summary>
        /// Faces are extracted before measuring, so the width counts placeholders rather than
        /// codes. The face root is placed before the sprites that are positioned inside it. With
        /// bSetWidth false, the label keeps its current width.
        /// </summary>
        public void F_InitChat(string strText, int iMinLen, int iMaxLen, bool bFace, bool bSetWidth = true)
        {
            m_MinLabelLen = iMinLen;
            m_MaxLabelLen = iMaxLen;
            m_ShowText = strText;
            if (bFace)
            {
                F_AddFace();
            }
            else
            {
                m_PrintText = m_ShowText;
            }
            F_CalculatePrintLen();
            if (bFace)
            {
                if (V_PosType == 0)
                {
                    if (m_FaceRoot != null)
                    {
                        m_FaceRoot.transform.localPosition = new Vector3(0, 0, 0);
                    }
                }
                else
                {
                    if (m_FaceRoot != null)
                    {
                        m_FaceRoot.transform.localPosition = new Vector3(-m_LabelLen, 0, 0);
                    }
                }
                F_SetFacePos();
            }
            if (bSetWidth)
            {
                m_label.width = m_LabelLen;
            }
            m_label.text = m_PrintText;
            m_label.ProcessText();
        }

        /// <summary>
        /// Scans for '#f' followed by three characters that parse as an integer, when all five fit
        /// in the text. Each code becomes the same-length placeholder, so indexes stay valid. For
        /// 'hi#f012' the text becomes 'hi ▪▪▪ ' and a sprite named '0_12' uses frames prefixed
        /// 'face12_'. Without a face prefab, the placeholder is still inserted but no sprite is
        /// made.
        /// </summary>
        private void F_AddFace()
        {
            //先删除之前表情
            for (int i = 0; i < m_FaceList.Count; i++)
            {
                Destroy(m_FaceList[i]);
            }
            m_FaceList.Clear();
            m_PrintText = m_ShowText;

            //处理表情
            if (m_PrintText.IndexOf("#f") >= 0)
            {
                int iMaxIndex = m_PrintText.Length;
                int iLastValidIndex = -1;
                int iAddIndex = 0;//加表情序列
                for (int i = 0; i < iMaxIndex; i++)
                {
                    if (m_PrintText[i] == '#' && i + 4 < iMaxIndex && m_PrintText[i + 1] == 'f')
                    {
                        string strFaceId = m_PrintText.Substring(i + 2, 3);
                        int iFaceId = 0;
                        if (int.TryParse(strFaceId, out iFaceId))
                        {
                            //删除标示符
                            m_PrintText = m_PrintText.Remove(i, 5);
                            m_PrintText = m_PrintText.Insert(i, m_FaceSpace);
                            iMaxIndex = m_PrintText.Length;
                            
                            if (m_Face != null)
                            {
                                GameObject kFace = GameObject.Instantiate(m_Face);
                                kFace.SetActive(true);
                                kFace.name = "" + iAddIndex + "_" + iFaceId;
                                kFace.transform.parent = m_FaceRoot.transform;
                                // z briefly holds the face id; F_SetFacePos later overwrites the
                                // whole position.
                                kFace.transform.localPosition = new Vector3(0, 0, iFaceId);
                                kFace.transform.localRotation = Quaternion.identity;
                                kFace.transform.localScale = Vector3.one;
                                UISpriteAnimation pAnim = kFace.GetComponent<UISpriteAnimation>();
                                pAnim.namePrefix = "face" + iFaceId + "_";
                                m_FaceList.Add(kFace);
                                iAddIndex++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Measures the text within the max width and clamps the result; a measured width of 12
        /// with a minimum of 30 becomes 30.
        /// </summary>
        public void F_CalculatePrintLen()
        {
            Vector3 size = NGUIText.CalculatePrintedSize(m_label, m_PrintText, m_MaxLabelLen, 10, m_fHeightOffset, true);
            m_LabelLen = (int)size.x;
            if (m_LabelLen > m_MaxLabelLen)
            {
                m_LabelLen = m_MaxLabelLen;
            }
            else if (m_LabelLen < m_MinLabelLen)
            {
                m_LabelLen = m_MinLabelLen;
            }
        }

        /// <summary>
        /// For each placeholder in order, measures the text up to and including it and places the
        /// next sprite there. x is the size's z less one placeholder width, and y is the negated
        /// height plus 8. Placeholders beyond the sprite count are skipped.
        /// </summary>
        public void F_SetFacePos()
        {
            int iLastValidIndex = -1;
            int iAddIndex = 0;
            int iMaxIndex = m_PrintText.Length;
            Vector3 facePos = Vector3.zero;
            int iParseIndex = m_PrintText.IndexOf(m_FaceSpace);
            while (iParseIndex >= 0)
            {
                string strGetParse = m_PrintText.Substring(0, iParseIndex + m_FaceSpace.Length);
                Vector3 sizeGet = NGUIText.CalculatePrintedSize(m_label, strGetParse, m_MaxLabelLen, 10, m_fHeightOffset, true);
                if (iAddIndex < m_FaceList.Count)
                {
                    m_FaceList[iAddIndex].transform.localPosition = new Vector3(sizeGet.z - V_fFaceSpaceLen, -sizeGet.y + 8, 0);
                    iAddIndex++;
                }
                // Ends the loop when the placeholder closes the text; otherwise the search resumes
                // after it.
                if (iParseIndex + m_FaceSpace.Length < m_PrintText.Length)
                {
                    iParseIndex = m_PrintText.IndexOf(m_FaceSpace, iParseIndex + m_FaceSpace.Length);
                }
                else
                {
                    iParseIndex = -1;
                }
            }
        }


    }
}
