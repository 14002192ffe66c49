/*
 * Carries a player id, a list of FightPowerOtherInfo beans, a fight power int and a name string.
 * Writing sends them in that order, with the list as a short count plus its beans, and reading
 * consumes them in the same order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResFightPowerOtherMessage : Message
  {
    private long _playerId;
    private List<FightPowerOtherInfo> _infos = new List<FightPowerOtherInfo>();
    private int _fightPower;
    private string _name;
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    public List<FightPowerOtherInfo> infos
    {
      get { return _infos; }
      set { _infos = value; }
    }
    public int fightPower
    {
      get { return _fightPower; }
      set { _fightPower = value; }
    }
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    public ResFightPowerOtherMessage()
    {
    }

    protected override bool writing()
    {
      writeLong(playerId);
      writeShort(infos.Count);
      for (int i = 0; i < infos.Count; i++)
      {
        writeBean(infos[i]);
      }
      writeInt(fightPower);
      writeString(name);
      return true;
    }

    public override int getId()
    {
      return 103226;
    }

    public string getQueue()
    {
      return null;
    }

    public string getServer()
    {
      return null;
    }

    protected override bool reading()
    {
      // The list sits between the id and the trailing int and string. Its count must be read
      // before the beans, and fightPower only after the last bean; for example, a count of 2 reads
      // two beans and then the int.
      playerId = readLong();
      int infosSize = readShort();
      for (int i = 0; i < infosSize; i++)
      {
        infos.Add(readBean<FightPowerOtherInfo>());
      }
      fightPower = readInt();
      name = readString();
      return true;
    }
  }
}
