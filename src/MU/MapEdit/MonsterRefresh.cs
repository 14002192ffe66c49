/*
 * Map-editor component that owns the monster spawn points placed as its children, keys them by id
 * in mPointDict, and exports them as a CSV table. AddMonsterPoint instantiates the point prefab
 * and snaps it to the grid through the point's InitConfig. It then registers the point under a
 * fresh id. The remove and clear methods destroy points and drop their entries. SaveToCSV writes a
 * header row from aKeys, then one row per point in ascending id order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MU.MapEdit
{
    public class MonsterRefresh : MonoBehaviour
    {
        /// <summary>
        /// Column order for the CSV; every key except q_mapid is looked up in the point's
        /// GetSaveVal dictionary, so a key missing there makes the export throw.
        /// </summary>
        private string[] aKeys = {"q_id", "q_mapid", "q_monster_num", "q_monster_model", "q_x", "q_z", "q_radius", "q_patrol_time", "q_patrol_pro", "q_whether_display", "q_relive","q_attack" };

        public int mapID;

        /// <summary>
        /// Static, so every point snaps to the same grid; with 0.5, grid index 3 sits at local
        /// coordinate 1.5.
        /// </summary>
        public static float mGridSize = 0.5f;
        [SerializeField]
        private Object mPointPrefab;

        public static MonsterRefresh instance;
        private Dictionary<int, MonsterRefreshPoint> mPointDict = new Dictionary<int, MonsterRefreshPoint>();
        /// <summary>
        /// Static and only ever incremented, so ids keep growing across RemoveAll calls and across
        /// instances.
        /// </summary>
        private static int mMaxId = 0;


        public void InitInstance()
        {
            if (MonsterRefresh.instance == null)
            {
                MonsterRefresh.instance = this;
            }
        }

        /// <summary>
        /// Increments before returning, so the first id handed out is 1.
        /// </summary>
        public int GetId()
        {
            MonsterRefresh.mMaxId += 1;

            return MonsterRefresh.mMaxId;
        }

        private GameObject CreateMonsterPoint()
        {
            if (mPointPrefab == null)
            {
                mPointPrefab = Resources.Load("Test/MonsterPoint");
            }
            GameObject point = (GameObject)GameObject.Instantiate(mPointPrefab);
            point.transform.parent = transform;
            return point;
        }

        public void AddMonsterPoint(Vector3 pos)
        {
            GameObject point = CreateMonsterPoint();
            point.transform.position = pos;
            MonsterRefreshPoint script = point.GetComponent<MonsterRefreshPoint>();
            int monsterId = this.GetId();
            script.SetID(monsterId);
            script.InitConfig();
            mPointDict[monsterId] = script;
        }

        /// <summary>
        /// Returns 0 only when oldId is registered and newId is already taken. In every other case
        /// it returns 1, including when oldId is absent and nothing changes.
        /// </summary>
        public int ChangeID(int oldId, int newId)
        {
            if (mPointDict.ContainsKey(oldId))
            {
                if (mPointDict.ContainsKey(newId))
                {
                    return 0;
                }
                // The entry is copied to the new key before the old key is removed, so the point
                // stays reachable throughout.
                mPointDict[newId] = mPointDict[oldId];
                mPointDict[oldId].q_id = newId;
                mPointDict.Remove(oldId);
            }
            return 1;
        }

        /// <summary>
        /// Destroys child points whose q_id is not registered in mPointDict. It walks backwards
        /// because Release destroys the child immediately, which shifts the indices of later
        /// children.
        /// </summary>
        public void ClearWithoutCache()
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Transform child = transform.GetChild(i);                
                MonsterRefreshPoint  script = child.gameObject.GetComponent<MonsterRefreshPoint>();
                if(script!=null&& !mPointDict.ContainsKey(script.q_id))
                {
                    script.Release();
                }
            }
        }

        public void RemoveMonsterPoint(int id)
        {
            if (mPointDict.ContainsKey(id))
            {
                mPointDict[id].Release();
                mPointDict.Remove(id);
            }
        }

        /// <summary>
        /// First releases every registered point, then sweeps the remaining children so that points
        /// never registered are also destroyed.
        /// </summary>
        public void RemoveAll()
        {
            foreach (MonsterRefreshPoint point in mPointDict.Values)
            {
                // Points already destroyed elsewhere compare equal to null under Unity's object
                // equality and are skipped.
                if (point != null)
                {
                    point.Release();
                }
            }
            mPointDict.Clear();
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Transform child = transform.GetChild(i);
                MonsterRefreshPoint script = child.gameObject.GetComponent<MonsterRefreshPoint>();
                if (script != null)
                {
                    script.Release();
                }
            }
        }

        public void SaveToCSV(string filePath)
        {
            int keyLength = aKeys.Length;
            List<string[]> datas = new List<string[]>();
            datas.Add((string[])aKeys.Clone());
            var list = mPointDict.OrderBy((KeyValuePair<int, MonsterRefreshPoint> pair) => { return pair.Key; });
            foreach (KeyValuePair<int, MonsterRefreshPoint> pair in list)
            {
                Dictionary<string, string> dict = pair.Value.GetSaveVal();
                string[] data = new string[keyLength];
                for (int i = 0; i < keyLength; i++)
                {
                    string key = aKeys[i];
                    // Map id comes from this component rather than the point, since GetSaveVal
                    // does not supply q_mapid.
                    if (key == "q_mapid")
                    {
                        data[i] = mapID.ToString();

                    }
                    else
                    {
                        data[i] = dict[key];
                    }
                }
                datas.Add(data);
            }
            CSVHelper.Instance().WriteCSV(filePath, datas);
        }
    }
}
