/*
 * Loads a model through AssetManager, parents it under a set transform, and positions it and a
 * UIPrespectiveCamera for display. F_SetModel requests the asset, and its load callback swaps out
 * the previous model. The callback then either applies a configuration entry through
 * F_SetModelAndCameraTrans or resets the model's local transform, and finally hands the model to a
 * TouchRotate. F_SetModelAndCameraTrans reads rotation, offset and scale strings from the UI
 * camera configuration and applies them to the model and camera.
 */
using UnityEngine;
using Core.Asset;
using MU;
using MU.Manager;
using MU.Data.Config;
using Core.MVC;

public class UI3DModelShow : BaseMonoBehaviour
{
    [SerializeField]
    protected Transform m_ModelTrans;
    [SerializeField]
    protected UIPrespectiveCamera m_Camera;

    protected GameObject m_ModelObj;
    string m_targetLoad = string.Empty;

    public GameObject V_Model
    {
        get
        {
            return m_ModelObj;
        }
    }

    public UIPrespectiveCamera V_Camera
    {
        get
        {
            return m_Camera;
        }
    }

    public virtual void F_SetModel(string assetPath, TouchRotate touch = null, int cfgId = 0)
    {
        // Records the latest requested path; the callback checks it to drop loads that finish
        // after a different path was requested.
        m_targetLoad = assetPath;

        AssetManager.GetInstance().F_GetAsset(assetPath, (obj) =>
        {
            // A stale result is destroyed and ignored. Two requests for the same path both pass
            // this check, and the later one replaces the earlier model.
            if (m_targetLoad != assetPath)
            {
                Destroy(obj);
                return;
            }
            if (m_ModelObj != null)
            {
                Destroy(m_ModelObj);
            }
            m_ModelObj = obj as GameObject;
            // Setting parent keeps the world pose, so the local values set below or taken from
            // configuration are what place the model.
            m_ModelObj.transform.parent = m_ModelTrans;

            if (cfgId != 0)
            {
                F_SetModelAndCameraTrans(cfgId);
            }
            else
            {
                m_ModelObj.transform.localPosition = Vector3.zero;
                m_ModelObj.transform.localScale = Vector3.one;
                m_ModelObj.transform.localRotation = Quaternion.identity;
            }
            if (null != touch)
            {
                touch.F_SetCurTarget(m_ModelObj);
            }
        }, true, true);
    }

    public void F_SetModelAndCameraTrans(int cfgId)
    {
        // A missing entry leaves the model and camera unchanged.
        CUiCamera info = DBMgr.GetInstance().V_CGlobalConfigDB.F_GetUICameraInfo(cfgId);
        if (info != null)
        {
            float x = 0;
            float y = 0;
            float z = 0;
            string[] xyzArr = null;

            // A blank field leaves the current value in place.
            if (m_ModelObj != null)
            {
                if (!string.IsNullOrEmpty(info.q_model_rotating))
                {
                    // Values are x_y_z text, e.g. 0_180_0 turns the model 180 degrees about y.
                    // Fewer than three parts skips the field, extra parts are ignored, and
                    // float.Parse throws on text it cannot read.
                    xyzArr = info.q_model_rotating.Split('_');
                    if (xyzArr.Length > 2)
                    {
                        x = float.Parse(xyzArr[0]);
                        y = float.Parse(xyzArr[1]);
                        z = float.Parse(xyzArr[2]);
                        m_ModelObj.transform.localRotation = Quaternion.Euler(new Vector3(x, y, z));
                    }
                }

                if (!string.IsNullOrEmpty(info.q_model_deviation))
                {
                    xyzArr = info.q_model_deviation.Split('_');
                    if (xyzArr.Length > 2)
                    {
                        x = float.Parse(xyzArr[0]);
                        y = float.Parse(xyzArr[1]);
                        z = float.Parse(xyzArr[2]);
                        m_ModelObj.transform.localPosition = new Vector3(x, y, z);
                    }
                }

                // A single number scales all three axes, e.g. 1.5 gives (1.5, 1.5, 1.5).
                if (!string.IsNullOrEmpty(info.q_proportion))
                {
                    m_ModelObj.transform.localScale = Vector3.one * float.Parse(info.q_proportion);
                }
            }

            // The camera fields are applied even when no model is loaded.
            if (m_Camera != null)
            {
                Transform tarTrans = m_Camera.transform;
                if (!string.IsNullOrEmpty(info.q_camera_rotating))
                {
                    xyzArr = info.q_camera_rotating.Split('_');
                    if (xyzArr.Length > 2)
                    {
                        x = float.Parse(xyzArr[0]);
                        y = float.Parse(xyzArr[1]);
                        z = float.Parse(xyzArr[2]);
                        tarTrans.localRotation = Quaternion.Euler(new Vector3(x, y, z));
                    }
                }

                if (!string.IsNullOrEmpty(info.q_camera_deviation))
                {
                    xyzArr = info.q_camera_deviation.Split('_');
                    if (xyzArr.Length > 2)
                    {
                        x = float.Parse(xyzArr[0]);
                        y = float.Parse(xyzArr[1]);
                        z = float.Parse(xyzArr[2]);
                        tarTrans.localPosition = new Vector3(x, y, z);
                    }
                }
            }
        }
    }
}
