/*
 * Bit flags: each named value is a distinct bit, so values combine with bitwise OR, and None is 0.
 */
namespace Lorrorio.Unity.Debugger
{
	[System.Flags]
	public enum ConsoleEventType
	{
		None = 0x0,
		Error = 0x1,
		Assert = 0x2,
		Warning = 0x4,
		Info = 0x8,
		Exception = 0x10,
		Debug = 0x20,
		Input = 0x40,
		Output = 0x80,
		Local = 0x100,
	}
}
