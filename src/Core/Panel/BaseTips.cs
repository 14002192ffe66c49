/*
 * Abstract base for tip windows. Subclasses supply init data, the tip type, the show mode and a
 * cleanup hook, and OnDestroy runs that hook before the base View cleanup.
 */
using UnityEngine;
using MU.Define;
namespace Core.Panel
{
    public abstract class BaseTips : Core.MVC.View
    {

        public int V_PanelDepth;//panel 深度

        //用于子类对象初始化时候的信息
        public abstract void F_InitTipsInfo(object[] pPar);

        /// <summary>
        /// 提示窗类型(这个必须特殊标记,不可以GetType()去判断类型)
        /// </summary>
        /// <returns></returns>
        public abstract EM_TipsType F_GetTipsType();

        protected BaseTips()
        {
        }

        /// <summary>
        /// 窗口显示方式(浮动或拖拽或全屏)
        /// </summary>
        /// <returns></returns>
        public abstract EM_NewTipsShowType F_GetShowTipsType();

        protected override void Awake()
        {
            base.Awake(); 
        }

        //子类请用这个方法回收数据
        protected abstract void OnCloseToDo();
        protected override void OnDestroy()
        {
            // Subclass cleanup runs before base.OnDestroy, so its state is still there while the
            // hook recycles it.
            this.OnCloseToDo();
            base.OnDestroy();
        }

    }

}
