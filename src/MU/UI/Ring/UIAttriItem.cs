/*
 * Fills one attribute row. A null cur hides the row. Otherwise it shows the name and value and,
 * when a nextVal label exists, shows the next value and arrow only if next differs from cur.
 */
using System;
using UnityEngine;

namespace MU.UI.Ring
{
    [Serializable]
    public class UIAttriItem
    {
        public GameObject obj;
        public UILabel name;
        public UILabel val;

        public GameObject arrow;
        public UILabel nextVal;


        public void Set(CAttri cur, CAttri next)
        {
            if (cur == null)
            {
                obj.SetActive(false);
                return;
            }
            obj.SetActive(true);
            name.text = cur.V_name;
            // Without a nextVal label, the current value gets the leading plus. With one, the plus
            // moves to the next value.
            val.text = nextVal == null ? "+" + cur.F_GetValStr() : cur.F_GetValStr();

            if (nextVal == null)
            {
                return;
            }
            if (next == null || cur.Equals(next))
            {
                arrow.SetActive(false);
                nextVal.gameObject.SetActive(false);
            }
            else
            {
                arrow.SetActive(true);
                nextVal.gameObject.SetActive(true);
                nextVal.text = "+" + next.F_GetValStr();
            }
        }
    }
}
