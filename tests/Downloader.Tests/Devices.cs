using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Downloader.Tests
{
    /// <summary>
    /// Points the device library stand-in at two simulated devices and at a fresh request log.
    /// </summary>
    internal static class Devices
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "downloader-tests-" + Guid.NewGuid());

        static Devices()
        {
            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, "devices.txt");
            File.WriteAllLines(file, new[]
            {
                "# id|drive|name|type|chip id|chip version|bond key",
                "7|USB0|Board A|DG100|0x12345678|3|a1b2c3",
                "9|USB1|Board B|DG200|0x0BADF00D|5|0102",
            });
            Environment.SetEnvironmentVariable("DOWNLOADER_DEVICES", file);
        }

        /// <summary>
        /// Starts a new request log; gives its path.
        /// </summary>
        internal static string NewLog()
        {
            string log = Path.Combine(Folder, Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("DOWNLOADER_DEVICE_LOG", log);
            return log;
        }

        /// <summary>
        /// The requests that reached the devices: handle number, command and bytes in hex.
        /// </summary>
        internal static string[] Requests(string log) =>
            File.Exists(log) ? File.ReadAllLines(log).Select(line => line.Substring(line.IndexOf(' ') + 1)).ToArray() : new string[0];
    }
}
