/*
 * Editor component for one monster spawn point, holding the row values that MonsterRefresh
 * exports. Grid cell and transform are synced both ways. DragOver snaps the current local position
 * to the grid and stores the cell indices in q_x and q_z. RefreshPos goes the other way and places
 * the transform from the stored indices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.MapEdit
{
    public class MonsterRefreshPoint : MonoBehaviour
    {
        public int q_id;
        public int q_mapid;
        public int q_monster_model;
        public int q_monster_num;
        public int q_x;
        public int q_z;
        public int q_radius;
        public int q_patrol_time;
        public int q_patrol_pro;
        public int q_whether_display;
        public int q_relive;
        public int q_attack;

        public void InitConfig()
        {
            DragOver();
            RefreshRadius();
        }

        /// <summary>
        /// DestroyImmediate removes the object at once; the caller must also drop any mPointDict
        /// entry, as RemoveMonsterPoint does.
        /// </summary>
        public void Release()
        {
            UnityEngine.Object.DestroyImmediate(base.gameObject);
        }

        public void SetID(int id)
        {
            q_id = id;
        }

        public void RefreshRadius()
        {
            Vector3 vec = this.transform.localScale;
            // Scale is half the radius on x and z, so q_radius 4 gives scale 2; y keeps its
            // current value.
            vec.x = 0.5f * q_radius;
            vec.z = 0.5f * q_radius;
            this.transform.localScale = vec;
        }

        public void RefreshPos()
        {
            float gridSize = MonsterRefresh.mGridSize;
            Vector3 pos = Vector3.zero;
            pos.x = q_x * gridSize;
            pos.y = 0;
            pos.z = q_z * gridSize;
            this.transform.localPosition = pos;
        }

        public void DragOver()
        {
            float gridSize = MonsterRefresh.mGridSize;
            Vector3 pos = this.transform.localPosition;
            // Math.Round rounds halves to even. A local x of 1.3 gives 2.6, which rounds to 3, so
            // x becomes 1.5 and q_x 3. A local x of 1.25 gives 2.5, which rounds to 2.
            int gridX = (int)Math.Round(pos.x / gridSize);
            int gridZ = (int)Math.Round(pos.z / gridSize);
            pos.x = gridX * gridSize;
            // Height is always flattened to zero, so points lie on the grid plane.
            pos.y = 0;
            pos.z = gridZ * gridSize;
            this.transform.localPosition = pos;
            q_x = gridX;
            q_z = gridZ;
        }

        public void RemoveSelf()
        {
            MonsterRefresh.instance.RemoveMonsterPoint(q_id);
        }

        public Dictionary<string, string> GetSaveVal()
        {
            // Omits q_mapid, which MonsterRefresh fills from its own mapID; keys must match aKeys
            // exactly for the export lookup.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("q_id", q_id.ToString());            
            dict.Add("q_monster_num", q_monster_num.ToString());
            dict.Add("q_monster_model", q_monster_model.ToString());
            dict.Add("q_x", q_x.ToString());
            dict.Add("q_z", q_z.ToString());
            dict.Add("q_radius", q_radius.ToString());
            dict.Add("q_patrol_time", q_patrol_time.ToString());
            dict.Add("q_patrol_pro", q_patrol_pro.ToString());
            dict.Add("q_whether_display", q_whether_display.ToString());
            dict.Add("q_relive", q_relive.ToString());
            dict.Add("q_attack", q_attack.ToString());
            return dict;
        }
    }
}
