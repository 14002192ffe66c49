/*
 * Shows or hides one button object per listed function type, depending on whether that function is
 * open, and then lays out the grid again. The two serialized lists are matched by index, so entry
 * i of the type list controls entry i of the object list. Start binds each type to the
 * function-open model and does a first refresh. After that, each model notification refreshes only
 * the type it names.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Define;
using MU.Scence.Battle;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Common
{
    public class WinPageGrid : View
    {
        [SerializeField]
        UIGrid m_Grid;
        [SerializeField]
        List<EM_FunctionType> m_FunctionTpyeList = new List<EM_FunctionType>();
        [SerializeField]
        List<GameObject> m_GameObjList = new List<GameObject>();

        void Start()
        {
            Init(FunctionOpenMgr.GetInstance().V_Model);
            for (int i = 0; i < m_FunctionTpyeList.Count; i++)
            {
                var type = m_FunctionTpyeList[i];
                BindModel(type, OnRefreshFunctionBtn);
                _RefreshFunctionBtn(type);
            }
            m_Grid.Reposition();
        }

        void _RefreshFunctionBtn(EM_FunctionType type)
        {
            if (m_FunctionTpyeList.Contains(type))
            {
                // IndexOf returns the first match, so a type listed twice only drives the earlier
                // object, and a type with no object at its index is ignored.
                int index = m_FunctionTpyeList.IndexOf(type);

                if (index < m_GameObjList.Count)
                {
                    m_GameObjList[index].SetActive(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(type));
                }
            }
        }

        void OnRefreshFunctionBtn(params object[] args)
        {
            // The first notification argument carries the function type as an integer.
            EM_FunctionType type = (EM_FunctionType)(int)args[0];
            _RefreshFunctionBtn(type);
            m_Grid.Reposition();
        }
    }

}
