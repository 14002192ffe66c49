/*
 * Holds per-object flight state: target, start and current times, and velocity.
 */
using UnityEngine;

namespace MU.UI.activity
{
    public class FlyToGold
    {
        public GameObject V_Target;
        public float V_StartTime;
        public float V_CurrentTime;
        public Vector3 V_Velocity;
    }
}
