// Stands in for the game server and the resource CDN: the scenario, the input of a run. It says
// which messages to send on connect and in answer to each request id, with their field values;
// the values go onto the game's own Message classes. It holds no game rules.
//
// {
//   "onConnect": [ REPLY, ... ],
//   "replies": { "100201": [ REPLY, ... ], "100206": [ ... ] },
//   "include": [ "login.json" ]   (scenarios beside this one whose replies it takes, its own first)
//   "requestClasses": { "101210": "ReqJoystickMessage" }   (a request id two classes declare: the one the client sends)
// }
// REPLY = { "id": 100101, "class": "ResXxxMessage" (only for an id two classes declare),
//           "fields": { "name": value, ... }, "delayMs": 0 }
//       | { "close": true, "delayMs": 0 }            (the server closes the connection)
//       | { "cdn": { "NAME": "TEXT" }, "delayMs": 0 }  (the CDN serves TEXT as NAME from then on: files published during the run)
// A field value is a JSON number, string, bool, object (a nested bean: its fields) or array (a
// list or array). A string value "$now" is the Unix time in seconds, "$nowMs" in milliseconds,
// "$ticks" DateTime.Now.Ticks, "$port" the game socket's own port (a cross server that is this one), and
// "$req.NAME" the value of field NAME of the request answered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;

namespace GameServer
{
	public class ScenarioReply
	{
		public int Id;
		public string ClassName;
		public JsonData Fields;
		public int DelayMs;
		public bool Close;
		public JsonData Cdn;
	}

	public class Scenario
	{
		/// <summary>The game socket's port, for "$port".</summary>
		public static int V_Port = 9100;
		public List<ScenarioReply> OnConnect = new List<ScenarioReply>();
		public Dictionary<int, List<ScenarioReply>> Replies = new Dictionary<int, List<ScenarioReply>>();
		public Dictionary<int, string> RequestClasses = new Dictionary<int, string>();

		public static Scenario F_Load(string pPath)
		{
			return F_Parse(File.ReadAllText(pPath), Path.GetDirectoryName(Path.GetFullPath(pPath)));
		}

		public static Scenario F_Parse(string pJson, string pDir = null)
		{
			JsonData root = JsonMapper.ToObject(pJson);
			Scenario s = new Scenario();
			if (F_Has(root, "include"))
			{
				for (int i = 0; i < root["include"].Count; i++)
				{
					Scenario inc = F_Load(Path.Combine(pDir ?? ".", (string)root["include"][i]));
					s.OnConnect.AddRange(inc.OnConnect);
					foreach (KeyValuePair<int, List<ScenarioReply>> kv in inc.Replies)
					{
						s.Replies[kv.Key] = kv.Value;
					}
				}
			}
			if (F_Has(root, "onConnect"))
			{
				s.OnConnect.AddRange(F_ReadList(root["onConnect"]));
			}
			if (F_Has(root, "requestClasses"))
			{
				foreach (string key in root["requestClasses"].Keys)
				{
					s.RequestClasses[int.Parse(key)] = (string)root["requestClasses"][key];
				}
			}
			if (F_Has(root, "replies"))
			{
				JsonData replies = root["replies"];
				foreach (string key in replies.Keys)
				{
					s.Replies[int.Parse(key)] = F_ReadList(replies[key]);
				}
			}
			return s;
		}

		public List<ScenarioReply> F_RepliesTo(int pId)
		{
			List<ScenarioReply> list;
			return this.Replies.TryGetValue(pId, out list) ? list : new List<ScenarioReply>();
		}

		private static List<ScenarioReply> F_ReadList(JsonData pArray)
		{
			List<ScenarioReply> list = new List<ScenarioReply>();
			for (int i = 0; i < pArray.Count; i++)
			{
				JsonData e = pArray[i];
				ScenarioReply r = new ScenarioReply();
				r.Close = F_Has(e, "close") && (bool)e["close"];
				r.Id = F_Has(e, "id") ? (int)F_ToLong(e["id"]) : 0;
				r.ClassName = F_Has(e, "class") ? (string)e["class"] : null;
				r.Fields = F_Has(e, "fields") ? e["fields"] : null;
				r.DelayMs = F_Has(e, "delayMs") ? (int)F_ToLong(e["delayMs"]) : 0;
				r.Cdn = F_Has(e, "cdn") ? e["cdn"] : null;
				if (!r.Close && r.Cdn == null && MessageTypes.F_Find(r.Id, r.ClassName, "Res") == null)
				{
					// Not (yet) in the Game build: it is left out when it is due, with a line in the log.
					Console.Error.WriteLine("warning: scenario names message " + r.Id + " " + r.ClassName + ", which the Game build does not declare");
				}
				list.Add(r);
			}
			return list;
		}

