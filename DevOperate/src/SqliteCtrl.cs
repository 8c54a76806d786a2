namespace AppHelper
{
    /// <summary>
    /// The AEC data store (CSysMess.SQLiteDB); nothing reads one yet.
    /// </summary>
    public class SqliteCtrl
    {
    }
}
