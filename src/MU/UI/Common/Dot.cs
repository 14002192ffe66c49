using UnityEngine;
using MU.Scence;
using MU.Define;
using MU.Scence.Battle;
namespace MU.UI.Common
{
    /// <summary>
    /// Red dot whose visibility follows the tip state of one feature.
    /// </summary>
    public class Dot : Core.MVC.View
    {
        [SerializeField]
        [EnumFilter]
        EM_FunctionType m_funType;

        UISprite m_Img;

        // Use this for initialization
        void Start()
        {
            m_Img = base.gameObject.GetComponent<UISprite>();

            base.Init(FunctionOpenMgr.GetInstance().V_Model);
            // Binds the type set at Start; Change later binds the new type in its place.
            base.BindModel(m_funType, Refresh);

            // Sets the first visible state without waiting for a model push.
            Refresh();

            if (m_Img != null)
            {
                m_Img.width = 32; m_Img.height = 32;
                base.gameObject.AddComponent<DotAnimation>();
            }


        }

        void Refresh(params object[] args)
        {
            if (m_Img != null)
            {
                // With no UISprite on the object, refreshes do nothing.
                m_Img.enabled = FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(m_funType);

            }
        }


        /// <summary>
        /// 只适用于 RedConfig 中的功能配置
        /// </summary>
        /// <param name="funType"></param>
        public void Change(EM_FunctionType funType)
        {
            base.UnBindModel(m_funType, Refresh);
            base.BindModel(funType, Refresh);
            m_funType = funType;
            Refresh();
        }
    }
}
