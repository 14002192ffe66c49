namespace MU.Define
{
    public enum EM_FeedbackType
    {
        /// <summary>
        /// 建议
        /// </summary>
        Suggestion,

        /// <summary>
        /// BUG
        /// </summary>
        BUG
    }
}
