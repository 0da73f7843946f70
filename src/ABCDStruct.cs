/// <summary>
/// Groups four unsigned 32-bit fields, A, B, C and D, into one value type.
/// </summary>
internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
