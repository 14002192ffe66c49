/*
 * Holds a close method that hides this object; Start and Update do nothing.
 */
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class LightTitle : BaseMonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {
        }

        public void F_CloseMe()
        {
            gameObject.SetActive(false);
        }
    }
}
