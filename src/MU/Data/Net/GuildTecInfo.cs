/*
 * Holds one guild technology skill id together with the minimum and maximum of its attribute range
 * at the current level, written and read as three ints in that order.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 公会科技信息
  /// </summary>
  public class GuildTecInfo : Bean {
    private int _skillId;
    private int _attributeMin;
    private int _attributeMax;

    public GuildTecInfo() {
    }

    public int skillId {
      get {
        return _skillId;
      }
      set {
        _skillId = value;
      }
    }

    /// <summary>
    /// 当前等级属性区间最小值
    /// </summary>
    public int attributeMin {
      get {
        return _attributeMin;
      }
      set {
        _attributeMin = value;
      }
    }

    /// <summary>
    /// 当前等级属性区间最大值
    /// </summary>
    public int attributeMax {
      get {
        return _attributeMax;
      }
      set {
        _attributeMax = value;
      }
    }

    protected override bool writing() {
      writeInt(skillId);
      // Min is sent before max, and reading relies on the same order; swapping them here would
      // swap the range bounds on the other side.
      writeInt(attributeMin);
      writeInt(attributeMax);
      return true;
    }

    protected override bool reading() {
      skillId = readInt();
      attributeMin = readInt();
      attributeMax = readInt();
      return true;
    }
  }
}
