using System.IO;
using System.Text;
using Xunit;
using Telneria.Tests.Shared;

namespace Telneria.Link.Agent.Tests
{
    public class AgentKeyReaderTests
    {
        /// <summary>
        /// Only a key file of exactly two lines gives a credential (user name, then secret); a missing file or any
        /// other line count gives none.
        /// </summary>
        [Theory]
        [InlineData("agent_api_key\nsecret\n", "agent_api_key", "secret")]
        [InlineData("agent_api_key\r\nsecret", "agent_api_key", "secret")]
        [InlineData("agent_api_key\nsecret\nextra\n", null, null)]
        [InlineData("agent_api_key", null, null)]
        [InlineData(null, null, null)]
        public void OnlyATwoLineKeyFileGivesACredential(string content, string username, string password)
        {
            string keyPath = Path.Combine(StandIn.TempFolder(), "keys", "agent.key");
            Directory.CreateDirectory(Path.GetDirectoryName(keyPath));
            if (content != null)
            {
                File.WriteAllText(keyPath, content, new UTF8Encoding(false));
            }

            var reader = new AgentKeyReader(keyPath);
            try
            {
                reader.Initialize();
                Assert.Equal(username, reader.AgentKeyCredential?.Username);
                Assert.Equal(password, reader.AgentKeyCredential?.Password);
            }
            finally
            {
                reader.Destroy();
            }
        }
    }
}
