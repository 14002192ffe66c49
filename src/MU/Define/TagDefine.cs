/*
 * Maps ten EM_Tag values to their tag name strings in one shared static dictionary. The strings
 * mostly match the enum names, but Tag_MaskObj maps to "MaskObject", so look tags up here rather
 * than deriving them from the enum names.
 */
using System.Collections.Generic;

namespace MU.Define
{
    public class TagDefine
    {
        //Tag标签
        public static Dictionary<EM_Tag, string> V_TagDefine = new Dictionary<EM_Tag, string>() {
            { EM_Tag.Tag_Player,"Player" },
            { EM_Tag.Tag_Monster,"Monster" },
            { EM_Tag.Tag_Npc, "Npc" },
            { EM_Tag.Tag_DropItem ,"DropItem" },
            { EM_Tag.Tag_User, "User" },
            { EM_Tag.Tag_MapRune, "MapRune" },
            { EM_Tag.Tag_Eudemon, "Eudemon" },
            { EM_Tag.Tag_Guard, "Guard" },
            { EM_Tag.Tag_MaskObj, "MaskObject" },
            { EM_Tag.Tag_Tomb,"Tomb" }
        };
    }
}
