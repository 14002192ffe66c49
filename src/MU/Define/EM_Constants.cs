namespace MU.Define
{
    /// <summary>
    /// Separators of the config tables' packed string columns ("1_2;3_4", "a:b|c").
    /// </summary>
    public static class EM_Constants
    {
        public const string SPLIT_CHAR_SEMICOLON = ";";
        public const string SPLIT_CHAR_UNDERLINE = "_";
        public const string SPLIT_CHAR_COLON = ":";
        public const string SPLIT_CHAR_VERTICAL = "|";
        public const string SPLIT_CHAR_COMMA = ",";
    }
}
