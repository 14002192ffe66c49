using UnityEngine;
using MU.UI.RichText;

namespace MU.Scence.Battle
{
    /// <summary>
    /// Boss广播击杀
    /// </summary>
    public class CBossKillInfo
    {
        /// <summary>
        /// Boss击杀时间
        /// </summary>
        public int V_KillTime;

        /// <summary>
        /// Boss击杀者名称
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// Boss击杀者名称
        /// </summary>
        public string V_KillerName
        {
            set
            {
                // A name containing '.' keeps only the part after the first dot. A trailing dot
                // gives an empty name, and null throws.
                if (value.Contains("."))
                {
                    string[] strs = value.Split('.');
                    m_Name = strs[1];
                }
                else
                {
                    m_Name = value;
                }
            }

            get
            {
                return m_Name;
            }
        }
    }

    /// <summary>
    /// Boss广播掉落
    /// </summary>
    public class CBossDropInfo
    {
        /// <summary>
        /// 是否是顶栏
        /// </summary>
        public bool V_IsTop;

        /// <summary>
        /// 弹幕输出
        /// </summary>
        public string V_Log = string.Empty;

        /// <summary>
        /// RichText点击回调
        /// </summary>
        public RichTextClickInfo V_Info = new RichTextClickInfo();
    }
}
