/*
 * A plain data carrier. The three-value constructor sets the text, maximum and current values
 * together; the empty one leaves all three null and DoClose false.
 */
namespace QualityToolsManager.Common
{
	/// <summary>
	/// 进度信息：null的字段保留进度窗口中原来的值。
	/// </summary>
	public class ProgressInfo
	{
		public string TotalCurTaskMsg { get; set; }
		public int? TotalMaxValue { get; set; }
		public int? TotalCurValue { get; set; }
		public bool DoClose { get; set; }

		public ProgressInfo()
		{
		}

		public ProgressInfo(string msg, int? max, int? cur)
		{
			TotalCurTaskMsg = msg;
			TotalMaxValue = max;
			TotalCurValue = cur;
		}
	}
}
