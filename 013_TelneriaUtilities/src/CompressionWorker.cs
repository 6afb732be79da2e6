/*
 * Zips a log file into a sibling archive named after it plus ".zip", then deletes the original,
 * all on a new thread started by start(). Inside the archive, the entry is named from
 * internalFileName with a minute-resolution timestamp as its index.
 */
using Ionic.Zip;
using System;
using System.IO;
using System.Threading;

namespace Telneria.Utilities {
    class CompressionWorker {
        /// <summary>
        /// Static, so compressions from every instance run one at a time.
        /// </summary>
        private static readonly object zipCompressorLock = new object();
        protected string logFilePath;
        protected string internalFileName;
        public CompressionWorker(string logFilePath, string internalFileName) {
            this.logFilePath = logFilePath;
            this.internalFileName = internalFileName;
        }

        protected void compress() {
            lock (zipCompressorLock) {
                FileInfo file = new FileInfo(logFilePath);
                if (file.Exists) {
                    // A missing or empty file is skipped and gets no archive.
                    if (file.Length > 0) {
                        using (ZipFile zip = new ZipFile()) {
                            var entry = zip.AddFile(logFilePath);
                            // getIndexedFile puts the index before the extension, so "app.log"
                            // becomes "app.<timestamp>.log".
                            entry.FileName = TelneriaFileAppender.getIndexedFile(internalFileName, DateTime.Now.ToString("yyyy-MM-dd_HHmm"));
                            zip.Save(logFilePath + ".zip");
                        }
                        // A failed delete is ignored, so the original can remain beside its
                        // archive.
                        try {
                            file.Delete();
                        } catch (Exception) {
                        }
                    }
                }
            }
        }
        public void start() {
            Thread worker = new Thread(compress);
            worker.Start();
        }
    }
}
