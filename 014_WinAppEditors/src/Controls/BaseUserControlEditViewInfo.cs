/*
 * Computes layout and appearance for BaseCompositeEdit. Its main output is UserControlTextRect:
 * CalcContentRect derives it from the content rectangle and the vertical text alignment, while
 * Offset, Assign and Reset keep it in step. The editor places the child from that rectangle, and
 * the painter fills around it or draws text into it. When an owner editor exists, base content
 * drawing is turned off so the child shows the value.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls {
    public class BaseUserControlEditViewInfo : BaseEditViewInfo {
        public BaseUserControlEditViewInfo(RepositoryItem item) : base(item) {}
        protected Rectangle _userControlTextRect;
        
		/// <summary>
		/// Copies the child rectangle too, so a copied view info places the child in the same spot.
		/// </summary>
		protected override void Assign(BaseControlViewInfo info) {
			base.Assign(info);
			BaseUserControlEditViewInfo source = info as BaseUserControlEditViewInfo;
			if(source == null) return;
			this._userControlTextRect = source._userControlTextRect;
		}

        /// <summary>
        /// Read-only editors get window-text color on a light control background instead of the
        /// base defaults.
        /// </summary>
        protected override AppearanceDefault CreateDefaultAppearance() {
			if(!Item.ReadOnly) 
				return base.CreateDefaultAppearance();
			return new AppearanceDefault(GetSystemColor(SystemColors.WindowText), GetSystemColor(SystemColors.ControlLight));
		}

        public override bool DefaultAllowDrawFocusRect { get { return true; } }

        public virtual Rectangle UserControlTextRect { get { return _userControlTextRect; } }
        public virtual bool AllowDrawText { get { return true; } }

        /// <summary>
        /// Content drawing is off whenever an owner editor exists.
        /// </summary>
        public override bool AllowDrawContent {
            get {
                if (this.OwnerEdit != null)
                    return false;

            return true; }
        }
        public new BaseCompositeEdit OwnerEdit { get { return base.OwnerEdit as BaseCompositeEdit; } }
        public new RepositoryItemBaseUserControlEdit Item { get { return base.Item as RepositoryItemBaseUserControlEdit; } }

		
		/// <summary>
		/// In-place editors gain 2 pixels of width, matching the 1 pixel CalcUserControlRect trims
		/// from each side.
		/// </summary>
		protected override Size CalcContentSize(Graphics g) {
			Size res = base.CalcContentSize(g);
			if (InplaceType != DevExpress.XtraEditors.Controls.InplaceType.Standalone) res.Width += 2;
			return res;
		}

        int baselineOffset = 0;
        public virtual int TextBaselineOffset { get { return baselineOffset; } }

        /// <summary>
        /// The baseline is the text ascent plus a one-pixel indent, or 0 when no text size has been
        /// measured.
        /// </summary>
        protected virtual void CalcTextBaseline(Graphics g) {
            if(TextSize == Size.Empty) {
                baselineOffset = 0;
                return;
            }
            const int textSideIndent = 1;
            baselineOffset = GetTextAscentHeight() + textSideIndent;
        }
        public override void CalcViewInfo(Graphics g) {
			base.CalcViewInfo(g);
			CalcTextBaseline(g);
		}
        /// <summary>
        /// If the text is at least as tall as the content, the full rect is kept. Otherwise, for
        /// content 20 high at Y 0 with text 14 high, centered alignment gives Y = 0 + (20-14)/2 = 3
        /// and Bottom gives Y 6, while Top keeps Y 0; the height becomes 14. With TextUseFullBounds
        /// the height is the content height instead.
        /// </summary>
        protected override void CalcContentRect(Rectangle bounds) {
            base.CalcContentRect(bounds);
            _userControlTextRect = CalcUserControlRect(ContentRect);
			if(TextSize.Height >= ContentRect.Height) return;
			int h = TextSize.Height;
			if(TextUseFullBounds) h = ContentRect.Height;
			switch(PaintAppearance.GetTextOptions().VAlignment) {
				case VertAlignment.Top:
					break;
				case VertAlignment.Bottom:
					_userControlTextRect.Y = ContentRect.Bottom - h;
					break;
				default:
					_userControlTextRect.Y = ContentRect.Y + (ContentRect.Height - h) / 2;
					break;
			}
            _userControlTextRect.Height = h;
        }
 
        public override void Reset() {
            _userControlTextRect = Rectangle.Empty;
            base.Reset();
        }

        public override Rectangle GetTextBounds() {
			return UserControlTextRect;
        }

		/// <summary>
		/// Standalone editors use the whole content rect; in-place editors lose one pixel on each
		/// side.
		/// </summary>
		protected virtual Rectangle CalcUserControlRect(Rectangle content) {
			Rectangle res = content;
            if (InplaceType != InplaceType.Standalone)
                res.Inflate(-1, 0);
            return res;
		}

		public override bool IsSupportIncrementalSearch { get { return true; } }
		public override EditHitInfo CalcHitInfo(Point p) {
            EditHitInfo res = base.CalcHitInfo(p);
			return res;
		}

		/// <summary>
		/// Moves the cached rect together with the rest of the view info; an empty rect stays
		/// empty.
		/// </summary>
		public override void Offset(int x, int y) {            
			base.Offset(x, y);
			if(!_userControlTextRect.IsEmpty) _userControlTextRect.Offset(x, y);
		}

		/// <summary>
		/// Blanks the display text while the base measures, so the current text does not enter the
		/// minimum height. The finally block restores the text even if measuring throws.
		/// </summary>
		protected override int CalcMinHeightCore(Graphics g) {
			int res = 0;
			string t = fDisplayText;
			fDisplayText = "";
			try {
				res = base.CalcMinHeightCore(g);
			} finally {
				fDisplayText = t;
			}
			return res;
		}
        /// <summary>
        /// When Windows 7 borders are requested, XP button-edit border painters are replaced with
        /// the XP text border painter.
        /// </summary>
        protected sealed override DevExpress.Utils.Drawing.BorderPainter GetBorderPainterCore() {
            DevExpress.Utils.Drawing.BorderPainter p = base.GetBorderPainterCore();
            if(p is WindowsXPButtonEditBorderPainter && this.LookAndFeel.UseWindows7Border) return new WindowsXPTextBorderPainter();
            return p;
        }
        /// <summary>
        /// With skins the border is Hot while focused and Normal otherwise; other styles use the
        /// base state.
        /// </summary>
        public sealed override ObjectState CalcBorderState() {
            if(this.LookAndFeel.ActiveStyle != DevExpress.LookAndFeel.ActiveLookAndFeelStyle.Skin) return base.CalcBorderState();
            return this.Focused ? ObjectState.Hot : ObjectState.Normal;
        }
    }
}
