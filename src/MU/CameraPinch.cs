/*
 * Defines the field-of-view bounds, 14 for MIN_FIELD_VIEW and 36 for MAX_FIELD_VIEW.
 */
using UnityEngine;

namespace MU
{
	namespace Define
	{
		public class CameraPinch
		{
			public const float MIN_FIELD_VIEW = 14;
			public const float MAX_FIELD_VIEW = 36;
		}
	}
}
