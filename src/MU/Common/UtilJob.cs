using System.Collections.Generic;
using MU.Define;

namespace MU.Common
{
	/// <summary>
	/// Job rules: class and level of a job code, job names ("design_job_&lt;code&gt;"), and the
	/// job limits of config rows ("0" or empty for every job, else job codes or class numbers
	/// separated by ';', ',', '|' or '#').
	/// </summary>
	public static class UtilJob
	{
		/// <summary>Class number of a job: 203 gives 2, a bare class number stays as it is.</summary>
		private static int ClassOf(int pJob)
		{
			return pJob > 10 ? pJob / 100 : pJob;
		}

		/// <summary>Job level (transfer stage) of a job code: 203 gives 3; a bare class number gives 0.</summary>
		public static int F_GetJobLevel(int pJob)
		{
			return pJob > 10 ? pJob % 100 : 0;
		}

		/// <summary>The starting job of a job's class: 203 gives 201, class number 2 also 201.</summary>
		public static int F_GetBaseJobId(int pJob)
		{
			int cls = ClassOf(pJob);
			return cls > 0 ? cls * 100 + 1 : 0;
		}

		/// <summary>The class system of a job (its class number).</summary>
		public static EM_JobSystemType F_GetBaseJob(int pJob)
		{
			return (EM_JobSystemType)ClassOf(pJob);
		}

		public static EM_JobSystemType F_GetBaseJob(EM_Job pJob)
		{
			return F_GetBaseJob((int)pJob);
		}

		/// <summary>The job a JOB property stands for; a bare class number means its starting job.</summary>
		public static EM_JobType F_GetRealJob(int pJob)
		{
			return (EM_JobType)(pJob > 10 ? pJob : F_GetBaseJobId(pJob));
		}

		private static List<int> ParseLimit(string pLimit)
		{
			List<int> jobs = new List<int>();
			if (string.IsNullOrEmpty(pLimit))
			{
				return jobs;
			}
			string[] parts = pLimit.Split(new char[] { ';', ',', '|', '#' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				int job;
				if (int.TryParse(parts[i].Trim(), out job) && job > 0)
				{
					jobs.Add(job);
				}
			}
			return jobs;
		}

		/// <summary>
		/// Whether a job meets a job limit. An empty limit or "0" fits every job. A class number
		/// (or a family code such as 200) fits every job of that class; a job code fits jobs of its
		/// class at that stage or later (limit 202 fits 202 and 203, not 201).
		/// </summary>
		public static bool IsFitJob(string pLimit, int pJob)
		{
			List<int> jobs = ParseLimit(pLimit);
			if (jobs.Count == 0)
			{
				return true;
			}
			for (int i = 0; i < jobs.Count; i++)
			{
				int limit = jobs[i];
				if (ClassOf(limit) != ClassOf(pJob))
				{
					continue;
				}
				if (limit <= 10 || limit % 100 == 0 || F_GetJobLevel(pJob) >= F_GetJobLevel(limit))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Whether a job limit names the job's class (stage not looked at). Empty or "0" names every class.</summary>
		public static bool F_JudgeCurJobProfession(string pLimit, int pJob)
		{
			List<int> jobs = ParseLimit(pLimit);
			if (jobs.Count == 0)
			{
				return true;
			}
			for (int i = 0; i < jobs.Count; i++)
			{
				if (ClassOf(jobs[i]) == ClassOf(pJob))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The class system a job limit names (its first entry); None when it names every job.</summary>
		public static EM_JobSystemType F_GetCurJobProfession(string pLimit)
		{
			List<int> jobs = ParseLimit(pLimit);
			return jobs.Count == 0 ? EM_JobSystemType.None : F_GetBaseJob(jobs[0]);
		}

		/// <summary>
		/// Whether a job limit asks for nothing beyond a starting job: every entry is a class
		/// number, a family code or a stage-1 job (so no transfer unlocks it).
		/// </summary>
		public static bool F_IsBaseJobLimit(string pLimit)
		{
			List<int> jobs = ParseLimit(pLimit);
			for (int i = 0; i < jobs.Count; i++)
			{
				if (jobs[i] > 10 && F_GetJobLevel(jobs[i]) > 1)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Name of a job code or class number (localization "design_job_&lt;code&gt;"; a class number reads its family, e.g. 2 reads design_job_200).</summary>
		public static string GetJobNameByJobIdx(int pJob)
		{
			int key = pJob > 10 ? pJob : pJob * 100;
			return Localization.Get("design_job_" + key);
		}

		/// <summary>Name of the job a job limit names; empty when it names every job.</summary>
		public static string GetJobName(string pLimit)
		{
			List<int> jobs = ParseLimit(pLimit);
			if (jobs.Count == 0)
			{
				return string.Empty;
			}
			List<string> names = new List<string>();
			for (int i = 0; i < jobs.Count; i++)
			{
				string name = GetJobNameByJobIdx(jobs[i]);
				if (!names.Contains(name))
				{
					names.Add(name);
				}
			}
			return string.Join("/", names.ToArray());
		}

		/// <summary>The player's job as plot texts write it for "[#j1]": the job's name.</summary>
		public static string F_GetJosDec(int pJob)
		{
			return GetJobNameByJobIdx(pJob);
		}
	}
}
