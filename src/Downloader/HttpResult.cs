namespace Downloader
{
	/// <summary>
	/// The outcome of one request made through HttpHelper.
	/// </summary>
	public class HttpResult
	{
	}
}
