/*
 * Holds an Inspector-set camera and parent transform for other code to read; Start does nothing.
 */
using UnityEngine;
using MU;
using MU.Manager;
using MU.EffectMake;

namespace Core.MVC
{
    /// <summary>
    /// 展示马的状态模型
    /// </summary>
    public class ShotHorseControl : BaseMonoBehaviour
    {
        [SerializeField]
        public Camera V_horseCamera;
        [SerializeField]
        public Transform V_parent;

        void Start()
        {
        }
    }
}
