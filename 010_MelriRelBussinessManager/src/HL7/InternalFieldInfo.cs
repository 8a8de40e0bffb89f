/*
 * Builds a flat list of tree nodes (groups, fields and nested fields) from fixed HL7 field
 * definitions. Each node carries a hierarchical ID made by chaining its parent's ID with "+". The
 * private builders make one group node plus its fields for each group and sort them by name. They
 * can also append nested fields taken from fields whose ID implements INestedFieldID. The HL7
 * helper cuts that list down to the groups a message type relates to, drops the lab normal and
 * critical range fields, and resolves group, field and nested-field IDs from UI names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceProcess;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Data;

using WinApp;
using WinApp.DataAccess.Connection;
using WinApp.Objects;
using WinApp.DataHelpers;


using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Accessor.HL7;


using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;

namespace MelriRel.BussinessManager.HL7
{
    /// <summary>
    /// Base node of the tree; the instances built here are the nested GroupInfo and FieldInfo,
    /// which supply the actual values through overrides.
    /// </summary>
    public class InternalFieldInfo
    {
        #region Properties

        public virtual string HierarchicalParentID { get; private set; }
        public virtual string HierarchicalID { get; }
        public virtual int? ParentID { get; }
        public virtual int ID { get; }
        public virtual string FieldName { get; set; }

        /// <summary>
        /// GroupInfo overrides this to always return Group. FieldInfo sets it from its constructor
        /// argument, and every call here passes Field or NestedField.
        /// </summary>
        public virtual InternalFieldTreeNodeType TreeNodeType { get; protected set; }

        #endregion

        #region Constructors
        protected InternalFieldInfo()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the bare ID for a field, e.g. "12". For a nested field it joins the parent
        /// field's ID and its own with an underscore, so nested 3 under field 12 gives "12_3".
        /// Groups and any other node type give an empty string.
        /// </summary>
        public string GetFieldOrNestedFieldID()
        {
            if (this.TreeNodeType == InternalFieldTreeNodeType.Field)
            {
                return this.ID.ToString();
            }
            if (TreeNodeType == InternalFieldTreeNodeType.NestedField)
            {
                return ParentID.ToString() + "_" + ID.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// The ID is left-padded to eight characters, so ID 12 prints as six spaces then 12, which
        /// keeps IDs aligned in a column.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ID=");
            sb.Append(this.ID.ToString().PadLeft(8, ' '));
            sb.Append(" ");
            sb.Append("FieldName=");
            sb.Append(this.FieldName);
            sb.Append(" ");
            sb.Append("HierarchicalID=");
            sb.Append(this.HierarchicalID);
            return sb.ToString();
        }

        /// <summary>
        /// Builds the tree from the Welnenix HL7 fixed field set.
        /// </summary>
        private static IList<InternalFieldInfo> GetInternalFieldInfos(IList<FieldGroupID> fieldGroupIDs,
            bool includeNestedField, bool includeReadOnlyField)
        {
            return GetInternalFieldInfos(fieldGroupIDs, FieldID.GetWelnenixHL7FieldIDs(), includeNestedField,
                includeReadOnlyField);
        }

        /// <summary>
        /// Group blocks are concatenated in the order of fieldGroupIDs. Nested fields are appended
        /// after all blocks, not next to their parent fields.
        /// </summary>
        private static IList<InternalFieldInfo> GetInternalFieldInfos(IList<FieldGroupID> fieldGroupIDs,
            IList<FieldID> fixedFieldIDs, bool includeNestedField, bool includeReadOnlyField)
        {
            List<InternalFieldInfo> fields = new List<InternalFieldInfo>();
            foreach (FieldGroupID groupID in fieldGroupIDs)
            {
                fields.AddRange(ConverToInternalFieldInfo(groupID, fixedFieldIDs, includeReadOnlyField));
            }
            if (includeNestedField)
            {
                foreach (InternalFieldInfo nestedField in GetNestedFieldInfos(fields))
                {
                    fields.Add(nestedField);
                }
            }
            return fields;
        }

        /// <summary>
        /// Only FieldInfo nodes can contribute: a group node makes the as-cast yield null. A field
        /// whose ID does not implement INestedFieldID, or whose nested list is null, adds nothing.
        /// </summary>
        private static List<InternalFieldInfo> GetNestedFieldInfos(List<InternalFieldInfo> fields)
        {
            List<InternalFieldInfo> nestedFields = new List<InternalFieldInfo>();
            foreach (InternalFieldInfo field in fields)
            {
                FieldID fieldID = (field as FieldInfo)?.FieldID;
                INestedFieldID nestedFieldID = fieldID as INestedFieldID;
                if (nestedFieldID != null && nestedFieldID.NestedFieldIDs != null)
                {
                    foreach (FieldID nestedID in nestedFieldID.NestedFieldIDs)
                    {
                        // Each nested ID becomes a NestedField node whose parent is the field, so
                        // its hierarchical ID extends the field's.
                        nestedFields.Add(FieldInfo.CreateNestedFieldInstance(field, nestedID));
                    }
                }
            }
            return nestedFields;
        }

        /// <summary>
        /// Returns one group node plus the fixed fields whose group ID matches. A group with no
        /// matching fields still yields its group node.
        /// </summary>
        private static IList<InternalFieldInfo> ConverToInternalFieldInfo(FieldGroupID groupID,
            IList<FieldID> fixedFieldIDs, bool includeReadOnlyField)
        {
            IList<InternalFieldInfo> fields = new List<InternalFieldInfo>();
            InternalFieldInfo group = new GroupInfo(groupID);
            fields.Add(group);
            foreach (FieldID fieldID in fixedFieldIDs.Where(x => x.Group.ID == groupID.ID).ToList())
            {
                // Read-only fields are kept only when includeReadOnlyField is set. Otherwise a
                // field is kept only if it has CanWrite.
                if (includeReadOnlyField)
                {
                    fields.Add(new FieldInfo(group, fieldID, InternalFieldTreeNodeType.Field));
                }
                else if (fieldID.CanWrite)
                {
                    fields.Add(new FieldInfo(group, fieldID, InternalFieldTreeNodeType.Field));
                }
            }
            // The group node is sorted by name together with its fields, so it is not necessarily
            // the first item of its block.
            return fields.OrderBy(x => x.FieldName).ToList();
        }
        #endregion       

        #region HL7

        public static class HL7
        {
            /// <summary>
            /// Starts from the full tree over the ten fixed groups, then removes the nodes outside
            /// the groups the message type relates to. When GetRelatedFieldGroups returns null,
            /// nothing is filtered out. The nested and read-only flags go to the tree builder;
            /// isTextLab only affects the related-group lookup.
            /// </summary>
            public static IList<InternalFieldInfo> GetInternalFieldInfos(HL7MessageType hl7MessageType, 
                bool isTextLab, bool includeNestedField, bool includeReadOnlyField)
            {
                IList<FieldGroupID> groupIDs = hl7MessageType.GetRelatedFieldGroups(isTextLab);
                IList<InternalFieldInfo> fields = InternalFieldInfo.GetInternalFieldInfos(GetFieldGroupID(),
                    includeNestedField, includeReadOnlyField);
                // Removals go to this copy while the loop walks the original list, so the
                // collection being enumerated is never changed.
                var result = fields.ToList();
                foreach (InternalFieldInfo field in fields)
                {
                    if (field.TreeNodeType == InternalFieldTreeNodeType.Group)
                    {
                        if (groupIDs != null && !groupIDs.Any(x => x.ID == field.ID))
                        {
                            result.Remove(field);
                        }
                    }
                    else if (field.TreeNodeType == InternalFieldTreeNodeType.Field)
                    {
                        // A field node's ID is converted to a FieldID to reach its group, so a
                        // field survives only if its own group is related.
                        if(groupIDs != null && !groupIDs.Any(x=>x.ID == ((FieldID)field.ID).Group.ID))
                        {
                            result.Remove(field);
                        }
                    }
                    else
                    {
                        // Nested nodes are judged by their parent field's group, because their
                        // ParentID is the parent field's ID. A node with a null ParentID is kept.
                        if (field.ParentID != null && groupIDs != null && 
                            !groupIDs.Any(x => x.ID == ((FieldID)field.ParentID).Group.ID))
                        {
                            result.Remove(field);
                        }
                    }
                }
                // This runs after filtering, so the four range fields are gone even when the lab
                // result group is related.
                RemoveLabResultNormalCriticalRangeFieldID(result);
                return result;
            }

            /// <summary>
            /// Removes the first Field-type node matching each of the normal low, normal high,
            /// critical low and critical high lab result IDs. Nested nodes with those IDs are left
            /// alone, and any field not present is skipped.
            /// </summary>
            private static void RemoveLabResultNormalCriticalRangeFieldID(IList<InternalFieldInfo> internalFieldInfos)
            {
                InternalFieldInfo field = internalFieldInfos.FirstOrDefault(x => x.TreeNodeType == InternalFieldTreeNodeType.Field &&
                   x.ID == LabResultFieldID.NormalLow.ID);
                if (field != null)
                {
                    internalFieldInfos.Remove(field);
                }

                field = internalFieldInfos.FirstOrDefault(x => x.TreeNodeType == InternalFieldTreeNodeType.Field &&
                   x.ID == LabResultFieldID.NormalHigh.ID);
                if (field != null)
                {
                    internalFieldInfos.Remove(field);
                }

                field = internalFieldInfos.FirstOrDefault(x => x.TreeNodeType == InternalFieldTreeNodeType.Field &&
                   x.ID == LabResultFieldID.CriticalLow.ID);
                if (field != null)
                {
                    internalFieldInfos.Remove(field);
                }

                field = internalFieldInfos.FirstOrDefault(x => x.TreeNodeType == InternalFieldTreeNodeType.Field &&
                   x.ID == LabResultFieldID.CriticalHigh.ID);
                if (field != null)
                {
                    internalFieldInfos.Remove(field);
                }
            }

            /// <summary>
            /// Builds the tree from the given fixed set, with nested and read-only fields included,
            /// then collects each distinct group node in list order. Every listed group yields a
            /// group node even with no matching fields, so the result is drawn from the ten fixed
            /// groups whatever fixedFieldIDs holds.
            /// </summary>
            private static ReadOnlyCollection<FieldGroupID> GetFieldGroupIDCollection(IList<FieldID> fixedFieldIDs)
            {
                IList<InternalFieldInfo> fields = InternalFieldInfo.GetInternalFieldInfos(GetFieldGroupID(),
                    fixedFieldIDs, true, true);
                List<FieldGroupID> groupIDs = new List<FieldGroupID>();
                foreach (InternalFieldInfo field in fields)
                {
                    if (field.TreeNodeType == InternalFieldTreeNodeType.Group)
                    {
                        if (!groupIDs.Any(x => x.ID == field.ID))
                        {
                            // Maps the node's integer ID back to the FieldGroupID instance by
                            // comparing it with each entry's integer conversion.
                            groupIDs.Add(FieldGroupID.AllFieldGroupIDs.FirstOrDefault(x => field.ID == (int)x));
                        }
                    }
                }
                return groupIDs.AsReadOnly();
            }

            /// <summary>
            /// Matches the group name ignoring case under the current culture. Returns null when no
            /// group matches.
            /// </summary>
            public static FieldGroupID GetFieldGroup(IList<FieldID> fixedFieldIDs, string groupName)
            {
                return GetFieldGroupIDCollection(fixedFieldIDs).FirstOrDefault(x => x.Name.Equals(groupName, 
                    StringComparison.CurrentCultureIgnoreCase));
            }

            /// <summary>
            /// Gets the field ID.
            /// </summary>
            /// <param name="groupName">Name of the group on UI, not the properties of the FieldGroupID.Name!</param>
            /// <param name="fieldName">Name of the field on UI, not the properties of the FieldID.FieldName!</param>
            /// <returns></returns>
            public static FieldID GetFieldID(IList<FieldID> fixedFieldIDs, string groupName, string fieldName)
            {
                FieldGroupID group = GetFieldGroup(fixedFieldIDs, groupName);
                if (group == null)
                {
                    return null;
                }
                return GetFieldID(fixedFieldIDs, group, fieldName);
            }

            private static FieldID GetFieldID(IList<FieldID> fixedFieldIDs, FieldGroupID fieldGroup, string fieldName)
            {
                // Only the stored field name has its spaces removed. So "Date Of Birth" matches
                // the argument "dateofbirth" but not "Date Of Birth". Matching ignores case, and
                // the first hit is returned, or null if there is none.
                return fixedFieldIDs.Where(x => x.Group.ID == fieldGroup.ID).FirstOrDefault(x => x.FieldName.Replace(" ", string.Empty).Equals(fieldName, StringComparison.CurrentCultureIgnoreCase));
            }

            public static Tuple<FieldID, FieldID> GetNestedFieldID(IList<FieldID> fixedFieldIDs, string parentGroupName, 
                string parentFieldName, string nestFieldName)
            {
                FieldGroupID group = GetFieldGroup(fixedFieldIDs, parentGroupName);
                // Returns null instead of a tuple when the group or the parent field cannot be
                // found.
                if (group == null)
                {
                    return null;
                }
                // Parent candidates are limited to IDs implementing INestedFieldID, so a plain
                // field with the same name is never picked and the cast to INestedFieldID below
                // holds.
                FieldID parentFieldID = GetFieldID(fixedFieldIDs.OfType<INestedFieldID>().Cast<FieldID>().ToList(), group,
                     parentFieldName);
                if (parentFieldID == null)
                {
                    return null;
                }
                FieldID nestFieldID = MelriRel.DataAccess.FieldIDs.FieldID.GetFieldID(((INestedFieldID)parentFieldID).NestedFieldIDs, nestFieldName);
                return new Tuple<FieldID, FieldID>(parentFieldID, nestFieldID);
            }

            /// <summary>
            /// Builds a standalone chain of new nodes for one concatenated ID; the chain is not
            /// tied to any list built above.
            /// </summary>
            public static InternalFieldInfo CreateInstance(ConcatenateFieldID fieldID)
            {
                // When the parent and field IDs are the same, the result is a plain Field under
                // its group. Otherwise it is a NestedField under a Field node for the parent,
                // which sits under the parent's group, so its hierarchical ID has three parts.
                if(fieldID.ParentFieldID == fieldID.FieldID)
                {
                    return new FieldInfo(new GroupInfo(fieldID.FieldID.Group), fieldID.FieldID, 
                        InternalFieldTreeNodeType.Field);
                }
                return new FieldInfo(new FieldInfo(new GroupInfo(fieldID.ParentFieldID.Group), 
                    fieldID.ParentFieldID, InternalFieldTreeNodeType.Field), fieldID.FieldID, InternalFieldTreeNodeType.NestedField);
            }

            /// <summary>
            /// The fixed set of ten groups that every tree here starts from. Schedule comes from
            /// WelnenixFieldGroupID, not FieldGroupID.
            /// </summary>
            static IList<FieldGroupID> GetFieldGroupID()
            {
                return new List<FieldGroupID>() { FieldGroupID.Demographic, FieldGroupID.LabResult,
                    FieldGroupID.TextLab, FieldGroupID.PatientImmunization, FieldGroupID.Problem, 
                    FieldGroupID.Order, FieldGroupID.SuperBill, WelnenixFieldGroupID.Schedule,
                            FieldGroupID.SuperBillDiagnosisCode, FieldGroupID.SuperBillProcedureCode };
            }

        }
        #endregion
        #region Inner classes

        #region GroupInfo

        /// <summary>
        /// Root node for one group. Its hierarchical parent is "+" and its hierarchical ID is its
        /// group ID. Its name and ID come from the wrapped FieldGroupID, and its node type is
        /// always Group.
        /// </summary>
        class GroupInfo : InternalFieldInfo
        {
            private readonly FieldGroupID _groupID;

            #region InheritedProperties

            public override string HierarchicalParentID
            {
                get { return "+"; }
            }

            public override string HierarchicalID
            {
                get { return this.ID.ToString(); }
            }

            public override string FieldName
            {
                get { return _groupID.Name; }
            }

            public override InternalFieldTreeNodeType TreeNodeType
            {
                get { return InternalFieldTreeNodeType.Group; }
            }

            public override int? ParentID
            {
                get { return null; }
            }

            public override int ID
            {
                get { return _groupID.ID; }
            }

            #endregion


            /// <summary>
            /// A null group throws at construction, because the name and ID getters read the
            /// wrapped group.
            /// </summary>
            public GroupInfo(FieldGroupID groupID)
            {
                if (groupID == null)
                {
                    throw new ArgumentNullException("groupID");
                }
                _groupID = groupID;
            }
        }

        #endregion

        #region FieldInfo

        /// <summary>
        /// Field or nested-field node that wraps a FieldID and its parent node. The hierarchical ID
        /// chains through the parent: group 5 and field 12 give "5+12", and nested field 3 under
        /// that field gives "5+12+3".
        /// </summary>
        class FieldInfo : InternalFieldInfo
        {
            private readonly FieldID _fieldID;
            private readonly InternalFieldInfo _parent;

            #region InheritedProperties

            public override string HierarchicalParentID
            {
                get { return this._parent.HierarchicalID; }
            }

            public override string HierarchicalID
            {
                get { return this.HierarchicalParentID + "+" + _fieldID.ID.ToString(); }
            }

            /// <summary>
            /// For a field this is its group's ID. For a nested field it is the parent field's ID,
            /// which GetFieldOrNestedFieldID and the HL7 filter depend on.
            /// </summary>
            public override int? ParentID
            {
                get { return _parent.ID; }
            }

            public override int ID
            {
                get { return _fieldID.ID; }
            }

            public override string FieldName
            {
                get
                {
                    return _fieldID.FieldName;
                }
            }

            /// <summary>
            /// Exposes the wrapped ID so GetNestedFieldInfos can reach it by casting a node to
            /// FieldInfo.
            /// </summary>
            public FieldID FieldID
            {
                get { return _fieldID; }
            }

            #endregion

            /// <exception cref="ArgumentNullException"></exception>
            public FieldInfo(InternalFieldInfo parent, FieldID fieldID, InternalFieldTreeNodeType nodeType)
            {
                // Parent and ID are both required, because HierarchicalID, ParentID, ID and
                // FieldName read them on every access.
                Guard.ArgumentNotNull(parent, "parent");
                Guard.ArgumentNotNull(fieldID, "fieldID");
                this._fieldID = fieldID;
                this._parent = parent;
                this.TreeNodeType = nodeType;
            }

            public static FieldInfo CreateNestedFieldInstance(InternalFieldInfo parent, FieldID fieldID)
            {
                return new FieldInfo(parent, fieldID, InternalFieldTreeNodeType.NestedField);
            }
        }

        #endregion

        #endregion

    }
}
