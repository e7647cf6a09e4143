using System;

namespace Data
{
	internal sealed class CompletedEventArgs : EventArgs
	{
	}
}
