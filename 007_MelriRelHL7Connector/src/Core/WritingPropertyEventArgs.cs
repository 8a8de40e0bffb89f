using HL7Lib.Base;
using System;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.HL7;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Represents the event args responding with WritingProperty.
    /// </summary>
    public class WritingPropertyEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the command that is being executed.
        /// </summary>
        public FixedFieldCommandBase Command { get; private set; }

        /// <summary>
        /// Gets the HL7Value executed by the current command.
        /// </summary>
        public HL7Value HL7Value { get; private set; }
         
        /// <summary>
        /// Gets the current sequence mapping in db.
        /// </summary>
        public HL7SegmentSequenceMapping SequenceMapping { get; private set; }
        
        /// <summary>
        /// Gets the current segment in hl7 message.
        /// </summary>
        public Segment Segment { get; private set; }

        /// <summary>
        /// Gets the entity corresponding with current segment.
        /// </summary>
        public IEntity Entity { get; private set; }

        /// <summary>
        /// Only stores the values given, so any of them may be null.
        /// </summary>
        public WritingPropertyEventArgs(FixedFieldCommandBase command,
            HL7SegmentSequenceMapping sequenceMapping, HL7Value hl7Value, Segment segment, IEntity entity)
        {
            this.Command = command;
            this.HL7Value = hl7Value;
            this.SequenceMapping = sequenceMapping;
            this.Segment = segment;
            this.Entity = entity;
        }
    }
}
