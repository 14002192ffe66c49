/*
 * Maps fashion items to their fashion-attribute config rows and answers lookups, filtered lists
 * and job checks over them. F_InitConfigInfo fills one dictionary keyed by each row's q_need_item,
 * and F_UnLoadNoUseConfigInfo empties it, so every query depends on init having run. Failed single
 * lookups fall back to the row keyed by UtilItem.CommonItemIds[0]. The list queries leave that row
 * out. The static Match predicates filter by slot and by the current player's job.
 */
namespace MU.Data.Config
{
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

using Manager;
using Scence.Battle;
using MU.Common;
using Define;
public class CCFashionAttributeConfigDb : MU.Base.DB.ConfigBase
{
    /// <summary>
    /// Keyed by q_need_item, not q_id, so lookups by q_id must scan the values.
    /// </summary>
    private readonly Dictionary<int, CFashionAttribute> _dataAttributes = new Dictionary<int, CFashionAttribute>();


    public override void F_InitConfigInfo()
    {
        // Dictionary.Add throws on a repeated key, so two rows sharing q_need_item, or a second
        // init without an unload first, raise an exception.
        List<CFashionAttribute> items = CfgManager.GetInstance().getAllCfgItems<CFashionAttribute>(CFashionAttribute.TableName);
        for (int i = 0; i < items.Count; i++)
        {
            _dataAttributes.Add(items[i].q_need_item, items[i]);
        }

    }
    public override void F_UnLoadNoUseConfigInfo()
    {
        _dataAttributes.Clear();
    }

    /// <summary>
    /// byID
    /// </summary>
    public CFashionAttribute GetFashionAttributeByItemModel(int modelId)
    {
        CFashionAttribute value = null;
        // On a miss the fallback key is also looked up by item, and null comes back only if that
        // fallback row is absent too.
        if (!_dataAttributes.TryGetValue(modelId, out value))
        {
            Debuger.Log(string.Format("没有该道具ID的时装属性 [{0}]", modelId));
            modelId = UtilItem.CommonItemIds[0];
            return _dataAttributes.ContainsKey(modelId) ? _dataAttributes[modelId] : null;
        }
        return value;
    }

    public CFashionAttribute GetFashionAttributeByFashionID(int id)
    {
        // Linear scan, because the dictionary key is the item id. The first row whose q_id matches
        // wins.
        foreach (var attribute in _dataAttributes.Values)
        {
            if (attribute.q_id == id)
            {
                return attribute;
            }
        }
        id = UtilItem.CommonItemIds[0];
        return _dataAttributes.ContainsKey(id) ? _dataAttributes[id] : null;
    }

    /// <summary>
    /// Splits q_fashion_effects at underscores; e.g. "12_fx_a" yields id 12 and effect "fx_a".
    /// Returns false only for a null fashion or an empty field.
    /// </summary>
    public bool GetFashionEffectData(CFashionAttribute fashion, out int id, out string effect)
    {
        id = 0;
        effect = string.Empty;
        if (fashion == null || string.IsNullOrEmpty(fashion.q_fashion_effects))
        {
            return false;
        }
        var items = fashion.q_fashion_effects.Split('_');
        // With no underscore, e.g. "fx", parsing fails and leaves id at 0, and the whole text
        // stays as the effect, yet true is returned.
        int.TryParse(items[0], out id);
        effect = fashion.q_fashion_effects.Replace(items[0] + "_", string.Empty);
        return true;
    }


    

    public List<CFashionAttribute> GetFashionAttributes([NotNull]System.Predicate<CFashionAttribute> match)
    {
        List<CFashionAttribute> list = new List<CFashionAttribute>();
        using (var enumerator = _dataAttributes.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current.Value;
                // The predicate is called on every row, including the fallback row that is skipped
                // just after.
                if (!match(item))
                {
                    continue;
                }
                if (item.q_need_item == UtilItem.CommonItemIds[0])
                {
                    continue;
                }
                list.Add(item);
            }
        }
        return list;
    }

