// Stand-in for the NGUI plug-in: UIFont, a bitmap font object (no glyphs: text is measured by NGUIText's estimate).
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public Font dynamicFont;
	public int defaultSize = 16;
	public UIAtlas atlas;
	public Material material;
	public UIFont replacement;
}
