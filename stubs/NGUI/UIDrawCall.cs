// Stand-in for the NGUI plug-in: UIDrawCall, the batch a panel draws its widgets with (nothing is drawn here).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
	public delegate void OnRenderCallback(Material mat);

	public int renderQueue = 3000;
	public int sortingOrder = 0;
	public Texture mainTexture;
	public UIPanel manager;
	public OnRenderCallback onRender;
}
