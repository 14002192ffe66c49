/*
 * Task states of an NPC; Num is 4, the count before it.
 */
namespace MU.Define
{
    public enum EM_NpcTaskState
    {
        None,
        Accept,
        Runing,
        Finish,
        Num
    }
}
