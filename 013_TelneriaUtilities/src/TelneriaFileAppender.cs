using Ionic.Zip;
using log4net.Appender;
using log4net.Core;
using log4net.Util;
using System;
using System.Globalization;
using System.IO;

namespace Telneria.Utilities {
    /// <summary>
    /// Telneria's log4net appender.
    /// </summary>
    /// <remarks>
    /// Unlike the log4net.Appender.FileAppender that logs to explicit file names, this appender uses a log file directory, but also supports a
    /// maximum size and number of rolling file backups to prevent the log directory from growing without bound.
    /// 
    /// The code here is largely stripped down from log4net.Appender.RollingFileAppender.RollingStyle.Size.
    /// </remarks>
    class TelneriaFileAppender : FileAppender {
        private static readonly Type declaringType = typeof(TelneriaFileAppender);

        private long maxFileSize = 100 * 1024 * 1024;
        private int maxNumberOfBackups = 10;

        public TelneriaFileAppender() {
        }

        /// <summary>
        /// Name of the logfile. If the log file directory isn't explicitly specified, it is in the current working directory.
        /// </summary>
        public override string File {
            // A relative value is resolved against the working directory when it is set. An
            // absolute value passes through Path.Combine unchanged.
            set => base.File = Path.Combine(Directory.GetCurrentDirectory(), value);
        }

        /// <summary>
        /// Gets or sets the maximum number of backup files that are kept around when
        /// the file size limit is reached.
        /// </summary>
        /// <value>The maximum number of backup files.</value>
        /// <remarks>
        /// <para>
        /// Gets or sets the maximum number of backup files that are kept around when
        /// the file size limit is reached. Defaults to 10.
        /// </para>
        /// </remarks>
        public int MaxNumberOfBackups {
            get => maxNumberOfBackups;
            set => maxNumberOfBackups = value;
        }

        /// <summary>
        /// gets or sets the maximum size that the output file is allowed to reach
        /// before being rolled over to backup files.
        /// </summary>
        /// <value>The maximum size of the file before it is rolled.</value>
        /// <remarks>
        /// <para>
        /// This property is equivalent to <see cref="MaximumFileSize"/> except 
        /// that it is given as a number of bytes. Defaults to 100 MB.
        /// </para>
        /// </remarks>
        public long MaxFileSize {
            get => maxFileSize;
            set => maxFileSize = value;
        }

        /// <summary>
        /// Gets or sets the maximum size that the output file is allowed to reach
        /// before being rolled over to backup files.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property is a string in the format "2GB" or "100MB" or "50KB" or "64B" (for bytes) and
        /// which will be converted using <see cref="OptionConverter.ToFileSize(string,long)"/>. Defaults to 100MB.
        /// </para>
        /// </remarks>
        public string MaximumFileSize {
            get => maxFileSize.ToString(NumberFormatInfo.InvariantInfo);
            // The fallback is one byte more than the current size, so an unparseable string leaves
            // a visibly different value.
            set => maxFileSize = OptionConverter.ToFileSize(value, maxFileSize + 1);
        }

        public static string getIndexedFile(string file, int index) {
            return getIndexedFile(file, index.ToString());
        }

        public static string getIndexedFile(string file, string index) {
            string dir = Path.GetDirectoryName(file);
            string fileName = Path.GetFileName(file);
            // The index goes before the extension, for example "agent.log" with index 3 becomes
            // "agent.3.log".
            string rotatedFileName = Path.GetFileNameWithoutExtension(fileName) + "." + index + Path.GetExtension(fileName);
            return Path.Combine(dir, rotatedFileName);
        }

