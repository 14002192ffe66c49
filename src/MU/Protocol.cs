namespace MU
{
	namespace Define
	{
		/// <summary>
		/// The values are distinct bits, so they can be combined with OR. For example, CritHit |
		/// FatalHit gives 0x09, and each flag is tested with AND.
		/// </summary>
		public class EM_SpecialHitType
		{
			/// <summary>
			/// 暴击
			/// </summary>
			public const int CritHit = 0x01;
			/// <summary>
			/// 卓越
			/// </summary>
			public const int ExcellentHit = 0x02;
			/// <summary>
			/// 无视
			/// </summary>
			public const int IgnoreHit = 0x04;
			/// <summary>
			/// 致命
			/// </summary>
			public const int FatalHit = 0x08;
			/// <summary>
			/// 精炼
			/// </summary>
			public const int GreatHit = 0x10;
			/// <summary>
			/// 追击
			/// </summary>
			public const int CaromHit = 0x20;
			/// <summary>
			/// null
			/// </summary>
			public const int None = 0x0;
		}
	}
}

namespace MU
{
	namespace Define
	{
		public class JobDefine
		{
			/// <summary>
			/// The number of jobs.
			/// </summary>
			public const int JOB_COUNT = 3;
		}
	}
}
