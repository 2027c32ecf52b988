namespace CuisenaireRods
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridSizeLabel = new System.Windows.Forms.Label();
            this.gridSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.marginLabel = new System.Windows.Forms.Label();
            this.marginUpDown = new System.Windows.Forms.NumericUpDown();
            this.backgroundButton = new System.Windows.Forms.Button();
            this.gridColorButton = new System.Windows.Forms.Button();
            this.separatorColorButton = new System.Windows.Forms.Button();
            this.marginColorButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gridSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // gridSizeLabel
            // 
            this.gridSizeLabel.AutoSize = true;
            this.gridSizeLabel.Location = new System.Drawing.Point(12, 14);
            this.gridSizeLabel.Name = "gridSizeLabel";
            this.gridSizeLabel.Text = "Grid size:";
            // 
            // gridSizeUpDown
            // 
            this.gridSizeUpDown.Location = new System.Drawing.Point(112, 12);
            this.gridSizeUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.gridSizeUpDown.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.gridSizeUpDown.Name = "gridSizeUpDown";
            this.gridSizeUpDown.Size = new System.Drawing.Size(70, 20);
            this.gridSizeUpDown.TabIndex = 0;
            // 
            // marginLabel
            // 
            this.marginLabel.AutoSize = true;
            this.marginLabel.Location = new System.Drawing.Point(12, 40);
            this.marginLabel.Name = "marginLabel";
            this.marginLabel.Text = "Margin:";
            // 
            // marginUpDown
            // 
            this.marginUpDown.Location = new System.Drawing.Point(112, 38);
            this.marginUpDown.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.marginUpDown.Name = "marginUpDown";
            this.marginUpDown.Size = new System.Drawing.Size(70, 20);
            this.marginUpDown.TabIndex = 1;
            // 
            // backgroundButton
            // 
            this.backgroundButton.Location = new System.Drawing.Point(12, 68);
            this.backgroundButton.Name = "backgroundButton";
            this.backgroundButton.Size = new System.Drawing.Size(170, 23);
            this.backgroundButton.TabIndex = 2;
            this.backgroundButton.Text = "Background...";
            this.backgroundButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // gridColorButton
            // 
            this.gridColorButton.Location = new System.Drawing.Point(12, 97);
            this.gridColorButton.Name = "gridColorButton";
            this.gridColorButton.Size = new System.Drawing.Size(170, 23);
            this.gridColorButton.TabIndex = 3;
            this.gridColorButton.Text = "Grid...";
            this.gridColorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // separatorColorButton
            // 
            this.separatorColorButton.Location = new System.Drawing.Point(12, 126);
            this.separatorColorButton.Name = "separatorColorButton";
            this.separatorColorButton.Size = new System.Drawing.Size(170, 23);
            this.separatorColorButton.TabIndex = 4;
            this.separatorColorButton.Text = "Grid separator...";
            this.separatorColorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // marginColorButton
            // 
            this.marginColorButton.Location = new System.Drawing.Point(12, 155);
            this.marginColorButton.Name = "marginColorButton";
            this.marginColorButton.Size = new System.Drawing.Size(170, 23);
            this.marginColorButton.TabIndex = 5;
            this.marginColorButton.Text = "Margin...";
            this.marginColorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 190);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(102, 190);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(194, 225);
            this.Controls.Add(this.gridSizeLabel);
            this.Controls.Add(this.gridSizeUpDown);
            this.Controls.Add(this.marginLabel);
            this.Controls.Add(this.marginUpDown);
            this.Controls.Add(this.backgroundButton);
            this.Controls.Add(this.gridColorButton);
            this.Controls.Add(this.separatorColorButton);
            this.Controls.Add(this.marginColorButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.gridSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label gridSizeLabel;
        private System.Windows.Forms.NumericUpDown gridSizeUpDown;
        private System.Windows.Forms.Label marginLabel;
        private System.Windows.Forms.NumericUpDown marginUpDown;
        private System.Windows.Forms.Button backgroundButton;
        private System.Windows.Forms.Button gridColorButton;
        private System.Windows.Forms.Button separatorColorButton;
        private System.Windows.Forms.Button marginColorButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
