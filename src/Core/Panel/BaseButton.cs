/*
 * On Start, a positive type looks up a ButtonTypeObj, makes sure the GameObject has UIButton and
 * UIButtonScale components (adding any that are missing), and sets the pressed scale from that
 * type's PressScale.
 */
using UnityEngine;
/// <summary>
/// 按钮扩展类
/// </summary>
namespace Core.Panel
{
    public class BaseButton : BaseMonoBehaviour
    {
        public int type;

        private void Start()
        {
            // A type of zero or below leaves the components untouched.
            if (type > 0)
            {
                ButtonTypeObj t_Btn = ButtonType.GetInstance().getTypeObj(type);
                UIButton t_UIBtn = gameObject.GetComponent<UIButton>();
                if (t_UIBtn == null)
                { t_UIBtn = gameObject.AddComponent<UIButton>(); }
                UIButtonScale t_BtnScale = gameObject.GetComponent<UIButtonScale>();
                if (t_BtnScale == null)
                { t_BtnScale = gameObject.AddComponent<UIButtonScale>(); }

                // The same factor is used on both axes, so a PressScale of 0.9 gives a pressed
                // scale of (0.9, 0.9).
                t_BtnScale.pressed = Vector2.one * t_Btn.PressScale;
            }
        }


        private void Update()
        {
        }

    }
}
