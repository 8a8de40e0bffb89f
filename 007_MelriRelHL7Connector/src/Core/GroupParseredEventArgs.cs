/*
 * Event data carrying a parsed group's segment node and the entities produced from it, both
 * settable after construction.
 */
using System;
using System.Collections.Generic;
using MelriRel.DataAccess.HL7;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
  public class GroupParseredEventArgs : EventArgs
  {
    public SegmentNode GroupNode { get; set; }

    public IList<IEntity> Entities { get; set; }

    public GroupParseredEventArgs(SegmentNode groupNode, IList<IEntity> entities) {
      GroupNode = groupNode;
      Entities = entities;
    }
  }
}
