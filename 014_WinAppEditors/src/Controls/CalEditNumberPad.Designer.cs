namespace WinApp.Editors.Controls
{
    partial class CalEditNumberPad
    {
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraEditors.SimpleButton btnSeven;
        protected DevExpress.XtraEditors.SimpleButton btnExit;
        protected DevExpress.XtraEditors.SimpleButton btnCalBack;
        protected DevExpress.XtraEditors.SimpleButton btnClear;
        protected DevExpress.XtraEditors.SimpleButton btnDot;
        protected DevExpress.XtraEditors.SimpleButton btnZero;
        protected DevExpress.XtraEditors.SimpleButton btnThree;
        protected DevExpress.XtraEditors.SimpleButton btnTwo;
        protected DevExpress.XtraEditors.SimpleButton btnOne;
        protected DevExpress.XtraEditors.SimpleButton btnSix;
        protected DevExpress.XtraEditors.SimpleButton btnFive;
        protected DevExpress.XtraEditors.SimpleButton btnFour;
        protected DevExpress.XtraEditors.SimpleButton btnNine;
        protected DevExpress.XtraEditors.SimpleButton btnEight;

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
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(145, 100);
            this.btnExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(39, 26);
            this.btnExit.TabIndex = 13;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCalBack
            // 
            this.btnCalBack.Location = new System.Drawing.Point(145, 35);
            this.btnCalBack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalBack.Name = "btnCalBack";
            this.btnCalBack.Size = new System.Drawing.Size(39, 26);
            this.btnCalBack.TabIndex = 12;
            this.btnCalBack.Text = "Back";
            this.btnCalBack.Click += new System.EventHandler(this.btnCalBack_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(145, 4);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(39, 26);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDot
            // 
            this.btnDot.Location = new System.Drawing.Point(99, 100);
            this.btnDot.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDot.Name = "btnDot";
            this.btnDot.Size = new System.Drawing.Size(39, 26);
            this.btnDot.TabIndex = 10;
            this.btnDot.Text = ".";
            this.btnDot.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(3, 100);
            this.btnZero.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(84, 25);
            this.btnZero.TabIndex = 9;
            this.btnZero.Text = "0";
            this.btnZero.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnThree
            // 
            this.btnThree.Location = new System.Drawing.Point(99, 68);
            this.btnThree.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnThree.Name = "btnThree";
            this.btnThree.Size = new System.Drawing.Size(39, 26);
            this.btnThree.TabIndex = 8;
            this.btnThree.Text = "3";
            this.btnThree.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.Location = new System.Drawing.Point(51, 68);
            this.btnTwo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new System.Drawing.Size(39, 26);
            this.btnTwo.TabIndex = 7;
            this.btnTwo.Text = "2";
            this.btnTwo.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnOne
            // 
            this.btnOne.Location = new System.Drawing.Point(3, 69);
            this.btnOne.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOne.Name = "btnOne";
            this.btnOne.Size = new System.Drawing.Size(39, 26);
            this.btnOne.TabIndex = 6;
            this.btnOne.Text = "1";
            this.btnOne.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnSix
            // 
            this.btnSix.Location = new System.Drawing.Point(99, 35);
            this.btnSix.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSix.Name = "btnSix";
            this.btnSix.Size = new System.Drawing.Size(39, 26);
            this.btnSix.TabIndex = 5;
            this.btnSix.Text = "6";
            this.btnSix.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnFive
            // 
            this.btnFive.Location = new System.Drawing.Point(51, 35);
            this.btnFive.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFive.Name = "btnFive";
            this.btnFive.Size = new System.Drawing.Size(39, 26);
            this.btnFive.TabIndex = 4;
            this.btnFive.Text = "5";
            this.btnFive.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnFour
            // 
            this.btnFour.Location = new System.Drawing.Point(3, 35);
            this.btnFour.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new System.Drawing.Size(39, 26);
            this.btnFour.TabIndex = 3;
            this.btnFour.Text = "4";
            this.btnFour.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnNine
            // 
            this.btnNine.Location = new System.Drawing.Point(99, 4);
            this.btnNine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNine.Name = "btnNine";
            this.btnNine.Size = new System.Drawing.Size(39, 26);
            this.btnNine.TabIndex = 2;
            this.btnNine.Text = "9";
            this.btnNine.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnEight
            // 
            this.btnEight.Location = new System.Drawing.Point(51, 4);
            this.btnEight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEight.Name = "btnEight";
            this.btnEight.Size = new System.Drawing.Size(39, 26);
            this.btnEight.TabIndex = 1;
            this.btnEight.Text = "8";
            this.btnEight.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // btnSeven
            // 
            this.btnSeven.Location = new System.Drawing.Point(3, 4);
            this.btnSeven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.Size = new System.Drawing.Size(39, 26);
            this.btnSeven.TabIndex = 0;
            this.btnSeven.Text = "7";
            this.btnSeven.Click += new System.EventHandler(this.btnNumber_Click);
            // 
            // CalEditNumberPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCalBack);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDot);
            this.Controls.Add(this.btnZero);
            this.Controls.Add(this.btnThree);
            this.Controls.Add(this.btnTwo);
            this.Controls.Add(this.btnOne);
            this.Controls.Add(this.btnSix);
            this.Controls.Add(this.btnFive);
            this.Controls.Add(this.btnFour);
            this.Controls.Add(this.btnNine);
            this.Controls.Add(this.btnEight);
            this.Controls.Add(this.btnSeven);
            this.Location = new System.Drawing.Point(80, 79);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CalEditNumberPad";
            this.Size = new System.Drawing.Size(189, 132);
            this.ResumeLayout(false);
        }
    }
}
