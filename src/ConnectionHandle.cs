namespace Data
{
	internal sealed class ConnectionHandle
	{
	}
}
