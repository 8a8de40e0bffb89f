/*
 * Combo box that, once loaded at run time, replaces its items with the medication refill values
 * from the constant list. It edits the value as a number with the "d" format.
 */
namespace MelriRel.DataControls
{
  using DevExpress.Utils;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Repository;
  using MelriRel.DataAccess;

  public class MedicationRefillsComboBoxEdit : ComboBoxEdit
  {
	#region Protected Methods

	protected override void OnLoaded()
	{
	  base.OnLoaded();
	  if (this.DesignMode)
		return;

	  // Clearing first keeps a repeated load from adding the items twice.
	  this.Properties.Items.Clear();
	  this.Properties.EditFormat.FormatString = "d";
	  this.Properties.EditFormat.FormatType = FormatType.Numeric;
	  this.Properties.Items.AddRange(ConstantList.MedicationRefills);
	}

	#endregion
  }
}
