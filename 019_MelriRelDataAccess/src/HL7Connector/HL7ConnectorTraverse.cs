// A message laid over a connection's segment layout (groups, repeating segments), and the connection data one import reads.
using System;
using System.Collections.Generic;
using System.Linq;
using HL7Lib;
using HL7Lib.Base;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.DataAccess.HL7
{
    public partial class MessageTraverse
    {
        /// <summary>
        /// Sentinel root with no definition and no segment. Its children are the top-level layout
        /// nodes, and it ends the upward walks of GetRepeatedSegments and GetEntityHostedGroup.
        /// </summary>
        private readonly SegmentNode _root = new SegmentNode(null, null, null);

        /// <summary>
        /// With no layout the root stays empty, so every lookup falls back to the whole message.
        /// </summary>
        public MessageTraverse(HL7Message message)
            : this(message, (IDataContextWrapper)null, null)
        {
        }

        // Message segments are matched in order to the top-level definitions; a segment no definition names is passed over.
        public MessageTraverse(HL7Message message, IDataContextWrapper dc, IList<HL7ConnectionSegment> connectionSegments)
        {
            Message = message;
            // Any missing input leaves the root empty. Message is still set so those fallbacks
            // work.
            if (message == null || connectionSegments == null || connectionSegments.Count == 0)
                return;

            // Only codes of plain segment definitions count, since group codes never appear as
            // message segments; case is ignored.
            var known = new HashSet<string>(connectionSegments.Where(x => x.SegmentType_X == HL7SegmentType.Segment).Select(x => x.Code), StringComparer.OrdinalIgnoreCase);
            // Segments the layout does not know are removed up front, so they cannot stall the
            // cursor.
            var segments = message.Segments.Where(x => known.Contains(x.Name)).ToList();
            // One cursor over the filtered segments, passed by ref so every recursion level
            // advances the same position.
            int cursor = 0;
            Fill(_root, Children(connectionSegments, null), connectionSegments, segments, ref cursor);
        }

        public IList<SegmentNode> RealChildSegments => _root.RealChildSegments;

        // The segments named segmentName nearest to the segment: in its own group, else in the groups around it, else in the message.
        public IList<Segment> GetRepeatedSegments(Segment segment, string segmentName)
        {
            // The segment is located by reference. A null segment, or one not in the tree, skips
            // straight to the message-wide search.
            var node = segment == null ? null : Find(_root, segment);
            // The walk starts at the node's own group and climbs up to and including the root. At
            // each level it looks only at that level's direct children.
            for (var group = node?.Parent; group != null; group = group.Parent)
            {
                // EmptySegment placeholders are excluded, so a segment absent from the message is
                // never returned.
                var found = group.RealChildSegments.Where(x => !x.IsSegmentGroup && !(x.Segment is EmptySegment) && Is(x.Segment?.Name, segmentName)).Select(x => x.Segment).ToList();
                if (found.Count > 0)
                    return found;
            }
            // Example: for an OBX in the second ORDER asking for OBR, only that occurrence's OBR
            // is returned, not the first order's.
            return Message?.GetSegments(segmentName) ?? new List<Segment>();
        }

        // xpath names the groups down to the segment, joined by '$', e.g. "ORDER$OBX".
        public IList<Segment> GetRepeatedSegments(string xpath, string segmentName)
        {
            // Empty parts vanish, so "ORDER$$OBX" reads as "ORDER$OBX".
            var names = (xpath ?? string.Empty).Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            // A single name (no group), or a traverse without a layout, searches the whole
            // message.
            if (_root.RealChildSegments.Count == 0 || names.Length < 2)
                return Message?.GetSegments(segmentName) ?? new List<Segment>();

            IList<SegmentNode> level = new List<SegmentNode> { _root };
            // The last name is the segment itself. Each group name narrows the level to matching
            // group occurrences among the previous level's children, so an unmatched group name
            // gives an empty result rather than a fallback.
            foreach (var groupName in names.Take(names.Length - 1))
                level = level.SelectMany(x => x.RealChildSegments).Where(x => x.IsSegmentGroup && Is(x.ConnectionSegment.Code, groupName)).ToList();

            // Segments are gathered from every occurrence: "ORDER$OBX" on the Fill example gives
            // the three OBX of both orders.
            return level.SelectMany(x => x.RealChildSegments)
                .Where(x => !x.IsSegmentGroup && !(x.Segment is EmptySegment) && Is(x.Segment?.Name, segmentName))
                .Select(x => x.Segment).ToList();
        }

        /// <summary>
        /// Trimmed and case-insensitive; two nulls count as equal.
        /// </summary>
        private static bool Is(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        private static IList<HL7ConnectionSegment> Children(IList<HL7ConnectionSegment> all, HL7ConnectionSegment parent)
        {
            // At the top level both parent links must be empty. Below that, a child matches its
            // parent by object reference or, once the parent is saved (ID not 0), by
            // ParentSegmentID. Siblings come in SortOrder.
            return all.Where(x => parent == null
                    ? x.ParentSegment == null && x.ParentSegmentID == null
                    : x.ParentSegment == parent || (parent.ID != 0 && x.ParentSegmentID == parent.ID))
                .OrderBy(x => x.SortOrder).ToList();
        }

        private static string FirstCode(HL7ConnectionSegment definition, IList<HL7ConnectionSegment> all)
        {
            if (definition.SegmentType_X == HL7SegmentType.Segment)
                return definition.Code;
            // A group's first code comes from its first child, descending through nested groups.
            // An empty group gives null, which no segment name matches.
            var first = Children(all, definition).FirstOrDefault();
            return first == null ? null : FirstCode(first, all);
        }

        /// <summary>
        /// Example: layout MSH, PID, then repeating group ORDER (OBR, repeating OBX), with message
        /// MSH PID OBR OBX OBX OBR OBX. Root gets MSH, PID, ORDER(OBR, OBX, OBX), ORDER(OBR, OBX);
        /// the second ORDER starts because the segment at the cursor is OBR.
        /// </summary>
        private static void Fill(SegmentNode parent, IList<HL7ConnectionSegment> definitions, IList<HL7ConnectionSegment> all, IList<Segment> segments, ref int cursor)
        {
            foreach (var definition in definitions)
            {
                if (definition.SegmentType_X == HL7SegmentType.SegmentGroup)
                {
                    // The first code decides whether the next message segment starts another
                    // occurrence of this group.
                    var first = FirstCode(definition, all);
                    int repeats = 0;
                    // Because of the do-while, every group gets at least one occurrence, even when
                    // none of its segments is in the message. Its children are then EmptySegment
                    // placeholders.
                    do
                    {
                        var group = new SegmentNode(parent, definition, null);
                        parent.RealChildSegments.Add(group);
                        Fill(group, Children(all, definition), all, segments, ref cursor);
                        repeats++;
                    } while (definition.IsRepeating && cursor < segments.Count && Is(segments[cursor].Name, first));
                    continue;
                }

                bool matched = false;
                // Consecutive segments with the definition's code are consumed; a non-repeating
                // definition takes at most one.
                while (cursor < segments.Count && Is(segments[cursor].Name, definition.Code))
                {
                    parent.RealChildSegments.Add(new SegmentNode(parent, definition, segments[cursor++]));
                    matched = true;
                    if (!definition.IsRepeating)
                        break;
                }
                // An absent segment still gets a node holding an EmptySegment of its code, so
                // every definition keeps its place. The cursor does not move, so a segment out of
                // layout order can only be taken by a later definition.
                if (!matched)
                    parent.RealChildSegments.Add(new SegmentNode(parent, definition, new EmptySegment(definition.Code)));
            }
        }

        /// <summary>
        /// Depth-first search by reference. Each EmptySegment is a separate instance, so a
        /// placeholder is found only by passing that exact instance.
        /// </summary>
        private static SegmentNode Find(SegmentNode node, Segment segment)
        {
            foreach (var child in node.RealChildSegments)
            {
                if (ReferenceEquals(child.Segment, segment))
                    return child;
                var found = Find(child, segment);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    // One place of the layout filled from the message: a segment (possibly empty) or one occurrence of a group.
    public class SegmentNode
    {
        public SegmentNode(SegmentNode parent, HL7ConnectionSegment connectionSegment, Segment segment)
        {
            Parent = parent;
            ConnectionSegment = connectionSegment;
            Segment = segment;
        }

        public SegmentNode Parent { get; }
        public HL7ConnectionSegment ConnectionSegment { get; }
        public Segment Segment { get; }
        /// <summary>
        /// False for the root, which has no definition.
        /// </summary>
        public bool IsSegmentGroup => ConnectionSegment?.SegmentType_X == HL7SegmentType.SegmentGroup;
        public IList<SegmentNode> RealChildSegments { get; } = new List<SegmentNode>();
        public IList<IEntity> Entities { get; } = new List<IEntity>();
        public bool MappingsExpressionExecuted { get; set; }

        public void AddEntity(IEntity entity)
        {
            Entities.Add(entity);
        }

        /// <summary>
        /// Entities of the direct children only. DescendantEntities adds every lower level; neither
        /// includes this node's own entities.
        /// </summary>
        public IList<IEntity> ChildEntities => RealChildSegments.SelectMany(x => x.Entities).ToList();

        public IList<IEntity> DescendantEntities => RealChildSegments.SelectMany(x => x.Entities.Concat(x.DescendantEntities)).ToList();

        // The group whose members share one entity: the nearest enclosing group, or the whole message.
        public SegmentNode GetEntityHostedGroup(IList<HL7ConnectionSegment> connectionSegments)
        {
            // The climb starts at the parent, or at the node itself when it is the root. It stops
            // at the root, at a node without a definition, or at the first group whose definition
            // is in connectionSegments; with a null list the parent is returned.
            var group = Parent ?? this;
            while (group.Parent != null && group.ConnectionSegment != null && connectionSegments != null && !connectionSegments.Contains(group.ConnectionSegment))
                group = group.Parent;
            return group;
        }
    }

    // The segment layout and sequence mappings of one connection, read once per import.
    public class HL7ConnectionCache
    {
        private HL7ConnectionCache(IList<HL7ConnectionSegment> segments)
        {
            HL7ConnectionSegments = segments;
            // The mappings of all segments in one list, ordered by their own SortOrder across
            // segments.
            SequenceMappings = segments.SelectMany(x => x.SequenceMappings).OrderBy(x => x.SortOrder).ToList();
        }

        public static HL7ConnectionCache Create(IDataContextWrapper dc, int connectionID, bool isTextLab)
        {
            // The IsTextImageLab flag splits one connection into two layouts, and isTextLab picks
            // which one is read.
            return new HL7ConnectionCache(dc.GetEntities<HL7ConnectionSegment>()
                .Where(x => x.ConnectionID == connectionID && x.IsTextImageLab == isTextLab)
                .OrderBy(x => x.SortOrder).ToList());
        }

        public IList<HL7ConnectionSegment> HL7ConnectionSegments { get; }

        public IReadOnlyList<HL7SegmentSequenceMapping> SequenceMappings { get; }

        public IList<HL7SegmentSequenceMapping> GetMappings(int segmentID)
        {
            // The global SortOrder is kept, and each call builds a new list.
            return SequenceMappings.Where(x => x.SegmentID == segmentID).ToList();
        }

        public HL7SequenceMappingWrap CreateHL7SegmentSequenceMapping(HL7SegmentSequenceMapping mapping)
        {
            // The wrap keeps only cross references that have no sequence mapping or belong to this
            // one. A null mapping fails here.
            return HL7SequenceMappingWrap.Create(mapping, mapping.CrossReferences.ToList());
        }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // The entities exported together in one message, loaded from a GroupEntityIDCollection.
    public class GroupEntityCollection<T> : List<T>
    {
        public GroupEntityCollection(Guid groupID)
        {
            GroupID = groupID;
        }

        public Guid GroupID { get; }

        // The IDs of the loaded entities, under the same group ID.
        public GroupEntityIDCollection GetEntityIDCollection()
        {
            // Only items that are IIDEntity give an ID, and the result reuses this collection's
            // group ID.
            return new GroupEntityIDCollection(GroupID, this.OfType<WinApp.Objects.IIDEntity>().Select(x => x.ID));
        }
    }

    public static class GroupEntityCollectionExtensions
    {
        // IDs whose entity no longer loads are left out.
        public static GroupEntityCollection<T> GetGroupEntityCollection<T>(this GroupEntityIDCollection ids, IDataContextWrapper dc, Func<IDataContextWrapper, int, T> getSingle) where T : class
        {
            var collection = new GroupEntityCollection<T>(ids.GroupID);
            // getSingle runs once per ID, in ID order. Null results are dropped, so the collection
            // can be shorter than the ID list.
            collection.AddRange(ids.Select(id => getSingle(dc, id)).Where(x => x != null));
            return collection;
        }
    }
}
