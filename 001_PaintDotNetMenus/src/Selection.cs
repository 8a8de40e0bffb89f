/*
 * A rectangular selection that counts as empty when its width or height is zero or negative.
 */
using System.Drawing;

namespace PaintDotNet
{
    public class Selection
    {
        public Rectangle Bounds { get; set; }

        public bool IsEmpty
        {
            get { return this.Bounds.Width <= 0 || this.Bounds.Height <= 0; }
        }
    }
}
