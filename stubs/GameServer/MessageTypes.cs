// Stands in for the game server and the resource CDN: the table of the game's own Message classes
// by id, found by reflection over the Game assembly (the stand-in has no message classes of its own).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
	public static class MessageTypes
	{
		private static Dictionary<int, List<Type>> m_ById;

		private static Dictionary<int, List<Type>> F_Table()
		{
			if (m_ById != null)
			{
				return m_ById;
			}
			Dictionary<int, List<Type>> table = new Dictionary<int, List<Type>>();
			Type[] types;
			try
			{
				types = typeof(Message).Assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types;
			}
			foreach (Type t in types)
			{
				if (t == null || t.IsAbstract || !typeof(Message).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null)
				{
					continue;
				}
				int id;
				try
				{
					id = ((Message)Activator.CreateInstance(t)).getId();
				}
				catch
				{
					continue;
				}
				List<Type> list;
				if (!table.TryGetValue(id, out list))
				{
					list = new List<Type>();
					table.Add(id, list);
				}
				list.Add(t);
			}
			m_ById = table;
			return table;
		}

		/// <summary>
		/// The class for an id. Some ids are declared by two classes: pClassName picks one by name;
		/// otherwise a class whose name starts with pPreferPrefix ("Req" for what the client sends,
		/// "Res" for replies) is taken first. Null for an unknown id or name.
		/// </summary>
		public static Type F_Find(int pId, string pClassName, string pPreferPrefix)
		{
			List<Type> list;
			if (!F_Table().TryGetValue(pId, out list))
			{
				return null;
			}
			if (!string.IsNullOrEmpty(pClassName))
			{
				foreach (Type t in list)
				{
					if (t.Name == pClassName || t.FullName == pClassName)
					{
						return t;
					}
				}
				return null;
			}
			foreach (Type t in list)
			{
				if (t.Name.StartsWith(pPreferPrefix, StringComparison.Ordinal))
				{
					return t;
				}
			}
			list.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));
			return list[0];
		}
	}
}
