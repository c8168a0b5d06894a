// Stand-in for the protection tool's runtime start hook, which is outside code and not part of this
// program. It does nothing: it decodes no string or resource and only lets the program start.
namespace AHLIDEGJABMCHHAOEJBCENCFEOMLMHPDOJJI
{
	internal static class FHGKMEODNFJFBOOAPDAJBBOGACANNFCGHDOF
	{
		internal static void JCCIDJNEMHIKHHNIEOPIIBODGFKMAGEPFCNN()
		{
		}
	}
}