		/// <summary>
		/// The message of a reply, its fields set; pRequest is the message answered (or null). Null
		/// when the Game build has no class for the id.
		/// </summary>
		public static Message F_Build(ScenarioReply pReply, Message pRequest)
		{
			Type t = MessageTypes.F_Find(pReply.Id, pReply.ClassName, "Res");
			if (t == null)
			{
				return null;
			}
			Message msg = (Message)Activator.CreateInstance(t);
			if (pReply.Fields != null)
			{
				F_Fill(msg, pReply.Fields, pRequest);
			}
			return msg;
		}

		private static bool F_Has(JsonData pObj, string pKey)
		{
			return pObj != null && pObj.IsObject && ((IDictionary)pObj).Contains(pKey);
		}

		private static void F_Fill(object pTarget, JsonData pFields, Message pRequest)
		{
			Type t = pTarget.GetType();
			foreach (string key in pFields.Keys)
			{
				PropertyInfo p = t.GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
				if (p != null && p.CanWrite)
				{
					p.SetValue(pTarget, F_Convert(pFields[key], p.PropertyType, pRequest));
					continue;
				}
				FieldInfo f = t.GetField(key, BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
				{
					f.SetValue(pTarget, F_Convert(pFields[key], f.FieldType, pRequest));
					continue;
				}
				throw new InvalidDataException(t.Name + " has no field " + key);
			}
		}

		private static object F_Convert(JsonData pValue, Type pType, Message pRequest)
		{
			if (pValue == null)
			{
				return pType.IsValueType ? Activator.CreateInstance(pType) : null;
			}
			if (pValue.IsString && ((string)pValue).StartsWith("$", StringComparison.Ordinal))
			{
				return F_ChangeType(F_Placeholder((string)pValue, pRequest), pType);
			}
			if (pType == typeof(string))
			{
				return pValue.IsString ? (string)pValue : pValue.ToJson();
			}
			if (pType == typeof(bool))
			{
				return pValue.IsBoolean ? (bool)pValue : F_ToLong(pValue) != 0;
			}
			if (pType == typeof(float) || pType == typeof(double))
			{
				double d = pValue.IsDouble ? (double)pValue : pValue.IsString ? double.Parse((string)pValue) : F_ToLong(pValue);
				return F_ChangeType(d, pType);
			}
			if (pType.IsPrimitive || pType.IsEnum)
			{
				return F_ChangeType(F_ToLong(pValue), pType);
			}
			if (pType.IsArray)
			{
				Type elem = pType.GetElementType();
				Array array = Array.CreateInstance(elem, pValue.Count);
				for (int i = 0; i < pValue.Count; i++)
				{
					array.SetValue(F_Convert(pValue[i], elem, pRequest), i);
				}
				return array;
			}
			if (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type elem = pType.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(pType);
				for (int i = 0; i < pValue.Count; i++)
				{
					list.Add(F_Convert(pValue[i], elem, pRequest));
				}
				return list;
			}
			if (pValue.IsObject)
			{
				object bean = Activator.CreateInstance(pType);
				F_Fill(bean, pValue, pRequest);
				return bean;
			}
			throw new InvalidDataException("cannot set a " + pType.Name + " from " + pValue.ToJson());
		}

		private static object F_Placeholder(string pName, Message pRequest)
		{
			switch (pName)
			{
				case "$now":
					return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				case "$nowMs":
					return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				case "$ticks":
					return DateTime.Now.Ticks;
				case "$port":
					return V_Port;
			}
			if (pName.StartsWith("$req.", StringComparison.Ordinal) && pRequest != null)
			{
				string field = pName.Substring(5);
				PropertyInfo p = pRequest.GetType().GetProperty(field, BindingFlags.Public | BindingFlags.Instance);
				if (p != null)
				{
					return p.GetValue(pRequest);
				}
				FieldInfo f = pRequest.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
				{
					return f.GetValue(pRequest);
				}
			}
			throw new InvalidDataException("unknown scenario value " + pName + (pRequest == null ? " (no request)" : " for " + pRequest.GetType().Name));
		}

		private static object F_ChangeType(object pValue, Type pType)
		{
			if (pValue == null || pType.IsInstanceOfType(pValue))
			{
				return pValue;
			}
			if (pType.IsEnum)
			{
				return Enum.ToObject(pType, Convert.ToInt64(pValue));
			}
			if (pType == typeof(string))
			{
				return pValue.ToString();
			}
			return Convert.ChangeType(pValue, pType);
		}

		private static long F_ToLong(JsonData pValue)
		{
			if (pValue.IsInt)
			{
				return (int)pValue;
			}
			if (pValue.IsLong)
			{
				return (long)pValue;
			}
			if (pValue.IsDouble)
			{
				return (long)(double)pValue;
			}
			if (pValue.IsBoolean)
			{
				return (bool)pValue ? 1 : 0;
			}
			if (pValue.IsString)
			{
				return long.Parse((string)pValue);
			}
			throw new InvalidDataException("not a number: " + pValue.ToJson());
		}
	}
}
