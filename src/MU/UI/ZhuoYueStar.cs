/*
 * Plain data holder of three public int fields with no behavior.
 */
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    public class ZhuoYueStar
    {
        public int v_key;
        public int v_door;
        public int v_star;
    }
}
