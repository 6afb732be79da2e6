namespace Telneria.Link.Agent
{
    /// <summary>
    /// The two lines of the agent key file: the key's user name (line 1) and its secret (line 2).
    /// </summary>
    public class AgentKeyCredential
    {
        public AgentKeyCredential(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; }

        public string Password { get; }
    }
}
