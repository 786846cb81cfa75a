namespace ValidadorGDB
{
    partial class TreeViewGDB
    {

        private System.Collections.ArrayList arlInformacion = null;

        private string rutaGDB1 = string.Empty;

        private System.ComponentModel.IContainer components = null;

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
            this.tvGDB = new System.Windows.Forms.TreeView();
            this.pnlSelFile = new System.Windows.Forms.Panel();
            this.btnSelValidarGDB = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.fbdGDB = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlSelFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvGDB
            // 
            this.tvGDB.Location = new System.Drawing.Point(21, 55);
            this.tvGDB.Name = "tvGDB";
            this.tvGDB.Size = new System.Drawing.Size(498, 471);
            this.tvGDB.TabIndex = 0;
            this.tvGDB.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvGDB_NodeMouseDoubleClick);
            // 
            // pnlSelFile
            // 
            this.pnlSelFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelFile.Controls.Add(this.btnSelValidarGDB);
            this.pnlSelFile.Controls.Add(this.label4);
            this.pnlSelFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSelFile.Location = new System.Drawing.Point(98, 5);
            this.pnlSelFile.Name = "pnlSelFile";
            this.pnlSelFile.Size = new System.Drawing.Size(345, 44);
            this.pnlSelFile.TabIndex = 9;
            this.pnlSelFile.Visible = false;
            // 
            // btnSelValidarGDB
            // 
            this.btnSelValidarGDB.Location = new System.Drawing.Point(210, 11);
            this.btnSelValidarGDB.Name = "btnSelValidarGDB";
            this.btnSelValidarGDB.Size = new System.Drawing.Size(34, 23);
            this.btnSelValidarGDB.TabIndex = 9;
            this.btnSelValidarGDB.Text = "...";
            this.btnSelValidarGDB.UseVisualStyleBackColor = true;
            this.btnSelValidarGDB.Click += new System.EventHandler(this.btnSelValidarGDB_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(58, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Seleccione Archivo FileGDB:";
            // 
            // TreeViewGDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 549);
            this.Controls.Add(this.pnlSelFile);
            this.Controls.Add(this.tvGDB);
            this.MaximizeBox = false;
            this.Name = "TreeViewGDB";
            this.Text = "Visualización FileGDB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TreeViewGDB_FormClosing);
            this.pnlSelFile.ResumeLayout(false);
            this.pnlSelFile.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TreeView tvGDB;

        #endregion

        private System.Windows.Forms.Panel pnlSelFile;
        private System.Windows.Forms.Button btnSelValidarGDB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FolderBrowserDialog fbdGDB;

    }
}
