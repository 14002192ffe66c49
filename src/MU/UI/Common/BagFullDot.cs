/*
 * Drives a red-dot sprite that shows the tip state of one function, plus a label warning that the
 * bag is nearly full. Start binds the refresh to the function-open model under both the configured
 * function and the bag button, so a change to either re-runs it. The refresh then reads the tip
 * state and the bag's free space.
 */
using UnityEngine;
using MU.Scence;
using MU.Define;
using MU.Bag;
using MU.Scence.Battle;
namespace MU.UI.Common
{
    public class BagFullDot : Core.MVC.View
    {
        [SerializeField]
        EM_FunctionType m_funType;
        UISprite m_FunIconImg;

        [SerializeField]
        UILabel m_txt_Full;

        // Use this for initialization
        void Start()
        {
            m_FunIconImg = base.gameObject.GetComponent<UISprite>();

            if (m_FunIconImg == null)
            {
                Debuger.LogError(base.gameObject.name + "红点脚本对象上没有找到UISprite");
            }

            base.Init(FunctionOpenMgr.GetInstance().V_Model);
            base.BindModel(m_funType, OnRefreshFunctionBtn);
            base.BindModel(EM_FunctionType.Btn_Bag, OnRefreshFunctionBtn);
            OnRefreshFunctionBtn();

            if (m_FunIconImg != null)
            {
                m_FunIconImg.width = 32; m_FunIconImg.height = 32;
                base.gameObject.AddComponent<DotAnimation>();
            }

        }

        /// <summary>
        /// 推送过来的小红点数据
        /// </summary>
        /// <param name="args"></param>
        void OnRefreshFunctionBtn(params object[] args)
        {
            if (m_FunIconImg != null)
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(m_funType))
                {
                    m_FunIconImg.enabled = true;
                    m_FunIconImg.width = 32;
                }
                else
                {
                    m_FunIconImg.enabled = false;
                }
                //小于等于3背包快满了提示
                int packSpace = BagMgr.GetInstance().V_BagModel.F_GetPackSpace();

                // Three or fewer free slots shows the label and widens the sprite, so at 3 slots
                // it becomes 35 wide, while at 4 the label is hidden. The label is only updated
                // when the sprite was found in Start.
                if (packSpace <= 3)
                {
                    m_txt_Full.gameObject.SetActive(true); m_FunIconImg.width = 35;
                }
                else
                {
                    m_txt_Full.gameObject.SetActive(false);
                }

            }

        }

    }
}
