/*
 * Holds one role title's ID and expiry, comparing its lose time against the battle manager's
 * server clock to report expiry and remaining time.
 */
using MU.Scence.Battle;
namespace MU.Base.RoleTitle
{
    public class CRoleTitle
    {
        public int V_TitleID = 0;
        public bool V_IsForever = false;
        public int V_LostTime = 0;

        public CRoleTitle()
        {
        }
        public bool V_IsOverTime
        {
            get
            {
                if (!V_IsForever)
                {
                    // Forever titles never expire; LostTime 1000 at server time 1200 gives
                    // expired.
                    return (BattleMgr.V_ServerTime - V_LostTime) > 0;
                }
                return false;
            }
        }
        public int V_LeftTime
        {
            get
            {
                return V_LostTime - BattleMgr.V_ServerTime;
            }
        }
    }
}
