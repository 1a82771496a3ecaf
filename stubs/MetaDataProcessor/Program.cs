// Stand-in for MetaDataProcessor.exe of the .NET Micro Framework SDK, as the manager and RenraVik
// call it: "-parse X.dll -endian le|be -minimize -compile out.pe". It writes a plain .pe: the
// marker "MSSpot1\0", the assembly length (UInt32, in the asked byte order) and the assembly
// bytes, padded to 4 bytes. It prints nothing on success; the callers take any output as an error.
using System;
using System.IO;
using System.Reflection;
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        string parse = null, compile = null;
        bool big = false;
        for (int i = 0; i < args.Length; i++)
        {
            string next = i + 1 < args.Length ? args[i + 1] : null;
            switch (args[i].ToLowerInvariant())
            {
                case "-parse": parse = next; i++; break;
                case "-compile": compile = next; i++; break;
                case "-endian": big = next == "be"; i++; break;
            }
        }
        try
        {
            if (parse == null || compile == null)
                throw new ArgumentException("usage: -parse <assembly> [-endian le|be] [-minimize] -compile <file.pe>");
            byte[] asm = File.ReadAllBytes(parse);
            AssemblyName.GetAssemblyName(Path.GetFullPath(parse));  // refuses a file that is no assembly
            byte[] len = BitConverter.GetBytes((uint)asm.Length);
            if (big) Array.Reverse(len);
            using (FileStream fs = new FileStream(compile, FileMode.Create))
            {
                fs.Write(Encoding.ASCII.GetBytes("MSSpot1\0"), 0, 8);
                fs.Write(len, 0, 4);
                fs.Write(asm, 0, asm.Length);
                fs.Write(new byte[3], 0, (4 - asm.Length % 4) % 4);
            }
            return 0;
        }
        catch (Exception ex)
        {
            Console.WriteLine("error MMP0000: " + ex.Message);
            return 1;
        }
    }
}
