/*
 * Runs each SQLplus query by starting the sqlplusx.exe command-line tool, writing the query to its
 * standard input and parsing its fixed-width text output into ordered dictionaries keyed by column
 * header. The executable is located once, at construction, from the AspenTech setup registry
 * values, so Connect and Disconnect have nothing to do. During a query, two threads drain standard
 * output and standard error while the caller waits for the process to exit within the query
 * timeout. The first non-blank output line gives the headers, the second gives the column
 * positions, and every later line is a row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Connector.IP21
{
    public class IP21QueryMethodSqlPlusX : IP21QueryMethod
    {
        /// <summary>
        /// Throws from the constructor when no sqlplusx.exe is found, so any constructed instance
        /// holds a path to an existing file.
        /// </summary>
        public IP21QueryMethodSqlPlusX(string hostname, string port, IDatasourceConnectionServiceV2 connectionService, TimeSpan queryTimeout): base(queryTimeout)
        {
            this.hostname = hostname;
            this.port = port;
            this.connectionService = connectionService;

            sqlPlusXPath = FindSqlPlusX();
        }

        public override void Connect()
        {
            // nothing to do
        }

        public override void Disconnect()
        {
            // nothing to do
        }

        /// <summary>
        /// bits is appended to the value name, so an empty string reads ASPENROOT and 64 reads
        /// ASPENROOT64. A missing key leaves key null, and the resulting exception is rethrown with
        /// an install hint; a missing value converts to an empty string.
        /// </summary>
        private string GetAspenRoot(string bits)
        {
            string regKeyPath = "ASPENROOT" + bits;
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AspenTech\Setup"))
                {
                    return Convert.ToString(key.GetValue(regKeyPath));
                }
            }
            catch (Exception)
            {
                throw new Exception(@"Could not find registry value HKEY_LOCAL_MACHINE\SOFTWARE\AspenTech\Setup\" + regKeyPath + ". Is AspenTech SQLplus installed?");
            }
        }
        
        private string FindSqlPlusX()
        {
            // The default root is tried before the 64 one, and the first existing file wins; a
            // registry failure while reading the first root throws without trying the second.
            string[] dirs = { "", "64" };
            string path = Path.Combine("InfoPlus.21", "db21", "code", "sqlplusx.exe");
            foreach (var dir in dirs)
            {
                string aspenRoot = GetAspenRoot(dir);
                var result = Path.Combine(aspenRoot, path);
                if (File.Exists(result))
                {
                    connectionService.Log.InfoFormat("Using sqlplusx.exe at '{0}'", result);
                    // The version is read from sqlplus.exe in the same folder and is used only for
                    // the log line.
                    var version = FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetDirectoryName(result), "sqlplus.exe"));
                    connectionService.Log.InfoFormat("SQLplus version: {0}", version.ProductVersion);
                    return result;
                }
                else
                {
                    connectionService.Log.InfoFormat("Couldn't find sqlplusx.exe at '{0}'", result);
                }
            }

            throw new Exception("Could not find sqlplusx.exe. Is AspenTech SQLplus installed?");
        }

        /// <summary>
        /// Cuts one fixed-width cell and trims it. It returns null when start is at or past the end
        /// of the line, and the rest of the line when the line is shorter than start plus width.
        /// For example, line "ab  cd" with start 4 and width 5 gives "cd".
        /// </summary>
        private static string ExtractCell(string line, int start, int width)
        {
            if (start >= line.Length)
            {
                return null;
            }
            if (start + width > line.Length)
            {
                return line.Substring(start).Trim();
            }
            return line.Substring(start, width).Trim();
        }

        /// <summary>
        /// Position and header name of one output column, taken from the separator line.
        /// </summary>
        private class SqlPlusXColumn
        {
            public string Name;
            public int Start;
            public int Width;
        }

        public override List<OrderedDictionary> Query(string sqlPlusText, int limit, string timestampField, bool ascendingOrder)
        {
            // Both strings are appended to from the reader threads and read only after those
            // threads have been joined.
            string outputText = "";
            string errorText = "";
            bool sqlPlusXOKBugHit;
            // Loops only to retry the OK header case; every other path returns or throws.
            do
            {
                var sw = new Stopwatch();
                sw.Start();
                var psi = new ProcessStartInfo
                {
                    FileName = sqlPlusXPath,
                    UseShellExecute = false,
                    Arguments = $"/h={hostname} /p={port} /t={(int)QueryTimeout.TotalSeconds}",
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                // A given timestamp field sets ordering through SET TIME_ASCENDING, with 1 for
                // ascending and 0 for descending, rather than an ORDER BY; the field name itself
                // is not used here. The row cap goes into SET MAX_ROWS, and a trailing semicolon
                // is added if it is missing.
                string sqlCommandText = "";
                if (timestampField != null)
                {
                    int order = ascendingOrder ? 1 : 0;
                    sqlCommandText += $"SET TIME_ASCENDING = {order};\n";
                }
                sqlCommandText += $"SET MAX_ROWS = {limit};\n";
                sqlCommandText += sqlPlusText;
                if (!sqlCommandText.EndsWith(";"))
                {
                    sqlCommandText += ";";
                }
                var sqlPlusXProcess = new Process();
                sqlPlusXProcess.StartInfo = psi;
                sqlPlusXProcess.Start();
                List<OrderedDictionary> results;
                try
                {
                    sqlPlusXProcess.StandardInput.Write(sqlCommandText);
                    // Closing standard input ends the script, so the tool can run it and exit.
                    sqlPlusXProcess.StandardInput.Close();

                    var columns = new List<SqlPlusXColumn>();

                    results = new List<OrderedDictionary>();
                    sqlPlusXOKBugHit = false;

                    var standardOutputThread = new Thread(
                        delegate ()
                        {
                            // line1 holds the header line and line2 the separator line; they are
                            // set from the first two non-blank lines of output.
                            string line1 = null, line2 = null;

                            while (!sqlPlusXProcess.StandardOutput.EndOfStream)
                            {
                                string line;
                                try
                                {
                                    line = sqlPlusXProcess.StandardOutput.ReadLine();
                                }
                                catch (IOException)
                                {
                                    break;
                                }
                                catch (ThreadInterruptedException)
                                {
                                    break;
                                }
                                if (string.IsNullOrWhiteSpace(line))
                                {
                                    continue;
                                }

                                // Text is appended only while it is under 10000 characters, so the
                                // kept error context can run slightly past that size.
                                if (outputText.Length < 10000)
                                {
                                    outputText += line + "\n";
                                }

                                if (line1 == null)
                                {
                                    // A first line of just OK is still stored as line1, so the
                                    // headers come out wrong; the flag makes the caller discard
                                    // this run.
                                    if (line.Trim() == "OK")
                                    {
                                        sqlPlusXOKBugHit = true;
                                    }
                                    line1 = line;
                                    continue;
                                }
                                if (line2 == null)
                                {
                                    line2 = line;

                                    // Grab the start and lengths of all columns from the Second Line of output
                                    int colStart = 0;
                                    // Each space in the separator line ends a column, and pos
                                    // equal to the length closes the last one. For example, "----
                                    // ---" gives a column at 0 of width 4 and one at 5 of width 3,
                                    // while two spaces in a row would add a column of width zero.
                                    for (int pos = 0; pos <= line2.Length; ++pos)
                                    {
                                        if (pos == line2.Length || line2[pos] == ' ')
                                        {
                                            int colWidth = pos - colStart;

                                            // Header names are cut from line1 at the same span as
                                            // the separator, so a header longer than its column is
                                            // truncated.
                                            columns.Add(new SqlPlusXColumn
                                            {
                                                Name = ExtractCell(line1, colStart, colWidth),
                                                Start = colStart,
                                                Width = colWidth
                                            });
                                            colStart = pos + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    var item = new OrderedDictionary();

                                    foreach (var column in columns)
                                    {
                                        // A row that ends before a column's start gives null for
                                        // that column, and all values are kept as strings.
                                        item.Add(column.Name, ExtractCell(line, column.Start, column.Width));
                                    }

                                    results.Add(item);
                                }
                            }
                        }
                    );

                    // Collects every non-blank error line, with no size cap.
                    void standardErrorThreadDelegate()
                    {
                        while (!sqlPlusXProcess.StandardError.EndOfStream)
                        {
                            try
                            {
                                var line = sqlPlusXProcess.StandardError.ReadLine();
                                if (string.IsNullOrWhiteSpace(line))
                                {
                                    continue;
                                }
                                errorText += line + "\n";
                            }
                            catch (IOException)
                            {
                                break;
                            }
                            catch (ThreadInterruptedException)
                            {
                                break;
                            }
                        }
                    }

                    var standardErrorThread = new Thread(standardErrorThreadDelegate);

                    standardOutputThread.Start();
                    standardErrorThread.Start();
                    // The wait and each of the two joins may each use the full timeout, so a call
                    // can take up to three times QueryTimeout; a reader still running after its
                    // join is interrupted.
                    if (!sqlPlusXProcess.WaitForExit((int)QueryTimeout.TotalMilliseconds))
                    {
                        throw new IOException($"Timeout of {(int)QueryTimeout.TotalSeconds}s hit waiting for query:\n{sqlCommandText}");
                    }
                    if (!standardOutputThread.Join(QueryTimeout)) standardOutputThread.Interrupt();
                    if (!standardErrorThread.Join(QueryTimeout)) standardErrorThread.Interrupt();

                }
                finally
                {
                    // Kill runs on every path, including the timeout throw, and its exceptions are
                    // ignored, for example when the process has already exited.
                    try
                    {
                        sqlPlusXProcess.Kill();
                    }
                    catch (Exception)
                    {
                        // NOP
                    }
                }
                sw.Stop();
                // On the OK header the results are dropped and the whole command is run again in a
                // new process, with no cap on the number of attempts.
                if (sqlPlusXOKBugHit)
                {
                    // SQLPlusX has a bug where sometimes the header starts with "OK\nTIMESTAMP,TAG,VAL\n"
                    // If we hit this, retry the query.
                    sqlPlusXOKBugHit = false;
                    connectionService.Log.DebugFormat("SQLplus OK bug hit, retrying query...");
                }
                else
                {
                    // A non-zero exit code throws with the captured output and error text.
                    if (sqlPlusXProcess.ExitCode != 0)
                    {
                        throw new IOException(outputText + errorText); // IOException so we retry
                    }
                    
                    if (!sqlCommandText.Contains("VERSION(0)"))
                    {
                        // Rows per second is the row count divided by elapsed seconds; for
                        // example, 300 rows in 1.5 seconds logs 200.0.
                        connectionService.Log.DebugFormat("SQLplusX returned {0} rows in {1:#.00} seconds, {2:#.0} rows per second:\n{3}", results.Count, sw.Elapsed.TotalSeconds, results.Count / sw.Elapsed.TotalSeconds, sqlCommandText);
                    }
                    return results;
                }
            } while(true);
        }

        private string hostname;
        /// <summary>
        /// Kept as text and passed unchanged into the /p= argument.
        /// </summary>
        private string port;
        private IDatasourceConnectionServiceV2 connectionService;
        private string sqlPlusXPath;
    }
}
