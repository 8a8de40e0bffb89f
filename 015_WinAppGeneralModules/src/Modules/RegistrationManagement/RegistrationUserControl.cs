/*
 * A registration panel that collects a registered name, serial number and customer contact
 * details, and lets callers on other threads read those values and post a coloured status message.
 * Each public accessor first waits, polling every 100 ms, until the control's window handle
 * exists, then reads or writes the editors inside a ControlHelper.Invoke callback. USStateItem
 * supplies the fixed list of states that the constructor binds to the state lookup.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AppRegistrationHelper.RegistrationService;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.RegistrationManagement
{
	[ToolboxItem(true)]
	public partial class RegistrationUserControl : Editors.Controls.BaseUserControl
	{

		#region constructor
		public RegistrationUserControl()
		{
			InitializeComponent();

			// Clears the designer's placeholder text so no tip shows until ShowTip is called.
			lblTip.Text = string.Empty;
			// Both field arguments refer to the Name property, so Code is not used by this
			// binding.
			lkpState.BindDDL(USStateItem.Items, "Name", "Name");
		}

		#endregion

		#region public methods


		public string RegisterName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The wait only ends once the handle has been created elsewhere. If this runs on
				// the thread that would create the handle, before it exists, the loop does not
				// return.
				while (!base.IsHandleCreated)
				{
					System.Threading.Thread.Sleep(100);
				}

				string userName = string.Empty;
				// The lambda assigns the captured local, which is returned after the call, so the
				// value read from the editor reaches the caller.
				ControlHelper.Invoke(this, () =>
				{
					userName = txtRegisterName.Text;
				});
				return userName;
			}
		}

		public string SerialNO
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				while (!base.IsHandleCreated)
				{
					System.Threading.Thread.Sleep(100);
				}

				string serialNo = string.Empty;
				ControlHelper.Invoke(this, () =>
				{
					serialNo = txtSerialNo.Text;
				});

				return serialNo;
			}
		}

		public AppRegistrationHelper.RegistrationService.CustomerInfo CustomerInfo
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				while (!base.IsHandleCreated)
				{
					System.Threading.Thread.Sleep(100);
				}

				// A new CustomerInfo is built on every read and filled from the editors' Text. Zip
				// and ZipExt stay separate fields, limited by their masks to five and four digits.
				var customerInfo = new CustomerInfo();
				ControlHelper.Invoke(this, () =>
				{
					customerInfo.State = lkpState.Text;
					customerInfo.City = txtCity.Text;
					customerInfo.Zip = txtZip.Text;
					customerInfo.ZipExt = txtZipExt.Text;
					customerInfo.Address = txtAddress.Text;
					customerInfo.Phone = txtPhone.Text;
					customerInfo.Fax = txtFax.Text;
					customerInfo.Email = txtEmail.Text;
					customerInfo.ContactName = txtContactName.Text;
				});

				return customerInfo;
			}
		}

		public void ShowTip(string message, bool success)
		{
			while (!base.IsHandleCreated)
			{
				System.Threading.Thread.Sleep(100);
			}
			ControlHelper.Invoke(this, () =>
			{
				// Blue marks success and red marks failure. ShowRegistrationFailTip relies on the
				// red branch by passing false.
				lblTip.ForeColor = success ? System.Drawing.Color.Blue : System.Drawing.Color.Red;
				lblTip.Text = message;
			});
		}

		public void ShowRegistrationFailTip()
		{
			ShowTip(StringResources.THE_INFORMATION_YOU_ENTERED_DOES_NOT_MATCH_OUR_RECORDS, false);
		}

		/// <summary>
		/// True when either the name or the serial is blank. Each property read does its own handle
		/// wait and its own Invoke call.
		/// </summary>
		public bool IsBlack()
		{
			return StringHelper.IsBlank(RegisterName) || StringHelper.IsBlank(SerialNO);
		}
		#endregion
	}

	public sealed class USStateItem
	{
		/// <summary>
		/// A single shared list, filled once by the static constructor. Items returns this same
		/// instance on every call.
		/// </summary>
		static readonly List<USStateItem> _items;
		readonly string _code;
		readonly string _name;

		static USStateItem()
		{
			_items = new List<USStateItem>();

			// Fifty states followed by DC give 51 entries, and the lookup shows them in this
			// order.
			Items.Add(new USStateItem("AL", "Alabama"));
			Items.Add(new USStateItem("AK", "Alaska"));
			Items.Add(new USStateItem("AZ", "Arizona"));
			Items.Add(new USStateItem("AR", "Arkansas"));
			Items.Add(new USStateItem("CA", "California"));
			Items.Add(new USStateItem("CO", "Colorado"));
			Items.Add(new USStateItem("CT", "Connecticut"));
			Items.Add(new USStateItem("DE", "Delaware"));
			Items.Add(new USStateItem("FL", "Florida"));
			Items.Add(new USStateItem("GA", "Georgia"));
			Items.Add(new USStateItem("HI", "Hawaii"));
			Items.Add(new USStateItem("ID", "Idaho"));
			Items.Add(new USStateItem("IL", "Illinois"));
			Items.Add(new USStateItem("IN", "Indiana"));
			Items.Add(new USStateItem("IA", "Iowa"));
			Items.Add(new USStateItem("KS", "Kansas"));
			Items.Add(new USStateItem("KY", "Kentucky"));
			Items.Add(new USStateItem("LA", "Louisiana"));
			Items.Add(new USStateItem("ME", "Maine"));
			Items.Add(new USStateItem("MD", "Maryland"));
			Items.Add(new USStateItem("MA", "Massachusetts"));
			Items.Add(new USStateItem("MI", "Michigan"));
			Items.Add(new USStateItem("MN", "Minnesota"));
			Items.Add(new USStateItem("MS", "Mississippi"));
			Items.Add(new USStateItem("MO", "Missouri"));
			Items.Add(new USStateItem("MT", "Montana"));
			Items.Add(new USStateItem("NE", "Nebraska"));
			Items.Add(new USStateItem("NV", "Nevada"));
			Items.Add(new USStateItem("NH", "New Hampshire"));
			Items.Add(new USStateItem("NJ", "New Jersey"));
			Items.Add(new USStateItem("NM", "New Mexico"));
			Items.Add(new USStateItem("NY", "New York"));
			Items.Add(new USStateItem("NC", "North Carolina"));
			Items.Add(new USStateItem("ND", "North Dakota"));
			Items.Add(new USStateItem("OH", "Ohio"));
			Items.Add(new USStateItem("OK", "Oklahoma"));
			Items.Add(new USStateItem("OR", "Oregon"));
			Items.Add(new USStateItem("PA", "Pennsylvania"));
			Items.Add(new USStateItem("RI", "Rhode Island"));
			Items.Add(new USStateItem("SC", "South Carolina"));
			Items.Add(new USStateItem("SD", "South Dakota"));
			Items.Add(new USStateItem("TN", "Tennessee"));
			Items.Add(new USStateItem("TX", "Texas"));
			Items.Add(new USStateItem("UT", "Utah"));
			Items.Add(new USStateItem("VT", "Vermont"));
			Items.Add(new USStateItem("VA", "Virginia"));
			Items.Add(new USStateItem("WA", "Washington"));
			Items.Add(new USStateItem("WV", "West Virginia"));
			Items.Add(new USStateItem("WI", "Wisconsin"));
			Items.Add(new USStateItem("WY", "Wyoming"));
			Items.Add(new USStateItem("DC", "Washington, DC"));
		}

		/// <summary>
		/// The constructor is private, so the static constructor creates every entry.
		/// </summary>
		USStateItem(string code, string name)
		{
			_code = code;
			_name = name;
		}


		public string Code
		{
			get { return _code; }
		}

		public string Name
		{
			get { return _name; }
		}

		public static List<USStateItem> Items
		{
			get { return _items; }
		}
	}
}
