/*
 * Copies lines from a reader on a dedicated thread that starts inside the constructor. Each line
 * goes to the listener when one is given. Otherwise it is written to the output writer as "name:
 * text".
 */
using System.IO;
using System.Threading;

namespace Telneria.Link.Connector.ValveLink
{
    public class StreamGobbler
    {
        private readonly StreamReader stream;
        private readonly string stringName;
        private readonly TextWriter output;
        private readonly Thread thread;
        private readonly StreamGobblerListener listener;
        /// <summary>
        /// The loop clears this at end of stream; clearing it from outside stops the loop only
        /// after the pending ReadLine returns.
        /// </summary>
        public bool DoRun { get; set; }

        public StreamGobbler(StreamReader inputStream, string streamName, TextWriter outputStream,
            StreamGobblerListener listener)
        {
            stringName = streamName;
            stream = inputStream;
            output = outputStream;
            DoRun = true;
            this.listener = listener;
            thread = new Thread(RuntimeMethod);
            thread.Start();
        }

        /// <summary>
        /// Listener-only form: the name is empty and the output is null, so every line goes to the
        /// listener.
        /// </summary>
        public StreamGobbler(StreamGobblerListener listener, StreamReader stream) : this(stream, string.Empty, null, listener)
        {
        }

        /// <summary>
        /// Without a listener, output must be non-null, since every line is written to it.
        /// </summary>
        public StreamGobbler(StreamReader stream, string stringName, TextWriter output) : this(stream, stringName,
            output, null)
        {
        }

        private void RuntimeMethod()
        {
            while (DoRun)
            {
                var line = stream.ReadLine();
                if (line == null)
                {
                    DoRun = false;
                    continue;
                }

                if (listener != null)
                    listener.OnLineRead(line, this);
                else
                    output.WriteLine("{0}: {1}", stringName, line);
            }
        }
    }
}