        /// <summary>
        /// Opens the log file and starts the byte count at the length of the existing file.
        /// </summary>
        /// <param name="fileName">the file to open</param>
        /// <param name="append">whether to append to the file</param>
        override protected void OpenFile(string fileName, bool append) {
            // This guards against a concurrent rollover reopening the file.
            lock (this) {
                fileName = fileName.Trim();
                long currentCount = 0;

                using (SecurityContext.Impersonate(this)) {
                    if (append && System.IO.File.Exists(fileName)) {
                        // The size is read before the base open so that an appended file's
                        // existing bytes count toward MaxFileSize. With append false the base
                        // truncates the file, so the count starts at zero.
                        currentCount = new FileInfo(fileName).Length;
                    }
                }

                base.OpenFile(fileName, append);

                ((CountingQuietTextWriter)QuietWriter).Count = currentCount;
            }
        }

        /// <summary>
        /// Sets the quiet writer being used.
        /// </summary>
        /// <remarks>
        /// This method can be overridden by sub classes.
        /// </remarks>
        /// <param name="writer">the writer to set</param>
        override protected void SetQWForFiles(TextWriter writer) {
            QuietWriter = new CountingQuietTextWriter(writer, ErrorHandler);
        }

        /// <summary>
        /// Write out a logging event.
        /// </summary>
        /// <param name="loggingEvent">the event to write to file.</param>
        /// <remarks>
        /// <para>
        /// Rolls the file over first if it has reached its maximum size,
        /// then appends to the file.
        /// </para>
        /// </remarks>
        override protected void Append(LoggingEvent loggingEvent) {
            AdjustFileBeforeAppend();
            base.Append(loggingEvent);
        }

        /// <summary>
        /// Write out an array of logging events.
        /// </summary>
        /// <param name="loggingEvents">the events to write to file.</param>
        /// <remarks>
        /// <para>
        /// Rolls the file over first if it has reached its maximum size,
        /// then appends to the file.
        /// </para>
        /// </remarks>
        override protected void Append(LoggingEvent[] loggingEvents) {
            AdjustFileBeforeAppend();
            base.Append(loggingEvents);
        }

        /// <summary>
        /// Determines if a file rollover is necessary and performs the rollover.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Determines if a file rollover is necessary and performs the rollover.
        /// </para>
        /// </remarks>
        virtual protected void AdjustFileBeforeAppend() {
            long currentCount = ((CountingQuietTextWriter)QuietWriter).Count;

            // The check happens before writing, so the file can exceed maxFileSize by up to one
            // event or batch.
            if (File != null && currentCount >= maxFileSize) {
                // Close file before rolling
                CloseFile();

                // Roll over to the first file.
                if (maxNumberOfBackups > 0) {
                    // Bubble up all the old log file, oldest log file first
                    for (int i = maxNumberOfBackups - 1; i > 0; i--) {
                        var rollFromFile = new FileInfo(getIndexedFile(File, i) + ".zip");
                        if (rollFromFile.Exists) {
                            var rollToFile = new FileInfo(getIndexedFile(File, (i + 1)) + ".zip");

                            try {
                                if (rollToFile.Exists) {
                                    rollToFile.Delete();
                                }
                                rollFromFile.MoveTo(rollToFile.FullName);
                            }
                            catch (Exception) {
                                // nop
                            }
                        }
                    }

                    FileInfo logToUse = new FileInfo(File);
                    // The live log is renamed to index 1 and zipped afterwards on a background
                    // thread. The .1.zip therefore only exists once that thread finishes.
                    var rotatedLogFileName = getIndexedFile(File, 1);
                    var logFileToRollTo = new FileInfo(rotatedLogFileName);

                    try {
                        if (logFileToRollTo.Exists) {
                            logFileToRollTo.Delete();
                        }

                        logToUse.MoveTo(logFileToRollTo.FullName);

                        // Once MoveTo succeeds, logToUse.FullName points at the renamed ".1" file.
                        // The zip entry name is based on the original file name.
                        CompressionWorker cw = new CompressionWorker(logToUse.FullName, new FileInfo(File).Name);
                        cw.start();
                    } catch (Exception e) {
                        ErrorHandler.Error("Failed to roll over log file [" + File + "]", e);
                    }
                }

                // This reopens with append false to start an empty file, even when rotation failed
                // (the failure is reported) or backups are disabled.
                SafeOpenFile(File, false);
            }
        }
    }
}
