/*
 * Checks that ExpectedErrorException builds its Message as the kind name, a colon and the reason.
 * Also checks that GetObjectData together with the non-public serialization constructor gives back
 * the same kind, reason and message.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.PlusOptimizer;
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

#pragma warning disable SYSLIB0050, SYSLIB0051 // the [Serializable] contract is what is tested

namespace Tests
{
  public class ExceptionTests
  {
    [Fact]
    public void MessageJoinsKindAndReason()
    {
      // No space follows the colon.
      Assert.Equal("WARNING:x", new ExpectedErrorException(ExpectedErrorException.Kind.WARNING, "x").Message);
    }

    [Fact]
    public void SerializationRoundTripKeepsKindReasonAndMessage()
    {
      var original = new ExpectedErrorException(ExpectedErrorException.Kind.INFO, "why");
      var info = new SerializationInfo(typeof(ExpectedErrorException), new FormatterConverter());
      var context = default(StreamingContext);
      original.GetObjectData(info, context);

      // The serialization constructor is not public, so Activator is given NonPublic | Instance
      // instead of calling new.
      var copy = (ExpectedErrorException)Activator.CreateInstance(typeof(ExpectedErrorException),
        BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { info, context }, null);

      Assert.Equal(ExpectedErrorException.Kind.INFO, copy.kind);
      Assert.Equal("why", copy.reason);
      Assert.Equal("INFO:why", copy.Message);
    }
  }
}
