namespace AppHelper
{
    /// <summary>
    /// The database control (CSysMess.DB); nothing reads one yet. DevHelper reads the device
    /// tables from Devices.xml.
    /// </summary>
    public class DbOleCtrl
    {
    }
}
