namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    partial class ScanDialog
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanDialog));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.dsViewer = new Dynamsoft.Forms.DSViewer();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.accordionControl1 = new ScanAccordionControl();
            this.accAcquire = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.ucScan = new ScanPanel();
            this.ucSource = new SourcePanel();
            this.ucGrab = new GrabCameraPanel();
            this.accSave = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.ucSave = new SavePanel();
            this.aceAcquire = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceSave = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.ucAnnotationAToolbar = new AnnotationAToolbar();
            this.ucFitZoomDeleteToolbar = new FitZoomDeleteToolbar();
            this.ucGeneralToolbar = new GeneralToolbar();
            this.pnlFunction = new FunctionPanel();
            this.ucControlBox = new ControlBoxToolbar();
            this.ucPageToolbar = new PageToolbar();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.accordionControl1.SuspendLayout();
            this.accAcquire.SuspendLayout();
            this.accSave.SuspendLayout();
            this.pnlFunction.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // dsViewer
            // 
            this.dsViewer.Location = new System.Drawing.Point(145, 98);
            this.dsViewer.Name = "dsViewer";
            this.dsViewer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dsViewer.SelectionRectAspectRatio = 0D;
            this.dsViewer.Size = new System.Drawing.Size(474, 536);
            this.dsViewer.TabIndex = 80;
            this.dsViewer.Visible = false;
            this.dsViewer.OnImageAreaDeselected += new Dynamsoft.Forms.Delegate.OnImageAreaDeselectedHandler(this.dsViewer_OnImageAreaDeselected);
            this.dsViewer.OnMouseClick += new Dynamsoft.Forms.Delegate.OnMouseClickHandler(this.dsViewer_OnMouseClick);
            this.dsViewer.OnMouseDoubleClick += new Dynamsoft.Forms.Delegate.OnMouseDoubleClickHandler(this.dsViewer_OnMouseDoubleClick);
            this.dsViewer.OnMouseRightClick += new Dynamsoft.Forms.Delegate.OnMouseRightClickHandler(this.dsViewer_OnMouseRightClick);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Controls.Add(this.accordionControl1);
            this.pnlRight.Location = new System.Drawing.Point(626, 50);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(242, 624);
            this.pnlRight.TabIndex = 84;
            // 
            // accordionControl1
            // 
            this.accordionControl1.AnimationType = DevExpress.XtraBars.Navigation.AnimationType.None;
            this.accordionControl1.Controls.Add(this.accAcquire);
            this.accordionControl1.Controls.Add(this.accSave);
            this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.aceAcquire,
            this.aceSave});
            this.accordionControl1.Location = new System.Drawing.Point(0, 0);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.OptionsHamburgerMenu.DisplayMode = DevExpress.XtraBars.Navigation.AccordionControlDisplayMode.Overlay;
            this.accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.accordionControl1.Size = new System.Drawing.Size(242, 624);
            this.accordionControl1.TabIndex = 87;
            // 
            // accAcquire
            // 
            this.accAcquire.Controls.Add(this.ucScan);
            this.accAcquire.Controls.Add(this.ucSource);
            this.accAcquire.Controls.Add(this.ucGrab);
            this.accAcquire.Name = "accAcquire";
            this.accAcquire.Size = new System.Drawing.Size(240, 274);
            this.accAcquire.TabIndex = 1;
            // 
            // ucScan
            // 
            this.ucScan.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ucScan.Appearance.Options.UseBackColor = true;
            this.ucScan.Location = new System.Drawing.Point(3, 56);
            this.ucScan.Name = "ucScan";
            this.ucScan.Size = new System.Drawing.Size(220, 205);
            this.ucScan.TabIndex = 85;
            // 
            // ucSource
            // 
            this.ucSource.Location = new System.Drawing.Point(0, 0);
            this.ucSource.Margin = new System.Windows.Forms.Padding(0);
            this.ucSource.Name = "ucSource";
            this.ucSource.Size = new System.Drawing.Size(225, 50);
            this.ucSource.TabIndex = 84;
            // 
            // ucGrab
            // 
            this.ucGrab.Location = new System.Drawing.Point(2, 54);
            this.ucGrab.Name = "ucGrab";
            this.ucGrab.Size = new System.Drawing.Size(216, 188);
            this.ucGrab.TabIndex = 86;
            // 
            // accSave
            // 
            this.accSave.Controls.Add(this.ucSave);
            this.accSave.Name = "accSave";
            this.accSave.Size = new System.Drawing.Size(240, 204);
            this.accSave.TabIndex = 2;
            // 
            // ucSave
            // 
            this.ucSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ucSave.Appearance.Options.UseBackColor = true;
            this.ucSave.Location = new System.Drawing.Point(0, 0);
            this.ucSave.Name = "ucSave";
            this.ucSave.Size = new System.Drawing.Size(228, 194);
            this.ucSave.TabIndex = 62;
            // 
            // aceAcquire
            // 
            this.aceAcquire.Appearance.Disabled.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceAcquire.Appearance.Disabled.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceAcquire.Appearance.Disabled.Options.UseFont = true;
            this.aceAcquire.Appearance.Hovered.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceAcquire.Appearance.Hovered.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceAcquire.Appearance.Hovered.Options.UseFont = true;
            this.aceAcquire.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceAcquire.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceAcquire.Appearance.Normal.Options.UseFont = true;
            this.aceAcquire.Appearance.Pressed.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceAcquire.Appearance.Pressed.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceAcquire.Appearance.Pressed.Options.UseFont = true;
            this.aceAcquire.ContentContainer = this.accAcquire;
            this.aceAcquire.Expanded = true;
            this.aceAcquire.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons)});
            this.aceAcquire.Height = 40;
            this.aceAcquire.Name = "aceAcquire";
            this.aceAcquire.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceAcquire.Text = "Acquire Image";
            // 
            // aceSave
            // 
            this.aceSave.Appearance.Disabled.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceSave.Appearance.Disabled.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceSave.Appearance.Disabled.Options.UseFont = true;
            this.aceSave.Appearance.Hovered.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceSave.Appearance.Hovered.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceSave.Appearance.Hovered.Options.UseFont = true;
            this.aceSave.Appearance.Normal.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceSave.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceSave.Appearance.Normal.Options.UseFont = true;
            this.aceSave.Appearance.Pressed.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aceSave.Appearance.Pressed.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.aceSave.Appearance.Pressed.Options.UseFont = true;
            this.aceSave.ContentContainer = this.accSave;
            this.aceSave.Expanded = true;
            this.aceSave.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.HeaderControl),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.ContextButtons)});
            this.aceSave.Height = 40;
            this.aceSave.ImageOptions.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.OriginalSize;
            this.aceSave.Name = "aceSave";
            this.aceSave.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceSave.Text = " Save Image";
            // 
            // ucAnnotationAToolbar
            // 
            this.ucAnnotationAToolbar.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ucAnnotationAToolbar.Appearance.Options.UseBackColor = true;
            this.ucAnnotationAToolbar.Location = new System.Drawing.Point(147, 51);
            this.ucAnnotationAToolbar.Name = "ucAnnotationAToolbar";
            this.ucAnnotationAToolbar.Size = new System.Drawing.Size(215, 43);
            this.ucAnnotationAToolbar.TabIndex = 81;
            // 
            // ucFitZoomDeleteToolbar
            // 
            this.ucFitZoomDeleteToolbar.Location = new System.Drawing.Point(2, 342);
            this.ucFitZoomDeleteToolbar.Margin = new System.Windows.Forms.Padding(4);
            this.ucFitZoomDeleteToolbar.Name = "ucFitZoomDeleteToolbar";
            this.ucFitZoomDeleteToolbar.Size = new System.Drawing.Size(123, 253);
            this.ucFitZoomDeleteToolbar.TabIndex = 34;
            this.ucFitZoomDeleteToolbar.TabStop = false;
            // 
            // ucGeneralToolbar
            // 
            this.ucGeneralToolbar.Location = new System.Drawing.Point(2, 8);
            this.ucGeneralToolbar.Name = "ucGeneralToolbar";
            this.ucGeneralToolbar.Size = new System.Drawing.Size(124, 332);
            this.ucGeneralToolbar.TabIndex = 24;
            this.ucGeneralToolbar.TabStop = false;
            // 
            // pnlFunction
            // 
            this.pnlFunction.Controls.Add(this.ucFitZoomDeleteToolbar);
            this.pnlFunction.Controls.Add(this.ucGeneralToolbar);
            this.pnlFunction.Location = new System.Drawing.Point(3, 50);
            this.pnlFunction.Name = "pnlFunction";
            this.pnlFunction.Size = new System.Drawing.Size(137, 624);
            this.pnlFunction.TabIndex = 24;
            // 
            // ucControlBox
            // 
            this.ucControlBox.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ucControlBox.Appearance.Options.UseBackColor = true;
            this.ucControlBox.Location = new System.Drawing.Point(0, 1);
            this.ucControlBox.Name = "ucControlBox";
            this.ucControlBox.Size = new System.Drawing.Size(866, 36);
            this.ucControlBox.TabIndex = 18;
            // 
            // ucPageToolbar
            // 
            this.ucPageToolbar.Location = new System.Drawing.Point(145, 642);
            this.ucPageToolbar.Margin = new System.Windows.Forms.Padding(4);
            this.ucPageToolbar.Name = "ucPageToolbar";
            this.ucPageToolbar.Size = new System.Drawing.Size(475, 31);
            this.ucPageToolbar.TabIndex = 42;
            this.ucPageToolbar.TabStop = false;
            // 
            // ScanDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::WinApp.GeneralModules.Properties.Resources.main_bg;
            this.ClientSize = new System.Drawing.Size(870, 679);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.ucAnnotationAToolbar);
            this.Controls.Add(this.ucControlBox);
            this.Controls.Add(this.ucPageToolbar);
            this.Controls.Add(this.dsViewer);
            this.Controls.Add(this.pnlFunction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScanDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan & Camera";
            this.Load += new System.EventHandler(this.Me_Load);
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.accordionControl1.ResumeLayout(false);
            this.accAcquire.ResumeLayout(false);
            this.accSave.ResumeLayout(false);
            this.pnlFunction.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ControlBoxToolbar ucControlBox;
        private FitZoomDeleteToolbar ucFitZoomDeleteToolbar;
        private PageToolbar ucPageToolbar;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private SavePanel ucSave;
        private ScanPanel ucScan;
        private GrabCameraPanel ucGrab;
        private SourcePanel ucSource;
        private AnnotationAToolbar ucAnnotationAToolbar;
        private Dynamsoft.Forms.DSViewer dsViewer;
        private System.Windows.Forms.Panel pnlRight;
        private GeneralToolbar ucGeneralToolbar;
        private FunctionPanel pnlFunction;
        private ScanAccordionControl accordionControl1;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accAcquire;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accSave;
        private DevExpress.XtraBars.Navigation.AccordionControlElement aceAcquire;
        private DevExpress.XtraBars.Navigation.AccordionControlElement aceSave;
    }
}
