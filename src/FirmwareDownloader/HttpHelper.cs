/*
 * Groups HTTP helpers around shared static state: the last status code, URL and response, and one
 * cookie container for the whole process. The static constructor creates that container once,
 * before any member of the class is first used.
 */
using System.Net;
using System.Runtime.CompilerServices;
using Downloader;

namespace FirmwareDownloader
{
	internal class HttpHelper
	{
		public static int StatusCode;

		public static object LastUrl;

		public static object LastResponse;

		private static CookieContainer cookies;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static HttpResult SendRequest(object item)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HttpResult GetHtml(object item)
		{
			// This body returns null, so callers must check the result before reading it.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] BuildRequest(int command, int length, object data)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ParseResponse(int command, int length, object data)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static HttpHelper()
		{
			// Runs once per process, so every use of cookies sees this same container.
			cookies = new CookieContainer();
		}
	}
}
