/*
 * Each frame, including in edit mode, copies world position and rotation from v_Parent onto this
 * object; nothing happens while v_Parent is unset.
 */
using UnityEngine;

namespace MU.Effect
{
    [ExecuteInEditMode]
    public class PlotLookCamera : MonoBehaviour
    {
        [SerializeField]
        private GameObject v_Parent;

        // Update is called once per frame
        void Update()
        {
            if (v_Parent != null)
            {
                transform.position = v_Parent.transform.position;
                transform.rotation = v_Parent.transform.rotation;
            }
        }
    }
}
