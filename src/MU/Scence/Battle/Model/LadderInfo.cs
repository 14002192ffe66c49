/*
 * Holds a ranked-match season, score and rank as plain public fields, all starting at zero.
 */
using UnityEngine;
using MU.Manager;
using MU.Property;
using MU.Data.Config;

namespace MU.Scence.Battle.Model
{
   public class LadderInfo
    {
        public int V_Season = 0;//阶位赛赛季
    	public int V_Score = 0;//阶位赛积分
        public int V_Rank = 0;//阶位赛名次
    }
}
