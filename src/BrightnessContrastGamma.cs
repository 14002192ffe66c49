/*
 * Adjusts the camera image with a shader found by name, passing it per-channel coefficients,
 * brightness, contrast and gamma. The material is created lazily through Mat, so OnRenderImage can
 * rebuild it after OnDisable has destroyed it. If the material cannot be created, the component
 * disables itself.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class BrightnessContrastGamma : MonoBehaviour
{
    [Range(0f, 2f)]
    public float brightness = 0f;
    [Range(0f, 2f)]
    public float contrast = 0f;


    private Shader shader = null;

    private Material m_material;

    [Range(0f, 1f)]
    public float redCoeff = 0.5f;

    [Range(0f, 1f)]
    public float greenCoeff = 0.5f;

    [Range(0f, 1f)]
    public float blueCoeff = 0.5f;

    [Range(0.1f, 9.9f)]
    public float gamma = 1.0f;

    void Start()
    {
        // Without image-effect support, the component stays off and no material is created.
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
        if (m_material == null)
        {
            InitMaterial();
        }
    }

    void InitMaterial()
    {
        if (shader == null)
        {
            shader = Shader.Find("Custom/Other/BrightnessContrastGamma");
        }

        if (shader != null)
        {
            if (shader.isSupported)
            {
                m_material = new Material(shader);
                // Hidden and excluded from saving, so the material must be freed explicitly, which
                // OnDisable does.
                m_material.hideFlags = HideFlags.HideAndDontSave;
            }
        }
    }

    Material Mat
    {
        get
        {
            if (m_material == null)
            {
                InitMaterial();
            }
            return m_material;
        }
    }
    void OnDisable()
    {
        if (m_material != null)
        {
            // A destroyed Unity object compares equal to null, so Mat creates a fresh material the
            // next time it is read.
            DestroyImmediate(m_material);
        }
    }
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (Mat != null)
        {
            Mat.SetFloat("_rCoeff", redCoeff);
            Mat.SetFloat("_gCoeff", greenCoeff);
            Mat.SetFloat("_bCoeff", blueCoeff);
            Mat.SetFloat("_brightness", brightness);
            Mat.SetFloat("_contrast", contrast);
            Mat.SetFloat("_gamma", gamma);

            Graphics.Blit(source, destination, Mat);
        }
        else
        {
            // Reached when the shader is missing or unsupported, so the frame is not blitted.
            enabled = false;
        }
    }
}
