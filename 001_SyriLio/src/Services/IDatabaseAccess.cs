using SQLite;
using SQLiteNetExtensionsAsync.Extensions;

namespace SyriLio.Services
{
    public interface IDatabaseAccess
    {
        SQLiteConnection GetConnection();
        SQLiteAsyncConnection GetAsyncConnection();
    }
}
