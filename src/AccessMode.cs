namespace Data
{
	internal sealed class AccessMode
	{
	}
}
