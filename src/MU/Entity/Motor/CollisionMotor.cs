/*
 * Finds floor height by casting a ray straight down onto the layers in a shared static mask, and
 * places transforms or positions on that floor. F_Init must run first, since it sets the mask to
 * the Ground layer and points the ray downward.
 */
using UnityEngine;

namespace MU.Entity.Motor
{
    public class CollisionMotor
    {
        static Ray ray = new Ray();
        static LayerMask layermask = 0;
        static RaycastHit rayHit;

        public static void F_Init()
        {
            Clear();
            Add("Ground");
            ray.direction = new Vector3(0, -1000, 0);
        }

        private static void Clear()
        {
            layermask = 0;
        }

        public static void F_Del(string pLayerName)
        {
            // LayerMask.NameToLayer returns -1 for an unknown name, and -1 & 31 gives layer 31.
            layermask &= ~(1 << (LayerMask.NameToLayer(pLayerName) & 31));
        }

        private static void Add(string pLayerName)
        {
            layermask |= 1 << (LayerMask.NameToLayer(pLayerName) & 31);
        }

        /// <summary>
        /// Reports the first hit below pV3Pos at any distance; on a miss the height is 0 and false
        /// is returned.
        /// </summary>
        public static bool F_GetFloorHeight(Vector3 pV3Pos, out float pfHeight)
        {
            
            ray.origin = pV3Pos;
            if (Physics.Raycast(ray, out rayHit, float.PositiveInfinity, layermask.value))
            {
                pfHeight = rayHit.point.y;
                return true;
            }
            pfHeight = 0;
            return false;
        }

        public static void F_UpdateHeight(Transform pTran)
        {
            if (pTran == null) return;
            // Casting from 50 units above also finds floors a little above the current height;
            // when nothing is hit, y becomes 0.
            Vector3 V3Pos = pTran.position + new Vector3(0, 50, 0);
            float height=0f;
            F_GetFloorHeight(V3Pos,out height);
            V3Pos.y= height;
            pTran.position = V3Pos;
        }

        public static Vector3 F_UpdateHeight(Vector3 pPos)
        {
            // Same steps as the Transform overload, but it returns the new position instead of
            // moving anything.
            Vector3 V3Pos = pPos + new Vector3(0, 50, 0);
            float height = 0f;
            F_GetFloorHeight(V3Pos, out height);
            V3Pos.y = height;
            return V3Pos;
        }

    }
}
