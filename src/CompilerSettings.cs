using System.Reflection;

namespace Data
{
	internal sealed class CompilerSettings
	{
		public Assembly Source { get; set; }

		public string OutputPath { get; set; }
	}
}
