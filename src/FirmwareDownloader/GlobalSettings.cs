/*
 * Keeps application-wide settings and run state as static fields, so every part of the program
 * reads and writes one shared copy without creating an instance. Paths, names and versions are
 * typed as object, so readers must cast them before use.
 */
namespace FirmwareDownloader
{
	public partial class GlobalSettings
	{
		public static object ConfigPath;

		public static bool IsLicensed;

		public static object LicenseFile;

		public static object FirmwarePath;

		public static object DevicePath;

		public static object LogPath;

		public static object ServerUrl;

		public static object UserName;

		public static bool AutoDownload;

		public static bool AutoVerify;

		public static bool EraseBeforeWrite;

		public static bool ResetAfterDownload;

		public static bool IsDebug;

		/// <summary>
		/// As a static field, Mode starts at the zero value of DownloadMode until something assigns
		/// it.
		/// </summary>
		public static GlobalSettings.DownloadMode Mode;

		public static int RetryCount;

		public static bool IsRunning;

		public static bool IsStopped;

		public static bool IsBound;

		public static bool IsOnline;

		public static bool ShowLog;

		public static object ChipName;

		public static object ChipVersion;

		public static object FirmwareVersion;

		public static int PortCount;

		public static bool CheckUpdate;

		public static object Language;

		public static bool SaveLog;

		public static bool ExportReport;

		public static bool IsAdmin;

		public enum DownloadMode
		{
		}
	}
}
