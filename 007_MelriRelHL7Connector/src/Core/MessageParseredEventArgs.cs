/*
 * Event data wrapping a message's ParseCoreResult, which stays settable after construction.
 */
using System;

namespace MelriRel.HL7Connector.Core
{
  public class MessageParseredEventArgs : EventArgs
  {
    public ParseCoreResult Result { get; set; }

    public MessageParseredEventArgs(ParseCoreResult result)
    {
      Result = result;
    }
  }
}
