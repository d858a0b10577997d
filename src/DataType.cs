namespace Torrimex.Navsuite.DataCommon
{
	/// <summary>
	/// The kinds of data that a migration handles.
	/// </summary>
	public enum DataType
	{
		GlobalData
	}
}
