/*
 * Plain data holder for a god-transformation skill: the skill id clicks are matched against, the
 * attack and HP bonuses added to the player, and the avatar resource path.
 */
using MU.Scence.Battle.EntityView;
using UnityEngine;
using MU.Common;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.Entity;
using MU.Define;
using MU.Skill;
using MU.Data.Config;
using Core.Panel;
using MU.Manager;
using MU.Property;
using Core.Net;
using MU.CoolDown;
using MU.Tool;
using MU.UI;
using MU.UI.Chat;
using MU.UI.Ring;

namespace MU.Scence.Plot
{
    public class GodSkillInfo
    {
        public int V_Id;
        public int V_Hp;
        public int V_Attack;
        public string V_Path;
    }
}
