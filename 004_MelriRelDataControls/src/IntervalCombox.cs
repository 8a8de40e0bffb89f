using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler.Native;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{

	/// <summary>
	/// Schedule Interval Combox
	/// </summary>
	public class IntervalCombox : ComboBoxEdit
	{
		#region Static Constructors

		static IntervalCombox()
		{
			RepositoryItemDuration.RegisterIntervalCombox();
		}

		#endregion

		#region Public Methods and Operators

		public void LoadDefaults()
		{
			// TimeSpan.MaxValue means no upper limit on the offered intervals.
			Properties.InitItems(TimeSpan.MaxValue);
		}

		public void LoadDefaults(TimeSpan maxDuration)
		{
			Properties.InitItems(maxDuration);
		}

		public void LoadDefaults(TimeSpan minDuraton, TimeSpan maxDuration)
		{
			Properties.InitItems(minDuraton, maxDuration);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		///   Represents a method that raises the <see cref="E:DevExpress.XtraEditors.BaseControl.Validated" /> event.
		/// </summary>
		/// <param name="e">The System.EventArgs that contains the event data.</param>
		protected override void OnValidated(EventArgs e)
		{
			// TimeSpan.MinValue means the text could not be read as a duration, so the typed value
			// is kept.
			TimeSpan duration = Duration;
			if (Duration != TimeSpan.MinValue)
				EditValue = duration;

			base.OnValidated(e);
		}

		#endregion

		#region Public Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan Duration
		{
			get
			{
				// Accepts a stored TimeSpan or text such as a readable duration; anything else
				// gives MinValue.
				if (EditValue is TimeSpan)
					return (TimeSpan) EditValue;
				if (EditValue is string)
					return HumanReadableTimeSpanHelper.Parse((string) EditValue);

				return TimeSpan.MinValue;
			}
			set
			{
				EditValue = value;
			}
		}

		[Description("Gets the class name of the editor.")]
		public override string EditorTypeName
		{
			// Uses the runtime type name so the editor is looked up by its class name.
			get { return GetType().Name; }
		}

		/// <summary>
		///   Gets an object that contains settings specific to the editor.
		/// </summary>
		/// <value>
		///   A <see cref="RepositoryItemDuration" /> object that contains settings specific to the editor.
		/// </value>
		[Description("Gets an object that contains settings specific to the editor.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemDuration Properties
		{
			// Null if the base properties are not a RepositoryItemDuration.
			get { return base.Properties as RepositoryItemDuration; }
		}

		#endregion
	}
}
