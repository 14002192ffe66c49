/*
 * Holds a serialized GameObject list set in the inspector; defines no behaviour.
 */
using MU.Define;
using UnityEngine;
using System.Collections.Generic;

namespace MU.Tool
{
    public class PreLoadMgr : BaseMonoBehaviour 
    {
        [SerializeField]
        private List<GameObject> m_bundleLoadObjs;


    }
}
