/*
 * Indexes CFashionWardrobe records by q_fashion_lv at init and returns the record for a given
 * fashion level, or null when none is configured.
 */
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CCFashionWardrobeConfigDb : MU.Base.DB.ConfigBase
    {
        private readonly Dictionary<int, CFashionWardrobe> _dataWardrobe = new Dictionary<int, CFashionWardrobe>();
        public CCFashionWardrobeConfigDb()
        {
        }

        override public void F_InitConfigInfo()
        {
            var skillList = CfgManager.GetInstance().getAllCfgItems<CFashionWardrobe>(CFashionWardrobe.TableName);
            for (int i = 0; i < skillList.Count; i++)
            {
                // Dictionary.Add throws on a repeated q_fashion_lv. Each level must therefore
                // appear once in the table, and init must not run twice without an unload in
                // between.
                _dataWardrobe.Add(skillList[i].q_fashion_lv, skillList[i]);
            }
        }

        override public void F_UnLoadNoUseConfigInfo()
        {
            _dataWardrobe.Clear();
        }

        public CFashionWardrobe GetFashionWardrobeByLevel(int level)
        {
            CFashionWardrobe rec = null;
            _dataWardrobe.TryGetValue(level, out rec);
            return rec;
        }

    }
}
