namespace MU.Define
{
    /// <summary>
    /// A tower floor's state, passed as the int EliteTower.F_SetState reads: 0 shows it open (the
    /// current floor), 1 locked (a floor still ahead), 2 completed (a floor already passed).
    /// </summary>
    public static class EM_TowerState
    {
        public const int Elt_Now = 0;
        public const int Elt_Future = 1;
        public const int Elt_Finish = 2;
    }
}
