/*
 * While both ends are set, each frame points this object from V_Source toward V_Target and places
 * it at the source. It also moves the two bone objects onto the source and target positions, so
 * whatever hangs off them spans the gap.
 */
using UnityEngine;

public class StealBloodEffect : MonoBehaviour {


    public GameObject V_Source;
    public GameObject V_Target;
    void Start () {
        
    }
    [SerializeField]
    GameObject m_bone1;
    [SerializeField]
    GameObject m_bone2;
    // Update is called once per frame
    void Update() {
        if (V_Source != null && V_Target != null)
        {
            Vector3 p =  V_Target.transform.position - V_Source.transform.position;
            transform.forward = p;
            transform.position = V_Source.transform.position;
            Vector3 p1 = V_Source.transform.position;
            Vector3 p2 = V_Target.transform.position;
            m_bone1.transform.position = p1;
            m_bone2.transform.position = p2;
        }
    }
}
