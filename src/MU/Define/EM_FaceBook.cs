namespace MU.Define
{
    public enum EM_FaceBook
    {
        /// <summary>
        /// Facebook分享
        /// </summary>
        EM_FaceBookShare = 0,
        /// <summary>
        /// VIP数码服务平台
        /// </summary>
        EM_VipServiceChannel = 1,
    }
}
