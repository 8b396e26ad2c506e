namespace cs
{
    //邮箱服务的CMD字段
	public enum MAIL_CMD_GROUP
	{
		/// <summary>
		/// The comments say 2 and 3 need no handling by the client.
		/// </summary>
		MAIL_CMD_LIST_SYSTEM = 1, //列出系统通知 $list_system
		MAIL_CMD_NEW_COME = 2, //有邮件来临不用处理 $new_come
		MAIL_CMD_READ = 3, //读对应邮件不用处理 $read
		MAIL_CMD_FETCH_ACC = 4, //领取某个邮件包含的Acc消息$fetch_acc
		MAIL_CMD_DEL = 5, //删除某个邮件 $del
	}
}
