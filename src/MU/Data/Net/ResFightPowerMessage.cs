/*
 * Sends a list of FightPowerInfo beans prefixed by their count as a short. Reading reads that
 * count, then that many beans, back into the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResFightPowerMessage : Message
  {
    private List<FightPowerInfo> _infos = new List<FightPowerInfo>();
    public List<FightPowerInfo> infos
    {
      get { return _infos; }
      set { _infos = value; }
    }

    public ResFightPowerMessage()
    {
    }

    protected override bool writing()
    {
      writeShort(infos.Count);
      for (int i = 0; i < infos.Count; i++)
      {
        writeBean(infos[i]);
      }
      return true;
    }

    public override int getId()
    {
      return 103225;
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
      // An empty list was sent with a count of 0, so the loop never runs and infos is left as it
      // was.
      int infosSize = readShort();
      for (int i = 0; i < infosSize; i++)
      {
        infos.Add(readBean<FightPowerInfo>());
      }
      return true;
    }
  }
}
