/*
 * Exposes the application settings and one shared SQLite connection opened from the configured
 * database path.
 */
using System;
using System.Data.SQLite;
using TalviNor.Properties;

namespace TalviNor
{
    static class Global
    {
        public static Settings Settings
        {
            get { return Settings.Default; }
        }

        static SQLiteConnection _connection;
        internal static SQLiteConnection Connection
        {
            get
            {
                // The connection is created again when it was never made, is closed, or is broken.
                // An empty path throws before any connection is tried.
                if (_connection == null || _connection.State == System.Data.ConnectionState.Closed ||
                    _connection.State == System.Data.ConnectionState.Broken)
                {
                    if (Settings.DataBasePath.Length == 0)
                    {
                        throw new Exception("No database found !");
                    }

                    _connection = new SQLiteConnection("Data Source=" + Settings.DataBasePath);
                    _connection.Open();
                }
                return _connection;
            }
        }
    }

}
