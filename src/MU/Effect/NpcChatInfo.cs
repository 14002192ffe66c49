/*
 * Holds one NPC conversation as parallel arrays, where each index describes one chat line, plus a
 * reference to a parent GameObject.
 */
using UnityEngine;

namespace MU.Effect
{
    public class NpcChatInfo
    {
        public float[] v_TimeList;
        public bool[] v_LeftList;
        public string[] v_NameList;
        public string[] v_ChatList;
        public string[] v_IconList;
        public string[] v_NameColorList;
        public bool[] v_FlipList;
        public string[] v_SoundList;
        public GameObject v_NpcParent;
    }
}
