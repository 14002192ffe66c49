/*
 * Routes log text to the Unity console and to a pluggable ISaveLog sink held in m_Log. Each Log,
 * LogWarning and LogError overload prints to the console only when EnableLog is true, but it
 * always forwards the text to the sink. LogSendMsg feeds the sink's separate send-message channel
 * instead. F_SaveToLocal and F_SaveToServer only delegate to the sink, so m_Log must be assigned
 * before logging for anything to be kept.
 */
using System;
using System.IO;
using UnityEngine;

public class Debuger
{
	/// <summary>
	/// Receives every forwarded message. While it is null, AddLog, AddSendMsgLog and both save
	/// calls do nothing.
	/// </summary>
	public static Debuger.ISaveLog m_Log;

	public static bool EnableLog = true;

	public static string V_LogInfo = string.Empty;

	public Debuger()
	{
	}

	public static void AddLog(object message)
	{
		if (m_Log != null)
		{
			m_Log.F_AddLog(message.ToString());
		}
	}

	public static void CheckMemory(int step)
	{
		Debug.Log("UseHeap:" + Profiler.GetMonoUsedSize() + "| step:" + step);
	}

	public static void F_WriteToScreen(string pInfo)
	{
		// Entries in V_LogInfo are joined with ';'. Once the text is longer than 800 characters it
		// is cleared before the next entry, so an 801-character value followed by "x" becomes
		// ";x".
		if (string.IsNullOrEmpty(Debuger.V_LogInfo))
		{
			Debuger.V_LogInfo += pInfo;
		}
		else
		{
			if (Debuger.V_LogInfo.Length > 800)
			{
				Debuger.V_LogInfo = string.Empty;
			}
			Debuger.V_LogInfo = Debuger.V_LogInfo + ";" + pInfo;
		}
	}

	public static void Log(params object[] args)
	{
		string text = string.Empty;
		// A single argument is taken via ToString. Otherwise each argument is followed by a space,
		// so Log("hp", 5) gives "hp 5 " and no arguments give an empty string.
		if (args.Length == 1)
		{
			text = args[0].ToString();
		}
		else
		{
			for (int i = 0; i < args.Length; i++)
			{
				text = text + args[i] + " ";
			}
		}
		if (Debuger.EnableLog)
		{
			Debug.Log(text);
		}
		Debuger.AddLog(text);
	}

	public static void Log(object message, UnityEngine.Object context)
	{
		if (Debuger.EnableLog)
		{
			Debug.Log(message, context);
		}
		Debuger.AddLog(message);
	}

	public static void LogError(object message)
	{
		if (Debuger.EnableLog)
		{
			Debug.LogError(message);
		}
		Debuger.AddLog(message);
	}

	public static void LogError(object message, UnityEngine.Object context)
	{
		if (Debuger.EnableLog)
		{
			Debug.LogError(message, context);
		}
		Debuger.AddLog(message);
	}

	public static void LogWarning(object message)
	{
		if (Debuger.EnableLog)
		{
			Debug.LogWarning(message);
		}
		Debuger.AddLog(message);
	}

	public static void LogWarning(object message, UnityEngine.Object context)
	{
		if (Debuger.EnableLog)
		{
			Debug.LogWarning(message, context);
		}
		Debuger.AddLog(message);
	}

	public static void LogSendMsg(params object[] args)
	{
		string text = string.Empty;
		if (args.Length == 1)
		{
			text = args[0].ToString();
		}
		else
		{
			for (int i = 0; i < args.Length; i++)
			{
				text = text + args[i] + " ";
			}
		}
		if (Debuger.EnableLog)
		{
			Debug.Log(text);
		}
		Debuger.AddSendMsgLog(text);
	}

	public static void WriteToTempFile(string info)
	{
		// tLog.txt is resolved against the process's current directory.
		StreamWriter streamWriter = File.AppendText("tLog.txt");
		streamWriter.WriteLine(info);
		streamWriter.Close();
	}

	public static void AddSendMsgLog(object message)
	{
		if (Debuger.m_Log != null)
		{
			Debuger.m_Log.F_AddSendMsgLog(message.ToString());
		}
	}

	public static void F_SaveToLocal()
	{
		if (Debuger.m_Log != null)
		{
			// Asks the sink to save with both flag values, true first.
			Debuger.m_Log.F_SaveToLocal(true);
			Debuger.m_Log.F_SaveToLocal(false);
		}
	}

	public static void F_SaveToServer(string fileName)
	{
		if (Debuger.m_Log != null)
		{
			Debuger.m_Log.F_SaveToServer(fileName);
		}
	}

	public interface ISaveLog
	{
		void F_AddLog(string vLog);

		void F_AddSendMsgLog(string vLog);

		void F_SaveToLocal(bool vLog = true);

		void F_SaveToServer(string vLog);
	}
}
