/*
 * Fixed action state name strings for the idle, fight idle, dead and horse idle states.
 */
namespace MU.Define
{
    public class ActionState
    {
        public const string FIGHT_IDLE = "fightidle";
        public const string IDLE = "idle";
        public const string DEAD = "dead";
        public const string HORSE_IDLE = "horseidle";
    }
}
