namespace WinApp.Editors.Controls
{
    partial class CalEditControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerText;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerCal;
        private DevExpress.XtraEditors.SimpleButton btnSeven;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.SimpleButton btnCalBack;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnDot;
        private DevExpress.XtraEditors.SimpleButton btnZero;
        private DevExpress.XtraEditors.SimpleButton btnThree;
        private DevExpress.XtraEditors.SimpleButton btnTwo;
        private DevExpress.XtraEditors.SimpleButton btnOne;
        private DevExpress.XtraEditors.SimpleButton btnSix;
        private DevExpress.XtraEditors.SimpleButton btnFive;
        private DevExpress.XtraEditors.SimpleButton btnFour;
        private DevExpress.XtraEditors.SimpleButton btnNine;
        private DevExpress.XtraEditors.SimpleButton btnEight;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.popupContainerText = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerCal = new DevExpress.XtraEditors.PopupContainerControl();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCalBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnDot = new DevExpress.XtraEditors.SimpleButton();
            this.btnZero = new DevExpress.XtraEditors.SimpleButton();
            this.btnThree = new DevExpress.XtraEditors.SimpleButton();
            this.btnTwo = new DevExpress.XtraEditors.SimpleButton();
            this.btnOne = new DevExpress.XtraEditors.SimpleButton();
            this.btnSix = new DevExpress.XtraEditors.SimpleButton();
            this.btnFive = new DevExpress.XtraEditors.SimpleButton();
            this.btnFour = new DevExpress.XtraEditors.SimpleButton();
            this.btnNine = new DevExpress.XtraEditors.SimpleButton();
            this.btnEight = new DevExpress.XtraEditors.SimpleButton();
            this.btnSeven = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerCal)).BeginInit();
            this.popupContainerCal.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupContainerText
            // 
            this.popupContainerText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerText.Location = new System.Drawing.Point(0, 0);
            this.popupContainerText.Name = "popupContainerText";
            this.popupContainerText.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerText.Properties.PopupControl = this.popupContainerCal;
            this.popupContainerText.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.popupContainerText.Size = new System.Drawing.Size(122, 20);
            this.popupContainerText.TabIndex = 0;
            this.popupContainerText.EditValueChanged += new System.EventHandler(this.popupContainerText_EditValueChanged);
            // 
            // popupContainerCal
            // 
            this.popupContainerCal.Controls.Add(this.btnExit);
            this.popupContainerCal.Controls.Add(this.btnCalBack);
            this.popupContainerCal.Controls.Add(this.btnClear);
            this.popupContainerCal.Controls.Add(this.btnDot);
            this.popupContainerCal.Controls.Add(this.btnZero);
            this.popupContainerCal.Controls.Add(this.btnThree);
            this.popupContainerCal.Controls.Add(this.btnTwo);
            this.popupContainerCal.Controls.Add(this.btnOne);
            this.popupContainerCal.Controls.Add(this.btnSix);
            this.popupContainerCal.Controls.Add(this.btnFive);
            this.popupContainerCal.Controls.Add(this.btnFour);
            this.popupContainerCal.Controls.Add(this.btnNine);
            this.popupContainerCal.Controls.Add(this.btnEight);
            this.popupContainerCal.Controls.Add(this.btnSeven);
            this.popupContainerCal.Location = new System.Drawing.Point(3, 31);
            this.popupContainerCal.Name = "popupContainerCal";
            this.popupContainerCal.Size = new System.Drawing.Size(188, 129);
            this.popupContainerCal.TabIndex = 1;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(145, 100);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(39, 26);
            this.btnExit.TabIndex = 13;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCalBack
            // 
            this.btnCalBack.Location = new System.Drawing.Point(145, 36);
            this.btnCalBack.Name = "btnCalBack";
            this.btnCalBack.Size = new System.Drawing.Size(39, 26);
            this.btnCalBack.TabIndex = 12;
            this.btnCalBack.Text = "Back";
            this.btnCalBack.Click += new System.EventHandler(this.btnCalBack_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(145, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(39, 26);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDot
            // 
            this.btnDot.Location = new System.Drawing.Point(99, 101);
            this.btnDot.Name = "btnDot";
            this.btnDot.Size = new System.Drawing.Size(39, 26);
            this.btnDot.TabIndex = 10;
            this.btnDot.Text = ".";
            this.btnDot.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(3, 101);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(84, 25);
            this.btnZero.TabIndex = 9;
            this.btnZero.Text = "0";
            this.btnZero.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnThree
            // 
            this.btnThree.Location = new System.Drawing.Point(99, 67);
            this.btnThree.Name = "btnThree";
            this.btnThree.Size = new System.Drawing.Size(39, 26);
            this.btnThree.TabIndex = 8;
            this.btnThree.Text = "3";
            this.btnThree.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.Location = new System.Drawing.Point(51, 67);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new System.Drawing.Size(39, 26);
            this.btnTwo.TabIndex = 7;
            this.btnTwo.Text = "2";
            this.btnTwo.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnOne
            // 
            this.btnOne.Location = new System.Drawing.Point(3, 68);
            this.btnOne.Name = "btnOne";
            this.btnOne.Size = new System.Drawing.Size(39, 26);
            this.btnOne.TabIndex = 6;
            this.btnOne.Text = "1";
            this.btnOne.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnSix
            // 
            this.btnSix.Location = new System.Drawing.Point(99, 36);
            this.btnSix.Name = "btnSix";
            this.btnSix.Size = new System.Drawing.Size(39, 26);
            this.btnSix.TabIndex = 5;
            this.btnSix.Text = "6";
            this.btnSix.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnFive
            // 
            this.btnFive.Location = new System.Drawing.Point(51, 36);
            this.btnFive.Name = "btnFive";
            this.btnFive.Size = new System.Drawing.Size(39, 26);
            this.btnFive.TabIndex = 4;
            this.btnFive.Text = "5";
            this.btnFive.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnFour
            // 
            this.btnFour.Location = new System.Drawing.Point(3, 36);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new System.Drawing.Size(39, 26);
            this.btnFour.TabIndex = 3;
            this.btnFour.Text = "4";
            this.btnFour.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnNine
            // 
            this.btnNine.Location = new System.Drawing.Point(99, 4);
            this.btnNine.Name = "btnNine";
            this.btnNine.Size = new System.Drawing.Size(39, 26);
            this.btnNine.TabIndex = 2;
            this.btnNine.Text = "9";
            this.btnNine.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnEight
            // 
            this.btnEight.Location = new System.Drawing.Point(51, 4);
            this.btnEight.Name = "btnEight";
            this.btnEight.Size = new System.Drawing.Size(39, 26);
            this.btnEight.TabIndex = 1;
            this.btnEight.Text = "8";
            this.btnEight.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnSeven
            // 
            this.btnSeven.Location = new System.Drawing.Point(3, 3);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.Size = new System.Drawing.Size(39, 26);
            this.btnSeven.TabIndex = 0;
            this.btnSeven.Text = "7";
            this.btnSeven.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // CalEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerCal);
            this.Controls.Add(this.popupContainerText);
            this.Name = "CalEditControl";
            this.Size = new System.Drawing.Size(122, 20);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerCal)).EndInit();
            this.popupContainerCal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
