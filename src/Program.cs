namespace Data
{
	internal static class Program
	{
		public static void Main(string[] args)
		{
			using (ArchiveReader reader = new ArchiveReader())
			{
				SourceKind.ExecuteRequest request = new SourceKind.ExecuteRequest();
				request.Source = args[0];
				request.OutputPath = args[2];
				reader.Execute(args[1], request);
			}
		}
	}
}
