/*
 * Server-selection events; UpdateCurServer is 0 and UpdatePlayerData is 1.
 */
namespace MU.Define
{
	public enum EM_SelectServerEventType
	{
		UpdateCurServer,
        UpdatePlayerData
    }

    
}
