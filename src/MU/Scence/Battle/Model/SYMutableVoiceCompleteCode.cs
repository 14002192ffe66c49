/*
 * Completion codes for voice room, key, record, speech and playback steps, numbered from 1 to 20.
 */
namespace MU.Scence.Battle.Model
{
	internal enum SYMutableVoiceCompleteCode
	{
		/// <summary>
		/// Starts at 1, so a zero value, the default, matches no member.
		/// </summary>
		SY_ON_JOINROOM_SUCC = 1,
		SY_ON_JOINROOM_TIMEOUT,
		SY_ON_JOINROOM_SVR_ERR,
		SY_ON_JOINROOM_UNKNOWN,
		SY_ON_NET_ERR,
		SY_ON_QUITROOM_SUCC,
		SY_ON_MESSAGE_KEY_APPLIED_SUCC,
		SY_ON_MESSAGE_KEY_APPLIED_TIMEOUT,
		SY_ON_MESSAGE_KEY_APPLIED_SVR_ERR,
		SY_ON_MESSAGE_KEY_APPLIED_UNKNOWN,
		SY_ON_UPLOAD_RECORD_DONE,
		SY_ON_UPLOAD_RECORD_ERROR,
		SY_ON_DOWNLOAD_RECORD_DONE,
		SY_ON_DOWNLOAD_RECORD_ERROR,
		SY_ON_STT_SUCC,
		SY_ON_STT_TIMEOUT,
		SY_ON_STT_APIERR,
		SY_ON_PLAYFILE_DONE,
		SY_ON_ROOM_OFFLINE,
		/// <summary>
		/// SY_ON_UNKNOWN ends the run at 20.
		/// </summary>
		SY_ON_UNKNOWN
	}
}
