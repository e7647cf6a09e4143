using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Data;
using Xunit;

namespace Tests
{
	public sealed class ArchiveReaderTests
	{
		private const string ResourceName = "FxResources.System.Private.Xml.SR.resources";

		private static readonly Assembly Source = typeof(XmlDocument).Assembly;

		private static SourceKind.ExecuteRequest NewRequest(string outputPath)
		{
			SourceKind.ExecuteRequest request = new SourceKind.ExecuteRequest();
			request.Source = Source.Location;
			request.OutputPath = outputPath;
			return request;
		}

		[Fact]
		public void ExecuteWritesTheResourceAndRecordsItsNameOnce()
		{
			string outputPath = Path.GetTempFileName();
			using (ArchiveReader reader = new ArchiveReader())
			{
				reader.Execute(ResourceName, NewRequest(outputPath));
				reader.Execute(ResourceName, NewRequest(outputPath));
				MemoryStream expected = new MemoryStream();
				Source.GetManifestResourceStream(ResourceName).CopyTo(expected);
				Assert.Equal(expected.ToArray(), File.ReadAllBytes(outputPath));
				Assert.Single(reader);
			}
			File.Delete(outputPath);
		}

		[Fact]
		public void EmptyNameIsRejectedBeforeAnythingIsWritten()
		{
			string outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			using (ArchiveReader reader = new ArchiveReader())
			{
				ProcessingException error = Assert.Throws<ProcessingException>(() => reader.Execute("", NewRequest(outputPath)));
				Assert.IsType<ArgumentException>(error.InnerException);
				Assert.False(File.Exists(outputPath));
				Assert.Empty(reader);
			}
		}

		[Fact]
		public void MissingResourceThrowsAndWritesNothing()
		{
			string outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			using (ArchiveReader reader = new ArchiveReader())
			{
				Assert.Throws<ProcessingException>(() => reader.Execute("Missing.resources", NewRequest(outputPath)));
				Assert.False(File.Exists(outputPath));
			}
		}
	}
}
