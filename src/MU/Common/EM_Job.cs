namespace MU.Common
{
	/// <summary>
	/// A job as the config and the messages write it: a bare class number (1 warrior, 2
	/// magician, 3 bowmen, 4 eragon) or a job code, the class in the hundreds and the job level
	/// (transfer stage, 1 for the starting job) in the last two digits; 203 is a magician at
	/// stage 3.
	/// </summary>
	public enum EM_Job
	{
		None = 0,
	}
}
