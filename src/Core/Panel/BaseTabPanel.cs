/*
 * Tab panel view that stores the tab value it is given and, by default, only marks itself loaded
 * when asked to load assets, which leaves subclasses to override both.
 */
namespace Core.Panel
{
    public class BaseTabPanel : Core.MVC.View
    {
        public int V_PanelDepth;//panel 深度
        protected int m_TabValue;

        public virtual void F_SetTabValue(int pValue)
        {
            m_TabValue = pValue;
        }


        /// <summary>
        /// 延迟加载
        /// </summary>
        public virtual void F_StartLoadAsset()
        {
            V_Isloaded = true;
        }

    }
}
