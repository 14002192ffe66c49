// Stand-in for the A* Pathfinding Project plug-in: Path, ABPath and Seeker. Seeker.StartPath searches the grid
// of AstarPath.active (A* over walkable cells; step costs plus node penalties) and hands the path to the
// callback on the next frame, as the plug-in's path queue does. Without a grid the path is the straight line.
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

namespace Pathfinding
{
	public class Path
	{
		public List<Vector3> vectorPath = new List<Vector3>();
		public List<GraphNode> path = new List<GraphNode>();
		public OnPathDelegate callback;
		public PathCompleteState CompleteState = PathCompleteState.NotCalculated;
		public string errorLog = "";

		public bool error { get { return CompleteState == PathCompleteState.Error; } }

		public float GetTotalLength()
		{
			float length = 0f;
			for (int i = 1; i < vectorPath.Count; i++) length += Vector3.Distance(vectorPath[i - 1], vectorPath[i]);
			return length;
		}
	}

	public class ABPath : Path
	{
		public Vector3 startPoint;
		public Vector3 endPoint;
		public GraphNode startNode;
		public GraphNode endNode;

		public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback = null)
		{
			return new ABPath { startPoint = start, endPoint = end, callback = callback };
		}

		/// <summary>Finds the path now. The points are the start, the centres of the cells between, and the end
		/// asked for (even when that lies in a blocked cell, whose nearest open cell the search went to).</summary>
		public void Calculate(AstarPath astar)
		{
			vectorPath.Clear();
			path.Clear();
			GridGraph grid = astar != null ? astar.data.gridGraph : null;
			if (grid == null || grid.nodes.Length == 0)
			{
				vectorPath.Add(startPoint);
				vectorPath.Add(endPoint);
				CompleteState = PathCompleteState.Complete;
				return;
			}
			startNode = grid.GetNearest(startPoint, NNConstraint.Default).node;
			endNode = grid.GetNearest(endPoint, NNConstraint.Default).node;
			if (startNode == null || endNode == null)
			{
				Fail("no walkable node near the start or the end");
				return;
			}
			List<GraphNode> found = Search((GridNode)startNode, (GridNode)endNode, grid);
			if (found == null)
			{
				Fail("the end can not be reached from the start");
				return;
			}
			path.AddRange(found);
			vectorPath.Add(startPoint);
			for (int i = 1; i < found.Count - 1; i++) vectorPath.Add(found[i].position);
			if (found.Count > 1) vectorPath.Add(found[found.Count - 1].position);
			if ((vectorPath[vectorPath.Count - 1] - endPoint).sqrMagnitude > 1e-6f) vectorPath.Add(endPoint);
			CompleteState = PathCompleteState.Complete;
		}

		void Fail(string why)
		{
			errorLog = why;
			CompleteState = PathCompleteState.Error;
		}

		static uint Estimate(GridNode a, GridNode b, GridGraph g)
		{
			int dx = Mathf.Abs(a.XCoordinateInGrid - b.XCoordinateInGrid), dz = Mathf.Abs(a.ZCoordinateInGrid - b.ZCoordinateInGrid);
			int diag = Mathf.Min(dx, dz), straight = Mathf.Max(dx, dz) - diag;
			return (uint)(diag * g.neighbourCosts[4] + straight * g.neighbourCosts[0]);
		}

		/// <summary>A* from start to end over the grid; the nodes of the cheapest route, or null.</summary>
		static List<GraphNode> Search(GridNode start, GridNode end, GridGraph g)
		{
			var cost = new Dictionary<GridNode, uint> { [start] = 0 };
			var from = new Dictionary<GridNode, GridNode>();
			var closed = new HashSet<GridNode>();
			var open = new PriorityQueue<GridNode, ulong>();
			open.Enqueue(start, Estimate(start, end, g));
			while (open.Count > 0)
			{
				GridNode node = open.Dequeue();
				if (!closed.Add(node)) continue;
				if (node == end)
				{
					var route = new List<GraphNode>();
					for (GridNode n = end; n != null; n = from.TryGetValue(n, out GridNode p) ? p : null) route.Add(n);
					route.Reverse();
					return route;
				}
				foreach (KeyValuePair<GraphNode, uint> c in node.Connections())
				{
					GridNode next = (GridNode)c.Key;
					if (closed.Contains(next)) continue;
					uint g2 = cost[node] + c.Value + next.Penalty;
					if (cost.TryGetValue(next, out uint known) && known <= g2) continue;
					cost[next] = g2;
					from[next] = node;
					open.Enqueue(next, (ulong)g2 + Estimate(next, end, g));
				}
			}
			return null;
		}
	}
}

/// <summary>The plug-in declares Seeker outside its namespace.</summary>
public class Seeker : MonoBehaviour
{
	public OnPathDelegate pathCallback;

	[System.NonSerialized] Path mPending;
	[System.NonSerialized] Path mLastCompleted;



	public Path StartPath(Vector3 start, Vector3 end) { return StartPath(start, end, null); }

	/// <summary>Finds the path from start to end; the callback (and pathCallback) gets it on the next frame.
	/// A newer request replaces one not yet handed over.</summary>
	public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
	{
		ABPath p = ABPath.Construct(start, end, callback);
		p.Calculate(AstarPath.active);
		mPending = p;
		return p;
	}

	protected virtual void Update()
	{
		Path p = mPending;
		if (p == null) return;
		mPending = null;
		mLastCompleted = p;
		if (p.callback != null) p.callback(p);
		if (pathCallback != null) pathCallback(p);
	}

	protected virtual void OnDestroy() { mPending = null; }
}
