/*
 * Loads three job-change tables from CfgManager into dictionaries keyed by q_id and answers
 * lookups against them. F_InitConfigInfo fills all three and must run before any getter. After
 * F_UnLoadNoUseConfigInfo empties them, every getter returns null until init runs again. Lookups
 * by item scan the values one by one, while the model preview is a direct key lookup.
 */
using System.Collections.Generic;

namespace
 MU.Data.Config
{
    public class CJobConvertDB : MU.Base.DB.ConfigBase
    {
        //所有转职信息
        private Dictionary<int, CRoleConvert> m_DicRoleConvert = new Dictionary<int, CRoleConvert>();
        //所有转职展示
        private Dictionary<int, CConvertShow> m_DicConvertShow = new Dictionary<int, CConvertShow>();

        //所有转职预览
        private Dictionary<int, CConvertModel> m_DicConvertModel = new Dictionary<int, CConvertModel>();

        public override void F_InitConfigInfo()
        {
            // Each row is cast to the table type; a row that fails the cast is logged and skipped
            // rather than stored.
            CfgManager.GetInstance().Foreach<CRoleConvert>(CRoleConvert.TableName, obj =>
            {
                CRoleConvert cRoleConvert = obj as CRoleConvert;
                if (cRoleConvert != null)
                {
                    // Dictionary.Add throws on a repeated q_id, so ids in the table must be unique
                    // and this method must not run twice without an unload in between.
                    m_DicRoleConvert.Add(cRoleConvert.q_id, cRoleConvert);
                }
                else
                {
                    Debuger.Log("表格数据有问题" + CRoleConvert.TableName);
                }

                return false;
            });

            CfgManager.GetInstance().Foreach<CConvertShow>(CConvertShow.TableName,(obj)=>{
                var cShow = obj as CConvertShow;
                if(cShow != null){
                    m_DicConvertShow.Add(cShow.q_id, cShow);
                }else{
                        Debuger.Log("表格数据有问题" + CConvertShow.TableName);

                }
                return false;
            });

            CfgManager.GetInstance().Foreach<CConvertModel>(CConvertModel.TableName,(obj)=>{
                var cModel = obj as CConvertModel;
                if(cModel != null){
                    m_DicConvertModel.Add(cModel.q_id,cModel);
                }else{
                    Debuger.Log("表格数据有问题" + CConvertModel.TableName);
                }
                return false;
            });
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_DicRoleConvert.Clear();
            m_DicConvertShow.Clear();
            m_DicConvertModel.Clear();
        }

        /// <summary>
        /// 根据道具ID和职业得到转职配置数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="job"></param>
        /// <returns></returns>
        public CConvertShow F_GetShowByItemAndJob(int id,string job)
        {
            // Scans every show entry and returns the first with a matching q_item whose q_role_now
            // contains job. Entries with a null q_role_now are skipped, and with several matches
            // the winner depends on dictionary enumeration order.
            foreach (var show in m_DicConvertShow.Values )
            {
                if (show.q_item == id && show.q_role_now != null && show.q_role_now.Contains(job)) {
                    
                    return show;
                  
                }
            }
            return null;
          
        }

        public CRoleConvert F_GetRoleCovertByItem(int id) {
            // Matches on q_itemid rather than the dictionary key, so this is a full scan returning
            // the first hit or null.
            foreach (var show in m_DicRoleConvert.Values) {
                if (show.q_itemid == id)
                {                   
                    return show;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据ID 得到模型预览
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CConvertModel F_GetRoleConvertModelPreview(int id) {

            // An unknown id gives null instead of throwing.
            if (m_DicConvertModel.ContainsKey(id) )
            {
                return m_DicConvertModel[id];
            }
            return null;
        
        }
    }
}
