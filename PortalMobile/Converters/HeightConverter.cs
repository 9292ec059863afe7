namespace PortalMobile.Converters
{
    /// <summary>
    /// Declared in MainPage's resources; no binding there uses it.
    /// </summary>
    public class HeightConverter
    {
    }
}
