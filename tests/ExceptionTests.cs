using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.PlusOptimizer;
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Tests
{
  public class ExceptionTests
  {
    [Fact]
    public void MessageJoinsKindAndReason()
    {
      Assert.Equal("WARNING:x", new ExpectedErrorException(ExpectedErrorException.Kind.WARNING, "x").Message);
    }

    [Fact]
    public void SerializationRoundTripKeepsKindReasonAndMessage()
    {
      var original = new ExpectedErrorException(ExpectedErrorException.Kind.INFO, "why");
      var info = new SerializationInfo(typeof(ExpectedErrorException), new FormatterConverter());
      var context = new StreamingContext(StreamingContextStates.All);
#pragma warning disable SYSLIB0051
      original.GetObjectData(info, context);
#pragma warning restore SYSLIB0051

      var copy = (ExpectedErrorException)Activator.CreateInstance(typeof(ExpectedErrorException),
        BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { info, context }, null);

      Assert.Equal(ExpectedErrorException.Kind.INFO, copy.kind);
      Assert.Equal("why", copy.reason);
      Assert.Equal("INFO:why", copy.Message);
    }
  }
}
