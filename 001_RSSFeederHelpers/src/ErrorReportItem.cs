namespace RSSFeeder.Helpers
{
	/// <summary>
	/// One error for the user: a short message and its details.
	/// </summary>
	public class ErrorReportItem
	{
		public readonly string Message;
		public readonly string Details;

		public ErrorReportItem(string message, string details)
		{
			Message = message;
			Details = details;
		}

		public override string ToString()
		{
			return Message;
		}
	}
}
