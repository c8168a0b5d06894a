/*
 * Groups a chip identifier, a chip version and raw authentication bytes into one record.
 */
namespace Downloader
{
	public class AuthenticateStruct
	{
		public int chipid;

		public int chipver;

		public byte[] authent;
	}
}
