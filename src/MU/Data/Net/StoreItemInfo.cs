/*
 * Describes one item in the guild store: the nested ItemInfo, the donor's name and the item's
 * point value. writing puts the item bean first, so its full layout comes before the donor string
 * and the point int. reading must therefore rebuild it with readBean<ItemInfo> at the same place.
 */
namespace MU.Data.Net {
  /// <summary>
  /// 公会仓库物品信息
  /// </summary>
  public class StoreItemInfo : Bean {
    private ItemInfo _item;
    private string _donator;
    private int _point;

    public StoreItemInfo() {
    }

    /// <summary>
    /// 物品信息
    /// </summary>
    public ItemInfo item {
      get {
        return _item;
      }
      set {
        _item = value;
      }
    }

    /// <summary>
    /// 捐赠者
    /// </summary>
    public string donator {
      get {
        return _donator;
      }
      set {
        _donator = value;
      }
    }

    /// <summary>
    /// 价值贡献点
    /// </summary>
    public int point {
      get {
        return _point;
      }
      set {
        _point = value;
      }
    }

    protected override bool writing() {
      writeBean(item);
      writeString(donator);
      writeInt(point);
      return true;
    }

    protected override bool reading() {
      item = this.readBean<ItemInfo>();
      donator = readString();
      point = readInt();
      return true;
    }
  }
}
