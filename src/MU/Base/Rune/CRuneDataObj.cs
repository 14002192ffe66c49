/*
 * A rune record pairing a slot position with a model ID.
 */
using MU.Property;
using MU.Define;
namespace MU.Base.Rune
{
	public class CRuneDataObj: IProperty
	{
		public int  V_Pos = 0;
		public int  V_ModelID = 0;
		public CRuneDataObj() {}
	}
}
