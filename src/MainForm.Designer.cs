namespace NewtecAZ110Simulator
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.labelFrequency = new System.Windows.Forms.Label();
            this.textFrequency = new System.Windows.Forms.TextBox();
            this.labelTransmitStatus = new System.Windows.Forms.Label();
            this.textTransmitStatus = new System.Windows.Forms.TextBox();
            this.labelOutputLevel = new System.Windows.Forms.Label();
            this.textOutputLevel = new System.Windows.Forms.TextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.textStatus = new System.Windows.Forms.TextBox();
            this.gridBits = new System.Windows.Forms.DataGridView();
            this.BitValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridBits)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Location = new System.Drawing.Point(12, 15);
            this.labelFrequency.Text = "Output frequency";
            // 
            // textFrequency
            // 
            this.textFrequency.Location = new System.Drawing.Point(130, 12);
            this.textFrequency.Name = "textFrequency";
            // 
            // labelTransmitStatus
            // 
            this.labelTransmitStatus.AutoSize = true;
            this.labelTransmitStatus.Location = new System.Drawing.Point(12, 41);
            this.labelTransmitStatus.Text = "Transmit status";
            // 
            // textTransmitStatus
            // 
            this.textTransmitStatus.Location = new System.Drawing.Point(130, 38);
            this.textTransmitStatus.Name = "textTransmitStatus";
            // 
            // labelOutputLevel
            // 
            this.labelOutputLevel.AutoSize = true;
            this.labelOutputLevel.Location = new System.Drawing.Point(12, 67);
            this.labelOutputLevel.Text = "Output level";
            // 
            // textOutputLevel
            // 
            this.textOutputLevel.Location = new System.Drawing.Point(130, 64);
            this.textOutputLevel.Name = "textOutputLevel";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 93);
            this.labelStatus.Text = "ACU status";
            // 
            // textStatus
            // 
            this.textStatus.Location = new System.Drawing.Point(130, 90);
            this.textStatus.Name = "textStatus";
            // 
            // gridBits
            // 
            this.gridBits.AllowUserToAddRows = false;
            this.gridBits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.BitValue });
            this.gridBits.Location = new System.Drawing.Point(250, 12);
            this.gridBits.Name = "gridBits";
            this.gridBits.RowHeadersWidth = 60;
            this.gridBits.Size = new System.Drawing.Size(180, 400);
            // 
            // BitValue
            // 
            this.BitValue.HeaderText = "Alarm";
            this.BitValue.Name = "BitValue";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(442, 424);
            this.Controls.Add(this.labelFrequency);
            this.Controls.Add(this.textFrequency);
            this.Controls.Add(this.labelTransmitStatus);
            this.Controls.Add(this.textTransmitStatus);
            this.Controls.Add(this.labelOutputLevel);
            this.Controls.Add(this.textOutputLevel);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textStatus);
            this.Controls.Add(this.gridBits);
            this.Name = "MainForm";
            this.Text = "Modulator / ACU Simulator";
            ((System.ComponentModel.ISupportInitialize)(this.gridBits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.TextBox textFrequency;
        private System.Windows.Forms.Label labelTransmitStatus;
        private System.Windows.Forms.TextBox textTransmitStatus;
        private System.Windows.Forms.Label labelOutputLevel;
        private System.Windows.Forms.TextBox textOutputLevel;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TextBox textStatus;
        private System.Windows.Forms.DataGridView gridBits;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BitValue;
    }
}
