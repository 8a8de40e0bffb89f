/*
 * Provides a lookup editor whose choices are the members of the HL7CrossReferenceType enum,
 * captioned "Type". The static constructor registers the matching repository item, which lets
 * DevExpress pair this editor with RepositoryItemHL7CrossReferenceLookUpEdit. Properties exposes
 * that item with its own type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.DataHelpers;
using DevExpress.XtraEditors.Registrator;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using MelriRel.HL7Connector.Enums;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.HL7Connector.Forms
{
	public class HL7CrossReferenceLookUpEdit : BaseLookUpEdit
    {
		static HL7CrossReferenceLookUpEdit()
		{
			RepositoryItemHL7CrossReferenceLookUpEdit.Register();
		}

		/// <summary>
		/// Gets the data source.
		/// </summary>
		/// <value></value>
		protected override List<WinApp.Objects.IDName> DataSource
		{
			get
			{
                // Each read builds a new list from the enum through EnumHelper.GetMembers.
                return EnumHelper.GetMembers(typeof(HL7CrossReferenceType)).ToList();
			}
		}

		protected override string Caption
		{
			get
			{
                return "Type";
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemHL7CrossReferenceLookUpEdit Properties
		{
			get
			{
				// The cast gives null if base.Properties holds some other repository item type.
				return base.Properties as RepositoryItemHL7CrossReferenceLookUpEdit;
			}
		}
    }
}
