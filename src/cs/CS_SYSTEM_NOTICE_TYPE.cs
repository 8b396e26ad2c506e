namespace cs
{
	public enum CS_SYSTEM_NOTICE_TYPE
	{
		/// <summary>
		/// The ID and the text come as two separate types, so a notice can be sent either way.
		/// </summary>
		CS_SYSTEM_NOTICE_TYPE_ID = 1, //系统通知ID $system_notice_id
		CS_SYSTEM_NOTICE_TYPE_STR = 2, //系统通知内容 $system_notice_message
	}
}
