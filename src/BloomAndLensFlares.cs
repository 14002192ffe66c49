/*
 * Builds a bloom effect for the camera from a quarter-resolution copy of the frame and blends it
 * back over the full frame. Start creates four materials by looking up shaders by name. Each
 * OnRenderImage call downsamples the frame twice and bright-pass filters it. It then runs paired
 * vertical and horizontal separable blur passes and composites the result with the chosen blend
 * pass. When crinkle is set, the composite first goes to a full-size texture and is then run
 * through the spread shader. All render textures are temporaries that are fetched and released
 * inside the same call, and OnDestroy destroys the materials.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class BloomAndLensFlares : MonoBehaviour
{
    /// <summary>
    /// The enum's numeric value is passed as the shader pass index of the blend material in the
    /// final composite, so Screen uses pass 0 and Add uses pass 1.
    /// </summary>
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    public BloomScreenBlendMode screenBlendMode = BloomScreenBlendMode.Add;
    [Range(0f, 10f)]
    public float bloomIntensity = 1f;

    /// <summary>
    /// Sent to the bright-pass shader together with its reciprocal factor 1 / (1 - threshold); for
    /// example, 0.5 becomes the vector (0.5, 2, 0, 0).
    /// </summary>
    [Range(-0.05f, 4f)]
    public float bloomThreshhold = 0.5f;

    /// <summary>
    /// Truncated to an int and raised to at least 1 before use, so 2.9 runs two blur iterations.
    /// </summary>
    [Range(1f, 4f)]
    public float bloomBlurIterations = 2f;

    /// <summary>
    /// Each iteration's spread is (1 + 0.5 * it) times this value, so 1.5 gives 1.5 and then 2.25.
    /// </summary>
    [Range(0.1f, 10f)]
    public float sepBlurSpread = 1.5f;

    public bool crinkle = false;
    private Shader separableBlurShader = null;
    private Material separableBlurMaterial = null;

    private Shader screenBlendShader = null;
    private Material screenBlend = null;

    private Shader brightPassFilterShader = null;
    private Material brightPassFilterMaterial = null;

    public Vector4 intensity = new Vector4(0.025f, 0.025f, 0.1f, 0f);
    [Range(0, 2)]
    public float radius = 1f;
    [SerializeField]
    public float delta = 0.7f;
    private Material SpreadMaterial;


    private float useSrcAlphaAsMask = 0.5f;

    /// <summary>
    /// Cleared when the platform lacks image effects or render textures, or when a shader is
    /// missing or unsupported; OnRenderImage then disables the component instead of rendering.
    /// </summary>
    protected bool isSupported = true;

    private RenderTexture halfRezColor = null;
    private RenderTexture quarterRezColor = null;
    private RenderTexture secondQuarterRezColor = null;
    private RenderTexture thirdQuarterRezColor = null;
    private RenderTexture SpreadColor = null;

    private void Start()
    {
        // Only disables the component here; material creation below still runs.
        if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures)
        {
            enabled = false;
            isSupported = false;
        }

        screenBlend = CheckShaderAndCreateMaterial(screenBlendShader, "Custom/Other/Blend", screenBlend);
        separableBlurMaterial = CheckShaderAndCreateMaterial(separableBlurShader, "Custom/Other/SeparableBlurPlus", separableBlurMaterial);
        brightPassFilterMaterial = CheckShaderAndCreateMaterial(brightPassFilterShader, "Custom/Other/BrightPassFilter", brightPassFilterMaterial);
        // This call has its own path argument, so it resolves the spread shader rather than
        // reusing the bright-pass material.
        SpreadMaterial = CheckShaderAndCreateMaterial(brightPassFilterShader, "Custom/Other/SpreadLight", SpreadMaterial);
    }
    private void OnDestroy()
    {
        separableBlurShader = null;
        screenBlendShader = null;
        brightPassFilterShader = null;
        if (separableBlurMaterial != null)
        {
            DestroyImmediate(separableBlurMaterial);
            separableBlurMaterial = null;
        }
        if (screenBlend != null)
        {
            DestroyImmediate(screenBlend);
            screenBlend = null;
        }
        if (brightPassFilterMaterial != null)
        {
            DestroyImmediate(brightPassFilterMaterial);
            brightPassFilterMaterial = null;
        }
        if (SpreadMaterial != null)
        {
            DestroyImmediate(SpreadMaterial);
            SpreadMaterial = null;
        }
    }
    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (!isSupported)
            enabled = false;
        else
        {
            // Integer division floors odd sizes; a 1920x1080 source gives 960x540 here and 480x270
            // for the quarter textures.
            halfRezColor = RenderTexture.GetTemporary(source.width / 2, source.height / 2, 0, RenderTextureFormat.ARGBHalf);
            quarterRezColor = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, RenderTextureFormat.ARGBHalf);
            secondQuarterRezColor = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, RenderTextureFormat.ARGBHalf);
            thirdQuarterRezColor = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, RenderTextureFormat.ARGBHalf);
            if (crinkle)
                SpreadColor = RenderTexture.GetTemporary(source.width, source.height, 0, RenderTextureFormat.ARGBHalf);

            // Width over height, used to shrink the horizontal blur offset so both directions
            // cover a similar screen distance; 1920x1080 gives about 1.78.
            float relation = (1f * source.width) / (1f * source.height);

            // Blur offsets are expressed in units of 1/512 of texture space.
            float oneOverBaseSize = 1f / 512f;

            // Pass 2 of the blend material performs the downsampling copies.
            Graphics.Blit(source, halfRezColor, screenBlend, 2);
            Graphics.Blit(halfRezColor, quarterRezColor, screenBlend, 2);
            // The half-size texture is only an intermediate step, so it is released as soon as the
            // quarter copy exists.
            RenderTexture.ReleaseTemporary(halfRezColor);

            brightPassFilterMaterial.SetVector("threshhold", new Vector4(bloomThreshhold, 1.0f / (1.0f - bloomThreshhold), 0.0f, 0.0f));
            brightPassFilterMaterial.SetFloat("useSrcAlphaAsMask", useSrcAlphaAsMask);
            Graphics.Blit(quarterRezColor, secondQuarterRezColor, brightPassFilterMaterial);
            quarterRezColor.DiscardContents();

            int finalIterations = (int)bloomBlurIterations;
            if (finalIterations < 1)
            {
                finalIterations = 1;
            }

            // The textures are used as a ping-pong pair. The first iteration reads the
            // bright-passed texture, and later ones read quarterRezColor, which holds the previous
            // iteration's result. Each iteration blurs vertically into thirdQuarterRezColor and
            // horizontally back into quarterRezColor.
            for (int it = 0; it < finalIterations; it++)
            {
                float spreadForPass = (1f + (it * 0.5f)) * sepBlurSpread;

                // Vertical offset; on the first iteration with spread 1.5 this is 1.5 / 512, about
                // 0.0029.
                separableBlurMaterial.SetVector("offsets", new Vector4(0.0f, spreadForPass * oneOverBaseSize, 0.0f, 0.0f));
                RenderTexture srcTexture = (it == 0) ? secondQuarterRezColor : quarterRezColor;
                Graphics.Blit(srcTexture, thirdQuarterRezColor, separableBlurMaterial);
                srcTexture.DiscardContents();

                // Horizontal offset divided by the aspect ratio, so at 1.78 the first pass uses
                // about 0.0016.
                separableBlurMaterial.SetVector("offsets", new Vector4((spreadForPass / relation) * oneOverBaseSize, 0.0f, 0.0f, 0.0f));
                Graphics.Blit(thirdQuarterRezColor, quarterRezColor, separableBlurMaterial);
                thirdQuarterRezColor.DiscardContents();
            }

            screenBlend.SetFloat("_Intensity", bloomIntensity);
            // The blend shader reads the full frame from _ColorBuffer and the blurred bloom from
            // the blit source.
            screenBlend.SetTexture("_ColorBuffer", source);

            // With crinkle set, the composite goes to the full-size SpreadColor, and the spread
            // shader then writes to the destination using intensity, radius and delta.
            if (crinkle)
            {
                Graphics.Blit(quarterRezColor, SpreadColor, screenBlend, (int)screenBlendMode);
                SpreadMaterial.SetVector("_Intensity", intensity);
                SpreadMaterial.SetFloat("_Radius", radius);
                SpreadMaterial.SetFloat("_Delta", delta);
                Graphics.Blit(SpreadColor, destination, SpreadMaterial);
            }
            else
                Graphics.Blit(quarterRezColor, destination, screenBlend, (int)screenBlendMode);

            RenderTexture.ReleaseTemporary(quarterRezColor);
            RenderTexture.ReleaseTemporary(secondQuarterRezColor);
            RenderTexture.ReleaseTemporary(thirdQuarterRezColor);
            // SpreadColor is only fetched when crinkle is true, so its release uses the same test.
            if (crinkle)
                RenderTexture.ReleaseTemporary(SpreadColor);

        }
    }

    /// <summary>
    /// Looks up the shader by path when none is given, and returns the existing material unchanged
    /// if it already uses that shader. If the shader is missing or unsupported, it disables the
    /// component and returns null. Otherwise it creates a new material that is not saved with the
    /// scene. The shader parameter is passed by value, so the caller's shader field is not updated.
    /// </summary>
    private Material CheckShaderAndCreateMaterial(Shader s, string ShderPath, Material m2Create = null)
    {
        if (!s)
        {
            s = Shader.Find(ShderPath);
            if (s == null)
            {
                isSupported = false;
                enabled = false;
                return null;
            }
        }

        if (s.isSupported && m2Create && m2Create.shader == s) return m2Create;

        if (!s.isSupported)
        {
            enabled = false;
            isSupported = false;
            return null;
        }
        else
        {
            m2Create = new Material(s);
            m2Create.hideFlags = HideFlags.DontSave;
            if (m2Create)
                return m2Create;
            else
                return null;
        }
    }
}
