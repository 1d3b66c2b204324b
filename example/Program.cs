/*
 * Wraps a parsed int and float in VPInt and VPFloat under one key and a printing error handler,
 * then prints each through both properties. Finally it overwrites VPInt's private plain field by
 * reflection and reads it back through _PlainValue.
 */
using System;
using System.Globalization;
using System.Reflection;
using VPCryptDataType;

// All three arguments are needed; otherwise the program exits with code 1.
if (args.Length < 3)
{
	Console.WriteLine("usage: dotnet run --project example -- <int> <float> <key: decimal uint>");
	return 1;
}

var number = new VPInt(int.Parse(args[0], CultureInfo.InvariantCulture));
var real = new VPFloat(float.Parse(args[1], CultureInfo.InvariantCulture));
// InvariantCulture keeps parsing independent of the machine's locale.
uint key = uint.Parse(args[2], CultureInfo.InvariantCulture);
FNCryptError onCryptError = message => { Console.WriteLine(message); return true; };
number.SetCryptKey(key);
real.SetCryptKey(key);
number.SetCryptErrorHandler(onCryptError);
real.SetCryptErrorHandler(onCryptError);

Console.WriteLine($"VPInt   _Value: {number._Value}, _PlainValue: {number._PlainValue}");
Console.WriteLine($"VPFloat _Value: {real._Value.ToString(CultureInfo.InvariantCulture)}, _PlainValue: {real._PlainValue.ToString(CultureInfo.InvariantCulture)}");

// A memory editor would change the plain field in place; reflection stands in for it here.
typeof(VPInt).GetField("_plainValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(number, 999);
Console.WriteLine($"VPInt   _PlainValue after the edit: {number._PlainValue}");
return 0;
