/*
 * Exception that tags a message with a severity (error, warning or info) and a reason, and can
 * carry extra parameters. Both constructors build the base message from the kind and the reason.
 * Custom serialization writes Kind and Reason under named keys and reads them back by the same
 * names.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.PlusOptimizer
{
  [Serializable]
  public class ExpectedErrorException : MC7plusException
  {
    public enum Kind
    {
      ERROR = 0, WARNING = 1, INFO = 2
    }
    private readonly Kind m_Kind;
    private readonly string m_Reason;

    public Kind kind { get { return m_Kind; } }
    public string reason { get { return m_Reason; } }
    public IEnumerable<object> Parameters { get; private set; }

    /// <summary>
    /// The message is "{kind}:{reason}", so Kind.WARNING with reason "overflow" gives
    /// "WARNING:overflow". Parameters stays null.
    /// </summary>
    public ExpectedErrorException(Kind kind, string reason) : base(String.Format("{0}:{1}", kind, reason))
    {
      m_Kind = kind;
      m_Reason = reason;
    }
    /// <summary>
    /// A call with only a kind and a reason binds to the two-argument constructor, not this one
    /// with an empty array.
    /// </summary>
    public ExpectedErrorException(Kind kind, string reason, params object[] parameters) : base(String.Format("{0}:{1}", kind, reason))
    {
      m_Kind = kind;
      m_Reason = reason;
      Parameters = parameters;
    }
    /// <summary>
    /// The keys "Kind" and "Reason" must match the ones written in GetObjectData.
    /// </summary>
    protected ExpectedErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      m_Kind = (Kind)info.GetValue("Kind", typeof(Kind));
      m_Reason = info.GetString("Reason");
    }
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // A null info throws before any value is written.
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      info.AddValue("Kind", this.m_Kind, typeof(ExpectedErrorException.Kind));
      info.AddValue("Reason", this.m_Reason);

      base.GetObjectData(info, context);
    }
  }
}
