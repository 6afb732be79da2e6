/*
 * Starts and supervises a local query-server child process and reports when it is ready for
 * queries. The constructor validates the config and kills any process running under the
 * executable's assembly name. It then launches a new process with redirected streams, whose lines
 * two gobblers pass to OnLineRead. OnLineRead logs each line and sets serverIsReady when stdout
 * prints "Press any key", and WaitForServer polls that flag. Callers therefore construct the
 * server, call WaitForServer, query it, then Dispose, which writes to stdin and kills the process
 * if it has not exited within five seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Telneria.Link.Connector.ValveLink.Config;
using Telneria.Link.Connector.ValveLink.Properties;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Connector.ValveLink
{
	public class VLQueryServer: IDisposable, StreamGobblerListener
	{
		public static readonly int DEFAULT_PORT = int.Parse(Resources.DEFAULT_QUERY_SERVER_PORT);
		public static readonly string DEFAULT_TREE_ROOT = Resources.TREE_ROOT;
		public static readonly string DEFAULT_EXEC_PATH = Resources.DEFAULT_QUERY_SERVER_PATH;
		public static readonly string DEFAULT_SDF_FILENAME = Resources.DEFAULT_SDF_FILENAME;

		/// <summary>
		/// The name is read from the executable's assembly metadata with a reflection-only load, so
		/// the executable must be a .NET assembly. It is cached after the first read.
		/// </summary>
		private string ProcessName
		{
			get
			{
				if (string.IsNullOrWhiteSpace(_processName))
				{
					Assembly asm = Assembly.ReflectionOnlyLoadFrom(config.VlQueryServerExecutable);
					_processName = asm.GetName().Name;
				}

				return _processName;
			}
		}

		public VLQueryServer(IDatasourceConnectionServiceV2 connectionService, ValveLinkProxyConnectionConfigV1 config)
        {
			this.config = config;
			this.connectionService = connectionService;

			// Validation comes first, so a bad config throws before any process is killed or
			// started.
			this.config.Validate();

			// Check if process is already running, if so kill it
			if (isRunning())
			{
				connectionService.Log.Info("Killing existing processes");

				// This kills every process with that name, not only ones this connector started.
				foreach (Process process in Process.GetProcessesByName(ProcessName))
				{
					connectionService.Log.InfoFormat("   ...Killing {0} ({1})", ProcessName, process.Id);
					process.Kill();
				}

				Thread.Sleep(2000); // Wait for the windows to close...
			}

			// Start a new VLQuery Server
			serverIsReady = false;
			// Process.Start returns null when no new process is started, which the check below
			// turns into an IOException.
			process = SpawnServer(config);

			if (process == null)
			{
				throw new IOException("Unable to start ValveLink server");
			}

			// The constructor returns before the server is ready; readiness arrives later through
			// OnLineRead and is awaited in WaitForServer.
			stdout = new StreamGobbler(this, process.StandardOutput);
			stderr = new StreamGobbler(this, process.StandardError);

			connectionService.Log.Info("Waiting for Server to be ready to receive queries");
		}

		private bool isRunning()
		{
			if (string.IsNullOrWhiteSpace(config.VlQueryServerExecutable))
			{
				return false;
			}

			Process[] processList = Process.GetProcessesByName(ProcessName);

			return processList.Length > 0;
		}

		/// <summary>
		/// Polls with no timeout: throws if the server exits before printing its ready line.
		/// </summary>
		internal void WaitForServer()
		{
			while (!serverIsReady)
			{
				if (process.HasExited && !serverIsReady)
				{
					throw new IOException("ValveLink server exited before it was ready");
				}

				// Pulse every second until the server gives the signal he's ready to process requests
				Thread.Sleep(1000);
			}
		}

		public void Dispose()
		{
			// Three blank lines are written to stdin to answer the "Press any key" prompt the
			// server prints.
			var inputWriter = process.StandardInput;
			inputWriter.WriteLine();
			inputWriter.WriteLine();
			inputWriter.WriteLine();
			// Waits at most five seconds. Its result is ignored, and HasExited is checked below
			// instead.
			process.WaitForExit(5000);

			// Kill the slave task readers
			stdout.DoRun = false;
			stderr.DoRun = false;

			if (!process.HasExited)
			{
				try
				{
					// Kill can throw if the process exits between the check and this call; that
					// exception is swallowed.
					process.Kill();
				}
				catch (Exception)
				{
				}
			}
		}


		private static Process SpawnServer(ValveLinkProxyConnectionConfigV1 config)
        {
			var startInfo = new ProcessStartInfo();

			// Quoted values are escaped so embedded quotes and trailing backslashes survive
			// Windows argument parsing. The port goes in unquoted.
			startInfo.Arguments = $"type={"solo"} root=\"{EscapeQuotedValue(config.RootName)}\" port={config.VlQueryServerPort} sdf=\"{EscapeQuotedValue(config.TargetSdfFileName)}\" timezone=\"{EscapeQuotedValue(config.TargetTimeZone)}\"";
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.FileName = config.VlQueryServerExecutable;

			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			startInfo.RedirectStandardError = true;
			startInfo.RedirectStandardOutput = true;
			startInfo.RedirectStandardInput = true; // Required in order to stop execution

			return Process.Start(startInfo);
		}

		/// <summary>
		/// Follows the Windows command-line rule: backslashes are doubled only before a quote or
		/// the closing quote, and each quote gets one extra. For a\"b the output is a\\\"b, and for
		/// C:\dir\ it is C:\dir\\.
		/// </summary>
		private static string EscapeQuotedValue(string value)
		{
			if (value == null)
			{
				return null;
			}

			var builder = new StringBuilder();
			int backslashes = 0;
			foreach (char c in value)
			{
				if (c == '\\')
				{
					backslashes++;
					continue;
				}

				// Backslashes held back are written now: doubled plus one when c is a quote,
				// otherwise unchanged.
				builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
				backslashes = 0;
				builder.Append(c);
			}
			// Trailing backslashes are doubled so they cannot escape the closing quote that
			// SpawnServer adds.
			builder.Append('\\', backslashes * 2);

			return builder.ToString();
		}

		public void OnLineRead(string newLine, StreamGobbler gobbler)
		{
			if (null == newLine)
			{
				return;
			}

			// A reference comparison tells which stream the line came from. Stderr lines are
			// logged as errors and never signal readiness.
			if (gobbler == stderr)
			{
				connectionService.Log.Error($"VLQUERY ERR: {newLine}");
				return;
			}
			else if (gobbler == stdout)
			{
				connectionService.Log.Info($"VLQUERY OUT: {newLine}");

				if (newLine.Contains("Press any key"))
				{
					serverIsReady = true;
				}
			}
		}

		private readonly StreamGobbler stdout;
		private readonly StreamGobbler stderr;

		private readonly Process process;
		private readonly ValveLinkProxyConnectionConfigV1 config;

		private string _processName = null;
		private readonly IDatasourceConnectionServiceV2 connectionService;
		private bool serverIsReady;
	}
}
