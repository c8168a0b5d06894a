using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Downloader.Core;
using Downloader.Presentation;

namespace FirmwareDownloader
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			MainPresenter presenter = CreateMainWindow(args, out MainFormAdapter adapter);
			Application.Run(presenter.GetView());
		}

		/// <summary>
		/// Runs the startup hook first, then builds the context with one location per folder and the
		/// adapter and presenter on it.
		/// </summary>
		internal static MainPresenter CreateMainWindow(string[] folders, out MainFormAdapter adapter)
		{
			RuntimeHelpers.RunClassConstructor(typeof(RuntimeInitializer).TypeHandle);
			ApplicationHost.Context context = new ApplicationHost.Context(folders.Select(folder => new Location(folder)));
			adapter = new MainFormAdapter(context);
			return new MainPresenter(context);
		}
	}
}
