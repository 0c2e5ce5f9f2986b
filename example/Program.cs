/*
 * Prints each command-line word and its two checksums over its UTF-8 bytes through console
 * handlers registered with WitDebug, then clears them so the final message prints nothing.
 */
using System;
using System.Text;
using Wit;

if (args.Length == 0) {
    Console.Error.WriteLine("usage: dotnet run --project example -- WORD [WORD ...]");
    return 1;
}
WitDebug.Add(sMsg => Console.WriteLine(sMsg));
WitDebug.AddFmt((sFmt, sMsg) => Console.WriteLine(sFmt, sMsg));
foreach (string sArg in args) {
    byte[] pData = Encoding.UTF8.GetBytes(sArg);
    WitDebug.Log(sArg);
    WitDebug.Log("  CalcCrc     {0:X8}", WitOSOperator.CalcCrc(pData));
    WitDebug.Log("  HawkCalcCrc {0:X8}", WitOSOperator.HawkCalcCrc(pData));
}
WitDebug.Clear();
WitDebug.Log("after Clear: this line must not appear");
return 0;
