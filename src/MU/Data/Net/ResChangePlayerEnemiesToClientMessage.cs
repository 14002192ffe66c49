/*
 * Sends a list of long enemy ids as a short count followed by one long per entry, and reading
 * rebuilds the list from that count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MU.Data.Net
{
  public class ResChangePlayerEnemiesToClientMessage : Message
  {
    private List<long> _enemys = new List<long>();
    public List<long> enemys
    {
      get { return _enemys; }
      set { _enemys = value; }
    }

    public ResChangePlayerEnemiesToClientMessage()
    {
    }

    protected override bool writing()
    {
      writeShort(enemys.Count);
      for (int i = 0; i < enemys.Count; i++)
      {
        writeLong(enemys[i]);
      }
      return true;
    }

    public override int getId()
    {
      return 511401;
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
      // For example, a count of 3 makes the loop read three longs. Entries are appended, so a
      // fresh instance ends with exactly those three.
      int enemysSize = readShort();
      for (int i = 0; i < enemysSize; i++)
      {
        enemys.Add(readLong());
      }
      return true;
    }
  }
}
