namespace LANTEBEX.Util
{
	/// <summary>
	/// Value types passed as the dwType argument of RegOp.RegSetValueEx, which takes an int.
	/// </summary>
	public static class RegKeyValueTypes
	{
		public const int REG_SZ = (int)RegOp.RegValueType.REG_SZ;
		public const int REG_BINARY = (int)RegOp.RegValueType.REG_BINARY;
		public const int REG_DWORD = (int)RegOp.RegValueType.REG_DWORD;
	}
}
