/*
 * Shows one wing model under m_ModelTrans, loaded asynchronously by name through AssetManager.
 * F_SetModel skips loading when a model with the same name is already shown. Otherwise it destroys
 * the old model, and the load callback parents, places, scales and rotates the new object, then
 * hands it to an optional TouchRotate. V_Model and V_Camera expose the current object and the
 * camera.
 */
namespace MU.UI.EquipMake
{
    using Core.Asset;
    using Core.MVC;
    using Core.Panel;
    using MU;
    using MU.Define;
    using MU.Tool;
    using System;
    using UnityEngine;

    public class WingRefineModelShow : BaseMonoBehaviour
    {
        [SerializeField]
        private Transform m_ModelTrans;
        [SerializeField]
        private UIPrespectiveCamera m_Camera;
        private GameObject m_ModelObj;

        public void F_SetModel(string modelName, TouchRotate touch = null, float pos_y = 0f, float scale = 1f, float rotate_y = 0f)
        {
            // The name check relies on the callback renaming the object to modelName. For example,
            // calling with "w1" twice after the first load finishes loads it only once.
            if ((null == this.m_ModelObj) || (this.m_ModelObj.name != modelName))
            {
                if (this.m_ModelObj != null)
                {
                    UnityEngine.Object.Destroy(this.m_ModelObj);
                    this.m_ModelObj = null;
                }
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleWing, modelName);
                Action<UnityEngine.Object> action = delegate (UnityEngine.Object obj) {
                    // If another model was set between the request and this callback, that model
                    // is destroyed so only the newest object stays under m_ModelTrans.
                    if ((this.m_ModelObj != null) && (this.m_ModelObj != obj))
                    {
                        UnityEngine.Object.Destroy(this.m_ModelObj);
                    }
                    this.m_ModelObj = obj as GameObject;
                    this.m_ModelObj.transform.parent = this.m_ModelTrans;
                    // The new object takes modelName as its name, which is what the skip check at
                    // the top of F_SetModel compares against.
                    this.m_ModelObj.name = modelName;
                    this.m_ModelObj.transform.localPosition = new Vector3(0f, pos_y, 0f);
                    this.m_ModelObj.transform.localScale = Vector3.one * scale;
                    this.m_ModelObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, rotate_y, 0f));
                    if (null != touch)
                    {
                        touch.F_SetCurTarget(this.m_ModelObj);
                    }
                };
                AssetManager.GetInstance().F_GetAsset(path, action, true, true, false, false, false, false);
            }
        }

        public GameObject V_Model
        {
            get
            {
                return this.m_ModelObj;
            }
        }

        public UIPrespectiveCamera V_Camera
        {
            get
            {
                return this.m_Camera;
            }
        }
    }
}
