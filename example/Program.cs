/*
 * Feeds a Move, a Mod and a Call to the optimizer's input exchanger and lets Optimize replay them
 * into a binary writer backed by a memory stream and an immediate-long table. It then prints the
 * code size, the statement count and the highest language level, copies the code into a CSI
 * stream, prints its MAC and checks the finished file.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.PlusOptimizer;
using System;
using System.IO;

var factory = new Factory();
using var optimizer = new StandInOptimizerFactory().CreateMC7PlusOptimizer();
var input = optimizer.GetInputExchanger();
input.BeginInstruction(1, PlusOperator.Move, PlusCondition.Always, false, false, false, true, false, false);
input.AddType(PlusType.Int);
input.AddDirectArea(2, Area.Memory, 16);
input.AddImmediate(3, PlusType.Int, 42);
input.BeginInstruction(4, PlusOperator.Mod, PlusCondition.Always, false, false, false, true, false, false);
input.AddType(PlusType.LInt);
input.AddDirectDB(5, Area.DataBlock, 1, 0);
input.AddImmediateLong(6, PlusType.LInt, BitConverter.GetBytes(7L));
input.BeginInstruction(7, PlusOperator.Call, PlusCondition.Always, false, true, false, false, false, false);
input.AddDirectNative(8, Scope.Global, Location.Pointer, 3);

var code = new MemoryStream();
var table = factory.CreateImmediateLongTable();
using var writer = factory.CreateMC7plusBinaryWriter(code, table);
optimizer.Optimize(writer, new[] { MC7PlusOptimization.MODIVSplitting });
// The writer keeps its records until Flush, so code.Length would be 0 without this call.
writer.Flush();
// SAC counts the BeginInstruction calls the writer received, so 3 here.
Console.WriteLine($"code size: {code.Length} bytes, SAC: {writer.GetCurrentSAC()}");
Console.WriteLine($"language level: {new Disassembler().GetHighestLanguageLevel(code.ToArray())}");

var file = new MemoryStream();
byte[] mac;
using (var csi = factory.CreateCsiStream(file, "public-id", "target-id", 1, new byte[0]))
{
  code.WriteTo(csi);
  mac = csi.GetMac();
}
Console.WriteLine($"MAC ({mac.Length} bytes): {BitConverter.ToString(mac)}");
// This check runs after the using block, because Dispose is what writes the length and CRC
// trailer.
Console.WriteLine(factory.CreateCsiVerifier().IsValid(file.ToArray()) ? "CSI file: valid" : "CSI file: invalid");
