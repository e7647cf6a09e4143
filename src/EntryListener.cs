namespace Data
{
	internal sealed class EntryListener
	{
	}
}
