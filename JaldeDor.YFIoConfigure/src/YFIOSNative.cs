/*
 * Declares the managed entry points of a native layer. Every member is a static extern marked
 * InternalCall, so the runtime host supplies the bodies and none of them run managed code here.
 * The calls cover reads and writes of named I/O items, reads of configuration records at an
 * address, flash block access, and queries for device and system information.
 */
using System;
using System.Runtime.CompilerServices;

namespace JaldeDor
{
    public class YFIOSNative
    {
        /// <summary>
        /// These four reads all look an item up by a name string. They differ only in what comes
        /// back: text, an int, a float or a mode string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string IORead(string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int IOReadInt(string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern float IOReadFloat(string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string IOReadMode(string name);

        /// <summary>
        /// IOWrite and Extern_IOWrite have the same signature, a name plus string data, and both
        /// return an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int IOWrite(string name, String data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int Extern_IOWrite(string name, String data);


        /// <summary>
        /// Each record reader takes an address and an object of the record's class that the caller
        /// has already created. Since only an int is returned, the record contents can reach the
        /// caller only through that object's fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetApplicationHead(uint addr, ApplicationHead head);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetChannelHead(uint addr, ChannelHead head);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetDeviceHead(uint addr, DeviceHead head);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetIOItem(uint addr, IOItem item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetStrategyHead(uint addr, StrategyHead head);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetStrategyMode(uint addr, StrategyMode item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int IOAdd(uint addr, uint length, uint count);


        //Block 块操作
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetBlockAddr(BLOCKTYPE BlockType); //得到块的地址
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int GetBlockSize(BLOCKTYPE BlockType); //得到块的长度
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int EraseFlash(uint address, uint count);
        /// <summary>
        /// The caller allocates the buffer and passes count separately. The signature does not tie
        /// count to buffer.Length, so the caller must keep the two consistent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int ReadFlash(uint address, uint count, byte[] buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int WriteFlash(uint address, uint count, byte[] buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void Print(String info); //打印日志
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string GetOSInfo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern String GetNetMFVer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string GetDeviceName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string GetDeviceVer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string GetDeviceID();
        /// <summary>
        /// Both arrays come from the caller, so outData must already be allocated before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern int DataProcessing(int flag, byte[] inData, byte[] outData);
    }
}
