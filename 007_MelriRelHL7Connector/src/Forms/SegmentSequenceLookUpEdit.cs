/*
 * A lookup editor listing the sequences of one HL7 segment, captioned "Sequence". Callers set
 * HL7Version, MessageType and SystemSegemntCode through write-only properties. DataSource then
 * asks RepositoryItemSegmentSequenceLookUpEdit.GetDataSource for entries numbered from 1. The
 * static constructor registers the repository item so DevExpress pairs it with this editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Objects;
using HL7Lib;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.Entities;
using DevExpress.XtraEditors.Registrator;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraEditors.Repository;

namespace MelriRel.HL7Connector.Forms
{
	public class SegmentSequenceLookUpEdit : BaseLookUpEdit
	{
        /// <summary>
        /// Must be set through HL7Version before DataSource is read, since its Version string is
        /// used there.
        /// </summary>
        private HL7Version _version;
        private string _systemSegmentCode;
        private string _messsageType;

		static SegmentSequenceLookUpEdit()
		{
			RepositoryItemSegmentSequenceLookUpEdit.Register();
		}

		/// <summary>
		/// Write-only and hidden from the designer, so it can only be set in code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HL7Version HL7Version
		{
			set
			{
				this._version = value;
			}
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SystemSegemntCode
        {
            set
            {
                this._systemSegmentCode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MessageType
        {
            set
            {
                this._messsageType = value;
            }
        }

		/// <summary>
		/// Gets the data source.
		/// </summary>
		/// <value></value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override List<IDName> DataSource
		{
			get
			{
				// Rebuilt on every read from the three values set beforehand; HL7Version must have
				// been set first.
				return RepositoryItemSegmentSequenceLookUpEdit.GetDataSource(this._version.Version,this._messsageType, this._systemSegmentCode);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override string Caption
		{
			get
			{
				return "Sequence";
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSegmentSequenceLookUpEdit Properties
		{
			get
			{
				// Gives null if the base repository item is not of this type.
				return base.Properties as RepositoryItemSegmentSequenceLookUpEdit;
			}
		}
	}
}
