/*
 * Declares the base interfaces for byte-array pack and unpack with a cut version.
 */
namespace tsf4g_tdr_csharp
{
	public interface IUnpackable
	{
		TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);
	}
	public interface IPackable
	{
		TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);
	}
}
