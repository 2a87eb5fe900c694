/*
 * Plain data holders for a web response: a code and message with a data object carrying a URL, all
 * strings starting empty, plus a command entity with a name and id.
 */
namespace cyraRo.BO.Web
{
	public class DataEntity
	{
		public string url { get; set; }
		public DataEntity ()
		{
			url = string.Empty;
		}
	}
	public class TaskMqttUrlEntity
	{
		public string code { get; set; }
		public string msg { get; set; }
		public DataEntity data { get; set; }
		public TaskMqttUrlEntity ()
		{
			code = string.Empty;
			msg = string.Empty;
			data = new DataEntity ();
		}
	}
	public class TaskMqttCmdEntity
	{
		/// <summary>
		/// 指令名
		/// </summary>
		public string cmd { get; set; }
		public string _id { get; set; }

		public TaskMqttCmdEntity ()
		{
		}
	}
}
