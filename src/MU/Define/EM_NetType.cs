namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_NetType
    {
        _2G,
        _3G,
        _4G,
        WIFI,
        NONE,
    }
}
