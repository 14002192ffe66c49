namespace MU.Define
{
    /// <summary>
    /// System message config ids (the int key GetSystemMessageConfig takes), named by their id.
    /// </summary>
    public static class EM_SystemMessage
    {
        public const int ID_151005 = 151005;
        public const int ID_179009 = 179009;
    }
}
