namespace Tortevio.ColumnStyles
{
	/// <summary>
	/// Data format types.
	/// </summary>
	public enum ULDataType
	{
		Boolean,
		Char, 
		String,
		Integer,
		Custom
	}
}
