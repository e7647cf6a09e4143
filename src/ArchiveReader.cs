using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using ComInterop;

namespace Data
{
	[Guid("ebc25cf6-9120-4283-b972-0e5520d00005")]
	[ComVisible(true)]
	internal sealed partial class ArchiveReader : IEnumerable<ComBridge>, IEnumerable, IDisposable
	{
		private static object manifests;

		private bool isDisposed;

		private bool isPaused;

		private bool isCancelled;

		private int stepIndex;

		private bool hasPendingRead;

		private EntryCallback readerState;

		private ConnectionHandle connectionHandle;

		private object currentItem;

		private object pendingValue;

		private bool isFirstPass;

		private bool isLastPass;

		private object sourceStream;

		private object targetStream;

		private ushort headerLength;

		private ushort trailerLength;

		private uint recordCount;

		private long totalBytes;

		private uint batchSize;

		private EntryListener fieldMap;

		private bool isModified;

		private Dictionary<string, ComBridge> records = new Dictionary<string, ComBridge>();

		private Dictionary<string, ComBridge> recordsByAlias;

		private List<ComBridge> pendingRecords;

		private object currentName;

		private object lastError;

		private object lockToken;

		internal object sharedState;

		private bool isReady;

		private bool isInitialized;

		private Query activeQuery;

		private Command activeCommand;

		private bool isRecorded;

		private object cachedResult;

		private bool isRetryPending;

		private bool isAborted;

		private object outputBuffer;

		private bool hasHeader;

		private object syncRoot;

		private bool isCompleted;

		private bool isCommitted;

		private bool isClosed;

		private DataBlock options;

		private bool isVerified;

		private long startOffset;

		private uint retryCount;

		private long endOffset;

		private bool? completionFlag;

		internal bool isSuspended;

		private object tempFile;

		private CompressionOptions session;

		private int entryIndex;

		internal object tag;

		private long lastPosition;

		private int pageSize;

		internal AccessMode authToken;

		private bool isProcessing;

		public static readonly int DefaultBatchLimit;

		private EventHandler<BufferHelper> ProgressChanged;

		private EventHandler<ErrorEventArgs> ErrorRaised;

		private long bytesWritten;

		private EventHandler<ItemAddingEventArgs> ItemAdding;

		private EventHandler<CompletedEventArgs> Completed;

		private EventHandler<ErrorRaisedEventArgs> ErrorRaised2;

		private static object defaultContext;

		private static bool isGlobalInitialized;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Execute(string name, SourceKind.ExecuteRequest request)
		{
			// A fresh settings object is built on every call, so nothing from an earlier request
			// carries over; the request is applied to it before processing starts.
			CompilerSettings settings = new CompilerSettings();
			ApplyRequest(settings, request);
			ProcessRequest(name, settings);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ProcessRequest(string name, CompilerSettings settings)
		{
			// targetStream is cleared only when no name has been recorded yet. Later calls keep
			// whatever it already holds.
			if (currentName == null)
			{
				targetStream = null;
			}
			// isProcessing stays true while the request runs and is reset only after a normal
			// finish. If any step below throws, it is left true.
			isProcessing = true;
			// The name is stored before it is checked, so a rejected name still replaces the
			// previous one.
			currentName = name;
			// The name is rejected before any record check or write runs.
			if (IsRejectedName(currentName))
			{
				throw new ProcessingException(GetString(23778), new ArgumentException(GetString(23808), GetString(23950)));
			}
			isRetryPending = true;
			isRecorded = IsRecorded(currentName);
			WriteResource(name, settings);
			AddRecord();
			isProcessing = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void CopyStream(object source, object resourceName, object destinationPath)
		{
			// A 2500-byte source is read as 1024, 1024 and 452 bytes, then a read of 0 ends the
			// loop.
			byte[] buffer = new byte[1024];
			Stream input = (Stream)OpenSourceStream(source, resourceName);
			try
			{
				// This throw happens inside the try, so the finally still runs and skips disposal
				// of the null stream.
				if (input == null)
				{
					throw new ProcessingException(FormatMessage(GetString(23980), resourceName));
				}
				FileStream output = (FileStream)CreateTargetFile(destinationPath);
				try
				{
					int count;
					do
					{
						count = input.Read(buffer, 0, buffer.Length);
						// The last pass writes 0 bytes, which leaves the file unchanged.
						output.Write(buffer, 0, count);
					}
					while (count > 0);
				}
				finally
				{
					// The output file is closed before the input stream, because of how the try
					// blocks nest.
					if (output != null)
					{
						output.Dispose();
					}
				}
			}
			finally
			{
				if (input != null)
				{
					input.Dispose();
				}
			}
		}

		private static void ApplyRequest(CompilerSettings settings, SourceKind.ExecuteRequest request)
		{
			settings.Source = Assembly.LoadFrom(request.Source);
			settings.OutputPath = request.OutputPath;
		}

		private static bool IsRejectedName(object name)
		{
			return string.IsNullOrEmpty((string)name);
		}

		private bool IsRecorded(object name)
		{
			return records.ContainsKey((string)name);
		}

		private void WriteResource(string name, CompilerSettings settings)
		{
			CopyStream(settings.Source, name, settings.OutputPath);
		}

		private void AddRecord()
		{
			records[(string)currentName] = new ComBridge();
		}

		private static object OpenSourceStream(object source, object resourceName)
		{
			return ((Assembly)source).GetManifestResourceStream((string)resourceName);
		}

		private static object CreateTargetFile(object destinationPath)
		{
			return File.Create((string)destinationPath);
		}

		// The program's own strings are hidden from a reader; this stand-in gives back the id as text.
		private static string GetString(int id)
		{
			return id.ToString(CultureInfo.InvariantCulture);
		}

		private static string FormatMessage(string format, object arg)
		{
			return string.Format(format, arg);
		}

		public IEnumerator<ComBridge> GetEnumerator()
		{
			return records.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			isDisposed = true;
		}
	}
}
