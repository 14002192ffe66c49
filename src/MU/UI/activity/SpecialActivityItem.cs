/*
 * Fills one activity tab with a title shown on two labels and a texture loaded from a URL, and
 * lets callers read or set the tab's toggle as its selected state.
 */
using UnityEngine;
using MU.Define;
using MU.Manager;
using MU.Data.Config;
using MU.Tool;

namespace MU.UI.activity
{
    public class SpecialActivityItem : MonoBehaviour
    {
        [SerializeField]
        private MyUIToggle m_TabObj;

        [SerializeField]
        private UILabel m_label_TabelName;
        [SerializeField]
        private UILabel m_label_TabelName1;
        [SerializeField]
        private UITexture m_Texture;

        public void Init(string title, string url, int index)
        {
            m_label_TabelName.text = title;
            m_label_TabelName1.text = title;
            TextureAtlas.GetInstance().F_SetNewTextureByUrl(m_Texture, url);
            var pos = m_Texture.transform.localPosition;
            // Shifts the texture 128 units left per index, e.g. index 2 moves it by 256; index 0
            // leaves it in place.
            pos.x -= 128*index;
            m_Texture.transform.localPosition = pos;
        }

        public bool F_IsAcitve()
        {
            return m_TabObj.value;
        }

        public void SetActive(bool value)
        {
            m_TabObj.Set(value);
        }
    }
}
