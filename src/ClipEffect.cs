/*
 * Shows the first child only while all four world corners of a UIWidget lie inside the nearest
 * ancestor UIPanel that uses soft clipping. The widget is looked up on this object first and then
 * on its parent. Each reference is looked up lazily in Update and retried every frame until it is
 * found. While any is missing, the child is left as it is.
 */
using UnityEngine;

public class ClipEffect : MonoBehaviour {
    private bool m_cache = false;
    private UIWidget m_selfRect = null;
    private UIPanel m_clipRect = null;
    private GameObject m_child = null;
    
    void Update() {
        
        if( m_selfRect == null ){
            m_selfRect = GetComponent<UIWidget>();

            if (m_selfRect == null)
            {
                m_selfRect = transform.parent.GetComponent<UIWidget>();
            }
        }

        if( m_clipRect == null ){
            Transform tmp = this.transform;
            // Walks up from this transform until a transform with a UIPanel is found, or until it
            // runs past the root.
            for( ; tmp != null && tmp.GetComponent<UIPanel>() == null; tmp = tmp.parent );
            m_clipRect = tmp == null ? null : tmp.GetComponent<UIPanel>();
            // Panels with any other clipping mode are discarded, so the search is repeated next
            // frame.
            if( m_clipRect != null && m_clipRect.clipping != UIDrawCall.Clipping.SoftClip )
                m_clipRect = null;
        }

        if( m_child == null && transform.childCount > 0)
            m_child = transform.GetChild(0).gameObject;

        if (m_clipRect == null || m_selfRect == null || m_child == null)
            return;

        Vector3[] pos = m_selfRect.worldCorners;
        // One corner outside the panel hides the whole child; there is no partial display.
        m_child.SetActive(
            m_clipRect.IsVisible(pos[0])
            && m_clipRect.IsVisible(pos[1])
            && m_clipRect.IsVisible(pos[2])
            && m_clipRect.IsVisible(pos[3])
        );
    }
}
