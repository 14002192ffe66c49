// Stand-in for the A* Pathfinding Project plug-in: the graph types. A GridGraph is width x depth square cells
// of nodeSize on the ground plane (x, z), centred on center; cell (x, z) is nodes[z * width + x]. Neighbour
// directions 0..3 are the straight ones (-z, +x, +z, -x), 4..7 the diagonals; a diagonal is open only when both
// straight cells beside it are walkable.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public abstract class GraphNode
	{
		public bool Walkable = true;
		public uint Penalty = 0;
		public int NodeIndex;
		public Vector3 position;
		public NavGraph Graph;

		public abstract IEnumerable<KeyValuePair<GraphNode, uint>> Connections();
	}

	public class GridNode : GraphNode
	{
		public int NodeInGridIndex;

		public int XCoordinateInGrid { get { return NodeInGridIndex % ((GridGraph)Graph).width; } }
		public int ZCoordinateInGrid { get { return NodeInGridIndex / ((GridGraph)Graph).width; } }

		/// <summary>The open neighbours with the cost of the step to each.</summary>
		public override IEnumerable<KeyValuePair<GraphNode, uint>> Connections()
		{
			GridGraph g = (GridGraph)Graph;
			for (int dir = 0; dir < 8; dir++)
			{
				GridNode other = g.GetNodeConnection(this, dir);
				if (other != null) yield return new KeyValuePair<GraphNode, uint>(other, g.neighbourCosts[dir]);
			}
		}
	}

	public abstract class NavGraph
	{
		public uint graphIndex;
		public string name;

		public abstract void Scan();
		public abstract NNInfo GetNearest(Vector3 position, NNConstraint constraint);
	}

	public class GridGraph : NavGraph
	{
		public int width;
		public int depth;
		public float nodeSize = 1f;
		public Vector3 center;
		public GridNode[] nodes = new GridNode[0];
		public int[] neighbourOffsets = new int[8];
		public uint[] neighbourCosts = new uint[8];
		public int[] neighbourXOffsets = { 0, 1, 0, -1, 1, 1, -1, -1 };
		public int[] neighbourZOffsets = { -1, 0, 1, 0, -1, 1, 1, -1 };

		public int Width { get { return width; } set { width = value; } }
		public int Depth { get { return depth; } set { depth = value; } }

		/// <summary>World position of the grid's lower-left corner.</summary>
		public Vector3 origin { get { return center - new Vector3(width * nodeSize * 0.5f, 0f, depth * nodeSize * 0.5f); } }

		public void SetDimensions(int width, int depth, float nodeSize)
		{
			this.width = width;
			this.depth = depth;
			this.nodeSize = nodeSize;
		}

		/// <summary>Makes the nodes (all walkable, no penalty) and the neighbour tables.</summary>
		public override void Scan()
		{
			nodes = new GridNode[Mathf.Max(width, 0) * Mathf.Max(depth, 0)];
			Vector3 o = origin;
			for (int z = 0; z < depth; z++)
				for (int x = 0; x < width; x++)
				{
					int i = z * width + x;
					nodes[i] = new GridNode
					{
						NodeInGridIndex = i,
						NodeIndex = i,
						Graph = this,
						position = o + new Vector3((x + 0.5f) * nodeSize, 0f, (z + 0.5f) * nodeSize),
					};
				}
			uint straight = (uint)Mathf.RoundToInt(nodeSize * 1000f);
			uint diagonal = (uint)Mathf.RoundToInt(nodeSize * 1000f * 1.41421356f);
			for (int dir = 0; dir < 8; dir++)
			{
				neighbourOffsets[dir] = neighbourZOffsets[dir] * width + neighbourXOffsets[dir];
				neighbourCosts[dir] = dir < 4 ? straight : diagonal;
			}
		}

		public GridNode GetNode(int x, int z)
		{
			if (x < 0 || z < 0 || x >= width || z >= depth || nodes.Length != width * depth) return null;
			return nodes[z * width + x];
		}

		/// <summary>The neighbour in the direction, or null when it is off the grid, unwalkable, or a diagonal past a blocked corner.</summary>
		public GridNode GetNodeConnection(GridNode node, int dir)
		{
			if (node == null || !node.Walkable || dir < 0 || dir > 7) return null;
			int x = node.NodeInGridIndex % width, z = node.NodeInGridIndex / width;
			GridNode other = GetNode(x + neighbourXOffsets[dir], z + neighbourZOffsets[dir]);
			if (other == null || !other.Walkable) return null;
			if (dir >= 4)
			{
				GridNode a = GetNode(x + neighbourXOffsets[dir], z);
				GridNode b = GetNode(x, z + neighbourZOffsets[dir]);
				if (a == null || !a.Walkable || b == null || !b.Walkable) return null;
			}
			return other;
		}

		/// <summary>The cell under the point (clamped into the grid), or the nearest cell that meets the constraint.</summary>
		public override NNInfo GetNearest(Vector3 position, NNConstraint constraint)
		{
			if (nodes.Length == 0 || nodes.Length != width * depth) return new NNInfo();
			Vector3 local = position - origin;
			int x = Mathf.Clamp(Mathf.FloorToInt(local.x / nodeSize), 0, width - 1);
			int z = Mathf.Clamp(Mathf.FloorToInt(local.z / nodeSize), 0, depth - 1);
			GridNode node = nodes[z * width + x];
			if (constraint == null || constraint.Suitable(node)) return new NNInfo(node);
			int maxRing = Mathf.Max(width, depth);
			for (int ring = 1; ring <= maxRing; ring++)
			{
				GridNode best = null;
				float bestDist = float.PositiveInfinity;
				for (int dz = -ring; dz <= ring; dz++)
					for (int dx = -ring; dx <= ring; dx++)
					{
						if (Mathf.Abs(dx) != ring && Mathf.Abs(dz) != ring) continue;
						GridNode n = GetNode(x + dx, z + dz);
						if (n == null || !constraint.Suitable(n)) continue;
						float d = (n.position - position).sqrMagnitude;
						if (d < bestDist) { bestDist = d; best = n; }
					}
				if (best != null) return new NNInfo(best);
			}
			return new NNInfo();
		}
	}
}
