/*
 * Parses a JSON array of player entries into PlayItem objects and logs each entry's server id.
 */
using System.Collections.Generic;
using LitJson;
namespace MU.Scence.GameLogin.Model
{
    public class PlayListDataMode
    {
        public List<PlayItem> PlayList = null;
        public PlayListDataMode(string json)
        {
            // LitJson fills PlayItem's public fields by matching JSON keys to field names.
            PlayList = JsonMapper.ToObject<List<PlayItem>>(json);
            for (int i =0;i<PlayList.Count;i++)
            {
                Debuger.Log(PlayList[i].serverid);
            }
        }
    }
    public class PlayItem
    {
        public int serverid;
        public int level;
        public string playerName;
        public long playerId;
        public int job;
    }
}
