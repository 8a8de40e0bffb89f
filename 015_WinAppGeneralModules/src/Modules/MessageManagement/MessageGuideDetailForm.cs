/*
 * Edits one messaging guide (a MessageTemplate) with a header control for its code and fields, a
 * rich-text editor for its HTML content, and an optional button column on the right. DoInit_Fields
 * opens a data context and loads the template for a positive id. DoInit_Common builds the child
 * controls through virtual factory methods that subclasses can replace. DoBindingControl copies
 * the template into those controls, and DoSaveEntity copies it back and saves it.
 * DoCheckUniqueIndexExisted and DoValidation check the code and header fields. Picking another
 * code in the header reloads the form for that template.
 */
using System;
using System.Windows.Forms;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;
using WinApp.DataHelpers;
using WinApp.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Editors.Controls;
using WinApp.DataAccess.Tooler;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public class MessageGuideDetailForm : DetailForm
    {
        #region Fields
        /// <summary>
        /// Data context opened in DoInit_Fields and shared by loading, code generation, the header
        /// and saving.
        /// </summary>
        protected IGMDataContextWrapper _dc;

        protected IRichEditUserControl txtMessage;

        /// <summary>
        /// Template being edited: a new empty one, the one loaded by id, or a copy passed in.
        /// </summary>
        private MessageTemplate _entity;
        private MessageGuideDetailHeaderBase ucHeader;
        #endregion

        #region Constructors

        public MessageGuideDetailForm()
            : base()
        {
            InitializeComponent();
            // Every constructor chains here, so a new form starts with an empty template.
            _entity = new MessageTemplate();
        }

        public MessageGuideDetailForm(int id)
            : this()
        {
            this._id = id;
        }

        public MessageGuideDetailForm(MessageTemplate messageTemplate)
            : this()
        {
            _entity = messageTemplate;
            // Marks the form as holding a copy; the flag is passed to SaveOrUpdate on save.
            _isCopy = true;
        }

        #endregion

        #region Implement DetailForm
        protected override void DoInit_Fields()
        {
            _dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            // Only a positive id means an existing template; otherwise the empty or copied
            // template from the constructor is kept.
            if (this._id > 0)
            {
                _entity = MessageTemplateDAO.GetSingle(_dc, _id);
            }
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();

            ucHeader = CreateHeaderControl();
            // Choosing a code in the header reloads the form for the chosen template.
            ucHeader.Code.EntitySelected += new GridRowSeletedEventHandler(beCode_EntitySelected);
            ucHeader.BorderStyle = BorderStyle.None;
            ucHeader.Dock = DockStyle.Fill;
            // The header's own height is read before it is added with Fill docking. This sizes
            // pnlTop to fit the header instead of stretching the header to pnlTop's designer
            // height.
            int headerHeight = ucHeader.Height;
            pnlTop.Controls.Add(ucHeader);
            pnlTop.Height = headerHeight;

            Control right = CreateRightButton();
            // The button column stays hidden, as set in the designer, unless a subclass supplies a
            // control; it then takes that control's width.
            if (right != null)
            {
                right.Dock = DockStyle.Fill;
                int rightWidth = right.Width;
                pnlButton.Controls.Add(right);
                pnlButton.Width = rightWidth;
                pnlButton.Visible = true;
            }

            txtMessage = CreateMessageControl();
            txtMessage.RichEdit.ReadOnly = false;
            // Whatever CreateMessageControl returns must also be a Control, since it is docked and
            // added to pnlMessage.
            Control c = txtMessage as Control;
            c.Dock = DockStyle.Fill;
            c.Location = new System.Drawing.Point(2, 2);
            c.TabIndex = 2;
            pnlMessage.Controls.Add(c);
        }

        /// <summary>
        /// Overridable factories: the defaults give a RichTextboxControl, a
        /// MessageGuideDetailHeaderControl and no right-hand button.
        /// </summary>
        protected virtual IRichEditUserControl CreateMessageControl()
        {
            return new RichTextboxControl();
        }

        protected virtual MessageGuideDetailHeaderBase CreateHeaderControl()
        {
            return new MessageGuideDetailHeaderControl();
        }

        protected virtual Control CreateRightButton()
        {
            return null;
        }

        protected override string FormName
        {
            get
            {
                return "Messaging Guies";
            }
        }

        protected override Type DoGetListFormType()
        {
            return typeof(MessageGuideListForm);
        }

        protected override bool DoCheckEntityDeleted()
        {
            // Reports whether a saved template can still be found, using a separate context; a new
            // template (id 0 or less) reports true.
            if (_id > 0)
            {
                return MessageTemplateDAO.GetSingle(L.Get<IGMDataContextWrapperFactory>().Create(false), _id) != null;
            }
            return true;
        }

        protected override string EntityName
        {
            get { return "Messsaging Guide"; }
        }

        protected override bool DoCheckUniqueIndexExisted()
        {
            // A blank code is filled with the next MessageTemplate sequence number before the
            // lookup, passing the template's current code to the generator.
            if (StringHelper.IsBlank(ucHeader.Code.Text))
            {
                ucHeader.Code.EditValue = CodeGenerator.Generate(_dc, SequenceNumberType.MessageTemplate.ToString(), _entity.Code);
            }
            INameCodeEntity existedEntity = MessageTemplateDAO.GetSingleByCode(ucHeader.Code.Text);
            // A match clashes only when it belongs to another record. Editing ID 5 and finding the
            // code on ID 5 gives false; finding it on ID 7 gives true. No match gives false.
            return existedEntity != null ? !(_entity.ID == existedEntity.ID) : false;
        }

        protected override void DoBindingControl()
        {
            if (_entity != null)
            {
                ucHeader.LoadEntity(_dc, _entity);
                txtMessage.RichEdit.HtmlText = _entity.Content;
                // Cleared after loading so the loaded content is not flagged as an edit.
                txtMessage.RichEdit.Modified = false;
            }
        }

        protected override bool DoValidation(out string errorText)
        {
            // Header checks run first; the base check runs only when they pass.
            if (!ucHeader.DoValidation(out errorText))
            {
                return false;
            }

            return base.DoValidation(out errorText);
        }

        protected override OperationResult DoSaveEntity(object data = null)
        {
            // The header and editor are copied into the template. The id SaveOrUpdate returns
            // becomes _id, so the form then refers to the saved record.
            ucHeader.PopulateEntity(_entity);
            _entity.Content = txtMessage.RichEdit.HtmlText;

            _id = MessageTemplateDAO.SaveOrUpdate(_dc, _entity, _isCopy);
            MainWaitForm.HidenWaitForm(this);
            return OperationResult.Success;
        }
        #endregion

        private void beCode_EntitySelected(object sender, IDNameCodeEntity entity)
        {
            if (entity != null)
            {
                // A null selection leaves the form as it is; otherwise the id is switched and
                // OnLoad runs again to load the chosen template.
                this._id = entity.ID;
                this.OnLoad(EventArgs.Empty);
            }
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        protected WinApp.Editors.Panels.BasePanelControl pnlTop;
        private WinApp.Editors.Panels.BasePanelControl pnlMiddle;
        protected WinApp.Editors.Panels.BasePanelControl pnlButton;
        protected WinApp.Editors.Panels.BasePanelControl pnlBottom;
        protected WinApp.Editors.Panels.BasePanelControl pnlMessage;

        protected override void Dispose(bool disposing)
        {
        if (disposing && (components != null))
        {
        components.Dispose();
        }
        base.Dispose(disposing);
        }

        /// <summary>
        /// pnlTop docks to the top, pnlBottom to the bottom and pnlMiddle fills the rest. pnlMiddle
        /// splits into the message editor and the right-docked button column.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new WinApp.Editors.Panels.BasePanelControl();
            this.pnlMiddle = new WinApp.Editors.Panels.BasePanelControl();
            this.pnlMessage = new WinApp.Editors.Panels.BasePanelControl();
            this.pnlButton = new WinApp.Editors.Panels.BasePanelControl();
            this.pnlBottom = new WinApp.Editors.Panels.BasePanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMiddle)).BeginInit();
            this.pnlMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMessage)).BeginInit();
            this.pnlMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMiddle);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(870, 493);
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(870, 168);
            this.pnlTop.TabIndex = 1;
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.pnlMessage);
            this.pnlMiddle.Controls.Add(this.pnlButton);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 168);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(870, 247);
            this.pnlMiddle.TabIndex = 2;
            // 
            // pnlMessage
            // 
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMessage.Location = new System.Drawing.Point(2, 2);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.Size = new System.Drawing.Size(752, 243);
            this.pnlMessage.TabIndex = 4;
            // 
            // pnlButton
            // 
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButton.Location = new System.Drawing.Point(754, 2);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(91, 243);
            this.pnlButton.TabIndex = 3;
            this.pnlButton.Visible = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 415);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(870, 78);
            this.pnlBottom.TabIndex = 4;
            // 
            // MessageGuideDetailForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(870, 526);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MessageGuideDetailForm";
            this.Text = "New Message";
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMiddle)).EndInit();
            this.pnlMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMessage)).EndInit();
            this.pnlMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
