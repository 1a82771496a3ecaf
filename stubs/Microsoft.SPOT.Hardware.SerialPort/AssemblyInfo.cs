// Stand-in for Microsoft.SPOT.Hardware.SerialPort.dll (.NET Micro Framework): referenced by the
// CJ/T188 wizard's driver compile line only; no member of it is called.
[assembly: System.Reflection.AssemblyTitle("Microsoft.SPOT.Hardware.SerialPort")]
