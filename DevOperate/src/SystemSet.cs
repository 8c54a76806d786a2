namespace AppHelper
{
    /// <summary>
    /// The application settings (CSysMess.SystemSet); nothing reads one yet.
    /// </summary>
    public class SystemSet
    {
    }
}
