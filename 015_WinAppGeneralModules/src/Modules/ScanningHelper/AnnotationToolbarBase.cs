/*
 * Sets up the document viewer's annotation tool when one of four shape buttons is clicked: line,
 * ellipse, rectangle or text. Each handler clears DSViewer.MouseShape, sets a new pen, fill or
 * text colour and the annotation type, then shows the Annotation toolbar if it is hidden. DSViewer
 * and Annotation have public setters and protected getters, so the owner must assign both before
 * any handler runs.
 */
#region Using Directives

using Dynamsoft.Forms;
using Dynamsoft.Forms.Enums;
using System;
using System.Drawing;

#endregion

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class AnnotationToolbarBase : ToolbarBase
    {
        #region Properties

        /// <summary>
        /// Read by every handler; a handler that runs before this is assigned throws.
        /// </summary>
        public DSViewer DSViewer { protected get; set; }

        public virtual AnnotationAToolbar Annotation { protected get; set; }

        #endregion

        #region Event Handlers

        protected void picboxLine_Click(object sender, EventArgs e)
        {
            DSViewer.MouseShape = false;

            DSViewer.Annotation.Pen = new Pen(Color.Blue, 5);
            DSViewer.Annotation.Type = EnumAnnotationType.AT_CURVE;
            if (Annotation.Visible == false)
            {
                Annotation.Visible = true;
            }
        }

        protected void picboxEllipse_Click(object sender, EventArgs e)
        {
            DSViewer.MouseShape = false;

            DSViewer.Annotation.Pen = new Pen(Color.Black, 2);
            DSViewer.Annotation.FillColor = Color.Blue;
            DSViewer.Annotation.Type = EnumAnnotationType.AT_ELLIPSE;
            if (Annotation.Visible == false)
            {
                Annotation.Visible = true;
            }
        }

        protected void picboxRectangle_Click(object sender, EventArgs e)
        {
            DSViewer.MouseShape = false;

            DSViewer.Annotation.Pen = new Pen(Color.Black, 2);
            DSViewer.Annotation.FillColor = Color.ForestGreen;
            DSViewer.Annotation.Type = EnumAnnotationType.AT_RECTANGLE;
            if (Annotation.Visible == false)
            {
                Annotation.Visible = true;
            }
        }

        /// <summary>
        /// Only TextColor and Type are set here, so Pen and FillColor keep whatever the last shape
        /// handler left on DSViewer.Annotation.
        /// </summary>
        protected void picboxText_Click(object sender, EventArgs e)
        {
            DSViewer.MouseShape = false;

            DSViewer.Annotation.TextColor = Color.Black;
            DSViewer.Annotation.Type = EnumAnnotationType.AT_TEXT;
            if (Annotation.Visible == false)
            {
                Annotation.Visible = true;
            }
        }

        #endregion
    }
}
