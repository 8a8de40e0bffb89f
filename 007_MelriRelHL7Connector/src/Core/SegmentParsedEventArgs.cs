/*
 * Event data pairing one parsed entity with its segment node, both fixed at construction by
 * private setters.
 */
using System;
using MelriRel.DataAccess.HL7;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
  public class SegmentParsedEventArgs: EventArgs
  {
    public IEntity Entity { get; private set; }

    public SegmentNode SegmentNode { get; private set; }

    public SegmentParsedEventArgs(IEntity entity, SegmentNode segmentNode)
    {
      Entity = entity;
      SegmentNode = segmentNode;
    }
  }
}
