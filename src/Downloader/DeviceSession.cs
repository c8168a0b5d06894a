namespace Downloader
{
	/// <summary>
	/// The base of a device session: opening by drive or by id, its id and open state, closing it
	/// and sending it requests.
	/// </summary>
	public abstract class DeviceSession
	{
		public abstract bool Open(string drive);

		public abstract bool Open(int id);

		public abstract int GetDeviceId();

		public abstract bool IsOpen();

		public abstract void Close();

		public abstract bool IsReady();

		public abstract bool Request(int command, byte[] input, int inputLength, byte[] output, int outputLength);

		public abstract bool SendCommand(byte command, int value);
	}
}
