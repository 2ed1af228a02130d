namespace EPGCleanerPlugin.UI
{
    partial class ChannelSelector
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

        private void InitializeComponent()
        {
            this.lblSortBy = new System.Windows.Forms.Label();
            this.cbSortBy = new System.Windows.Forms.ComboBox();
            this.clbChannels = new System.Windows.Forms.CheckedListBox();
            this.bttnAll = new System.Windows.Forms.Button();
            this.bttnNone = new System.Windows.Forms.Button();
            this.cbStorePosition = new System.Windows.Forms.CheckBox();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSortBy
            // 
            this.lblSortBy.AutoSize = true;
            this.lblSortBy.Location = new System.Drawing.Point(9, 12);
            this.lblSortBy.Name = "lblSortBy";
            this.lblSortBy.Size = new System.Drawing.Size(45, 13);
            this.lblSortBy.TabIndex = 0;
            this.lblSortBy.Text = "Sort by:";
            // 
            // cbSortBy
            // 
            this.cbSortBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSortBy.FormattingEnabled = true;
            this.cbSortBy.Items.AddRange(new object[] {
            "Display Order",
            "Display Name"});
            this.cbSortBy.Location = new System.Drawing.Point(60, 9);
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Size = new System.Drawing.Size(188, 21);
            this.cbSortBy.TabIndex = 1;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // clbChannels
            // 
            this.clbChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbChannels.CheckOnClick = true;
            this.clbChannels.IntegralHeight = false;
            this.clbChannels.Location = new System.Drawing.Point(12, 36);
            this.clbChannels.Name = "clbChannels";
            this.clbChannels.Size = new System.Drawing.Size(236, 238);
            this.clbChannels.TabIndex = 2;
            // 
            // bttnAll
            // 
            this.bttnAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnAll.Location = new System.Drawing.Point(12, 280);
            this.bttnAll.Name = "bttnAll";
            this.bttnAll.Size = new System.Drawing.Size(60, 23);
            this.bttnAll.TabIndex = 3;
            this.bttnAll.Text = "All";
            this.bttnAll.UseVisualStyleBackColor = true;
            this.bttnAll.Click += new System.EventHandler(this.bttnAllNone_Click);
            // 
            // bttnNone
            // 
            this.bttnNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnNone.Location = new System.Drawing.Point(78, 280);
            this.bttnNone.Name = "bttnNone";
            this.bttnNone.Size = new System.Drawing.Size(60, 23);
            this.bttnNone.TabIndex = 4;
            this.bttnNone.Text = "None";
            this.bttnNone.UseVisualStyleBackColor = true;
            this.bttnNone.Click += new System.EventHandler(this.bttnAllNone_Click);
            // 
            // cbStorePosition
            // 
            this.cbStorePosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbStorePosition.AutoSize = true;
            this.cbStorePosition.Location = new System.Drawing.Point(12, 311);
            this.cbStorePosition.Name = "cbStorePosition";
            this.cbStorePosition.Size = new System.Drawing.Size(114, 17);
            this.cbStorePosition.TabIndex = 5;
            this.cbStorePosition.Text = "Remember position";
            this.cbStorePosition.UseVisualStyleBackColor = true;
            // 
            // bttnOK
            // 
            this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(92, 336);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 6;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(173, 336);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 7;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // ChannelSelector
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(260, 371);
            this.Controls.Add(this.lblSortBy);
            this.Controls.Add(this.cbSortBy);
            this.Controls.Add(this.clbChannels);
            this.Controls.Add(this.bttnAll);
            this.Controls.Add(this.bttnNone);
            this.Controls.Add(this.cbStorePosition);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(220, 250);
            this.Name = "ChannelSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Channel Selector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChannelSelector_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSortBy;
        private System.Windows.Forms.ComboBox cbSortBy;
        private System.Windows.Forms.CheckedListBox clbChannels;
        private System.Windows.Forms.Button bttnAll;
        private System.Windows.Forms.Button bttnNone;
        private System.Windows.Forms.CheckBox cbStorePosition;
        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
    }
}
