using System;
using System.Text;

namespace Rallato.OBROTIX.Utility
{
    /// <summary>
    /// Random numbers given as digit strings, used for new keys and root UPC codes.
    /// </summary>
    public static class RandomHelper
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// A random number of three digits: with "00" after it, the five-digit item part of a
        /// root UPC code.
        /// </summary>
        public static string GetRandomInt()
        {
            return GetRandomInt(3);
        }

        /// <summary>A random number of the given count of digits, the first never 0.</summary>
        public static string GetRandomInt(int length)
        {
            StringBuilder sb = new StringBuilder(length);
            lock (random)
            {
                sb.Append(random.Next(1, 10));
                for (int i = 1; i < length; i++)
                {
                    sb.Append(random.Next(0, 10));
                }
            }
            return sb.ToString();
        }
    }
}
