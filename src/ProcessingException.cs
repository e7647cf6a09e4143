using System;

namespace Data
{
	internal sealed class ProcessingException : Exception
	{
		public ProcessingException(string message) : base(message)
		{
		}

		public ProcessingException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
