namespace ComInterop
{
	internal sealed class ComBridge
	{
	}
}
