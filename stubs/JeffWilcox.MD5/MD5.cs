// Stand-in for JeffWilcox.Utilities.Silverlight.MD5: the lower-case hex MD5 of the UTF-8 text,
// computed by .NET's own MD5.
using System.Text;

namespace JeffWilcox.Utilities.Silverlight
{
    public static class MD5
    {
        public static string GetMd5String(string source)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var builder = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(source)))
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