    public List<CFashionAttribute> GetFashionAttributesByKind(EM_EquWearType kind)
    {
        // Unlike GetCanUseFashionAttributesByKind, this returns null for an unmapped kind, so
        // callers must check for null.
        EM_FashionType type = EquWear2Fashion(kind);
        if (type == EM_FashionType.None)
        {
            return null;
        }
        List<CFashionAttribute> list = new List<CFashionAttribute>();
        using (var enumerator = _dataAttributes.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current.Value;
                // Compares the stored int with the enum's underlying value.
                if (item.q_fashion_type != (int) type)
                {
                    continue;
                }
                if (item.q_need_item == UtilItem.CommonItemIds[0])
                {
                    continue;
                }
                list.Add(item);
            }
        }
        return list;
    }

    public List<CFashionAttribute> GetCanUseFashionAttributesByKind(EM_EquWearType kind)
    {
        EM_FashionType type = EquWear2Fashion(kind);
        if (type == EM_FashionType.None)
        {
            // Returns a fresh empty list rather than null, so callers can iterate the result
            // directly.
            return new List<CFashionAttribute>();
        }
        if (type == EM_FashionType.Armor)
        {
            return GetFashionAttributes(MatchPlayerCanUseByArmor);
        }
        if (type == EM_FashionType.MainHand)
        {
            return GetFashionAttributes(MatchPlayerCanUseByWeapon);
        }
        if (type == EM_FashionType.SecondHand)
        {
            return GetFashionAttributes(MatchPlayerCanUseBySecondHand);
        }
        return new List<CFashionAttribute>();
    }

    public EM_FashionType EquWear2Fashion(EM_EquWearType kind)
    {
        if (kind == EM_EquWearType.Armor)
        {
            return EM_FashionType.Armor;
        }
        if (kind == EM_EquWearType.MainHand)
        {
            return EM_FashionType.MainHand;
        }
        if (kind == EM_EquWearType.SecondHand)
        {
            return EM_FashionType.SecondHand;
        }
        return EM_FashionType.None;
    }

    /// <summary>
    /// Maps 1, 2 and 3 to Armor, MainHand and SecondHand. Any other value throws
    /// NotSupportedException instead of returning a default.
    /// </summary>
    public static EM_EquWearType Fashion2EquWear(int type)
    {
        if (type == 1)
        {
            return EM_EquWearType.Armor;
        }
        if (type == 2)
        {
            return EM_EquWearType.MainHand;
        }
        if (type == 3)
        {
            return EM_EquWearType.SecondHand;
        }
        throw new System.NotSupportedException(string.Format("type = [{0}]", type));
    }

    public static bool MatchAll(CFashionAttribute data)
    {
        return true;
    }

    public static bool MatchPlayerCanUse(CFashionAttribute data)
    {
        // Reads the job from the current battle user model, so the result follows whichever player
        // BattleMgr holds when the predicate runs.
        var info = BattleMgr.GetInstance().V_UserModel;
        int job = (int) info.F_GetProperty(EM_Property.JOB);
        // The job limit comes from the item config of the row's required item, not from the
        // fashion row itself.
        CItem itemInfo = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(data.q_need_item, 0);
        if (itemInfo != null)
        {
            return UtilJob.IsFitJob(itemInfo.q_job_limit, job);
        }
        // A row whose item has no config is logged and treated as unusable, so it drops out of
        // every list built with this predicate.
        Debuger.LogError("q_fashion_attribute q_id:" + data.q_id + " q_item:" + data.q_need_item);
        return false;
    }

    public static bool MatchPlayerCanUseByArmor(CFashionAttribute data)
    {
        // The slot test runs first, so rows of another slot skip the item-config lookup and the
        // job check.
        if (data.q_fashion_type != (int) EM_FashionType.Armor)
        {
            return false;
        }
        return MatchPlayerCanUse(data);
    }

    public static bool MatchPlayerCanUseByWeapon(CFashionAttribute data)
    {
        if (data.q_fashion_type != (int) EM_FashionType.MainHand)
        {
            return false;
        }
        return MatchPlayerCanUse(data);
    }

    public static bool MatchPlayerCanUseBySecondHand(CFashionAttribute data)
    {
        if (data.q_fashion_type != (int) EM_FashionType.SecondHand)
        {
            return false;
        }
        return MatchPlayerCanUse(data);
    }


}
}
