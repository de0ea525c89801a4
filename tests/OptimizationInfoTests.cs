/*
 * Tests the OptimizationInfo that Factory builds from four header bytes. Each Get method returns
 * an exchanger whose calls are recorded. Write emits the header and then one tagged record per
 * call, in the order the calls were made.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.LifeTimes;
using System.IO;
using Xunit;

namespace Tests
{
  public class OptimizationInfoTests
  {
    private static byte[] Written(IOptimizationInfo info)
    {
      var output = new MemoryStream();
      info.Write(output);
      return output.ToArray();
    }

    [Fact]
    public void EachExchangerCallIsWrittenAsItsTaggedRecord()
    {
      using (var info = new Factory().CreateOptimizationInfo(1, 2, 3, 4))
      {
        info.GetLifeTimes().Slot(Kind.registered, Location.Slot16, 5);
        info.GetIndependentFragments().TISHint(6, true, false);
        info.GetSingleAttributes().AddByteArrayAttribute(7, new byte[] { 8, 9 });
        info.GetArrayLength().AddArrayElementCount(10, -1);

        // Integers are four-byte little-endian. After header 1,2,3,4 come: tag 1 with 2, 3 and 5;
        // tag 8 with 6, 1 and 0 for the two flags; tag 13 with 7, length 2 and bytes 8, 9; tag 14
        // with 10 and -1 as FF FF FF FF.
        Assert.Equal(new byte[] { 1, 2, 3, 4, 1, 2, 3, 5, 0, 0, 0, 8, 6, 0, 0, 0, 1, 0,
          13, 7, 0, 0, 0, 2, 0, 0, 0, 8, 9, 14, 10, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF }, Written(info));
      }
    }

    [Fact]
    public void WithoutCallsOnlyTheHeaderIsWritten()
    {
      using (var info = new Factory().CreateOptimizationInfo(4, 3, 2, 1))
      {
        Assert.Equal(new byte[] { 4, 3, 2, 1 }, Written(info));
      }
    }
  }
}
