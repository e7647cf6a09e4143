using System;

namespace Data
{
	internal sealed class ErrorRaisedEventArgs : EventArgs
	{
	}
}
