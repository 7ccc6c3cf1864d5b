using System;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace SyriLio.Core.Util
{
    public static class StringExtensions
    {
        private const string REGEX_NUMBERS = "^[0-9]*$";
        private const string REGEX_PHONE = "^[+0(][)0-9\\s]*$";
        private const string REGEX_NAME = @"^[^0-9°!""§$%&/()=?²³{\[\]}\\+*~#_;:><|@€]*$";
        private const string REGEX_EMAIL = @"^[a-zA-Z0-9!#$%&'*+\-/=?^_`{}|~.]+@[a-zA-Z0-9-.]+$";
        
        public static bool IbanChecksumCheck(this string iban)
        {
            if (iban.Length < 5)
            {
                return false;
            }

            var rearrangedIban = iban.ToUpper()
                .Replace(" ", "")
                .Replace("-", "");
            rearrangedIban = rearrangedIban.Substring(4) + rearrangedIban.Substring(0,4);
            var convertedIban = new StringBuilder();

            foreach (var c in rearrangedIban) {
                if (char.IsLetter(c)) {
                    // A = 10, B = 11, C = 12, ..., Z=35
                    convertedIban.Append((c - 55).ToString());
                }
                else {
                    convertedIban.Append(c);
                }
            }

            return BigInteger.TryParse(convertedIban.ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out var number) && number % 97 == 1;
        }

        public static bool IsNumeric(this string str)
        {
            return Regex.IsMatch(str, REGEX_NUMBERS);
        }

        public static bool IsPhoneNumber(this string str)
        {
            return Regex.IsMatch(str, REGEX_PHONE);
        }

        public static int CalcLocationFor(this string str, string substring)
        {
            return str.IndexOf(substring);
        }

        public static bool IsNullEmptyOrWhiteSpace(this string str)
        {
            return str == null || string.IsNullOrWhiteSpace(str);
        }

        public static char Last(this string str)
        {
            return str[str.Length - 1];
        }

        public static int LevenshteinDistance(this string s, string t)
        {
            if (s == t)
            {
                return 0;
            }

            if (string.IsNullOrEmpty(s))
            {
                return string.IsNullOrEmpty(t) ? 0 : t.Length;
            }

            if (string.IsNullOrEmpty(t))
            {
                return s.Length;
            }

            // create two work vectors of integer distances
            int[] v0 = new int[t.Length + 1];
            int[] v1 = new int[t.Length + 1];

            // initialize v0 (the previous row of distances)
            // this row is A[0][i]: edit distance for an empty s
            // the distance is just the number of characters to delete from t
            for (int i = 0; i < v0.Length; i++)
            {
                v0[i] = i;
            }

            for (int i = 0; i < s.Length; i++)
            {
                // calculate v1 (current row distances) from the previous row v0

                // first element of v1 is A[i+1][0]
                //   edit distance is delete (i+1) chars from s to match empty t
                v1[0] = i + 1;

                // use formula to fill in the rest of the row
                for (int j = 0; j < t.Length; j++)
                {
                    int cost = (s[i] == t[j]) ? 0 : 1;
                    v1[j + 1] = Math.Min(Math.Min(v1[j] + 1, v0[j + 1] + 1), v0[j] + cost);
                }

                // copy v1 (current row) to v0 (previous row) for next iteration
                for (int j = 0; j < v0.Length; j++)
                {
                    v0[j] = v1[j];
                }
            }

            return v1[t.Length];
        }

        public static int CharacterDifference(this string self, string to)
        {
            return self.LevenshteinDistance(to);
        }

        public static bool IsValidName(this string str)
        {
            return Regex.IsMatch(str, REGEX_NAME);
        }

        public static bool IsEmail(this string str)
        {
            return Regex.IsMatch(str, REGEX_EMAIL);
        }
    }
}
