/*
 * Loads a guide effect from a fixed resource path, parents it at this object's origin, and turns
 * it each frame to face the dynamic map block chosen through V_BlockId. The effect is requested on
 * enable only while not yet loaded, arrives through a callback, and is destroyed with this object.
 */
using MU.Data.Config;
using MU.Define;
using UnityEngine;
using MU.Tool;
using Core.Asset;

namespace MU.Scence.Battle.EntityView
{
    public class UserDirGuideView : BaseMonoBehaviour
    {
        private GameObject m_DirEff;
        private string m_EffResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "public/tx_yindao_dibiao");

        private Transform m_Target;
        private int m_BlockId;
        [HideInInspector]
        public int V_BlockId
        {
            get { return m_BlockId; }
            set
            {
                // Setting the same id again does nothing; a new id looks up its block, and if none
                // is found m_Target keeps the previous block's transform.
                if (m_BlockId != value)
                {
                    m_BlockId = value;
                    DynamicMapBlockView vBlock = BattleMgr.GetInstance().V_AllViewMgr.F_GetDynamicBlock(m_BlockId);
                    if (null != vBlock)
                    {
                        m_Target = vBlock.transform;
                    }
                }
            }
        }

        void OnDestroy()
        {
            if (m_DirEff != null)
            {
                Destroy(m_DirEff);
            }
        }

        void OnEnable()
        {

            if (m_DirEff == null)
            {
                AssetManager.GetInstance().F_GetAsset(m_EffResPath,delegate(UnityEngine.Object effObj)
                {
                    m_DirEff = effObj as GameObject;
                    // The asset callback can run after this object was deactivated, so the effect
                    // is hidden to match.
                    if (!gameObject.activeSelf)
                    {
                        m_DirEff.SetActive(false);
                    }
                    // Scale and position are reset after parenting so the effect sits exactly at
                    // this object's origin.
                    m_DirEff.transform.parent = transform;
                    m_DirEff.transform.localScale = Vector3.one;
                    m_DirEff.transform.localPosition = Vector3.zero;
                }, true, true, false, false, false, false);
            }
        }

        void Update()
        {
            // Nothing turns until the effect has loaded and a block has been found.
            if (null != m_DirEff && m_Target != null)
            {
                m_DirEff.transform.LookAt(m_Target);
            }
        }
    }
}
