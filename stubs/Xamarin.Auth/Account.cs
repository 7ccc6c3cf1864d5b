// Stand-in for Xamarin.Auth's Account, AccountStore, AccountStoreException and AuthException.
// The store keeps the accounts of each service id in one JSON file in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    /// <summary>
    /// Xamarin.Auth's AccountStore.Create gives the platform's secure store (Keychain or KeyStore);
    /// every store Create gives here works on one plain JSON file behind one static lock, so a save
    /// through one instance is seen by the next read through any other.
    /// </summary>
    public class Account
    {
        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; }
    }

    public class AccountStoreException : Exception
    {
        public AccountStoreException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class AuthException : Exception
    {
        public AuthException(string message) : base(message) { }
    }

    public abstract class AccountStore
    {
        public static AccountStore Create()
        {
            return new FileAccountStore();
        }

        public abstract Task<List<Account>> FindAccountsForServiceAsync(string serviceId);

        public abstract Task SaveAsync(Account account, string serviceId);

        public abstract Task DeleteAsync(Account account, string serviceId);
    }

    internal sealed class FileAccountStore : AccountStore
    {
        private static readonly object FileLock = new object();

        // In the app's data folder, found on each call (the folder moves with HOME). On .NET 8+ for Linux,
        // Personal is $HOME/Documents and reads as "" until it exists, hence Create.
        private static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "Xamarin.Auth.accounts.json");

        public override Task<List<Account>> FindAccountsForServiceAsync(string serviceId)
        {
            lock (FileLock)
            {
                return Task.FromResult(Read().TryGetValue(serviceId, out var accounts) ? accounts : new List<Account>());
            }
        }

        /// <summary>Replaces a stored account of the same username, else adds it.</summary>
        public override Task SaveAsync(Account account, string serviceId)
        {
            return Change(serviceId, accounts =>
            {
                accounts.RemoveAll(a => a.Username == account.Username);
                accounts.Add(account);
            });
        }

        public override Task DeleteAsync(Account account, string serviceId)
        {
            return Change(serviceId, accounts => accounts.RemoveAll(a => a.Username == account.Username));
        }

        private Task Change(string serviceId, Action<List<Account>> change)
        {
            lock (FileLock)
            {
                var all = Read();
                if (!all.TryGetValue(serviceId, out var accounts))
                {
                    all[serviceId] = accounts = new List<Account>();
                }
                change(accounts);
                try
                {
                    File.WriteAllText(FilePath, JsonConvert.SerializeObject(all));
                }
                catch (IOException e)
                {
                    throw new AccountStoreException("Could not save the accounts.", e);
                }
            }
            return Task.CompletedTask;
        }

        private Dictionary<string, List<Account>> Read()
        {
            try
            {
                return File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, List<Account>>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, List<Account>>();
            }
            catch (Exception e) when (e is IOException || e is JsonException)
            {
                throw new AccountStoreException("Could not read the accounts.", e);
            }
        }
    }
}
