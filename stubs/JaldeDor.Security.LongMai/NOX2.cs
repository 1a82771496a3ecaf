// Stand-in for the LongMai NOX2 USB dongle wrapper (JaldeDor.Security.LongMai.NOX2) that the
// manager's start (CYDEVO_AppDomain.Main) and its tmrNox2 timer check. No dongle is ever present:
// every call reports "not found", and no key data exists to read or write.
using System;

namespace JaldeDor.Security.LongMai
{
    public class NOX2
    {
        /// <summary>Error code of the last call: no dongle attached.</summary>
        public const int NOX_ERR_NOT_FOUND = 2;
        int appId;
        string password;
        int lastError;

        public NOX2(int appId, string password)
        {
            this.appId = appId;
            this.password = password;
        }

        /// <summary>Finds a dongle of this application; 0 means found. None is ever found.</summary>
        public static int NoxFind(uint appId)
        {
            return NOX_ERR_NOT_FOUND;
        }

        public int Open()
        {
            lastError = NoxFind((uint)appId);
            return lastError;
        }

        public byte[] Read(int storage)
        {
            lastError = NOX_ERR_NOT_FOUND;
            return null;
        }

        public int Write(int storage, byte[] data)
        {
            lastError = NOX_ERR_NOT_FOUND;
            return lastError;
        }

        public int GetLastError()
        {
            return lastError;
        }

        public void Close()
        {
        }
    }
}
