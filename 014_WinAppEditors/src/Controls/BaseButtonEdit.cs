/*
 * A DevExpress button editor that picks one entity. The first button opens a find dialog over a
 * subclass's DataSource, and the second button clears the value. Typed text is looked up by code
 * through DoGetEntity when focus leaves. A chosen entity's ID goes into Tag, where EntityID reads
 * it, and its code or name becomes the edit value. Enter records the old value and subscribes to
 * EditValueChanged, and Leave compares against it and unsubscribes again. Every selection or clear
 * goes through SetValues, and subscribers of EntitySelected get the entity, or null on clearing.
 */
using WinApp.Editors.DXUtil;

namespace WinApp.Editors.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Repository;
    using WinApp.DataAccess;
    using WinApp.DataAccess.Interfaces;
    using WinApp.DataAccess.Tooler;
    using WinApp.DataHelpers;
    using WinApp.Editors.Forms;
    using WinApp.Exceptions;
    using WinApp.Objects;
    using WinApp.UICommon;

    [ToolboxItem(false)]
    [DefaultEvent("EntitySeleted")]
    public class BaseButtonEdit : DevExpress.XtraEditors.ButtonEdit, IHasChangesComponent
    {
        /// <summary>
        /// Raised before any button's action. Setting Cancel on the args stops the action, the
        /// ClearButtonClicked event and the base click handling.
        /// </summary>
        [Category("Action")]
        public event EventHandler<BeforeButtonPressedEventArgs> BeforeButtonClicked;

        /// <summary>
        /// Receives the selected entity, or null when the value is cleared. HasChanges is only set
        /// when this event has subscribers.
        /// </summary>
        [Category("Action")]
        public event GridRowSeletedEventHandler EntitySelected;

        /// <summary>
        /// Raised after the clear action, only for a button whose tooltip is exactly "Clear". The
        /// sender is the button, not this editor.
        /// </summary>
        [Category("Action")]
        public event EventHandler<EventArgs> ClearButtonClicked;

        /// <summary>
        /// Extra lookup and category lists handed to the find dialog. It stays null unless
        /// SetCommonList is called.
        /// </summary>
        private FindControlCommonList _commonList;
        /// <summary>
        /// Edit value captured on Enter, which Leave compares against to tell a cleared value from
        /// a newly typed code.
        /// </summary>
        private object _oldEditValue;
        /// <summary>
        /// Set once EditValue changes between Enter and Leave. It stays set after a failed code
        /// lookup, so the next Enter keeps the earlier old value and subscribes nothing, and the
        /// next Leave checks the pending text again.
        /// </summary>
        private bool _isEditValueValueChanged;
        private object _newEditValue;
        private bool _ignoreCheckingCodeOnChanging;

        [Browsable(false)]
        public int EntityID
        {
            get
            {
                // Converted from Tag, where SetValues stores the entity ID or null.
                return NumericHelper.GetInt(Tag);
            }
        }

        [Browsable(false)]
        public int? NullableEntityID
        {
            get
            {
                return NumericHelper.Get_Null_Int(Tag);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanges { get; set; }

        public new bool DesignMode
        {
            get
            {
                // Uses DesignHelper instead of the inherited component flag. The
                // IgnoreCheckingCodeOnChanging setter relies on it.
                return DesignHelper.IsDesignMode();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreCheckingCodeOnChanging
        {
            get
            {
                return _ignoreCheckingCodeOnChanging;
            }
            set
            {
                _ignoreCheckingCodeOnChanging = value;
                // Setting true only records the flag and leaves any handlers attached in OnLoaded
                // in place.
                if (DesignMode)
                {
                    return;
                }
                // Setting false subscribes the key, enter and leave handlers. Each one is removed
                // before it is added, so setting the flag repeatedly never subscribes a handler
                // twice.
                if (_ignoreCheckingCodeOnChanging)
                {
                    return;
                }

                //Detach all events

                KeyDown -= BaseButtonEdit_KeyDown;
                Enter -= BaseButtonEdit_Enter;
                Leave -= BaseButtonEdit_Leave;
                //Then attaches all events

                KeyDown += BaseButtonEdit_KeyDown;
                Enter += BaseButtonEdit_Enter;
                Leave += BaseButtonEdit_Leave;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        new public RepositoryItemBaseButtonEdit Properties
        {
            get
            {
                // Cast with as, so it yields null for any other repository item type. Registration
                // in the static constructor ties this editor's name to that type.
                return base.Properties as RepositoryItemBaseButtonEdit;
            }
        }

        public override string EditorTypeName
        {
            get
            {
                // Must match RepositoryItemBaseButtonEdit.EditorName, the name under which the
                // pair is registered.
                return "BaseButtonEdit";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HideQuickAddButton { get; set; }

        protected virtual bool RefreshButtonVisible
        {
            get
            {
                return false;
            }
        }

        protected virtual string FormCaption
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Subclasses must override this. The base getter throws, so opening the find dialog
        /// without an override fails.
        /// </summary>
        protected virtual object DataSource
        {
            get
            {
                throw  new MethodOrPropertyNotImplementException(GetType(), "DataSource");
            }
        }

        protected virtual Func<Form> QuickFormFactory { get { return null; } }

        /// <summary>
        /// When true, SetValues shows the name in the editor and the code in the tooltip, instead
        /// of the reverse.
        /// </summary>
        protected virtual bool IsShowName { get { return false; } }

        static BaseButtonEdit()
        {
            // Registers the editor and repository item pair before any instance is created.
            RepositoryItemBaseButtonEdit.Register();
        }

        public BaseButtonEdit()
        {
            Width = 160;
            Height = 20;
            HasChanges = false;
        }

        /// <summary>
        /// For example, an entity with ID 12, code "C01" and name "Cash" shows "C01" with tooltip
        /// "Cash" by default, or "Cash" with tooltip "C01" when IsShowName is true. In both cases
        /// Tag becomes 12. A null entity clears Tag, the tooltip and the value.
        /// </summary>
        public virtual void SetValues(IDNameCodeEntity entity)
        {
            if (entity == null)
            {
                Tag = null;
                ToolTip = null;
                EditValue = null;
                return;
            }

            Tag = entity.ID;
            if(IsShowName == false)
            {
                EditValue = entity.Code;
                ToolTip = entity.Name;
               return;
            }


            EditValue = entity.Name;
            ToolTip = entity.Code;
        }

        /// <summary>
        /// Fills the companion text editor first, then this editor, from the same entity.
        /// </summary>
        public void SetValues(LabelTextEdit txt, IDNameCodeEntity entity)
        {
            txt.SetValues(entity);
            SetValues(entity);
        }

        /// <summary>
        /// Sets every button's Enabled to the argument, so Disable() greys out all buttons and
        /// Disable(true) restores them. The text box itself is untouched.
        /// </summary>
        public void Disable(bool isEnabled = false)
        {
            foreach (EditorButton button in Properties.Buttons)
            {
                button.Enabled = isEnabled;
            }
        }

        public void SetCommonList(List<IDNameCode> lkpDataSource, List<SortableIDID2> categoryItems)
        {
            _commonList = new FindControlCommonList(lkpDataSource, categoryItems);
        }

        /// <summary>
        /// Fills a blank Text with the entity's code, or with a newly generated sequence code when
        /// the entity has none, then looks the value up by code. It returns true only when another
        /// entity owns that code. For entity ID 5, a match with ID 7 gives true, while a match with
        /// ID 5, no match or a null lookup function gives false.
        /// </summary>
        public bool GenerateAndCheckUniqueCodeExists(IGetSequenceNumber dc, IIDCodeEntity entity, string sequenceNumberType, Func<string , IIDEntity> getSingleByCode)
        {
            if (StringHelper.IsBlank(Text))
            {
                Text = StringHelper.IsBlank(entity.Code) ? CodeGenerator.Generate(dc, sequenceNumberType) : entity.Code;
            }

            var e1 = getSingleByCode != null ? getSingleByCode(EditValue?.ToString()) : null;
            if (e1 == null)
            {
                return false;
            }

            return !(entity.ID == e1.ID);
        }

        /// <summary>
        /// Runs the index-based action directly, skipping the ReadOnly check and
        /// BeforeButtonClicked, and then the base click.
        /// </summary>
        public new void PerformClick(EditorButton button)
        {
            DoClickButton(button);
            base.PerformClick(button);
        }

        #region "Event Handlers overriden"

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Applies only when there are exactly two buttons. Two glyph buttons without images
            // are replaced by the browse and clear buttons in that order, matching the index 0 and
            // 1 actions in DoClickButton.
            if (Visible && Properties.Buttons.Count == 2)
            {

                if (Properties.Buttons.All(x => x.Kind == ButtonPredefines.Glyph && x.Image == null))
                {
                    Properties.Buttons.Clear();
                    Properties.Buttons.Add(BrowserEditorButton.CreateInstance());
                    Properties.Buttons.Add(ClearEditorButton.CreateInstance());
                }
                // Styles the first browse button and the first clear button that still have no
                // image.
                Properties.Buttons.OfType<BrowserEditorButton>().FirstOrDefault(x => x.Image == null)?.SetProperties();
                Properties.Buttons.OfType<ClearEditorButton>().FirstOrDefault(x => x.Image == null)?.SetProperties();
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            // With the flag set, no code lookup handlers are attached. Otherwise removing before
            // adding keeps one subscription each if OnLoaded runs again.
            if (_ignoreCheckingCodeOnChanging)
            {
                return;
            }

            //Detach all events
            KeyDown -= BaseButtonEdit_KeyDown;
            Enter -= BaseButtonEdit_Enter;
            Leave -= BaseButtonEdit_Leave;

            //Then attaches all events
            KeyDown += BaseButtonEdit_KeyDown;
            Enter += BaseButtonEdit_Enter;
            Leave += BaseButtonEdit_Leave;
        }

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // A read-only editor ignores every button, including the base handling.
            if (Properties.ReadOnly)
            {
                return;
            }

            if (BeforeButtonClicked != null)
            {
                var e = new BeforeButtonPressedEventArgs(buttonInfo.Button);
                BeforeButtonClicked(this, e);
                if (e.Cancel)
                {
                    return;
                }
            }

            DoClickButton(buttonInfo.Button);

            // The clear button is matched by its tooltip text, so a button at index 1 with another
            // tooltip clears the value but raises no ClearButtonClicked.
            if (buttonInfo.Button.ToolTip == "Clear")
            {
                ClearButtonClicked?.Invoke(buttonInfo.Button, EventArgs.Empty);
            }
            base.OnClickButton(buttonInfo);
        }

        #endregion

        #region "Event Handlers"

        private void BaseButtonEdit_Enter(object sender, EventArgs e)
        {
            // While a change is still pending from a failed lookup, the old value is kept and no
            // new subscription is made.
            if (_isEditValueValueChanged == false)
            {
                _oldEditValue = EditValue;
                AttachEvents();
            }
        }

        private void BaseButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            _isEditValueValueChanged = true;
        }

        /// <summary>
        /// On leave, typed text is looked up as a code. Clearing the text (old value present, new
        /// blank) is not looked up and clears Tag. The finally block always removes the change
        /// handler that Enter added.
        /// </summary>
        private void BaseButtonEdit_Leave(object sender, EventArgs e)
        {
            try
            {
                if (_isEditValueValueChanged == false)
                {
                    return;
                }

                _newEditValue = EditValue;

                // Nothing to resolve when the editor was empty both before and after.
                if (_oldEditValue == null && _newEditValue == null)
                {
                    return;
                }

                // An emptied value clears the entity the same way Delete or the clear button does.
                if (_oldEditValue != null && StringHelper.IsBlank(_newEditValue?.ToString()))
                {
                    SetValues(null);
                    _isEditValueValueChanged = false;
                    if (EntitySelected != null)
                    {
                        HasChanges = true;
                        EntitySelected(this, null);
                    }
                    return;
                }

                // The earlier returns leave _newEditValue non-null here. A known code loads the
                // entity and raises EntitySelected. An unknown code leaves Tag on the previous ID,
                // sets HasChanges and keeps the flag set.
                if (LoadEntityByCode(_newEditValue.ToString()))
                {
                    _isEditValueValueChanged = false;
                }
                else
                {
                    if (_isEditValueValueChanged)
                    {
                        HasChanges = true;
                    }
                }
            }
            finally
            {
                // Pairs with AttachEvents in Enter. Removing a handler that was never added has no
                // effect, so this also holds when Enter skipped the attach.
                DetachEvents();
            }
        }

        private void BaseButtonEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete sets HasChanges even when the editor is already empty. In that case
            // LoadEntity returns without raising EntitySelected.
            if (e.KeyCode == Keys.Delete)
            {
                HasChanges = true;

                LoadEntity(null, false);
            }
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Returns false when DoGetEntity finds nothing, leaving the value and Tag untouched.
        /// </summary>
        private bool LoadEntityByCode(string code)
        {
            INameCodeEntity entity = DoGetEntity(code);
            if (entity == null)
            {
                return false;
            }

            LoadEntity(entity.GetNameCodeEntity(), false);
            return true;
        }

        private void DoClickButton(EditorButton button)
        {
            // Buttons act by position: index 0 opens the find dialog and index 1 clears. Any other
            // index does nothing here.
            if (button.Index == 0)
            {
                PerformDefaultButton();
            }
            else if (button.Index == 1)
            {
                LoadEntity(null, false);
            }
        }

        private void PerformDefaultButton()
        {
            // Read once for the dialog. The lambda passed below lets the dialog read it again
            // later.
            object dataSource = DataSource;
            if (dataSource == null)
            {
                throw new Exception("DataSource should not be null.");
            }

            using (var findDialog= new FindDialog(new FindDialogConfig(
                         dataSource,
                         RefreshButtonVisible,
                         HideQuickAddButton,
                         _commonList, 
                         QuickFormFactory, 
                         () => DataSource,
                         FormCaption,
                         this.GridDataSourceChanged)))
            {
                // Subclass hook that runs before the dialog is shown.
                this.CreateOrChangeControls(findDialog);
                if (DialogResult.OK == findDialog.ShowDialog(this))
                {
                    // Checks against the current value, so reselecting the code already shown
                    // raises no EntitySelected.
                    LoadEntity(findDialog.SelectedEntity, true);
                }
            }
        }

        private void LoadEntity(IDNameCodeEntity entity, bool checkCurrentValue)
        {
            if (EditValue == null && entity == null)
            {
                return;
            }

            // With checkCurrentValue, picking the entity whose code "C01" already equals the edit
            // value changes nothing and raises no event.
            if (checkCurrentValue && EditValue != null && entity != null && EditValue.ToString() == entity.Code)
            {
                return;
            }

            SetValues(entity);
            // SetValues changes EditValue, which raises the change handler while the editor is
            // focused. Resetting the flag afterwards stops Leave from looking up the value just
            // loaded.
            _isEditValueValueChanged = false;

            if (EntitySelected == null)
            {
                return;
            }
            HasChanges = true;

            EntitySelected(this, entity);
        }

        private void AttachEvents()
        {
            this.EditValueChanged += BaseButtonEdit_EditValueChanged;
        }

        private void DetachEvents()
        {
            this.EditValueChanged -= BaseButtonEdit_EditValueChanged;
        }

        #endregion


        /// <summary>
        /// Subclasses override this to look up a typed code and return null when there is no match,
        /// which Leave treats as an unresolved code. The base throws.
        /// </summary>
        protected virtual INameCodeEntity DoGetEntity(string code)
        {
            throw new MethodOrPropertyNotImplementException(this.GetType(), "DoGetEntity");
        }


        /// <summary>
        /// Hook for adjusting the find dialog before it opens. It is empty by default.
        /// </summary>
        protected virtual void CreateOrChangeControls(FindDialog findDialog)
        {
        }

        /// <summary>
        /// Handed to the find dialog config as a callback. It is empty by default.
        /// </summary>
        protected virtual  void GridDataSourceChanged(FindDialog findDialog)
        {
        }
    }
}
