/*
 * Supplies synchronous and asynchronous SQLite connections from the platform.
 */
using SQLite;

namespace SyriLio.Services
{
    public interface IDatabaseAccess
    {
        SQLiteConnection GetConnection();
        SQLiteAsyncConnection GetAsyncConnection();
    }
}
