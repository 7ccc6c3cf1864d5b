/*
 * Locates the app's SQLite database file through the platform path service and hands out sync and
 * async connections to it. Construction excludes the storage from backup and creates the tables
 * for the four map location types. It must therefore be built before any connection is used for
 * those tables.
 */
using SyriLio.Services.MapsService.Model;
using SQLite;
using Xamarin.Forms;

[assembly: Dependency(typeof(SyriLio.Services.DatabaseAccess))]
namespace SyriLio.Services
{
    public class DatabaseAccess : IDatabaseAccess
    {
        public static string db_name = "umsorger_appv2.db";

        public DatabaseAccess()
        {
            InitializeDatabase();
        }

        public SQLiteConnection GetConnection()
        {
            // Every call opens a new connection; both kinds store DateTime values as ticks, so
            // each reads the other's values the same way.
            return new SQLiteConnection(getDatabasePath(), storeDateTimeAsTicks: true);
        }

        public SQLiteAsyncConnection GetAsyncConnection()
        {
            return new SQLiteAsyncConnection(getDatabasePath(), storeDateTimeAsTicks: true);
        }

        private void InitializeDatabase()
        {
            // sqlite-net's CreateTable creates a missing table and adds new columns to an existing
            // one while keeping its rows, so this can run on every start.
            SQLiteConnection connection = GetConnection();
            DisableBackup();

            // Ensure all tables are available
            connection.CreateTable<Gasstation>();
            connection.CreateTable<ServicePoint>();
            connection.CreateTable<Hotspot>();
            connection.CreateTable<ChargePoint>();
            connection.Close();
        }

        private string getDatabasePath()
        {
            // The file is db_name, resolved inside the platform's document directory.
            return DependencyService.Get<IPathService>().DocumentDirectory(db_name);
        }

        private void DisableBackup()
        {
            DependencyService.Get<IPathService>().DisableBackup();
        }
    }
}
