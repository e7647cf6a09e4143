namespace Data
{
	internal sealed class Query
	{
	}
}
