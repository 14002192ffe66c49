/*
 * Holds the id of the feature preview waiting to be shown and tells views through Refresh whether
 * to show or close it.
 */
using MU.Define;
using MU.Common;

namespace MU.Scence.Battle.Model
{
    public class ForeOpenShowModel : global::Core.MVC.Model
    {
        /// <summary>
        /// 此变量为当前等待显示的预告，用途主要是预告开启之后要跳转的界面
        /// </summary>
        private int m_FuntionForeShowId;
        public ForeOpenShowModel()
        {}
        public void F_Release()
        {
            m_FuntionForeShowId = 0;
        }
        /// <summary>
        /// 设置预告数据，预告ForeId为0确隐藏功能预告
        /// </summary>
        /// <param name="pComplishForeId"></param>
        /// <param name="pNextForId"></param>
        public void F_SetForeOpenShow(int pComplishForeId,int pNextForId)
        {
            // Zero clears the stored id and raises CloseForeOpen; any other value is stored and
            // raises ShowForeOpen with the id as the only event argument. pComplishForeId is not
            // stored.
            if (pNextForId == 0)
            {
                m_FuntionForeShowId = 0;
                this.Refresh(EM_FunctionForeShowEventType.CloseForeOpen);
            }
            else
            {
                m_FuntionForeShowId =  pNextForId;
                this.Refresh(EM_FunctionForeShowEventType.ShowForeOpen, new object[] { pNextForId });

            }

        }//End Function F_SetForeOpenShow

        /// <summary>
        /// 得到当前功能预告的内容Id
        /// </summary>
        /// <returns></returns>
        public int F_GetFuntionForeShowId()
        {
            return m_FuntionForeShowId;

        }//End Function F_GetFuntionForeShowId

    }
}
