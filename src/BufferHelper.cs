using System;

namespace Data
{
	internal sealed class BufferHelper : EventArgs
	{
	}
}
