namespace MU.Scence.GameLogin.Model
{
    public class ServerStateDataMode
    {
        /// <summary>
        /// Held as a string, unlike ServerItem.serverId.
        /// </summary>
        public string serverId;
        public string content;
        public int state;//服务器状态 0=爆满 1=火爆 2=繁忙 3=良好
    }
}
