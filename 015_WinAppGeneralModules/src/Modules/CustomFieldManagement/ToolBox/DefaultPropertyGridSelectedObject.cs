using System.ComponentModel;
using System.Drawing;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// A custom PropertyGridSelectObject for all controls
    /// </summary>
    [DefaultProperty("TypeName")]
    public class DefaultPropertyGridSelectedObject : EmptyPropertyGridSelectedObject
    {
        /// <summary>
        /// Getters return these cached values, not the control's, so the grid shows what was last
        /// set through this object.
        /// </summary>
        private int _locationX;
        private int _locationY;
        private string _name;
        private int _sizeHeight;
        private int _sizeWidth;
        private bool _inactive;

        /// <summary>
        /// The constructor
        /// </summary>
        public DefaultPropertyGridSelectedObject(CustomFieldTemplate templateControl)
            : base(templateControl)
        {
            // Each setter writes back to the template control, so construction reassigns the
            // control's current label, location, size and flag unchanged.
            Name = templateControl.Label.Text;
            X = templateControl.Location.X;
            Y = templateControl.Location.Y;
            Width = templateControl.Width;
            Height = templateControl.Height;
            Inactive = templateControl.Inactive;
        }

        /// <summary>
        /// Gets or sets the name of the Label
        /// </summary>
        [Category("Design"), Description("Label Name")]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                var label = _templateControl.Label;
                // With no label, the name is still cached and shown in the grid.
                if (_templateControl.Label != null)
                {
                    label.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the control
        /// </summary>
        [Category("Size"), Description("Width")]
        public int Width
        {
            get { return _sizeWidth; }
            set
            {
                _sizeWidth = value;
                // Keeps the current height; only the width changes.
                _templateControl.Size = new Size(value, _templateControl.Size.Height);
                _templateControl.Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the control
        /// </summary>
        [Category("Size"), Description("Height")]
        public int Height
        {
            get { return _sizeHeight; }
            set
            {
                _sizeHeight = value;
                // Keeps the current width; only the height changes.
                _templateControl.Size = new Size(_templateControl.Size.Width, value);
            }
        }

        /// <summary>
        /// Gets or sets the x location of the control
        /// </summary>
        [Category("Location"), Description("X")]
        public int X
        {
            get { return _locationX; }
            set
            {
                _locationX = value;
                // Keeps the current Y. Each location setter changes one coordinate only.
                _templateControl.Location = new Point(value, _templateControl.Location.Y);
            }
        }

        /// <summary>
        /// Gets or sets the y location of the control
        /// </summary>
        [Category("Location"), Description("Y")]
        public int Y
        {
            get { return _locationY; }
            set
            {
                _locationY = value;
                _templateControl.Location = new Point(_templateControl.Location.X, value);
            }
        }

        [Category("Inactive"), Description("Inactive")]
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                _inactive = value;
                // Forwarded at once, so the template reflects the flag without a separate save
                // step.
                _templateControl.Inactive = value;
            }
        }
    }
}
