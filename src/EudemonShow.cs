/*
 * Shows a loaded model in a 3D UI view and drives its attack-then-idle animation. F_SetModel loads
 * the asset asynchronously, destroys any previous model and parents the new one under
 * m_ModelTrans. When m_Effobj is assigned, the first load hides the model and runs two Invoke
 * timers: DelayShowEff shows the effect, then OnPlayAniFinish reveals the model and starts the
 * attack. F_PlayAnim sets m_IsPlaying, and Update clears it by fading back to idle near the end of
 * the clip.
 */
using UnityEngine;
using Core.Asset;
using System;
using Core.MVC;
using System.Collections;

public class EudemonShow : UI3DModelShow
{
    [SerializeField]
    private GameObject m_Effobj;
    [SerializeField]
    private GameObject m_Bg1;
    [SerializeField]
    private GameObject m_Bg2;

    private Animator m_Anim;
    private bool m_IsPlaying;
    private GameObject m_AttackEff ;
    /// <summary>
    /// Lets only the first model load that has m_Effobj assigned run the hidden-model intro.
    /// </summary>
    private bool m_IsFirst = true;
    public override void F_SetModel(string assetPath, TouchRotate touch = null, int cfgId = 0)
    {
        AssetManager.GetInstance().F_GetAsset(assetPath, (obj) =>
        {

            // The previous model is destroyed and m_IsPlaying is reset, so the new model's attack
            // is not blocked by the old one's flag.
            if (m_ModelObj != null)
            {
                UnityEngine.Object.Destroy(m_ModelObj);
                m_ModelObj = null;
                m_Anim = null;
                m_IsPlaying = false;
                if(m_AttackEff != null )
                {
                    UnityEngine.Object.Destroy(m_AttackEff);
                    m_AttackEff = null;
                }
            }

            m_ModelObj = obj as GameObject;
           
            m_Anim = m_ModelObj.GetComponentInChildren<Animator>();
            m_ModelObj.transform.parent = m_ModelTrans;

            // A nonzero cfgId hands placement to F_SetModelAndCameraTrans. Zero leaves the model
            // at the parent's origin with unit scale and no rotation.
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

            if(m_Effobj != null)
            {
                // Timeline: the effect appears 0.5 s after load and is destroyed 2.5 s later. The
                // model appears 0.83 s after the effect, about 1.33 s after load.
                if (m_IsFirst)
                {
                    m_ModelObj.SetActive(false);
                    m_IsFirst = false;
                    if (m_Effobj != null)
                     {
                        
                            Invoke("DelayShowEff", 0.5f);
                     }
                }
            }
            else
            {
                F_PlayAnim("attack", string.Empty);
            }

        }, true, true);
    }
    private void DelayShowEff()
    {
        m_Effobj.SetActive(true);
        GameObject.Destroy(m_Effobj, 2.5f);
        
       Invoke("OnPlayAniFinish", 0.83f);
        
    }
    private void OnPlayAniFinish()
    {
        if (null != m_ModelObj)
        {
            m_ModelObj.SetActive(true);
            F_PlayAnim("attack", string.Empty);
         }
    }

    /// <summary>
    /// F_ShowBg1 and F_ShowBg2 keep at most one of the two backgrounds active.
    /// </summary>
    public void F_ShowBg1()
    {
        m_Bg1.gameObject.SetActive(true);
        m_Bg2.gameObject.SetActive(false);
    }

    public void F_ShowBg2()
    {
        m_Bg2.gameObject.SetActive(true);
        m_Bg1.gameObject.SetActive(false);
    }

    public void F_HideAllBg()
    {
        m_Bg2.gameObject.SetActive(false);
        m_Bg1.gameObject.SetActive(false);
    }



    public void F_PlayAnim(string aniName, string effPath = "")
    {
        // Requests are ignored while the model is missing or inactive, or while a clip is playing.
        // This is why the intro reactivates the model before calling here.
        if (m_ModelObj == null || !m_ModelObj.activeInHierarchy || m_Anim == null)
        {
            return;
        }
        if (m_IsPlaying)
        {
            return;
        }

        // Fades over 0.25 s on layer 0 from the clip start. Update(0f) applies the fade at once,
        // before the next Update check reads the state.
        m_Anim.CrossFade(aniName, 0.25f,0,0f);
        m_Anim.Update(0f);
        m_IsPlaying = true;
    }
    private IEnumerator DelayHideAttEff()
    {
        yield return new WaitForSeconds(2f);
        if(m_AttackEff != null )
        {
            UnityEngine.Object.Destroy(m_AttackEff);
        }
    }
    void Update()
   {
        if (m_IsPlaying)
        {
            // When the current layer-0 state passes 95% of its length, the view fades back to idle
            // and accepts new play requests.
            if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.95f)
            {
                m_Anim.CrossFade("idle", 0.25f,0,0f);
                m_Anim.Update(0f);
                m_IsPlaying = false;
            }
        }
   }
}
