namespace Data
{
	internal static class SourceKind
	{
		internal sealed class ExecuteRequest
		{
			public string Source { get; set; }

			public string OutputPath { get; set; }
		}
	}
}
