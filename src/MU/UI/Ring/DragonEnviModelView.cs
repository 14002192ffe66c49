/*
 * Renders a blurred shot of the serialized camera onto a given UI texture, and does nothing if
 * either of them is missing.
 */
namespace MU.UI.Ring
{
    using UnityEngine;

    public class DragonEnviModelView : BaseMonoBehaviour
    {
        [SerializeField]
        private GameObject v_Camera;

        public void F_CaptureScreenBlurShot(UITexture texture)
        {
            if ((this.v_Camera != null) && (texture != null))
            {
                // Reuses a TextureBlurEffect already on the texture and adds one only if none
                // exists, so repeated calls do not stack components.
                TextureBlurEffect blurEffect = texture.GetComponent<TextureBlurEffect>();
                if (blurEffect == null)
                {
                    blurEffect = texture.gameObject.AddComponent<TextureBlurEffect>();
                }
                blurEffect.F_BluerCameraTex(0.5f, this.v_Camera, null, false);
            }
        }
    }
}
