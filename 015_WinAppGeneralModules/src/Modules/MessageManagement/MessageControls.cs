// Mailbox pieces: caption/value lines of a message, its entity link and attachments, the folder tree, the "Move To" menu and the template header base.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.DataControls;
using WinApp.GeneralModules.Email;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    // "Caption: value" on one line; the caption is the control's Text.
    public class LabelValueControl : Panel
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Left, Width = 70, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label _value = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        /// <summary>
        /// The value is added before the caption because docking starts from the end of Controls:
        /// the caption gets its 70-pixel left strip and the value fills the rest.
        /// </summary>
        public LabelValueControl() { Height = 17; Controls.Add(_value); Controls.Add(_caption); }
        /// <summary>
        /// Text is redirected to the caption label, so setting the control's Text sets the caption
        /// and not the panel's own text.
        /// </summary>
        public override string Text { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Value { get { return _value.Text; } set { _value.Text = value; } }
    }

    // The message's entity as a link that opens its detail form.
    public class LabelHyperLinkEditControl : Panel
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Left, Width = 70, TextAlign = ContentAlignment.MiddleLeft };
        private readonly LinkLabel _link = new LinkLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        public LabelHyperLinkEditControl()
        {
            Height = 17;
            Controls.Add(_link);
            Controls.Add(_caption);
            // A click without an entity does nothing. Otherwise the detail form opens, given the
            // containing form found by FindForm.
            _link.LinkClicked += (s, e) => { if (EntityID.HasValue) Entry.OpenEntityDetailForm(FindForm(), EntityID.Value); };
        }
        public int? EntityID { get; private set; }

        // Hidden when there is no entity.
        public void LoadEntity(int? entityID)
        {
            EntityID = entityID;
            var helper = Entry.Instance.EntityDetailHelper;
            // The control is also hidden when no EntityDetailHelper is available, though EntityID
            // is still stored.
            Visible = entityID.HasValue && helper != null;
            if (!Visible) return;
            _caption.Text = helper.EntityTypeName + ":";
            _link.Text = helper.GetEntityName(entityID.Value);
        }
    }

    // Holds the attachment strip of a message.
    public class LabelFileControl : Panel
    {
        /// <summary>
        /// On the first call only, the container is moved into this panel and set to fill it; later
        /// calls reuse it.
        /// </summary>
        public void CreateAttachments(AttachmentContainer container, DataAccess.Entities.Message message, int count)
        {
            if (!Controls.Contains(container)) { container.Dock = DockStyle.Fill; Controls.Add(container); }
            // Visibility follows the count passed in, not the number of files found below.
            Visible = count > 0;
            // With no message or a zero count, the container is loaded empty with message ID 0.
            if (message == null || count == 0) { container.LoadFiles(0, null, null, false); return; }
            var files = new List<AttachmentFileInfo>();
            // One data context serves every attachment and is disposed after the loop.
            using (var dc = L.Get<IGMDataContextWrapperFactory>().Create(false))
                foreach (var item in message.MessageAttachments)
                {
                    var media = item.GetMultimedia(dc);
                    // Attachments without a multimedia record are left out, so the list can hold
                    // fewer files than count.
                    if (media == null) continue;
                    var map = MultimediaFileName.CreateInstanceForMessage(dc, media.ID);
                    // The path is null when no file-name mapping is found for the media.
                    files.Add(new AttachmentFileInfo(item.FileID, media.ShowName, map?.Path, false, "", null));
                }
            container.LoadFiles(message.ID, files, null, false);
        }
    }

    // A node of the mailbox tree: a box, or a folder under the inbox (cell 0 holds its IDName).
    public class MessageTreeNode : TreeListNode
    {
        /// <summary>
        /// Cell 0 holds the IDName object itself, not just its name, while Text shows the name.
        /// </summary>
        public MessageTreeNode(MessageBoxType boxType, IDName idName) { MessageBoxType = boxType; IDName = idName; this[0] = idName; Text = idName.Name; }
        public MessageBoxType MessageBoxType { get; }
        public IDName IDName { get; }
        /// <summary>
        /// Hides the base ParentNode with a typed one. Top-level boxes return null, which
        /// OnAfterSelect uses to tell boxes from folders.
        /// </summary>
        public new MessageTreeNode ParentNode => Parent as MessageTreeNode;
    }

    public delegate void FocusedBoxTypeChangedEventHandler(object sender, FocusedBoxTypeChangedEventArgs e);

    // The mailbox tree: the boxes, with the user's folders under the inbox.
    public class MessageTreeList : TreeList
    {
        public event FocusedBoxTypeChangedEventHandler FocusedBoxTypeChanged;
        public SimpleMessageDictionary Messages { get; set; }
        /// <summary>
        /// Null when nothing is selected, or when the selected node is of another type.
        /// </summary>
        public new MessageTreeNode SelectedNode { get { return base.SelectedNode as MessageTreeNode; } set { base.SelectedNode = value; } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The tree is filled from the database the first time a handle exists, but only when
            // it is empty and never in the designer.
            if (Nodes.Count == 0 && !DesignMode) RefreshFolder();
        }

        // Reloads the boxes and the inbox folders from the database.
        public void RefreshFolder()
        {
            // Builds two levels: the root's children become box nodes and their children become
            // folder nodes. Deeper levels are not read.
            var root = VirtualMessageTreeNode.CreateInstance();
            BeginUnboundLoad();
            Nodes.Clear();
            foreach (var box in root.ChildNodes)
            {
                // Box IDs are cast straight to MessageBoxType. Folder nodes take their box's type,
                // so a folder reports its box's type together with its own IDName.
                var node = new MessageTreeNode((MessageBoxType)box.ID, box);
                if (box.ChildNodes != null)
                    foreach (var folder in box.ChildNodes) node.Nodes.Add(new MessageTreeNode((MessageBoxType)box.ID, folder));
                Nodes.Add(node);
            }
            EndUnboundLoad();
            ExpandAll();
        }

        public void SelectInbox()
        {
            // Builds the tree first when called before the handle exists. If there is no inbox
            // node, the selection becomes null.
            if (Nodes.Count == 0) RefreshFolder();
            SelectedNode = Nodes.OfType<MessageTreeNode>().FirstOrDefault(n => n.MessageBoxType == MessageBoxType.Inbox);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = SelectedNode;
            if (node == null) return;
            // For example, a folder with ID 12 under the inbox raises (Inbox, 12), while the Inbox
            // node itself raises (Inbox, null).
            FocusedBoxTypeChanged?.Invoke(this, new FocusedBoxTypeChangedEventArgs(node.MessageBoxType, node.ParentNode == null ? (int?)null : node.IDName.ID));
        }
    }

    // "Move To" with one entry per inbox folder; choosing one moves the focused message there.
    public static class MoveToSubMenuItem
    {
        /// <summary>
        /// The folder list is read once here, so folders created later appear only in a menu built
        /// after them.
        /// </summary>
        public static DXSubMenuItem CreateInstance(GridView view, EventHandler moved)
        {
            var menu = new DXSubMenuItem("Move To");
            foreach (var folder in UserMessageFolderDAO.GetFolderList())
            {
                // Each menu item's handler captures its own folder ID.
                var id = folder.ID;
                menu.Items.Add(new DXMenuItem(folder.Name, (s, e) =>
                {
                    // Does nothing unless the focused row is a SimpleMessage.
                    if (!(view.GetFocusedRow() is SimpleMessage msg)) return;
                    // The move is saved first. Then the row is removed from the view, and the
                    // moved callback gets the menu item's sender and args.
                    UserMessageDAO.MoveToFolder(L.Get<IGMDataContextWrapperFactory>().Create(true), msg.MessageID, id);
                    view.DeleteRow(view.FocusedRowHandle);
                    moved?.Invoke(s, e);
                }));
            }
            return menu;
        }
    }

    // The header of a messaging guide: code, subject and priority; subclasses add the recipients.
    public class MessageGuideDetailHeaderBase : BaseUserControl
    {
        protected LabelControl lblCode = new LabelControl { Text = "Code:", Location = new Point(7, 10) };
        protected MessageTemplateButtonEdit beCode = new MessageTemplateButtonEdit { Location = new Point(56, 7), Size = new Size(200, 20) };
        protected LabelControl lblPriority = new LabelControl { Text = "Priority:", Location = new Point(280, 10) };
        protected MessagePriorityLookUpEdit lkpPriority = new MessagePriorityLookUpEdit { Location = new Point(330, 7), Size = new Size(150, 20) };
        protected LabelControl lblSubject = new LabelControl { Text = "Subject:", Location = new Point(7, 36) };
        protected TextEdit txtSubject = new TextEdit { Location = new Point(56, 33), Size = new Size(420, 20) };

        public MessageGuideDetailHeaderBase()
        {
            Controls.AddRange(new Control[] { lblCode, beCode, lblPriority, lkpPriority, lblSubject, txtSubject });
        }

        public MessageTemplateButtonEdit Code => beCode;

        public virtual void LoadEntity(IGMDataContextWrapper dc, MessageTemplate entity)
        {
            beCode.EditValue = entity.Code;
            txtSubject.Text = entity.Subject;
            lkpPriority.EditValue = entity.PriorityID;
        }

        public virtual void PopulateEntity(MessageTemplate entity)
        {
            // The code is read back from beCode.Text, the shown text, whereas LoadEntity set
            // EditValue.
            entity.Code = beCode.Text;
            entity.Subject = txtSubject.Text;
            entity.PriorityID = NumericHelper.GetInt(lkpPriority.EditValue);
        }

        public virtual bool DoValidation(out string errorText)
        {
            errorText = null;
            // Checks run in order and only the first failure is reported, so a blank code hides a
            // blank subject. Overrides can call this method and then add their recipient checks.
            if (StringHelper.IsBlank(beCode.Text)) errorText = "Please enter the code.";
            else if (StringHelper.IsBlank(txtSubject.Text)) errorText = "Please enter the subject.";
            return errorText == null;
        }
    }
}

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    // The message list's view: unread messages are shown in bold.
    public class MessageGridView : BaseGridView
    {
        public MessageGridView() : this(null) { }
        public MessageGridView(DevExpress.XtraGrid.GridControl grid) : base(grid)
        {
            RowStyle += (s, e) =>
            {
                // For each unread row, a new bold font is built from the row's current font; read
                // rows keep the default font.
                if (GetRow(e.RowHandle) is SimpleMessage m && !m.IsRead) e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            };
        }
        /// <summary>
        /// Must equal the registrator's ViewName, which is the name the grid uses to pair this view
        /// with the registrator that creates it.
        /// </summary>
        protected override string ViewName => "MessageGridView";
    }

    public class MessageGridViewInfoRegistrator : DevExpress.XtraGrid.Registrator.GridInfoRegistrator
    {
        public override string ViewName => "MessageGridView";
        /// <summary>
        /// Creates the view bound to the given grid, which attaches the unread-row RowStyle
        /// handler.
        /// </summary>
        public override DevExpress.XtraGrid.Views.Base.BaseView CreateView(DevExpress.XtraGrid.GridControl grid) { return new MessageGridView(grid); }
    }
}
