/*
 * Keeps the fashion state for three wear slots (armor, main hand, second hand): the worn ids and
 * their item configs, the active level of each fashion, wardrobe level and exp, and a show flag.
 * Server data arrives through the F_Refresh methods, which overwrite this state; all of them
 * except F_RefreshPlayerInfo then raise a Refresh event of the matching EM_FashionEventType for
 * views. The query methods combine this state with DBMgr configuration tables, with BagMgr bag
 * contents and with the player's job to decide which bag items can still be activated or can be
 * resolved. Attribute strings of the form 'type_value;type_value' are summed or formatted by the
 * parsing helpers.
 */
using MU.Bag;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using System.Collections.Generic;

namespace MU.Scence.Battle.Model {
    public class FashionModel : global::Core.MVC.Model {
        private int _exp;
        private int _wardrobeLevel;
        private bool _show;
        private CItem _armorFashion;
        private CItem _weaponFashion;
        private CItem _weaponOtherFashon;
        private int _armorFashionId;
        private int _weaponFashionId;
        private int _weaponOtherFashionId;
        /// <summary>
        /// Maps a fashion id (the q_id of a fashion attribute row) to its active level; a missing
        /// key reads as level 0, and entries with level 0 are skipped when attributes are summed.
        /// </summary>
        private Dictionary<int, int> _activeFashionInfo = new Dictionary<int, int>();
        protected FashionData m_PreviewFashionData = new FashionData();
        public FashionData PreviewFashionData {
            get {
                return m_PreviewFashionData;
            }
        }
        public EM_EquWearType StorageType {
            get;
            set;
        }
        public CItemBase CacheActiveItem {
            get;
            set;
        }
        public FashionGotoDate GotoDate {
            get;
            set;
        }
        public int Exp {
            get {
                return _exp;
            }
        }
        /// <summary>
        /// True when no slot has a fashion id; only the ids are checked, not the cached item
        /// configs.
        /// </summary>
        public bool IsEmpty {
            get {
                return _armorFashionId == 0 && _weaponFashionId == 0 && _weaponOtherFashionId == 0;
            }
        }
        public int WardrobeLevel {
            get {
                return _wardrobeLevel;
            }
        }
        public bool Show {
            get {
                return _show;
            }
        }
        public CItem ArmorFashion {
            get {
                return _armorFashion;
            }
        }
        public CItem WeaponFashion {
            get {
                return _weaponFashion;
            }
        }
        public CItem WeaponOtherFashon {
            get {
                return _weaponOtherFashon;
            }
        }
        public int ArmorId {
            get {
                return _armorFashionId;
            }
        }
        public int WeaponId {
            get {
                return _weaponFashionId;
            }
        }
        public int WeaponOtherId {
            get {
                return _weaponOtherFashionId;
            }
        }
        /// <summary>
        /// TryGetValue leaves level at 0 for an unknown id, so an unlisted fashion and one stored
        /// at level 0 both read as 0.
        /// </summary>
        public int GetActiveFashionLevel(int id) {
            int level = 0;
            _activeFashionInfo.TryGetValue(id, out level);
            return level;
        }
        /// <summary>
        /// Maps an item id to its fashion attribute row, then reads that row's active level; an
        /// item without a row gives 0.
        /// </summary>
        public int GetActiveFashionLevelByItemId(int itemid) {
            CFashionAttribute fashionOtherData = DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel(itemid);
            if (fashionOtherData == null) {
                return 0;
            }
            return GetActiveFashionLevel(fashionOtherData.q_id);
        }
        /// <summary>
        /// The argument is used directly as a key of the active-level map, with no item-to-fashion
        /// lookup; any level above 0 counts as wearable.
        /// </summary>
        public bool IfFashionCanWearByItemid(int fid) {
            int level = GetActiveFashionLevel(fid);
            return level > 0;
        }
        /// <summary>
        /// True only when no row exists for the next wardrobe level and exp has reached the current
        /// row's q_fashion_exp; e.g. on a last level needing 500, exp 500 gives true and 499 gives
        /// false, while any level that has a next row gives false.
        /// </summary>
        public bool IsWardrobeMaxLevel() {
            CFashionWardrobe info = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(_wardrobeLevel);
            CFashionWardrobe nextlevelInfo = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(_wardrobeLevel + 1);
            if (nextlevelInfo == null) {
                return _exp >= info.q_fashion_exp;
            }
            return false;
        }
        /// <summary>
        /// Same lookup as GetNextFashionWardrobe; null when the current level has no next row.
        /// </summary>
        public CFashionWardrobe GetNextWardobe() {
            CFashionWardrobe nextlevelInfo = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(_wardrobeLevel + 1);
            return nextlevelInfo;
        }
        /// <summary>
        /// q_kind picks which slot id to compare against; an item of any other kind is never equal.
        /// </summary>
        public bool IsEqualFashion(CItem item) {
            EM_EquWearType type = (EM_EquWearType)item.q_kind;
            if (type == EM_EquWearType.Armor) {
                return item.q_id == _armorFashionId;
            } else if (type == EM_EquWearType.MainHand) {
                return item.q_id == _weaponFashionId;
            } else if (type == EM_EquWearType.SecondHand) {
                return item.q_id == _weaponOtherFashionId;
            }
            return false;
        }
        public CFashionWardrobe GetCurrentFashionWardrobe() {
            return DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(_wardrobeLevel);
        }
        public CFashionWardrobe GetNextFashionWardrobe() {
            return DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(_wardrobeLevel + 1);
        }
        /// <summary>
        /// Returns 0 for an item with no fashion attribute row, the same value IsEmpty treats as an
        /// empty slot.
        /// </summary>
        public int GetFashionIdByItemId(int itemid) {
            CFashionAttribute fashionOtherData = DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel(itemid);
            if (fashionOtherData != null) {
                return fashionOtherData.q_id;
            }
            return 0;
        }
        public CItem GetFashionItemByType(EM_EquWearType type) {
            if (type == EM_EquWearType.Armor) {
                return _armorFashion;
            } else if (type == EM_EquWearType.MainHand) {
                return _weaponFashion;
            } else if (type == EM_EquWearType.SecondHand) {
                return _weaponOtherFashon;
            }
            return null;
        }
        /// <summary>
        /// The slot only needs a cached item config; the visibility flag is read from BattleMgr's
        /// V_UserModel.FashionInfo, not from this instance's _show.
        /// </summary>
        public bool IsWearingFashionByType(EM_EquWearType type) {
            CItem Item = null;
            if (type == EM_EquWearType.Armor) {
                Item = _armorFashion;
            }
            if (type == EM_EquWearType.MainHand) {
                Item = _weaponFashion;
            }
            if (type == EM_EquWearType.SecondHand) {
                Item = _weaponOtherFashon;
            }
            return Item != null && BattleMgr.GetInstance().V_UserModel.FashionInfo.Show;
        }
        /// <summary>
        /// Collects bag entries whose config q_type is 68 and that either do not fit the player's
        /// job or are already at active level 3, the highest level whose attributes
        /// F_GetAllActiveFashionAttr reads. IsCanResolveItems applies the same test but stops at
        /// the first match.
        /// </summary>
        public List<CItemBase> GetCanResolveItems() {
            Dictionary<int, CItemBase> dicInfo = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            List<CItemBase> pkglist = new List<CItemBase>();
            User user = BattleMgr.GetInstance().V_UserModel;
            int job = (int)user.F_GetProperty(EM_Property.JOB);
            if (dicInfo != null) {
                foreach (var item in dicInfo) {
                    CItem itemdb = item.Value.V_Cfg;
                    if (itemdb.q_type != 68)
                        continue;
                    if (!UtilJob.IsFitJob(itemdb.q_job_limit, job) || GetActiveFashionLevelByItemId(itemdb.q_id) == 3) {
                        pkglist.Add(item.Value);
                    }
                }
            }
            return pkglist;
        }
        public bool IsCanResolveItems() {
            Dictionary<int, CItemBase> dicInfo = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            User user = BattleMgr.GetInstance().V_UserModel;
            int job = (int)user.F_GetProperty(EM_Property.JOB);
            if (dicInfo != null) {
                foreach (var item in dicInfo) {
                    CItem itemdb = item.Value.V_Cfg;
                    if (itemdb.q_type != 68)
                        continue;
                    if (!UtilJob.IsFitJob(itemdb.q_job_limit, job) || GetActiveFashionLevelByItemId(itemdb.q_id) == 3) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// True as soon as one q_type 68 bag item fits the job and its fashion is below level 3;
        /// for job-fitting items, below 3 counts as activatable here and exactly 3 counts as
        /// resolvable above.
        /// </summary>
        public bool IsCanActive() {
            Dictionary<int, CItemBase> dicInfo = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            User user = BattleMgr.GetInstance().V_UserModel;
            int job = (int)user.F_GetProperty(EM_Property.JOB);
            if (dicInfo != null) {
                foreach (var item in dicInfo) {
                    CItem itemdb = item.Value.V_Cfg;
                    if (itemdb.q_type != 68)
                        continue;
                    if (GetActiveFashionLevelByItemId(itemdb.q_id) < 3 && UtilJob.IsFitJob(itemdb.q_job_limit, job)) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the activatable test per slot kind, setting the flag of each kind found, and stops
        /// scanning once all three are set; a null or empty bag leaves all three false.
        /// </summary>
        public void GetCanActiveState(out bool armor, out bool mainHand, out bool secondHand) {
            Dictionary<int, CItemBase> dicInfo = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            User user = BattleMgr.GetInstance().V_UserModel;
            int job = (int)user.F_GetProperty(EM_Property.JOB);
            armor = false;
            mainHand = false;
            secondHand = false;
            if (dicInfo != null) {
                foreach (var item in dicInfo) {
                    CItem itemdb = item.Value.V_Cfg;
                    if (itemdb.q_type != 68)
                        continue;
                    if (GetActiveFashionLevelByItemId(itemdb.q_id) < 3 && UtilJob.IsFitJob(itemdb.q_job_limit, job)) {
                        EM_EquWearType type = (EM_EquWearType)itemdb.q_kind;
                        if (type == EM_EquWearType.Armor) {
                            armor = true;
                        }
                        if (type == EM_EquWearType.MainHand) {
                            mainHand = true;
                        }
                        if (type == EM_EquWearType.SecondHand) {
                            secondHand = true;
                        }
                        if (armor && mainHand && secondHand) {
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks for the given item id among q_type 68 bag items and reports whether its fashion is
        /// below level 3; unlike IsCanActive it does not check the job, and an item not in the bag
        /// gives false.
        /// </summary>
        public bool CanActive(int itemId) {
            Dictionary<int, CItemBase> dicInfo = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
            if (dicInfo != null) {
                foreach (var item in dicInfo) {
                    CItem itemdb = item.Value.V_Cfg;
                    if (itemdb.q_type != 68)
                        continue;
                    if (itemdb.q_id != itemId) {
                        continue;
                    }
                    if (GetActiveFashionLevelByItemId(itemdb.q_id) < 3) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Overwrites the slot ids and re-reads their item configs but raises no event.
        /// </summary>
        public void F_RefreshPlayerInfo(int armor, int weapon, int weaponOther) {
            _armorFashionId = armor;
            _weaponFashionId = weapon;
            _weaponOtherFashionId = weaponOther;
            _armorFashion = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(armor);
            _weaponFashion = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(weapon);
            _weaponOtherFashon = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(weaponOther);
        }
        /// <summary>
        /// Rebuilds the active-level map from two lists matched by index, so activeFashionLevelList
        /// must be at least as long as activeFashionIdList, and a repeated id makes Dictionary.Add
        /// throw. Clearing first drops fashions absent from the message back to level 0.
        /// </summary>
        public void F_RefreshFashionData(ResFashionDataMessage msg) {
            _activeFashionInfo.Clear();
            for (int i = 0; i < msg.activeFashionIdList.Count; i++) {
                _activeFashionInfo.Add(msg.activeFashionIdList[i], msg.activeFashionLevelList[i]);
            }
            _armorFashionId = msg.armorFashion;
            _weaponFashionId = msg.weaponFashion;
            _weaponOtherFashionId = msg.weaponOtherFashion;
            _armorFashion = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(_armorFashionId);
            _weaponFashion = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(_weaponFashionId);
            _weaponOtherFashon = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(_weaponOtherFashionId);
            _show = msg.show;
            _exp = msg.exp;
            _wardrobeLevel = msg.wardrobeLevel;
            // Listeners are notified only after every field has been replaced.
            Refresh(EM_FashionEventType.FashionData);
        }
        /// <summary>
        /// Inserts or overwrites one fashion's level; listeners receive the id and the new level as
        /// event arguments.
        /// </summary>
        public void F_RefreshActive(int id, int count) {
            if (_activeFashionInfo.ContainsKey(id)) {
                _activeFashionInfo[id] = count;
            } else {
                _activeFashionInfo.Add(id, count);
            }
            Refresh(EM_FashionEventType.FashionActive, id, count);
        }
        /// <summary>
        /// Only wardrobe exp and level change here; slot and active-level state stay as they were.
        /// </summary>
        public void F_RefreshFashionMisc(ResFashionMiscChangeMessage msg) {
            _exp = msg.exp;
            _wardrobeLevel = msg.wardrobeLevel;
            Refresh(EM_FashionEventType.FashionMiscChange);
        }
        /// <summary>
        /// Sums three totals (type 1, type 2, any other type) over every fashion with a positive
        /// level, using that level's attribute string, then adds the current wardrobe level's
        /// string. E.g. one fashion at level 2 with q_fashion_attribute_2 '1_100;3_20' plus
        /// wardrobe '2_5' gives '1_100;2_5;3_20'.
        /// </summary>
        public string F_GetAllActiveFashionAttr() {
            List<int> attrInt = new List<int>() {0,0,0};
            var who = _activeFashionInfo.GetEnumerator();
            while (who.MoveNext()) {
                var info = who.Current;
                if (info.Value > 0) {
                    var fashionData = DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByFashionID(info.Key);
                    if (fashionData != null) {
                        // The level that picks the attribute string comes from FashionMgr's model,
                        // looked up by the row's q_id, not from the value in this loop; a level
                        // other than 1, 2 or 3 adds nothing.
                        int level = FashionMgr.GetInstance().Model.GetActiveFashionLevel(fashionData.q_id);
                        if (level == 1) {
                            ParseAttrToInt(attrInt, fashionData.q_fashion_attribute_1);
                        } else if (level == 2) {
                            ParseAttrToInt(attrInt, fashionData.q_fashion_attribute_2);
                        } else if (level == 3) {
                            ParseAttrToInt(attrInt, fashionData.q_fashion_attribute_3);
                        }
                    }
                }
            }
            // Disposed by hand because the loop walks the enumerator directly instead of using
            // foreach.
            who.Dispose();
            CFashionWardrobe wardrobeData = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(WardrobeLevel);
            if (wardrobeData != null) {
                ParseAttrToInt(attrInt, wardrobeData.q_wardrobe);
            }
            var str = string.Format("{0}{1}{2}{3}{4}{5}", "1_", attrInt[0], ";2_", attrInt[1], ";3_", attrInt[2]);
            return str;
        }
        /// <summary>
        /// Adds each 'type_value' entry of a ';' list into attrInt: type '1' to index 0, '2' to
        /// index 1, anything else to index 2. Null or empty input adds nothing; int.Parse throws if
        /// a value is not an integer.
        /// </summary>
        private void ParseAttrToInt(List<int> attrInt, string attr) {
            if (string.IsNullOrEmpty(attr)) {
                return;
            }
            string[] str = attr.Split(new char[] { ';' });
            for (int i = 0; i < str.Length; i++) {
                string[] attrinfo = str[i].Split(new char[] { '_' });
                int value = int.Parse(attrinfo[1]);
                if (attrinfo[0] == "1") {
                    attrInt[0] += value;
                } else if (attrinfo[0] == "2") {
                    attrInt[1] += value;
                } else {
                    attrInt[2] += value;
                }
            }
        }
        /// <summary>
        /// Stores the new ids and show flag, re-reading an item config only when the cached one is
        /// null or its q_id differs from the new id, then raises FashionChange.
        /// </summary>
        public void F_RefreshFashionChangeSelf(int armor, int weapon, int weaponOther, bool show) {
            _armorFashionId = armor;
            _weaponFashionId = weapon;
            _weaponOtherFashionId = weaponOther;
            if (_armorFashion == null || _armorFashion.q_id != armor) {
                _armorFashion = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(armor);
            }
            if (_weaponFashion == null || _weaponFashion.q_id != weapon) {
                _weaponFashion = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(weapon);
            }
            if (_weaponOtherFashon == null || _weaponOtherFashon.q_id != weaponOther) {
                _weaponOtherFashon = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(weaponOther);
            }
            _show = show;
            Refresh(EM_FashionEventType.FashionChange);
        }
        /// <summary>
        /// Turns each 'type_value' entry into '&lt;label&gt; +value' in input order, e.g. '3_50'
        /// becomes the monsterbook_name_attack text followed by ' +50'; an unknown type gives an
        /// empty label.
        /// </summary>
        public static string[] ParseAttribute(string attribute) {
            string[] str = attribute.Split(new char[] { ';' });
            string[] res = new string[str.Length];
            for (int i = 0; i < str.Length; i++) {
                string[] attrinfo = str[i].Split(new char[] { '_' });
                res[i] = string.Format("{0} +{1}", Type2String(attrinfo[0]), attrinfo[1]);
            }
            return res;
        }
        /// <summary>
        /// Places values by type in reverse order: '1' goes to index 2, '2' to index 1, any other
        /// to index 0. The array has one element per entry, so '1_100;2_30;3_20' gives
        /// {'20','30','100'}, and a later entry of the same type overwrites an earlier one.
        /// </summary>
        public static string[] ParseAttributeValue(string attribute) {
            string[] str = attribute.Split(new char[] { ';' });
            string[] res = new string[str.Length];
            for (int i = 0; i < str.Length; i++) {
                string[] attrinfo = str[i].Split(new char[] { '_' });
                if (attrinfo[0] == "1") {
                    res[2] = attrinfo[1];
                } else if (attrinfo[0] == "2") {
                    res[1] = attrinfo[1];
                } else {
                    res[0] = attrinfo[1];
                }
            }
            return res;
        }
        /// <summary>
        /// Maps types '1', '2' and '3' to localized labels; any other type yields an empty string.
        /// </summary>
        public static string Type2String(string type) {
            if (type == "1") {
                return Localization.Get("ItemTip_Static_Hp");
            } else if (type == "2") {
                return Localization.Get("design_monsterbook_defense");
            } else if (type == "3") {
                return Localization.Get("monsterbook_name_attack");
            }
            return string.Empty;
        }
    }
}
