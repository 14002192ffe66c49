/*
 * Abstract base for floating panels. Subclasses supply their init data and their float group, and
 * on destroy the panel asks UIManager to close the floating panel of that group before the base
 * View cleanup runs.
 */
using MU.Define;
using UnityEngine;

namespace Core.Panel
{
    public abstract class BaseFloatingPanel : Core.MVC.View
    {
        //用于子类对象初始化时候的信息
        public abstract void F_InitFloatingInfo(object[] par);

        /// <summary>
        /// 漂浮类型,与提示界面不同,提示界面有统一管理类,而飘窗则没有,所以此处会有让子类特殊指定
        /// </summary>
        /// <returns></returns>
        public abstract EM_FloatGroupType F_GetFloatType();

        protected virtual void OnCloseToDo()
        {
            UIManager.GetInstance().F_CloseFloatingPanel(this.F_GetFloatType());
        }

        protected override void OnDestroy()
        {
            // An override of OnCloseToDo that does not call base skips the UIManager close for
            // this group.
            this.OnCloseToDo();
            base.OnDestroy();
        }

    }

}
