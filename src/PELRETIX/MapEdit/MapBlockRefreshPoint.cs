/*
 * Marker component that holds a block's id, map, radius and grid position in half units, and keeps
 * its transform in step with them. InitConfig snaps the position to the grid and sets the scale
 * from the radius.
 */
using UnityEngine;

namespace MU.MapEdit
{
	//地图刷点工具
	public class MapBlockRefreshPoint : MonoBehaviour {

		public enum BlockType
		{
			NONE,
			Safe,
			Neutrality

		}
		//唯一id
		public int id;
		public int mapId;

		//半径
		public int radius;					//横纵方向乘以0.5

		public int x;
		public int z;

		public BlockType type = BlockType.Safe;

		//初始化
		public void InitConfig()
		{
			//更新位置到0.5
			DragOver();
			//刷新半径
			RefreshRadius();

		}

		//刷新半径
		public void RefreshRadius()
		{
			
			Vector3 localScale = this.transform.localScale;
			// For example, a radius of 4 gives an x and z scale of 2, and y keeps its value.
			localScale.x = 0.5f * radius;
			localScale.z = 0.5f * radius;
			this.transform.localScale = localScale;
		}

		public void RefreshPos()
		{
			//移动最小单位
			float unit = 0.5f;
			//刷新本地坐标
			Vector3 localpos = Vector3.zero;
			localpos.x = x * unit;
			localpos.y = 0;
			localpos.z = z * unit;
			this.transform.localPosition = localpos;
		}

		//拖拽结束，把当前位置按0.5取整，并更新坐标点直
		public void DragOver()
		{
			//移动最小单位
			float unit = 0.5f;
			//刷新本地坐标
			Vector3 localpos = this.transform.localPosition;
			// For example, a local x of 1.3 gives 1.3/0.5 = 2.6, which rounds to 3, so x becomes 3
			// and the position becomes 1.5. The code also forces y to 0.
			int ix = (int)Mathf.Round (localpos.x / unit);
			int iz = (int)Mathf.Round (localpos.z / unit);
			localpos.x = ix*unit;
			localpos.y = 0;
			localpos.z = iz*unit;
			this.transform.localPosition = localpos;

			x = ix;
			z = iz;
		}

		//移除
		public void Remove()
		{
			MapBlockRefresh.instance.RemovePoint (id);
		}

		public void Release()
		{
			// Destroys the GameObject at once but keeps the dictionary entry in MapBlockRefresh;
			// Remove goes through RemovePoint, which drops the entry as well.
			GameObject.DestroyImmediate (this.gameObject);
		}

		public string GetStr()
		{
			// The type is written as its number: NONE is 0, Safe is 1 and Neutrality is 2.
			return id+"|"+mapId+"|"+radius+"|"+x+"|"+z+"|"+(int)type+"";
		}
	}

}
