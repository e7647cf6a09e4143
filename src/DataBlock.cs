namespace Data
{
	internal sealed class DataBlock
	{
	}
}
