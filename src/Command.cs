namespace Data
{
	internal sealed class Command
	{
	}
}
