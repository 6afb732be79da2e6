namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Marks a connector that has no configuration, so it neither loads nor saves one.
    /// </summary>
    public interface INonConfigurableConnector
    {
    }
}
