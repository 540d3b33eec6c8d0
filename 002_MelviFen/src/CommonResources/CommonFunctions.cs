namespace CommonResources
{
    /// <summary>
    /// Helpers shared by the screens and the device protocol.
    /// </summary>
    public class CommonFunctions
    {
    }
}
