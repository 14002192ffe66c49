/*
 * Makes the mesh materials under this object draw right after a chosen NGUI sprite. Start gathers
 * the materials once and subscribes to the sprite's onRender, which hands over the material the
 * sprite was drawn with. On each call, every gathered material's renderQueue becomes one past that
 * material's, e.g. 3000 becomes 3001.
 */
using UnityEngine;
using System.Collections.Generic;

/*改变UI特效或者一些模型的渲染队列
 * 形象展示及外观设置面板挡住模型
 * */
public class SetRenderQueueOnUI : BaseMonoBehaviour
{
    public UISprite m_UpSprite;
    List<Material> m_MatList = new List<Material>();

    void Start()
    {
        if (m_UpSprite != null)
        {
            FindRingMat(this.gameObject);

            //当m_UpSprite重绘之后的回调
            m_UpSprite.onRender += onBgRender;
        }
    }

    void OnDestroy()
    {
        if (m_UpSprite != null)
        {
            m_UpSprite.onRender -= onBgRender;
        }
    }

    void onBgRender(Material mat)
    {
        if (m_MatList.Count > 0)
        {
            for (int i = 0; i < m_MatList.Count; i++)
            {
                m_MatList[i].renderQueue = mat.renderQueue + 1;
            }
        }
    }

    public void FindRingMat(GameObject Obj)
    {
        // Reading material gives this renderer its own copy, so queue changes touch only these
        // objects. Only MeshRenderer components are gathered, depth first through all children.
        MeshRenderer mesh = Obj.GetComponent<MeshRenderer>();
        if (mesh != null && mesh.material != null)
        {
            m_MatList.Add(mesh.material);
        }

        foreach (Transform t in Obj.transform)
        {
            FindRingMat(t.gameObject);
        }
    }
}
