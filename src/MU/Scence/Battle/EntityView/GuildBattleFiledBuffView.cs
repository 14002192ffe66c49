/*
 * Logs a message when a collider enters or leaves this object's trigger volume. It applies no
 * effect itself.
 */
using Core.MVC;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
    public class GuildBattleFiledBuffView : View
    {
        #region unity中的生命周期

        private void OnTriggerEnter(Collider other)
        {
            Debuger.Log("进入减速区");
        }

        private void OnTriggerExit(Collider other)
        {
            Debuger.Log("离开减速区");
        }
        #endregion ENd unity中的生命周期
    }
}
