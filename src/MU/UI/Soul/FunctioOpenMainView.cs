/*
 * Listens for the function-open event and, for each newly opened function in the list the event
 * carries, asks GuideMgr to show the guide for that function. Start registers the handler and
 * OnDestroy removes it. Both calls use the string name of EM_EventType.FunctionOpen as the key, so
 * the two keys must stay the same for the removal to match.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using Core.Panel;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Soul
{
    public class FunctioOpenMainView : View
    {
        #region 初始化
        void Start()
        {
            EventMgr.GetInstance().AddEventHandler(EM_EventType.FunctionOpen.ToString(), OnFunctionOpen);
        }
        #endregion

        #region 变量,组件,数据
        #endregion

        #region 功能
        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.FunctionOpen.ToString(), OnFunctionOpen);
        }
        #endregion

        #region 功能函数
        private void OnFunctionOpen(params object[] args)
        {
            // The handler expects args[0] to hold a List<EM_QFunction>; the as-cast gives null for
            // any other type, and lst.Count then throws.
            List<EM_QFunction> lst = args[0] as List<EM_QFunction>;
            for (int i = 0; i < lst.Count;i++)
            {
                // Functions with no case here are ignored; when several open together, each one in
                // the list starts its own guide call, in list order.
                switch(lst[i])
                {
                    case EM_QFunction.PerBOSS:
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.PersonalBoss);
                        break;
                    case EM_QFunction.RunTowner:
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Tower);
                        break;
                    case EM_QFunction.Eudemon:
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Eudemon_Get);
                        break;
                    case EM_QFunction.AutoAddPoint:
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.MainAddPoint);
                        break;
                    case EM_QFunction.DailyTaskTab:
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.GuideActivity_Shangjin);
                        break;
                }
            }
        }
        #endregion

        #region 回调函数
        #endregion

        #region 测试函数
        #endregion
    }
}
