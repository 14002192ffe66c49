/*
 * Holds a soul ring's active flag, experience and level, starting inactive at zero.
 */
using UnityEngine;
using MU.Manager;
using MU.Property;
using MU.Data.Config;
namespace MU.Scence.Battle.Model
{
   public class SoulRingInfo
    {
        public bool V_Active = false;
        public long V_Exp = 0;
        public int V_Level = 0;
    }
}
