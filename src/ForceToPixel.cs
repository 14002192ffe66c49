/*
 * Switches a Light on the same GameObject, if there is one, to forced per-pixel rendering at
 * start.
 */
using UnityEngine;

public class ForceToPixel : MonoBehaviour
{
    void Start()
    {
        Light qLight = this.gameObject.GetComponent<Light>();
        if (qLight != null)
        {
            qLight.renderMode = LightRenderMode.ForcePixel;
        }
    }
}
