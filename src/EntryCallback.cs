namespace Data
{
	internal sealed class EntryCallback
	{
	}
}
