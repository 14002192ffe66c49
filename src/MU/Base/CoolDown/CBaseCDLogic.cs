/*
 * Abstract base for cooldown logic that is tagged with a cooldown type; subclasses implement the
 * setup.
 */
using MU.Define;

namespace MU.Base.CoolDown
{
    public abstract class CBaseCDLogic
    {
        public EM_CoolDownType V_CDLogicType;

        public abstract void F_InitCoolDownInfo();
    }
}
