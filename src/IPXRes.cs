/*
 * Unity component that keeps an Inspector-editable list pairing each GameObject with a left and a
 * right land position.
 */
using UnityEngine;
using System.Collections.Generic;

public class IPXRes : MonoBehaviour {
    [System.Serializable]
    public class MoveData
    {
        public GameObject  m_Go;
        public Vector3     m_LeftLandPosition;
        public Vector3     m_RightLandPosition;
    }
    [SerializeField]
    public List<MoveData> m_DataList;
	
	void LateUpdate () {

	}
}
