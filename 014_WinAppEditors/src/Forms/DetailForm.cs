/*
 * Base class for forms that edit a single record, driving load, save and the
 * OK/Apply/Apply-New/Cancel buttons. The sealed DoLoadData checks that the record still exists,
 * initialises the entity, sets the caption for a persisted record and binds controls. The sealed
 * DoSave refuses when the record is known deleted, rechecks deletion and uniqueness, then calls
 * DoSaveEntity. The button handlers call ISave and rebind the opening list form, and other list
 * forms of the same type, focused on _id. Once _entityIsDeleted is set it is never cleared, so
 * later refreshes, loads and saves stop early. Subclasses must override EntityName,
 * DoCheckEntityDeleted, DoCheckUniqueIndexExisted and DoSaveEntity, because the base versions
 * throw.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using WinApp.Editors.Panels;
using DevExpress.XtraEditors;
using WinApp.UICommon;
using System.Collections.Generic;

namespace WinApp.Editors.Forms
{
    /// <summary>
    /// 所有主编辑窗体的基类
    /// [提供了大多数通用的功能]
    /// </summary>
    public class DetailForm : BaseForm, IShortcutSaveAndCloseForm
    {
        //标记如果有ID的话，记录是否已经被删除
        private bool _entityIsDeleted = false;
        /// <summary>
        /// When HasIntID is true, a positive value marks a persisted record. Apply New resets it to
        /// 0, and list forms are refocused on this value after saving.
        /// </summary>
        protected int _id;
        /// <summary>
        /// Used only in the caption, as "(code)" after the ID.
        /// </summary>
        protected string _code;
        //用来标记记录是否是由复制打开的
        protected bool _isCopy = false;
        /// <summary>
        /// DoLoadData reads this field directly, not IsNewEntity, so a positive _id does not
        /// override it there.
        /// </summary>
        private bool _isNewEntity = false;
        //属性--标示是新增还是修改
        protected bool IsNewEntity
        {
            // For entities with an integer ID, a positive _id wins over the flag. For example,
            // with _id = 5 and the flag set to true, this returns false. Otherwise the stored flag
            // is returned.
            get
            {
                if (this.HasIntID)
                {
                    if (this._id > 0)
                    {
                        return false;
                    }
                }
                return this._isNewEntity;
            }
            set
            {
                this._isNewEntity = value;
            }
        }

        #region SetText

        /// <summary>
        /// Set the text of the main form.
        /// </summary>
        public void SetText()
        {
            // The base EntityName throws, so SetText needs a subclass that overrides it.
            string entityName = this.EntityName;

            string newEntityName = null;

            if (this.HasIntID)
            {
                // Traced examples, with FormName "Customer": _id 0 and EntityName "Acme" gives
                // "Customer - New [Acme]"; _id 12, code "C01" and name "Acme" gives "Customer
                // :12(C01) [Acme]"; _id 12 with an empty name gives "Customer :12".
                // PostfixFormCaption is appended in each case.
                if (_id <= 0 || string.IsNullOrEmpty(entityName))
                {
                    if (_id <= 0)
                        newEntityName = GetNewEntityText(entityName, this.EntityType);
                    else
                        newEntityName = " :" + _id.ToString();
                }
                else
                {
                    if (string.IsNullOrEmpty(_code))
                        newEntityName = " :" + _id.ToString() + " [" + entityName + "]";
                    else
                        newEntityName = " :" + _id.ToString() + "(" + _code + ") [" + entityName + "]";
                }
            }
            else if (this.IsNewEntity)
            {
                // Records without an integer ID fall back to FormName in the "new" caption,
                // whereas integer-ID records fall back to EntityType.
                newEntityName = GetNewEntityText(entityName, this.FormName);
            }
            else
            {
                newEntityName = ": [" + entityName + "]";
            }

            this.Text = this.FormName + newEntityName + this.PostfixFormCaption;
        }

        /// <summary>
        /// When there is no entity name, the second argument stands in for it. With the default
        /// empty EntityType, the caption ends in " - New ".
        /// </summary>
        private static string GetNewEntityText(string entityName, string formNameOrEntityType)
        {
            if (!string.IsNullOrEmpty(entityName))
                return " - New [" + entityName + "]";
            else
                return " - New " + formNameOrEntityType;
        }

        #endregion

        #region Message
        /// <summary>
        /// 指定了EntityID的DetailForm将会调用该方法
        /// </summary>
        private string EntityNotExistMessage
        {
            get
            {
                return "The " + this.EntityName + " has been deleted, do you want to close the form?";
            }
        }

        /// <summary>
        /// Defaults to "Code"; it is used only in the duplicate message that DoSave shows.
        /// </summary>
        protected virtual string UniqueIndexName
        {
            get
            {
                return "Code";
            }
        }

        private string UniqueIndexExistMessage
        {
            get
            {
                return "The " + this.UniqueIndexName + " already exists, please enter another one";
            }
        }
        #endregion

        #region Fields and Constructor
        /// <summary>
        /// Protected so that subclasses can place their editors on it; it fills the area above the
        /// button panel.
        /// </summary>
        protected WinApp.Editors.Panels.BasePanelControl pnlMain;
        private OKCancelPanel pnlOKCancel;
        private System.ComponentModel.IContainer components;

        public DetailForm()
        {
            InitializeComponent();
        }
        #endregion

        #region OKCancelPanel
        private void pnlOKCancel_OKClick(object sender, EventArgs e)
        {
            this.HandleOkClick();
        }

        private void pnlOKCancel_ApplyClick(object sender, EventArgs e)
        {
            this.HandleApplyClick();
        }

        private void pnlOKCancel_ApplyNewClick(object sender, EventArgs e)
        {
            this.HandleApplyNewClicked();
        }

        private void pnlOKCancel_CancelClick(object sender, EventArgs e)
        {
            this.HandleCancelClick();
        }

        /// <summary>
        /// NoAction is what DoSave returns when it refuses to save. Any other result, not only
        /// Success, triggers the rebind of the list forms.
        /// </summary>
        protected OperationResult HandleApplyClick()
        {   
            OperationResult result = this.ISave();
            if (result != OperationResult.NoAction)
            {
                BindListFormGridAndFocusRowByID();
            }
            return result;
        }

        private void BindListFormGridAndFocusRowByID()
        {
            // The opening form is rebound first. If it is also among the forms returned for the
            // type, it is rebound a second time.
            ListForm listForm = this.ListForm as ListForm;            
            listForm?.BindGridAndFocusRowByID(_id);
            
            // A type from DoGetListFormType takes precedence over the opener's own type. When both
            // are null, only the opener, if any, is rebound.
            Type listFormType = this.DoGetListFormType();
            if (listFormType == null)
                listFormType = this.ListForm?.GetType();
            if (listFormType != null)
            {
                List<ListForm> listForms = ApplicationHelper.GetListForms(listFormType);
                foreach (var listFrom in listForms)
                {
                    listFrom.BindGridAndFocusRowByID(_id);
                }
            }
        }

        /// <summary>
        /// The reset happens only after a fully successful save. HandleApplyNewClickedCore then
        /// runs with _id already 0 and _isCopy already false.
        /// </summary>
        protected virtual void HandleApplyNewClicked()
        {
            if (this.HandleApplyClick() == OperationResult.Success)
            {
                this._isCopy = false;
                this._id = 0;
                this.HandleApplyNewClickedCore();
            }
        }

        protected virtual void HandleApplyNewClickedCore()
        {
        }

        protected virtual OperationResult HandleOkClick()
        {
            // HasChanges is read before ISave, so the dialog result reflects whether anything had
            // changed when OK was pressed.
            bool changed = this.HasChanges;
            OperationResult result = this.ISave();

            if (result == OperationResult.Success)
            {
                // A modal form goes through IClose, and a form whose Apply button is visible is
                // also closed. The list forms are rebound after either close.
                if (base.Modal)
                {
                    IClose();
                }

                // A successful save with no changes still reports Cancel to the caller.
                this.DialogResult = changed ? DialogResult.OK : DialogResult.Cancel;
                if (this.OKCancelPanel.ApplyButtonVisible)
                {
                    this.Close();
                }


                this.BindListFormGridAndFocusRowByID();
                return result;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// IClose runs before DialogResult is set to Cancel.
        /// </summary>
        protected void HandleCancelClick()
        {
            this.IClose();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Hides or shows the whole OK/Cancel button panel.
        /// </summary>
        protected void SetOkPanelVisiblity(bool visible)
        {
            this.pnlOKCancel.Visible = visible;
        }

        protected void SetOKApplyButtonEnabled(bool enabled)
        {
            this.pnlOKCancel.SetOKApplyButtonEnabled(enabled);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new WinApp.Editors.Panels.BasePanelControl();
            this.pnlOKCancel = new WinApp.Editors.Panels.OKCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOKCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 29);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(586, 275);
            this.pnlMain.TabIndex = 4;
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.CancelButton.Text = "Cancel";
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOKCancel.Location = new System.Drawing.Point(0, 304);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.OkButton.Text = "Save";
            this.pnlOKCancel.Size = new System.Drawing.Size(586, 33);
            this.pnlOKCancel.TabIndex = 9;
            this.pnlOKCancel.ApplyClick += new System.EventHandler(this.pnlOKCancel_ApplyClick);
            this.pnlOKCancel.OkClick += new System.EventHandler(this.pnlOKCancel_OKClick);
            this.pnlOKCancel.CancelClick += new System.EventHandler(this.pnlOKCancel_CancelClick);
            this.pnlOKCancel.ApplyNewClick += new System.EventHandler(this.pnlOKCancel_ApplyNewClick);
            // 
            // DetailForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(586, 360);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlOKCancel);
            this.Name = "DetailForm";
            this.Text = "Detail Form";
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOKCancel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Refresh
        /// <summary>
        /// Once the record is flagged as deleted, refresh does nothing. If the user declines to
        /// close on first detection, the base refresh still runs, and every later refresh returns
        /// early.
        /// </summary>
        public override void IRefresh()
        {
            if (this._entityIsDeleted)
                return;

            //Record is deleted
            if (!this.DoCheckEntityDeleted())
            {
                this._entityIsDeleted = true;
                if (DialogResult.Yes == Messager.ShowConfirm(this, this.EntityNotExistMessage))
                {
                    this.Close();
                    return;
                }
            }

            base.IRefresh();
        }
        #endregion

        /// <summary>
        /// Set to true after DoSaveEntity returns, whatever result it gave, and never reset in this
        /// class.
        /// </summary>
        public bool EntitySaved { get; private set; }

        /// <summary>
        /// The list form that opened this one. BindListFormGridAndFocusRowByID rebinds it only when
        /// it is actually a ListForm.
        /// </summary>
        public Form ListForm { get; set; }

        protected virtual Type DoGetListFormType()
        {
            return null;
        }

        /// <summary>
        /// Passing false leaves the current border, boxes and start position unchanged.
        /// </summary>
        protected void SetModalDialogProperties(bool isModal)
        {
            if (isModal)
            {
                this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// A new list is built on each access, wrapping only the OK button for the save-and-close
        /// shortcut.
        /// </summary>
        public virtual IList<IShortcutButton> SaveAndCloseButtons
        {
            get
            {
                return new List<IShortcutButton>()
                {
                    new SimpleShortcutButton(this.pnlOKCancel.OkButton)
                };
            }
        }
        /// <summary>
        /// A new list is built on each access, wrapping only the Apply button.
        /// </summary>
        public virtual IList<IShortcutButton> ApplyButtons
        {
            get
            {
                return new List<IShortcutButton>()
                {
                    new SimpleShortcutButton(this.pnlOKCancel.ApplyButton)
                };
            }
        }

        public OKCancelPanel OKCancelPanel
        {
            get
            {
                return this.pnlOKCancel;
            }
        }

        protected sealed override void DoLoadData()
        {
            // Skipped in the designer, where the abstract-style overrides would throw.
            if (this.DesignMode)
                return;

            //Record is deleted
            if (!this.DoCheckEntityDeleted())
            {
                this._entityIsDeleted = true;
                if (DialogResult.Yes == UICommon.L.Get<IMessagerWrapper>().ShowConfirm(this, this.EntityNotExistMessage))
                {
                    this.Close();
                }
                return;
            }

            this.DoInitializeEntityInLoadData();

            // Reads the raw field, so a record flagged as new gets no caption here even when _id
            // is positive.
            if (!this._isNewEntity)
            {
                this.SetText();
                this.DoSetOtherControlInfoForPersistedEntity();
            }

            // Binding runs for both new and persisted records, after initialisation.
            this.DoBindingControl();
        }
        #region DoSave
        protected sealed override OperationResult DoSave(object data = null)
        {
            #region Stop Save
            //Stop save if the record is already known to be deleted
            if (this._entityIsDeleted)
            {
                Messager.ShowOk(this, "The record was already deleted, saved failed.");
                return OperationResult.NoAction;
            }

            //Deleted
            if (!this.DoCheckEntityDeleted())
            {
                this._entityIsDeleted = true;
                if (DialogResult.Yes == Messager.ShowConfirm(this, this.EntityNotExistMessage))
                {
                    this.Close();
                }
                return OperationResult.NoAction;
            }

            //Unique Index-Suppose Code for instance already exists
            if (this.DoCheckUniqueIndexExisted())
            {
                Messager.ShowOk(this, this.UniqueIndexExistMessage);

                return OperationResult.NoAction;
            }
            #endregion

            // If DoSaveEntity throws, the two flags below are never set. Otherwise they are set
            // regardless of saveResult.
            OperationResult saveResult = this.DoSaveEntity(data);
            #region DoAfterSaveSuccessfully
            this._isNewEntity = false;

            //在DoSaveEntity中Save分两种，成功或出异常。
            this.EntitySaved = true;
            #endregion

            return saveResult;
        }
        #endregion

        #region Override methods of Base Form
        protected override void DoAfterSaveSuccessfully()
        {
            // By now DoSave has cleared _isNewEntity, so the caption switches from the "new" form
            // to the ID form.
            this.SetText();
            base.DoAfterSaveSuccessfully();
        }
        protected override void DoAfterSaveFailed()
        {
            // Re-runs the same entity initialisation that loading uses.
            this.DoInitializeEntityInLoadData();
            base.DoAfterSaveFailed();
        }
        #endregion

        /// <summary>
        /// True: if the entity has the property ID.
        /// False:Entities that have a union key.
        /// </summary>
        protected virtual bool HasIntID => true;

        /// <summary>
        /// Used by the caption and by the deletion message, so every subclass must override it.
        /// </summary>
        protected virtual string EntityName
        {
            get
            {
                throw new Exception(string.Format("Please set the EntityName. FormType:{0}", this.GetType().ToString()));
            }
        }

        protected virtual String EntityType
        {
            // The empty default makes the integer-ID "new" caption read " - New " when there is no
            // entity name.
            get
            {
                return string.Empty;
            }
        }

        protected virtual string PostfixFormCaption
        {
            get
            {
                // Appended unchanged to the end of the caption built by SetText.
                return string.Empty;
            }
        }

        #region Methods to be override
        #region Loading
        /// <summary>
        /// Called by DoLoadData and again by DoAfterSaveFailed.
        /// </summary>
        protected virtual void DoInitializeEntityInLoadData()
        {
        }

        /// <summary>
        /// Call this methods if IsNewEntity==False.
        /// </summary>
        protected virtual void DoSetOtherControlInfoForPersistedEntity()
        {

        }
        protected virtual void DoBindingControl()
        {
        }
        #endregion

        #region Saving
        protected virtual bool DoCheckEntityDeleted()
        {
            // Overrides must return true while the record still exists and false once it is
            // deleted.
            throw new Exception("The DoCheckEntityDeleted should be implemented in the inherited Detail Form.");
        }
        /// <summary>
        /// Check Unique Index for saving.
        /// </summary>
        /// <returns>if exists any wrong</returns>
        protected virtual bool DoCheckUniqueIndexExisted()
        {
            // Overrides return true when the unique value is already taken, which makes DoSave
            // refuse the save.
            throw new Exception("The DoCheckUniqueIndex should be implemented in the inherited Detail Form.");
        }

        protected virtual OperationResult DoSaveEntity(object data = null)
        {
            // Called only after the deletion and uniqueness checks in DoSave have both passed.
            throw new Exception("The DoSaveEntity should be implemented in the inherited Detail Form.");
        }
        #endregion
        #endregion
    }
}
