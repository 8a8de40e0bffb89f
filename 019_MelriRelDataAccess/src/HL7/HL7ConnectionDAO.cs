// Reads, saves, copies and deletes HL7 connections with their segments, mappings and cross-references.
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.UICommon;

namespace MelriRel.DataAccess.Accessor.HL7
{
    public static class HL7ConnectionDAO
    {
        public static HL7Connection GetSingle(IDataContextWrapper dc, int id)
        {
            // Returns null when no connection has that ID.
            return dc.HL7Connections.FirstOrDefault(x => x.ID == id);
        }

        // The context stays open so that callers can walk to the segments.
        public static IList<HL7Connection> GetList(string connectionString)
        {
            // Loads every connection, inactive ones included.
            return L.Get<IDataContextWrapperFactory>().Create(connectionString).HL7Connections.ToList();
        }

        // A copy is audited as a copy; the graph (segments, mappings, cross-references) is inserted with the connection.
        public static void Add(IDataContextWrapper dc, HL7Connection entity, bool isCopy)
        {
            // Children built by GetSingleForCopy reach this insert only through their Connection,
            // Segment and SequenceMapping references, not through separate InsertOnSubmit calls.
            dc.InsertOnSubmit(entity);
            // Assigned before SubmitChanges. isCopy only chooses between the Copy and Add audit
            // actions and changes nothing that is saved.
            dc.MainAuditedTable = new MainAuditedTable(typeof(HL7Connection), isCopy ? AuditAction.Copy : AuditAction.Add, entity);
            dc.SubmitChanges();
        }

        public static void Update(IDataContextWrapper dc, HL7Connection entity)
        {
            // The stamp is set before submitting so it is saved in the same call. CreatedDate and
            // CreatedBy stay as loaded.
            entity.ModifiedDate = System.DateTime.Now;
            entity.ModifiedBy = App.UserName;
            dc.MainAuditedTable = new MainAuditedTable(typeof(HL7Connection), AuditAction.Change, entity);
            dc.SubmitChanges();
        }

        // Deletes the connection and everything under it in one submit of its own context.
        public static void Delete(int id)
        {
            using (var dc = new DataContextWrapper(true))
            {
                HL7Connection entity = GetSingle(dc, id);
                if (entity == null)
                {
                    // An unknown ID returns quietly, with nothing deleted and nothing audited.
                    return;
                }
                // Deletes are queued from the leaves up: each cross-reference, then its mapping,
                // then the segment, and finally the connection. Each set is copied with ToList so
                // queuing a delete never runs while a set is being enumerated.
                foreach (HL7ConnectionSegment segment in entity.Segments.ToList())
                {
                    foreach (HL7SegmentSequenceMapping mapping in segment.SequenceMappings.ToList())
                    {
                        foreach (HL7SequenceMappingCrossReference reference in mapping.CrossReferences.ToList())
                        {
                            dc.DeleteOnSubmit(reference);
                        }
                        dc.DeleteOnSubmit(mapping);
                    }
                    dc.DeleteOnSubmit(segment);
                }
                dc.DeleteOnSubmit(entity);
                // The audit record refers to the entity just queued for deletion.
                dc.MainAuditedTable = new MainAuditedTable(typeof(HL7Connection), AuditAction.Delete, entity);
                dc.SubmitChanges();
            }
        }

        // A new, unsaved connection with the same values and a copy of every segment, mapping and cross-reference.
        public static HL7Connection GetSingleForCopy(int id)
        {
            // The context is disposed on return. The copy holds only new objects, but the source's
            // child sets must be walked here, while lazy loading still works.
            using (var dc = L.Get<IDataContextWrapperFactory>().Create())
            {
                HL7Connection source = GetSingle(dc, id);
                if (source == null)
                {
                    return null;
                }
                // Every column is copied except the key, including foreign keys and the audit
                // columns. Those columns are then overwritten below.
                var copy = CopyColumns(source, new HL7Connection());
                var segmentCopies = new Dictionary<int, HL7ConnectionSegment>();
                foreach (HL7ConnectionSegment segment in source.Segments)
                {
                    // The copied ConnectionID is replaced by the Connection setter on the next
                    // line with copy.ID, which is 0 until the copy is inserted.
                    var newSegment = CopyColumns(segment, new HL7ConnectionSegment());
                    newSegment.Connection = copy;
                    // Keyed by the source segment's ID so the second pass can map old parent IDs
                    // to the new segments.
                    segmentCopies[segment.ID] = newSegment;
                    foreach (HL7SegmentSequenceMapping mapping in segment.SequenceMappings)
                    {
                        var newMapping = CopyColumns(mapping, new HL7SegmentSequenceMapping());
                        newMapping.Segment = newSegment;
                        foreach (HL7SequenceMappingCrossReference reference in mapping.CrossReferences)
                        {
                            CopyColumns(reference, new HL7SequenceMappingCrossReference()).SequenceMapping = newMapping;
                        }
                    }
                }
                // A second pass is needed because a parent may come after its child in Segments,
                // so every copy must exist before parents are linked.
                foreach (HL7ConnectionSegment segment in source.Segments)
                {
                    HL7ConnectionSegment parent = null;
                    if (segment.ParentSegmentID.HasValue)
                    {
                        // A parent ID with no copy leaves parent null, and that copy becomes
                        // top-level. For example, source segment 12 with ParentSegmentID 10 gets
                        // the copy of segment 10 as its parent.
                        segmentCopies.TryGetValue(segment.ParentSegmentID.Value, out parent);
                    }
                    // The setter also rewrites ParentSegmentID: to null when there is no parent,
                    // or to 0 while the parent copy is unsaved. This clears the source's ID that
                    // CopyColumns copied.
                    segmentCopies[segment.ID].ParentSegment = parent;
                }
                // Replaces the source's audit values that CopyColumns copied, so the copy counts
                // as newly created by the current user.
                copy.CreatedDate = copy.ModifiedDate = System.DateTime.Now;
                copy.CreatedBy = copy.ModifiedBy = App.UserName;
                return copy;
            }
        }

        // Copies the mapped column values except the primary key.
        private static T CopyColumns<T>(T source, T target)
        {
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                var column = property.GetCustomAttribute<ColumnAttribute>();
                // Association properties such as Segments or Connection carry no ColumnAttribute,
                // so only scalar columns are copied. Relationships are rebuilt by the caller.
                if (column != null && !column.IsPrimaryKey && property.CanWrite)
                {
                    // Values are copied as they are. The mapped columns are value types and
                    // strings, so source and copy share nothing that can change.
                    property.SetValue(target, property.GetValue(source));
                }
            }
            return target;
        }
    }
}
