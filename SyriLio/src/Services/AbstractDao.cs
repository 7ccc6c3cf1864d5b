/*
 * Base for data access classes: each instance gets its own async SQLite connection from the
 * platform's IDatabaseAccess service and carries a lock object.
 */
using System.Linq.Expressions;
using SQLite;
using Xamarin.Forms;

namespace SyriLio.Services
{
    public class AbstractDao
    {
        public SQLiteAsyncConnection databaseConnectionAsync;
        public object locker = new object();

        public AbstractDao()
        {
            databaseConnectionAsync = DependencyService.Get<IDatabaseAccess>().GetAsyncConnection();
        }
    }
}
