namespace MU.Define
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum EM_ResloadStateType
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 1,
        /// <summary>
        /// 网络下载中
        /// </summary>
        HttpLoading = 2,
        /// <summary>
        /// 解压中
        /// </summary>
        Uncomplessing = 3,
        /// <summary>
        /// 完成
        /// </summary>
        Done = 4,
        //下载错误
        HttpError = 5,
        //解压缩错误
        UncomplessError = 6,
        //下载停止
        HttpStop = 7
    }
}
