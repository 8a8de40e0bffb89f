// Stands in for DevExpress (DevExpress.XtraBars.Alerter): the alert is a small borderless window at the lower right that hides itself after AutoFormDelay.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertButtonStyle { Button, Check }

    public class AlertButton
    {
        public string Name { get; set; }
        public string Hint { get; set; }
        public bool Down { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int ImageDownIndex { get; set; } = -1;
        public AlertButtonStyle Style { get; set; }
    }

    public class AlertButtonCollection : List<AlertButton> { }

    public class AlertFormCore : Form
    {
        internal AlertFormCore(AlertControl owner, string caption, string text, Image image)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(300, 110);
            Text = caption;
            var area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
            var body = new Label { Text = text, Dock = DockStyle.Fill, Image = image, ImageAlign = ContentAlignment.MiddleLeft, Padding = new Padding(40, 0, 0, 0) };
            body.Click += (s, e) => owner.RaiseAlertClick(this);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28 };
            foreach (var b in owner.Buttons)
            {
                // Every alert button here is a plain captioned button: Style, Down and the image
                // indexes are not used, unlike DevExpress, where a Check button toggles Down and
                // buttons show images.
                var btn = new Button { Text = b.Hint ?? b.Name, AutoSize = true };
                var ab = b;
                btn.Click += (s, e) => owner.RaiseButtonClick(this, ab);
                buttons.Controls.Add(btn);
            }
            Controls.Add(body);
            Controls.Add(buttons);
            if (owner.AutoFormDelay > 0)
            {
                var t = new Timer { Interval = owner.AutoFormDelay };
                t.Tick += (s, e) => { t.Dispose(); if (!IsDisposed) Close(); };
                t.Start();
            }
        }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertFormCore form) { AlertForm = form; }
        public AlertFormCore AlertForm { get; }
    }
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertButtonClickEventArgs : AlertClickEventArgs
    {
        public AlertButtonClickEventArgs(AlertFormCore form, AlertButton button) : base(form) { Button = button; }
        public AlertButton Button { get; }
    }
    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

    public class AlertControl : Component
    {
        public event AlertClickEventHandler AlertClick;
        public event AlertButtonClickEventHandler ButtonClick;
        public int AutoFormDelay { get; set; } = 7000;
        public bool ShowPinButton { get; set; } = true;
        public AlertButtonCollection Buttons { get; } = new AlertButtonCollection();

        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image)
        {
            var f = new AlertFormCore(this, caption, text, image);
            // The hotTrackedText argument is ignored, so the alert keeps its text while the
            // pointer is over it, unlike DevExpress, which shows hotTrackedText then.
            if (owner != null) f.Show(owner); else f.Show();
        }

        internal void RaiseAlertClick(AlertFormCore f) { AlertClick?.Invoke(this, new AlertClickEventArgs(f)); }
        internal void RaiseButtonClick(AlertFormCore f, AlertButton b) { ButtonClick?.Invoke(this, new AlertButtonClickEventArgs(f, b)); }
    }
}
