// Stand-in for the SQLite.Net-PCL binding (SQLite.Net, SQLite.Net.Platform.XamarinAndroid): the code only names these types.
namespace SQLite.Net
{
    /// <summary>Only its assembly's version is read (UIConstant); no database is opened through it.</summary>
    public class SQLiteConnection
    {
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    /// <summary>The platform object MyAndroidApp hands to the vendor framework.</summary>
    public class SQLitePlatformAndroid
    {
        public SQLitePlatformAndroid() { }
    }
}
