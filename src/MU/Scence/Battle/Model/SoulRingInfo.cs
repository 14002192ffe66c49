using UnityEngine;
using MU.Manager;
using MU.Beldano;
using MU.Property;
using MU.Data.Config;
using MU.Scence.Battle.ClientLogic;
using MU.Scence.Battle.Ladder;
namespace MU.Scence.Battle.Model
{
   /// <summary>
   /// Soul ring starts inactive, with zero experience and level.
   /// </summary>
   public class SoulRingInfo
    {
        public bool V_Active = false;
        public long V_Exp = 0;
        public int V_Level = 0;
    }
}
