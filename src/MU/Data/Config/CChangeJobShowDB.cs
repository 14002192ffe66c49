/*
 * Reads CChangshow records from CfgManager on every call rather than caching them, so init and
 * unload have nothing to do. One getter fetches by key; the other searches q_skill_change for a
 * skill id.
 */
using MU.Data.Config;

using System;

namespace MU.Data.Config
{
    public class CChangeJobShowDB : MU.Base.DB.ConfigBase
    {
        public CChangeJobShowDB()
        {
        }

        override public void F_InitConfigInfo()
        {
        }

        override public void F_UnLoadNoUseConfigInfo()
        {
        }

        public CChangshow F_GetJobShowInfo(int pId)
        {
            return CfgManager.GetInstance().getCfgItemByKey<CChangshow>(CChangshow.TableName, pId);
        }

        /// <summary>
        /// Scans for the first record whose q_skill_change ends with the decimal digits of skillID
        /// and returns the integer before its first '_'. For skillID 1234, "5_1234" yields 5, and 0
        /// is returned when nothing matches. A record that throws while being read, such as a value
        /// shorter than the id or a non-numeric prefix, is logged and passed over.
        /// </summary>
        public int F_GetJobShow(long skillID)
        {
            int result = 0;
            string IDStr=skillID.ToString();
             CChangshow mChangshow=null;
            CfgManager.GetInstance().Foreach<CChangshow>(CChangshow.TableName, delegate(Bean obj) { 
                mChangshow=obj as CChangshow;
                   try
                   {
                       if (!string.IsNullOrEmpty(mChangshow.q_skill_change)&&mChangshow.q_skill_change.Substring(mChangshow.q_skill_change.Length - IDStr.Length) == IDStr)
                       {       
                           result=Convert.ToInt32(mChangshow.q_skill_change.Split('_')[0]); 
                              return true;
                          }           
                  }catch{
                      Debuger.Log(new object[]{ "解析失败：" +mChangshow.q_skill_change}); 
                  }

              return false; });

            return result;
        }
    }
}
