using System;

namespace Data
{
	internal sealed class ItemAddingEventArgs : EventArgs
	{
	}
}
