/*
 * A camera image effect that renders each frame through a material built from `shader`. It feeds
 * that material the tunable intensity, radius, delta, per-channel coefficients, brightness,
 * contrast and gamma. Start turns the component off when image effects or the shader are
 * unsupported. The material is created on first use and destroyed on disable.
 */
using UnityEngine;

namespace MU.Effect
{
    [RequireComponent(typeof(Camera))]
    [ExecuteInEditMode]
    public class Spread : MonoBehaviour
    {
        public Shader shader;
        public Material _material;

        [SerializeField]
        Vector4 m_intensity = new Vector4(0.02f, 0.02f, 0.4f, 0.0f);

        /// <summary>
        /// The inspector slider limits V_R to 0 through 4. Like V_Delta, it is sent to the shader
        /// as-is every frame.
        /// </summary>
        [Range(0.0f, 4.0f)]
        [SerializeField]
        public float V_R = 1f;

        [SerializeField]
        public float V_Delta = 0.7f;

        public float redCoeff = 0.5f;
        public float greenCoeff = 0.5f;
        public float blueCoeff = 0.5f;
        
        /// <summary>
        /// Brightness and contrast are offsets around 0 on a percentage scale. OnRenderImage maps
        /// them to a multiplier around 1.
        /// </summary>
        public float brightness;
        public float contrast;

        public float gamma = 1;

        protected virtual void Start()
        {
            // Disable if we don't support image effects
            if (!SystemInfo.supportsImageEffects)
            {
                enabled = false;
                return;
            }

            // Disable if the shader is not supported
            if (!shader || !shader.isSupported)
                enabled = false;
        }

        /// <summary>
        /// Creates the material lazily from `shader` and hides it from the scene without saving it.
        /// After OnDisable destroys it, the Unity null check fails, so the next access builds a new
        /// one.
        /// </summary>
        protected Material material
        {
            get
            {
                if (_material == null)
                {
                    _material = new Material(shader);
                    _material.hideFlags = HideFlags.HideAndDontSave;
                }
                return _material;
            }
        }

        /// <summary>
        /// Destroys the generated material immediately so that edit-mode use, which
        /// ExecuteInEditMode enables, does not leak hidden materials.
        /// </summary>
        protected virtual void OnDisable()
        {
            if (_material)
            {
                DestroyImmediate(_material);
            }
        }

        //计算效果是源自这里
        private void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // The source frame is also bound as _GrabTexture, so the shader can sample it by that
            // name as well as through Blit's main texture.
            material.SetVector("_Intensity", m_intensity);
            material.SetTexture("_GrabTexture", source);
            material.SetFloat("_R", V_R);
            material.SetFloat("_Delta", V_Delta);

            material.SetFloat("_rCoeff", redCoeff);
            material.SetFloat("_gCoeff", greenCoeff);
            material.SetFloat("_bCoeff", blueCoeff);

            // A value of v gives (v + 100) * 0.01; e.g. brightness 0 gives 1.0, 50 gives 1.5, and
            // -100 gives 0.
            material.SetFloat("_brightness", (brightness + 100) * 0.01f);
            material.SetFloat("_contrast", (contrast + 100) * 0.01f);

            material.SetFloat("_gamma", gamma);

            Graphics.Blit(source, destination, material);
        }

    }

}
