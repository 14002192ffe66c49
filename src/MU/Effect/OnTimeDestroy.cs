/*
 * Destroys its own GameObject v_DestroyTime seconds after Start, five seconds by default.
 */
using UnityEngine;

namespace MU.Effect
{
    public class OnTimeDestroy : MonoBehaviour
    {
        [SerializeField]
        float v_DestroyTime = 5;
        void Start()
        {
            Destroy(gameObject, v_DestroyTime);
        }

        void Update()
        {

        }
    }
}
