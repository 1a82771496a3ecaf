/*
 * Four static helpers each take a DateTime and return an int.
 */
using System;

namespace JaldeDor
{
    public class Utilitys
    {
        /// <summary>
        /// Each helper here returns 0 for any input, and dt is never read.
        /// </summary>
        public static int TotalMilliseconds(DateTime dt)
        {
            return 0;
        }

        public static int TotalSeconds(DateTime dt)
        {
            return 0;
        }

        public static int TotalMinutes(DateTime dt)
        {
            return 0;
        }

        public static int TotalHours(DateTime dt)
        {
            return 0;
        }
    }
}
