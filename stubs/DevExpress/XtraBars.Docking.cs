// Stands in for DevExpress (DevExpress.XtraBars.Docking): a dock panel is a captioned panel docked to one side of its form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    public class ControlContainer : Panel { }

    public class DockPanel : Panel
    {
        private DockingStyle _dock;
        private readonly Label _caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
        public DockPanel() { Controls.Add(_caption); }
        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                // Float maps to DockStyle.None, so the panel stays where it is instead of opening
                // a floating window as in DevExpress.
                base.Dock = value == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left : value == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right
                    : value == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : value == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                    : value == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.None;
            }
        }
        public override string Text { get { return _caption.Text; } set { _caption.Text = value; } }
        public Guid ID { get; set; }
        /// <summary>
        /// These options are only stored; no close button or drag docking is offered, unlike
        /// DevExpress.
        /// </summary>
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size OriginalSize { get; set; }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer c) { c.Dock = System.Windows.Forms.DockStyle.Fill; c.BringToFront(); }
        }
    }

    public class DockPanelCollection : List<DockPanel> { }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public void BeginInit() { }
        public void EndInit() { }
    }
}
