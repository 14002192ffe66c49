/*
 * Holds four display strings for one ring type. The constructor sets them once, in the order of
 * its parameters.
 */
namespace MU.UI.Ring
{
    public class TypeData
    {
        public string V_unlockText;
        public string V_modelName;
        public string V_name;
        public string V_unlockSkillTip;


        public TypeData(string unlockText, string modelName, string name,
            string unlockSkillTip)
        {
            V_unlockText = unlockText;
            V_modelName = modelName;
            V_name = name;
            V_unlockSkillTip = unlockSkillTip;
        }
    }
}
