/*
 * Reply holding a list of guide ints under message id 120119, sent as a short count followed by
 * each value as an int.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
  /// <summary>
  /// 响应获取引导数据
  /// </summary>
  public class ResGetGuidesMessage : Message {
    private List<int> _guides = new List<int>();

    public ResGetGuidesMessage() {
    }

    public List<int> guides {
      get {
        return _guides;
      }
      set {
        _guides = value;
      }
    }

    protected override bool writing() {
      // A count above 32767 wraps in the short cast, and an empty list writes only a zero count.
      writeShort((short)guides.Count);
      for ( int _i = 0; _i < guides.Count; _i ++ ) {
        writeInt(guides[_i]);
      }
      return true;
    }

    public override int getId() {
      return 120119;
    }

    public string getQueue() {
      return null;
    }

    public string getServer() {
      return null;
    }

    protected override bool reading() {
      int _l_guides_1 = readShort();
      for ( int _i = 0; _i < _l_guides_1; _i ++ ) {
        // Values are appended to the existing list, which starts empty for a new instance.
        guides.Add(readInt());
      }
      return true;
    }
  }
}
