namespace Downloader
{
	/// <summary>
	/// The base of a device session: opening by drive or by id, its id and open state, closing it
	/// and sending it requests.
	/// </summary>
	public abstract class KEEFCNFJAGEKJBECMFBMANGEOABJCNFLMJAD
	{
		public abstract bool MIJIMKOONHJDAPPPIFNIMLPBNAMLCFKEGOJB(string e);

		public abstract bool MIJIMKOONHJDAPPPIFNIMLPBNAMLCFKEGOJB(int e);

		public abstract int FIEMIPNEFNDNBBKEJBENEBGIPKPGOLPFICCN();

		public abstract bool LMHFHMDADGHGLKPFHHJIONJKDIAHKKIJACJG();

		public abstract void Close();

		public abstract bool INODIOKOCILFIDJJNJGKHMHDFFKPJGDGGECP();

		public abstract bool DDGGEPOKDLCMDLIGDALJDPPOHFKJEGBBPKEG(int e, byte[] i, int o, byte[] @as, int by);

		public abstract bool DAHCEKFIICMKNPJLMNIOCCGKBNKGOGACPJNM(byte e, int i);
	}
}
