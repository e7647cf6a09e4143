namespace Data
{
	internal sealed class CompressionOptions
	{
	}
}
