/*
 * A WinForms user control that lays out image-editing buttons as picture boxes: rotate, flip,
 * mirror, move, select, cut, crop and four annotation tools. The constructor builds the controls,
 * wires click handlers, passes each button to SubscribeMouseEvents, and then disables everything.
 * A host must call EnableAllButtons before the toolbar can be used. Image operations go to
 * ImageCore, while the pointer mode and annotation mode are set on DSViewer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinApp.UICommon;
using Dynamsoft.Core;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class GeneralToolbar : AnnotationToolbarBase
    {
        #region Control Creation

        /// <summary>
        /// This property is write-only from outside. It must be assigned before any button is
        /// clicked, because every image handler dereferences it without a null check.
        /// </summary>
        public ImageCore ImageCore { private get; set; }

        private PictureBox picboxFlip;
        private PictureBox picboxRotateLeft;
        private PictureBox picboxMirror;
        private PictureBox picboxRotateRight;
        private Label lbReshape;
        private Label lbGeneral;
        private PictureBox picboxPoint;
        private PictureBox picboxHand;
        private Label lblCutCrop;
        private PictureBox picboxCut;
        private PictureBox picboxCrop;
        private Label lbAnnotate;
        private PictureBox picboxText;
        private PictureBox picboxEllipse;
        private PictureBox picboxRectangle;
        private PictureBox picboxLine;

        public GeneralToolbar()
        {
            // This must run first, because every picture box field stays null until it does.
            InitializeComponent();

            SubscribeMouseEvents(picboxFlip);
            SubscribeMouseEvents(picboxRotateLeft);
            SubscribeMouseEvents(picboxMirror);
            SubscribeMouseEvents(picboxRotateRight);
            SubscribeMouseEvents(picboxHand);
            SubscribeMouseEvents(picboxPoint);
            SubscribeMouseEvents(picboxCrop);
            SubscribeMouseEvents(picboxCut);
            // The four annotation buttons get their Click handlers here, unlike the other buttons,
            // which are wired inside InitializeComponent.
            picboxText.Click += picboxText_Click;
            SubscribeMouseEvents(picboxText);
            picboxEllipse.Click += picboxEllipse_Click;
            SubscribeMouseEvents(picboxEllipse);
            picboxRectangle.Click += picboxRectangle_Click;
            SubscribeMouseEvents(picboxRectangle);
            picboxLine.Click += picboxLine_Click;
            SubscribeMouseEvents(picboxLine);

            // The toolbar starts inert until the host enables it, presumably once an image is
            // loaded.
            DisableAllButtons();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Disable all the buttons on the toolbar
        /// </summary>
        public void DisableAllButtons()
        {
            DisableControl(picboxRotateRight);
            DisableControl(picboxRotateLeft);
            DisableControl(picboxMirror);
            DisableControl(picboxFlip);
            DisableControl(picboxHand);
            DisableControl(picboxPoint);
            DisableControl(picboxCrop);
            DisableControl(picboxCut);
            // The annotation tools are grouped in their own helper, so that they can be switched
            // on or off as a block.
            DisableAnnonationButtons();
        }

        /// <summary>
        /// Enable all the buttons on the toolbar
        /// </summary>
        public void EnableAllButtons()
        {
            EnableControl(picboxRotateRight);
            EnableControl(picboxRotateLeft);
            EnableControl(picboxMirror);
            EnableControl(picboxFlip);
            EnableControl(picboxHand);
            EnableControl(picboxPoint);
            EnableControl(picboxCrop);
            EnableControl(picboxCut);
            EnableAnnonationButtons();
        }

        private void DisableAnnonationButtons()
        {
            DisableControl(picboxLine);
            DisableControl(picboxEllipse);
            DisableControl(picboxRectangle);
            DisableControl(picboxText);
        }
       
        private void EnableAnnonationButtons()
        {
            EnableControl(picboxLine);
            EnableControl(picboxEllipse);
            EnableControl(picboxRectangle);
            EnableControl(picboxText);
        }


        #endregion
        #region Event Handle
        private void picboxCut_Click(Object sender, EventArgs e)
        {
            // The viewer is reset to select mode before it reads the selection. This clears move
            // mode and any active annotation type first.
            PerformPointClick(sender);
            Rectangle r = DSViewer.GetSelectionRect(ImageCore.ImageBuffer.CurrentImageIndexInBuffer);
            // An empty rectangle means nothing is selected, so the user is warned and the image
            // stays untouched.
            if(r.IsEmpty)
            {
                Messager.ShowWarning(FindForm(), "Please select the rectangle area first!");
                return;
            }
            this.ImageCore.Cut(r);
        }        
        
        private void picboxCrop_Click(Object sender, EventArgs e)
        {
            PerformPointClick(sender);

            Rectangle r = DSViewer.GetSelectionRect(ImageCore.ImageBuffer.CurrentImageIndexInBuffer);
            if (r.IsEmpty)
            {
                Messager.ShowWarning(FindForm(), "Please select the rectangle area first!");
                return;
            }

            // Unlike Cut, Crop is given the current buffer index explicitly along with the
            // rectangle.
            this.ImageCore.Crop(this.ImageCore.ImageBuffer.CurrentImageIndexInBuffer, r);
        }


        private void picboxRotateLeft_Click(Object sender, EventArgs e)
        {
            ImageCore.RotateLeft();
        }

        private void picboxRotateRight_Click(Object sender, EventArgs e)
        {
            ImageCore.RotateRight();
        }

        private void picboxFlip_Click(Object sender, EventArgs e)
        {
            ImageCore.Flip();
        }

        private void picboxMirror_Click(Object sender, EventArgs e)
        {
            ImageCore.Mirror();
        }

        /// <summary>
        /// This is public so that other code can return the viewer to select mode. The sender is
        /// forwarded but the handler ignores it.
        /// </summary>
        public void PerformPointClick(object sender)
        {
            picboxPoint_Click(sender, EventArgs.Empty);
        }

        private void picboxPoint_Click(Object sender, EventArgs e)
        {
            // MouseShape false goes with the Select button and true goes with the Move button.
            // Both buttons also turn off annotation drawing.
            DSViewer.MouseShape = false;
            DSViewer.Annotation.Type = Dynamsoft.Forms.Enums.EnumAnnotationType.NONE;
        }

        private void picboxHand_Click(Object sender, EventArgs e)
        {
            DSViewer.MouseShape = true;

            DSViewer.Annotation.Type = Dynamsoft.Forms.Enums.EnumAnnotationType.NONE;
        }       
        #endregion
        #region Control Creator
        /// <summary>
        /// The buttons sit in two columns of 61x36 boxes at x 0 and x 60, under section labels at y
        /// 4, 65, 170 and 230. Each Tag holds the button's caption text. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout bracket the setup so that layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.picboxFlip = new System.Windows.Forms.PictureBox();
            this.picboxRotateLeft = new System.Windows.Forms.PictureBox();
            this.picboxMirror = new System.Windows.Forms.PictureBox();
            this.picboxRotateRight = new System.Windows.Forms.PictureBox();
            this.lbReshape = new System.Windows.Forms.Label();
            this.lbGeneral = new System.Windows.Forms.Label();
            this.picboxPoint = new System.Windows.Forms.PictureBox();
            this.picboxHand = new System.Windows.Forms.PictureBox();
            this.lblCutCrop = new System.Windows.Forms.Label();
            this.picboxCut = new System.Windows.Forms.PictureBox();
            this.picboxCrop = new System.Windows.Forms.PictureBox();
            this.lbAnnotate = new System.Windows.Forms.Label();
            this.picboxText = new System.Windows.Forms.PictureBox();
            this.picboxEllipse = new System.Windows.Forms.PictureBox();
            this.picboxRectangle = new System.Windows.Forms.PictureBox();
            this.picboxLine = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picboxFlip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRotateLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxMirror)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRotateRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxCrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxEllipse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRectangle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLine)).BeginInit();
            this.SuspendLayout();
            //  
            // picboxFlip 
            //  
            this.picboxFlip.Image = Properties.Resources.picboxFlip_Leave;
            this.picboxFlip.Location = new System.Drawing.Point(60, 128);
            this.picboxFlip.Name = "picboxFlip";
            this.picboxFlip.Size = new System.Drawing.Size(61, 36);
            this.picboxFlip.TabIndex = 24;
            this.picboxFlip.TabStop = false;
            this.picboxFlip.Tag = "Flip";
            this.picboxFlip.Click += new System.EventHandler(this.picboxFlip_Click);

            // 
            // picboxRotateLeft 
            //  
            this.picboxRotateLeft.Image = Properties.Resources.picboxRotateLeft_Leave;
            this.picboxRotateLeft.Location = new System.Drawing.Point(60, 85);
            this.picboxRotateLeft.Name = "picboxRotateLeft";
            this.picboxRotateLeft.Size = new System.Drawing.Size(61, 36);
            this.picboxRotateLeft.TabIndex = 23;
            this.picboxRotateLeft.TabStop = false;
            this.picboxRotateLeft.Tag = "Rotate Left";
            this.picboxRotateLeft.Click += new System.EventHandler(this.picboxRotateLeft_Click);
            // 
            // picboxMirror 
            //  
            this.picboxMirror.Image = Properties.Resources.picboxMirror_Leave;
            this.picboxMirror.Location = new System.Drawing.Point(0, 128);
            this.picboxMirror.Name = "picboxMirror";
            this.picboxMirror.Size = new System.Drawing.Size(61, 36);
            this.picboxMirror.TabIndex = 22;
            this.picboxMirror.TabStop = false;
            this.picboxMirror.Tag = "Mirror";
            this.picboxMirror.Click += new System.EventHandler(this.picboxMirror_Click);
            // 
            // picboxRotateRight 
            //  
            this.picboxRotateRight.Image = Properties.Resources.picboxRotateRight_Leave;
            this.picboxRotateRight.Location = new System.Drawing.Point(0, 85);
            this.picboxRotateRight.Name = "picboxRotateRight";
            this.picboxRotateRight.Size = new System.Drawing.Size(61, 36);
            this.picboxRotateRight.TabIndex = 21;
            this.picboxRotateRight.TabStop = false;
            this.picboxRotateRight.Tag = "Rotate Right";
            this.picboxRotateRight.Click += new System.EventHandler(this.picboxRotateRight_Click);
            // 
            // lbReshape 
            //
            this.lbReshape.AutoSize = true;
            this.lbReshape.Location = new System.Drawing.Point(4, 65);
            this.lbReshape.Name = "lbReshape";
            this.lbReshape.Size = new System.Drawing.Size(81, 13);
            this.lbReshape.TabIndex = 20;
            this.lbReshape.Text = "Rotate && Mirror";
            // 
            // lbGeneral
            // 
            this.lbGeneral.AutoSize = true;
            this.lbGeneral.Location = new System.Drawing.Point(4, 4);
            this.lbGeneral.Name = "lbGeneral";
            this.lbGeneral.Size = new System.Drawing.Size(44, 13);
            this.lbGeneral.TabIndex = 25;
            this.lbGeneral.Text = "General";
            // 
            // picboxPoint
            // 
            this.picboxPoint.Image = Properties.Resources.picboxPoint_Leave;
            this.picboxPoint.Location = new System.Drawing.Point(60, 24);
            this.picboxPoint.Name = "picboxPoint";
            this.picboxPoint.Size = new System.Drawing.Size(61, 36);
            this.picboxPoint.TabIndex = 27;
            this.picboxPoint.TabStop = false;
            this.picboxPoint.Tag = "Select";
            this.picboxPoint.Click += new System.EventHandler(this.picboxPoint_Click);
            // 
            // picboxHand
            // 
            this.picboxHand.Image = Properties.Resources.picboxHand_Leave;
            this.picboxHand.Location = new System.Drawing.Point(0, 24);
            this.picboxHand.Name = "picboxHand";
            this.picboxHand.Size = new System.Drawing.Size(61, 36);
            this.picboxHand.TabIndex = 26;
            this.picboxHand.TabStop = false;
            this.picboxHand.Tag = "Move";
            this.picboxHand.Click += new System.EventHandler(this.picboxHand_Click);
            // 
            // lblCutCrop
            // 
            this.lblCutCrop.AutoSize = true;
            this.lblCutCrop.Location = new System.Drawing.Point(4, 170);
            this.lblCutCrop.Name = "lblCutCrop";
            this.lblCutCrop.Size = new System.Drawing.Size(63, 13);
            this.lblCutCrop.TabIndex = 88;
            this.lblCutCrop.Text = "Cut && Crop ";
            // 
            // picboxCut
            // 
            this.picboxCut.Image = Properties.Resources.picboxCut_Leave;
            this.picboxCut.Location = new System.Drawing.Point(0, 188);
            this.picboxCut.Name = "picboxCut";
            this.picboxCut.Size = new System.Drawing.Size(61, 36);
            this.picboxCut.TabIndex = 87;
            this.picboxCut.TabStop = false;
            this.picboxCut.Tag = "Cut";
            this.picboxCut.Click += new System.EventHandler(this.picboxCut_Click);
            // 
            // picboxCrop
            // 
            this.picboxCrop.Image = Properties.Resources.picboxCrop_Leave;
            this.picboxCrop.Location = new System.Drawing.Point(60, 188);
            this.picboxCrop.Name = "picboxCrop";
            this.picboxCrop.Size = new System.Drawing.Size(61, 36);
            this.picboxCrop.TabIndex = 86;
            this.picboxCrop.TabStop = false;
            this.picboxCrop.Tag = "Crop";
            this.picboxCrop.Click += new System.EventHandler(this.picboxCrop_Click);
            // 
            // lbAnnotate
            // 
            this.lbAnnotate.AutoSize = true;
            this.lbAnnotate.Location = new System.Drawing.Point(4, 230);
            this.lbAnnotate.Name = "lbAnnotate";
            this.lbAnnotate.Size = new System.Drawing.Size(60, 13);
            this.lbAnnotate.TabIndex = 89;
            this.lbAnnotate.Text = "Annotation";
            // 
            // picboxText
            // 
            this.picboxText.Image = Properties.Resources.picboxText_Leave;
            this.picboxText.Location = new System.Drawing.Point(60, 294);
            this.picboxText.Name = "picboxText";
            this.picboxText.Size = new System.Drawing.Size(61, 36);
            this.picboxText.TabIndex = 93;
            this.picboxText.TabStop = false;
            this.picboxText.Tag = "Draw Text";
            // 
            // picboxEllipse
            // 
            this.picboxEllipse.Image = Properties.Resources.picboxEllipse_Leave;
            this.picboxEllipse.Location = new System.Drawing.Point(60, 251);
            this.picboxEllipse.Name = "picboxEllipse";
            this.picboxEllipse.Size = new System.Drawing.Size(61, 36);
            this.picboxEllipse.TabIndex = 92;
            this.picboxEllipse.TabStop = false;
            this.picboxEllipse.Tag = "Draw Ellipse";
            // 
            // picboxRectangle
            // 
            this.picboxRectangle.Image = Properties.Resources.picboxRectangle_Leave;
            this.picboxRectangle.Location = new System.Drawing.Point(0, 294);
            this.picboxRectangle.Name = "picboxRectangle";
            this.picboxRectangle.Size = new System.Drawing.Size(61, 36);
            this.picboxRectangle.TabIndex = 91;
            this.picboxRectangle.TabStop = false;
            this.picboxRectangle.Tag = "Draw Rectangle";
            // 
            // picboxLine
            // 
            this.picboxLine.Image = Properties.Resources.picboxLine_Leave;
            this.picboxLine.Location = new System.Drawing.Point(0, 251);
            this.picboxLine.Name = "picboxLine";
            this.picboxLine.Size = new System.Drawing.Size(61, 36);
            this.picboxLine.TabIndex = 90;
            this.picboxLine.TabStop = false;
            this.picboxLine.Tag = "Draw Line";
            // 
            // GeneralToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbAnnotate);
            this.Controls.Add(this.picboxText);
            this.Controls.Add(this.picboxEllipse);
            this.Controls.Add(this.picboxRectangle);
            this.Controls.Add(this.picboxLine);
            this.Controls.Add(this.lblCutCrop);
            this.Controls.Add(this.picboxCut);
            this.Controls.Add(this.picboxCrop);
            this.Controls.Add(this.lbGeneral);
            this.Controls.Add(this.picboxPoint);
            this.Controls.Add(this.picboxHand);
            this.Controls.Add(this.lbReshape);
            this.Controls.Add(this.picboxFlip);
            this.Controls.Add(this.picboxRotateLeft);
            this.Controls.Add(this.picboxMirror);
            this.Controls.Add(this.picboxRotateRight);
            this.Name = "GeneralToolbar";
            this.Size = new System.Drawing.Size(123, 331);
            ((System.ComponentModel.ISupportInitialize)(this.picboxFlip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRotateLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxMirror)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRotateRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxCrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxEllipse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRectangle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
