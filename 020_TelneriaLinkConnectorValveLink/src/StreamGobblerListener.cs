/*
 * Callback interface for each line a stream reader reads, along with the reader that read it.
 */
namespace Telneria.Link.Connector.ValveLink
{
	public interface StreamGobblerListener
	{
		void OnLineRead(string newLine, StreamGobbler gobbler);
	}
}
