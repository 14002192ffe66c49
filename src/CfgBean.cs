/*
 * Base class for config rows that store strings as indexes into the shared CfgManager string
 * table, where index 0 means an empty string.
 */
using MU.Tool;

public class CfgBean:Bean
{
	public CfgBean()
	{
		
	}
	
	
	protected override bool writing()
	{
		return true;
	}
	protected override bool reading()
	{
		return true;
	}
	
	protected int ReadStringIdx()
	{
		int i = 0;
		// A zero flag byte means no string, and yields index 0 without reading an int.
		byte tmp = readByte();
		if(tmp!=0)
			i = readInt();
		return i;
	}
	
	protected string GetString(int i)
	{
		if(i == 0)
			return string.Empty;
		
		string str = CfgManager.GetInstance().GetString(i);

		if (checkReplaceToGameName)
		{
			str = PhoneHelper.GetInstance().F_ReplaceToGameName(str);
		}
		return str;
	}
}
