// Stand-in for the A* Pathfinding Project plug-in: AstarPath, the scene component that holds the graphs
// (AstarPath.active, set when it wakes) and answers which node lies under a point.
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
	public static AstarPath active;

	public AstarData data = new AstarData();


	public NavGraph[] graphs { get { return data.graphs; } }

	protected virtual void Awake()
	{
		active = this;
	}

	protected virtual void OnDestroy()
	{
		if (active == this) active = null;
	}

	/// <summary>Builds the nodes of every graph again (all walkable; the map then marks its blocks).</summary>
	public void Scan()
	{
		foreach (NavGraph g in data.graphs) if (g != null) g.Scan();
	}

	public NNInfo GetNearest(Vector3 position) { return GetNearest(position, NNConstraint.None); }

	/// <summary>The node of the graphs nearest to the point (on a grid: the cell under the point, or the nearest
	/// cell that meets the constraint).</summary>
	public NNInfo GetNearest(Vector3 position, NNConstraint constraint)
	{
		NNInfo best = new NNInfo();
		float bestDist = float.PositiveInfinity;
		foreach (NavGraph g in data.graphs)
		{
			if (g == null) continue;
			NNInfo info = g.GetNearest(position, constraint ?? NNConstraint.None);
			if (info.node == null) continue;
			float d = (info.clampedPosition - position).sqrMagnitude;
			if (d < bestDist) { bestDist = d; best = info; }
		}
		return best;
	}
}

namespace Pathfinding
{
	/// <summary>The graphs of the scene.</summary>
	public class AstarData
	{
		public NavGraph[] graphs = new NavGraph[0];

		/// <summary>The first grid graph.</summary>
		public GridGraph gridGraph
		{
			get
			{
				foreach (NavGraph g in graphs) if (g is GridGraph gg) return gg;
				return null;
			}
		}

		public T AddGraph<T>() where T : NavGraph, new()
		{
			T g = new T();
			AddGraph(g);
			return g;
		}

		public void AddGraph(NavGraph graph)
		{
			NavGraph[] more = new NavGraph[graphs.Length + 1];
			graphs.CopyTo(more, 0);
			more[graphs.Length] = graph;
			graph.graphIndex = (uint)graphs.Length;
			graphs = more;
		}

		public bool RemoveGraph(NavGraph graph)
		{
			int i = System.Array.IndexOf(graphs, graph);
			if (i < 0) return false;
			NavGraph[] fewer = new NavGraph[graphs.Length - 1];
			for (int a = 0, b = 0; a < graphs.Length; a++) if (a != i) fewer[b++] = graphs[a];
			graphs = fewer;
			return true;
		}
	}

	/// <summary>Which nodes a nearest-node query accepts.</summary>
	public class NNConstraint
	{
		public bool constrainWalkability = true;
		public bool walkable = true;

		public virtual bool Suitable(GraphNode node) { return !constrainWalkability || node.Walkable == walkable; }

		/// <summary>Walkable nodes only.</summary>
		public static NNConstraint Default { get { return new NNConstraint(); } }

		/// <summary>Any node.</summary>
		public static NNConstraint None { get { return new NNConstraint { constrainWalkability = false }; } }
	}

	/// <summary>The answer of a nearest-node query: the node and the point on it nearest to the asked one.</summary>
	public struct NNInfo
	{
		public GraphNode node;
		public Vector3 clampedPosition;

		public NNInfo(GraphNode node)
		{
			this.node = node;
			clampedPosition = node != null ? node.position : Vector3.zero;
		}

		public Vector3 position { get { return clampedPosition; } }

		public static explicit operator GraphNode(NNInfo ob) { return ob.node; }
	}

	/// <summary>How far a scan has got.</summary>
	public struct Progress
	{
		public readonly float progress;
		public readonly string description;

		public Progress(float progress, string description)
		{
			this.progress = progress;
			this.description = description;
		}
	}
}
