/*
 * Helpers for moving over square map cells, where direction indices 0–7 map to unit grid steps
 * both ways. DirectionCount packs a direction and a run length into one byte, and the grid paths
 * are built on that: the zip methods keep only turning points, and the unzip methods rebuild every
 * cell from either a point list or a start point plus packed bytes. traversalFromInsideOut walks
 * square rings outward from a cell and stops when an IBreak callback returns true.
 * GridNodeTraversalUnit is such a callback over a Pathfinding GridGraph, and it can set a penalty
 * on the center node when it reaches a cell with missing connections.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using MU.Common;
using MU.Data.Net;
using Pathfinding;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;

public struct DirectionCount
{
	public int dir;
	public int count;
	public byte data;

	public DirectionCount(int dir, int count)
	{
		this.dir = dir;
		this.count = count;
		this.data = 0;
	}

	/// <summary>
	/// Example: byte 0x65 (binary 011 00101) decodes to dir 3 and count 5.
	/// </summary>
	public DirectionCount(byte b)
	{
		this.data = b;
		// 高三位
		this.dir = 0 | (data >> 5);
		// 低五位
		byte b_temp = 0x1F;
		this.count = 0 | (b_temp & data);
	}

	/// <summary>
	/// A cached value of 0 counts as not yet computed; dir 0 with count 0 also encodes to 0, so
	/// recomputing it gives the same result.
	/// </summary>
	public byte GetByte()
	{
		if (this.data != 0)
			return data;

		data = UtilPathFind.F_DirCount2Byte (this.dir, this.count);
		return data;
	}

}
/// <summary>
/// 负责根据MAP格子寻路
/// </summary>
public class UtilPathFind
{
	//方向对应方格移动位移
	static Dictionary<int, Vector2> m_dirDeltaMap = new Dictionary<int, Vector2> {
		{ 0, new Vector2 (0.0f, -1.0f) },
		{ 1, new Vector2 (1.0f, -1.0f) },
		{ 2, new Vector2 (1.0f, 0.0f) },
		{ 3, new Vector2 (1.0f, 1.0f) },
		{ 4, new Vector2 (0.0f, 1.0f) },
		{ 5, new Vector2 (-1.0f, 1.0f) },
		{ 6, new Vector2 (-1.0f, 0.0f) },
		{ 7, new Vector2 (-1.0f, -1.0f) }
	};
	//方向对应方格移动位移
	static Dictionary<string, int> m_deltaDirMap = new Dictionary<string, int>
    {
        { new Vector2(0.0f, -1.0f).ToString(), 0 },
        { new Vector2(1.0f, -1.0f).ToString(), 1 },
        { new Vector2(1.0f, 0.0f).ToString(), 2 },
        { new Vector2(1.0f, 1.0f).ToString(), 3 },
        { new Vector2(0.0f, 1.0f).ToString(), 4 },
        { new Vector2(-1.0f, 1.0f).ToString(), 5 },
        { new Vector2(-1.0f, 0.0f).ToString(), 6 },
        { new Vector2(-1.0f, -1.0f).ToString(), 7 },
    };

    public UtilPathFind()
    {
    }

	// 方格位移
	public static int F_Delta2Dir(Vector2 pDelta)
	{
		// Only the sign of each component is kept, so (3,-2) becomes (1,-1), which is direction 1.
		// A (0,0) delta is not a key in the map, so it is logged and the indexer then throws.
		int x = 0;
		if (pDelta.x != 0) {
			x = pDelta.x > 0 ? 1 : -1;
		}
		int y = 0;
		if (pDelta.y != 0) {
			y = pDelta.y > 0 ? 1 : -1;
		}
		Vector2 v = new Vector2 (x, y);
		string v_s = v.ToString ();
		// Lookup uses Vector2.ToString strings, which match the keys because both are built from
		// the same integer-valued vectors.
		if (!m_deltaDirMap.ContainsKey (v_s)) {
			Debuger.Log ("Delta not exists:" + v_s);
		}
		return m_deltaDirMap [v_s];
	}

	// 方向位移
	public static Vector2 F_Dir2Delta(int dir)
	{
		// Throws KeyNotFoundException for any dir outside 0–7.
		return m_dirDeltaMap[dir];
	}

	/// <summary>
	/// 方向和 count 组成 Byte， count 由低5位表示，dir 由高3位表示
	/// </summary>
	public static byte F_DirCount2Byte(int dir, int count)
	{
		// Only the low byte of each int is used, so dir must stay within 0–7 and count within 0–31
		// for the fields not to overlap; dir 3 with count 5 gives 0x65.
		byte b = 0;
		// 方向需要三个比特位
		byte b_dir = System.BitConverter.GetBytes (dir)[0];
		// 数目需要五个比特位
		byte b_count = System.BitConverter.GetBytes (count) [0];

		b |= b_count;
		b = (byte)(b | (b_dir << 5));

		return b;
	}

	// 得到完整 PathList
	public static List<Vector2> F_UnZipGridPath(List<Vector2> pGridPath)
	{
		// Fills in every cell between consecutive points by stepping along the larger axis gap
		// (Chebyshev distance). For example, (0,0) to (3,3) has distance 3 and step (1,1), and
		// adds (1,1), (2,2) and (3,3). A repeated point adds nothing.
		List<Vector2> res = new List<Vector2> ();
		for (int i = 0;i < pGridPath.Count; ++i) {
			Vector2 v = pGridPath [i];
			if (i == 0) {
				res.Add (v);
			} else {
				Vector2 v_last = pGridPath [i-1];
				float distance = Mathf.Max (Mathf.Abs (v.x - v_last.x), Mathf.Abs (v.y - v_last.y));
				Vector2 delta = v - v_last;
				if (distance > 0)
					delta /= distance;

				Vector2 v_temp = v_last;
				for (int j = 0; j < distance; ++j) {
					v_temp += delta;
					res.Add (v_temp);
				}
			}
		}
		return res;
	}

	//得到完整 PathList
	public static List<Vector2> F_UnZipGridPath(Vector2 pStart, List<byte> pRoads)
	{
		// The start cell is output first, then each byte is decoded and its direction step is
		// applied count times.
		float pos_x = pStart.x;
		float pos_y = pStart.y;

		List<Vector2> ret = new List<Vector2> ();
		ret.Add (pStart);

		for (int i = 0; i < pRoads.Count; ++i) {
			DirectionCount dc = new DirectionCount (pRoads [i]);
			Vector2 deltaV = F_Dir2Delta (dc.dir);

			for (int j = 0; j < dc.count; ++j) {
				pos_x += deltaV.x;
				pos_y += deltaV.y;
				Vector2 temp = new Vector2 (pos_x, pos_y);
				ret.Add (temp);
			}
		}

		return ret;
	}

	// 通过修改路径矩阵，压缩路径，这里控制两个连续路径点最大不能超过 31
	public static List<Vector2> F_ZipGridPath(List<Vector2> pGridPath)
	{
		// 单位方向最大连续方向数
		int max = 0x1F;

		// The first and last points are always kept. An interior point is dropped only when the
		// step into it equals the step out of it, so straight and diagonal runs shrink to their
		// ends.
		List<Vector2> ret = new List<Vector2> ();
		// blank counts interior points dropped in a row. Since it must stay below max - 1 (30),
		// kept points on a straight run are at most 31 cells apart, which fits the 5-bit count of
		// F_DirCount2Byte.
		int blank = 0;
		for (int i = 0, j = pGridPath.Count; i < j; ++i) {
			Vector2 position = pGridPath [i];
			if (i == 0) {
				// 添加起点
				ret.Add (position);
			} else if (i == j - 1) {
				// 添加终点
				ret.Add(position);
			} else {
				Vector2 position_pre = pGridPath[i - 1];
				Vector2 position_next = pGridPath[i + 1];
				// 多个方向相等点缀
				if (position - position_pre == position_next - position && blank < max - 1) {
					blank++;
				} else {
					blank = 0;
					ret.Add(position);
				}
			}
		}

		return ret;
	}

	/// <summary>
	/// A one-point list keeps that point once, because index 0 is also the last index.
	/// </summary>
	public static List<Vector3> F_ZipWorldPath(List<Vector3> pGridPath)
	{
		List<Vector3> ret = new List<Vector3> ();
		Vector3 pre = Vector3.zero;
		for (int i = 0; i < pGridPath.Count; ++i) {
			// The first and last points are always kept; other points are kept only where the
			// step into them differs in direction from the step out of them.
			if (i == 0 || i == pGridPath.Count - 1) {
				// add start and end
				ret.Add (pGridPath [i]);
			} else if((pGridPath[i] - pre).normalized != (pGridPath[i + 1] - pGridPath[i]).normalized){
				// zip unused path
				ret.Add (pGridPath [i]);
			}
			// pre is the previous input point, not the last kept one, so directions compare
			// neighbouring steps of the original path.
			pre = pGridPath [i];
		}
		return ret;
	}

    #region 广度查找

    /// <summary>
    /// Visits square rings at radius jump, 2*jump and so on up to range, each ring clockwise: top,
    /// right, bottom, then left. Each side starts one stride past a corner, so every corner is
    /// visited exactly once. breakable receives the ring radius as layer and ends the whole search
    /// as soon as it returns true. Rings continue while at least one side column is still inside
    /// the width.
    /// </summary>
    public static void traversalFromInsideOut(int x, int y, bool includeCenter, int range, int WIDTH, int HEIGHT, IBreak iBreak, int jump)
    {
        if (includeCenter && iBreak.breakable(x, y, x, y, 0)) return;
        for (int i = jump; (x - i >= 0 || x + i < WIDTH) && i <= range; i += jump)
        {
            //top
            if (y - i >= 0)
            {

                int xTmp = x - i + jump;
                int xTmp2 = x + i;
                while (xTmp < 0) xTmp += jump;
                while (xTmp2 >= WIDTH) xTmp2 -= jump;
                for (; xTmp <= xTmp2; xTmp += jump)
                {
                    if (iBreak.breakable(x, y, xTmp, y - i, i))
                    {
                        return;
                    }
                }
            }

            //right
            if (x + i < WIDTH)
            {
                int yTmp = y - i + jump;
                int yTmp2 = y + i;
                while (yTmp < 0) yTmp += jump;
                while (yTmp2 >= HEIGHT) yTmp2 -= jump;
                for (; yTmp <= yTmp2; yTmp += jump)
                {
                    if (iBreak.breakable(x, y, x + i, yTmp, i))
                    {
                        return;
                    }
                }
            }

            //bottom

            if (y + i < HEIGHT)
            {
                int xTmp = x - i;
                int xTmp2 = x + i - jump;
                while (xTmp < 0) xTmp += jump;
                while (xTmp2 >= WIDTH) xTmp2 -= jump;
                for (; xTmp2 >= xTmp; xTmp2 -= jump)
                {
                    if (iBreak.breakable(x, y, xTmp2, y + i, i))
                    {
                        return;
                    }
                }
            }

            //left

            if (x - i >= 0)
            {
                int yTmp = y - i;
                int yTmp2 = y + i - jump;
                while (yTmp < 0) yTmp += jump;
                while (yTmp2 >= HEIGHT) yTmp2 -= jump;
                for (; yTmp2 >= yTmp; yTmp2 -= jump)
                {
                    if (iBreak.breakable(x, y, x - i, yTmp2, i))
                    {
                        return;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Implementations decide when the ring walk stops, and returning true ends it immediately.
    /// </summary>
    public interface IBreak
    {
        /// <summary>
        /// 不包含障碍，但是可以无法通行，泛洪的终止条件可以是通行条件外的，是包含的关系
        /// </summary>
        bool breakable(int centerX, int centerY, int x, int y, int layer);

    }

    public class GridNodeTraversalUnit : IBreak
    {
        Pathfinding.GridGraph gg;
        int Range;
        public GridNodeTraversalUnit(Pathfinding.GridGraph gg,int Range)
        {
            this.gg = gg;
            this.Range = Range;
        }

        public bool breakable(int centerX, int centerY, int x, int y, int layer)
        {

            GridNode[] nodes = gg.nodes;

            // The flat index is only checked against the array length, not per axis.
            int nodeInnerIndex = y * gg.Width + x;
            if (0 <= nodeInnerIndex && nodeInnerIndex < nodes.Length)
            {

                GridNode node = nodes[nodeInnerIndex];

                if (!node.Walkable) return true;//避障


                GridNode centerNode = nodes[centerY * gg.Width + centerX];//中心点是最靠近指定位置的点

                // A cell counts as a boundary if any of its eight connections is missing, and the
                // search stops there.
                for (int e = 0; e < 8; ++e)
                {
                    if (gg.GetNodeConnection(node, e) == null)
                    {
                        int xOffset = Math.Abs(centerX - x);
                        int yOffset = Math.Abs(centerY - y);
                        // Example: center (5,5) and cell (7,6) give offsets 2 and 1, so dif is 1.
                        int dif = Math.Abs(xOffset - yOffset);//偏差值

                        if (!checkCloud(gg, node.NodeInGridIndex + gg.neighbourOffsets[e]))    //检验云状态 （参考强兵的繁星特征，要团结在一起才可以）
                        {
                            // Example: with Range 3, layer 2 and dif 1, the penalty is
                            // max(3-2-1,0)*neighbourCosts[4] + 1*neighbourCosts[0], which is only
                            // neighbourCosts[0].
                            centerNode.Penalty = (uint)(Math.Max(Range - layer - dif, 0) * gg.neighbourCosts[4] + dif * gg.neighbourCosts[0]); //这里递减是因为距离越远，离自己的位置越近的点越有机会，而斜线的路程令其在计算时差距更为明显，所以可以不设置原状态的偏函数
                        }

                        return true;//中断  , 检验和所有连通其中一个点是也中断

                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Starts from the neighbour cell across the missing connection and counts missing
        /// connections reachable within Range recursion levels. It returns true when that count is
        /// below (Range+1)^2, which is 9 for Range 2.
        /// </summary>
        public bool checkCloud(Pathfinding.GridGraph gg, int index)
        {

            HashSet<int> blocked = new HashSet<int>();

            HashSet<int> traversaled = new HashSet<int>();

            blocked.Add(index);

            int missingCount = checkCloudHelper(1, gg, index, blocked, traversaled);

            if (missingCount < (1 + Range) * (Range + 1))
                return true;
            return false;


        }

        /// <summary>
        /// Example: width 10 and index 23 give "3,2".
        /// </summary>
        public string toString(int i)
        {

            int row = i / gg.Width;

            int col = i - gg.Width * row;

            return col + "," + row;

        }
        /// <summary>
        /// Recurses through all eight neighbours, one level per call, until cycle passes Range.
        /// traversaled keeps a cell from being expanded twice. blocked makes each missing neighbour
        /// index count once, even when it is reached from several cells.
        /// </summary>
        public int checkCloudHelper(int cycle, Pathfinding.GridGraph gg, int index, HashSet<int> blocked, HashSet<int> traversaled)
        {

            if (cycle > Range || traversaled.Contains(index)) return 0;


            int missingCount = 0;

            GridNode tmpNode = null;

            if (0 <= index && index < gg.nodes.Length)
            {
                tmpNode = gg.nodes[index];
            }
            else
            {
                return missingCount;
            }

            for (int i = 0; i < 8; ++i)
            {
                int nextIndex = index + gg.neighbourOffsets[i];

                // Indices already counted or outside the node array are skipped.
                if (!blocked.Contains(nextIndex) && 0 <= nextIndex && nextIndex < gg.nodes.Length)
                {

                    GridNode tmp = gg.GetNodeConnection(tmpNode, i);
                    if (tmp == null)
                    {
                        missingCount++;
                        blocked.Add(nextIndex);
                    }

                }


            }
            // The cell is marked visited only after its own neighbours are counted, and before
            // recursion, so cycles in the grid end here.
            traversaled.Add(index);

            cycle++;

            for (int i = 0; i < 8; ++i)
            {
                missingCount += checkCloudHelper(cycle, gg, index + gg.neighbourOffsets[i], blocked, traversaled);
            }

            return missingCount;

        }




    }




    #endregion



}
