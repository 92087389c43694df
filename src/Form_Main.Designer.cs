namespace SelraVo {
    partial class Form_Main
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.comboBox_Port = new System.Windows.Forms.ComboBox();
            this.labelchip = new System.Windows.Forms.Label();
            this.labelData = new System.Windows.Forms.Label();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonRdALL = new System.Windows.Forms.Button();
            this.buttonWRAll = new System.Windows.Forms.Button();
            this.labelport = new System.Windows.Forms.Label();
            this.textBoxmain = new System.Windows.Forms.TextBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.textBox_chip = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // comboBox_Port
            // 
            this.comboBox_Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Port.FormattingEnabled = true;
            this.comboBox_Port.Location = new System.Drawing.Point(57, 13);
            this.comboBox_Port.Name = "comboBox_Port";
            this.comboBox_Port.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Port.TabIndex = 3;
            // 
            // labelchip
            // 
            this.labelchip.AutoSize = true;
            this.labelchip.Location = new System.Drawing.Point(191, 17);
            this.labelchip.Name = "labelchip";
            this.labelchip.Size = new System.Drawing.Size(35, 12);
            this.labelchip.TabIndex = 4;
            this.labelchip.Text = "Chip:";
            // 
            // labelData
            // 
            this.labelData.AutoSize = true;
            this.labelData.Location = new System.Drawing.Point(33, 91);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(53, 12);
            this.labelData.TabIndex = 4;
            this.labelData.Text = "Data:";
            // 
            // textBoxData
            // 
            this.textBoxData.Location = new System.Drawing.Point(115, 87);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.Size = new System.Drawing.Size(303, 21);
            this.textBoxData.TabIndex = 5;
            // 
            // buttonRdALL
            // 
            this.buttonRdALL.Location = new System.Drawing.Point(35, 123);
            this.buttonRdALL.Name = "buttonRdALL";
            this.buttonRdALL.Size = new System.Drawing.Size(75, 30);
            this.buttonRdALL.TabIndex = 6;
            this.buttonRdALL.Text = "Read";
            this.buttonRdALL.UseVisualStyleBackColor = true;
            this.buttonRdALL.Click += new System.EventHandler(this.ButtonRdALL_Click);
            // 
            // buttonWRAll
            // 
            this.buttonWRAll.Location = new System.Drawing.Point(343, 123);
            this.buttonWRAll.Name = "buttonWRAll";
            this.buttonWRAll.Size = new System.Drawing.Size(75, 30);
            this.buttonWRAll.TabIndex = 7;
            this.buttonWRAll.Text = "Set";
            this.buttonWRAll.UseVisualStyleBackColor = true;
            this.buttonWRAll.Click += new System.EventHandler(this.ButtonWRAll_Click);
            // 
            // labelport
            // 
            this.labelport.AutoSize = true;
            this.labelport.Location = new System.Drawing.Point(24, 17);
            this.labelport.Name = "labelport";
            this.labelport.Size = new System.Drawing.Size(35, 12);
            this.labelport.TabIndex = 4;
            this.labelport.Text = "Port:";
            // 
            // textBoxmain
            // 
            this.textBoxmain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxmain.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBoxmain.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.textBoxmain.HideSelection = false;
            this.textBoxmain.Location = new System.Drawing.Point(23, 49);
            this.textBoxmain.Multiline = true;
            this.textBoxmain.Name = "textBoxmain";
            this.textBoxmain.ReadOnly = true;
            this.textBoxmain.Size = new System.Drawing.Size(414, 29);
            this.textBoxmain.TabIndex = 11;
            this.textBoxmain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxmain.UseSystemPasswordChar = true;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(362, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 15;
            this.buttonConnect.Text = "Port Init";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // textBox_chip
            // 
            this.textBox_chip.Location = new System.Drawing.Point(224, 13);
            this.textBox_chip.Name = "textBox_chip";
            this.textBox_chip.ReadOnly = true;
            this.textBox_chip.Size = new System.Drawing.Size(110, 21);
            this.textBox_chip.TabIndex = 18;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 170);
            this.Controls.Add(this.textBox_chip);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.textBoxmain);
            this.Controls.Add(this.buttonWRAll);
            this.Controls.Add(this.buttonRdALL);
            this.Controls.Add(this.textBoxData);
            this.Controls.Add(this.labelData);
            this.Controls.Add(this.labelchip);
            this.Controls.Add(this.comboBox_Port);
            this.Controls.Add(this.labelport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CalsaVio v1.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox comboBox_Port;
        private System.Windows.Forms.Label labelchip;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.Button buttonRdALL;
        private System.Windows.Forms.Button buttonWRAll;
        private System.Windows.Forms.Label labelport;
        private System.Windows.Forms.TextBox textBoxmain;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.TextBox textBox_chip;
    }
}
