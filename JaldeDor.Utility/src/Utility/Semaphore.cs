/*
 * Declares a WaitHandle-derived semaphore whose constructor stores neither count and whose two
 * Release overloads always return 0.
 */
using Microsoft.SPOT;

namespace JaldeDor.Utility
{
    public sealed class Semaphore : System.Threading.WaitHandle
    {
        public Semaphore(int initialCount, int maximumCount) { }
        public int Release() { return 0; }
        public int Release(int releaseCount) { return 0; }
    }
}
