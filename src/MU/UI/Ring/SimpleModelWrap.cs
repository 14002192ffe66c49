/*
 * Loads a single model asynchronously and tracks it through the unload, loading and finish states.
 * Each Load raises a serial number that its callback captures. Clear also raises the serial and
 * resets the state to unload, so a load that completes late destroys its asset. A second Load
 * needs Clear first.
 */
using System;
using MU.Tool;
using MU.Define;
using UnityEngine;
using Core.Asset;

namespace MU.UI.Ring
{
    public class SimpleModelWrap
    {
        public enum enState
        {
            unload,    //未加载
            loading,   //加载中
            finish,    //加载完成
        }

        enState state;
        public enState State 
        {
            get 
            { 
                return state; 
            }
        }

        GameObject model;
        public GameObject Model 
        {
            get 
            { 
                return model; 
            }
        }

        /// <summary>
        /// Marks the current request. For example, Load takes 1 and Clear raises it to 2, so the
        /// callback holding 1 destroys its asset.
        /// </summary>
        int sn = 0;
        public void Load(string modelName, Action<SimpleModelWrap> callback) 
        {
            // A Load while loading or finished only logs an error, and its callback never runs.
            if(state != enState.unload)
            {
                Debuger.LogError("不能重复加载模型："+modelName);
                return;
            }
            
            var curSn = ++sn;
            state = enState.loading;

            string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GodRes, modelName);
            AssetManager.GetInstance().F_GetAsset(path, delegate(UnityEngine.Object g) {
                if(curSn != sn)
                {
                    UnityEngine.Object.Destroy(g);
                }else
                {
                    state = enState.finish;

                    if (model != null)
                    {
                        UnityEngine.Object.Destroy(model);
                    }

                    model = g as GameObject;
                    // Runs only for the current request, after State is finish and Model holds the
                    // new object.
                    callback(this);
                }
                
            } , true);
        }

        public void SetActive(bool active)
        {
            if (model!=null)
            {
                model.SetActive(active);
            }
        }

        public void Clear()
        {
            // Bumping first invalidates any load still in flight.
            sn++;
            state = enState.unload;
            if(model != null)
            {
                 UnityEngine.Object.Destroy(model);
            }    
        }
    }
}
