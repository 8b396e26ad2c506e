/*
 * Marks whether a mail came from the system or from a friend.
 */
namespace cs
{
	public enum MAIL_SRC_TYPE
	{
		MAIL_SRC_TYPE_SYS = 1, //来自系统的通知
		MAIL_SRC_TYPE_FRIEND = 2, //来自好友
	}
}
