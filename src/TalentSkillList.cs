/*
 * Holds genius skills sorted into attack, defence and common lists, each starting empty.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

public class TalentSkillList
{
    public List<CGeniusSkill> V_AttackList = new List<CGeniusSkill>();
    public List<CGeniusSkill> V_DefList = new List<CGeniusSkill>();
    public List<CGeniusSkill> V_CommonList = new List<CGeniusSkill>();
}
