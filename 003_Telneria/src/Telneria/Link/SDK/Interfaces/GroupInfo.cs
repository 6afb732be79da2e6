namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// A user group reported by an authentication connection.
    /// </summary>
    public class GroupInfo
    {
        public string Name { get; set; }
        public string SecurityId { get; set; }
    }
}
