// Stands in for DevExpress (DevExpress.XtraEditors.CustomEditor): the contract of a control hosted in an AnyControlEdit.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.CustomEditor
{
    public interface IAnyControlEdit : IDisposable
    {
        event EventHandler EditValueChanged;
        object EditValue { get; set; }
        bool AllowBitmapCache { get; }
        bool AllowBorder { get; }
        bool SupportsDraw { get; }
        bool AllowClick(Point point);
        Size CalcSize(Graphics g);
        void Draw(GraphicsCache cache, AnyControlEditViewInfo viewInfo);
        string GetDisplayText(object editValue);
        bool IsNeededKey(KeyEventArgs e);
        void SetupAsDrawControl();
        void SetupAsEditControl();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.XtraEditors.Repository;

    public class AnyControlEditViewInfo : BaseEditViewInfo
    {
        public AnyControlEditViewInfo(RepositoryItem item) : base(item) { }
    }
}
