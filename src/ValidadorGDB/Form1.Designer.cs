namespace ValidadorGDB
{
    partial class Form1
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txtNombreProy = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtResultado = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTipoEstudio = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSelValidarGDB = new System.Windows.Forms.Button();
            this.fbdGDB = new System.Windows.Forms.FolderBrowserDialog();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSubirGDB = new System.Windows.Forms.Button();
            this.btnGuardarRes = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExportarRes = new System.Windows.Forms.Button();
            this.pbGDB = new System.Windows.Forms.ProgressBar();
            this.lblMensajeUpload = new System.Windows.Forms.Label();
            this.btnRestablecer = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNombreProyecto = new System.Windows.Forms.TextBox();
            this.btnDescAyuda = new System.Windows.Forms.Button();
            this.btnVerGDB = new System.Windows.Forms.Button();
            this.lblRuta = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNombreProy
            // 
            this.txtNombreProy.Location = new System.Drawing.Point(156, 569);
            this.txtNombreProy.Name = "txtNombreProy";
            this.txtNombreProy.Size = new System.Drawing.Size(562, 20);
            this.txtNombreProy.TabIndex = 0;
            this.txtNombreProy.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 572);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nombre Proyecto:";
            this.label1.Visible = false;
            // 
            // txtResultado
            // 
            this.txtResultado.Location = new System.Drawing.Point(14, 19);
            this.txtResultado.Multiline = true;
            this.txtResultado.Name = "txtResultado";
            this.txtResultado.ReadOnly = true;
            this.txtResultado.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResultado.Size = new System.Drawing.Size(765, 333);
            this.txtResultado.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Resultados Revisión";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Validar GDB Según:";
            // 
            // cmbTipoEstudio
            // 
            this.cmbTipoEstudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoEstudio.FormattingEnabled = true;
            this.cmbTipoEstudio.Location = new System.Drawing.Point(183, 47);
            this.cmbTipoEstudio.Name = "cmbTipoEstudio";
            this.cmbTipoEstudio.Size = new System.Drawing.Size(145, 21);
            this.cmbTipoEstudio.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Seleccione Archivo GDB:";
            // 
            // btnSelValidarGDB
            // 
            this.btnSelValidarGDB.Location = new System.Drawing.Point(183, 78);
            this.btnSelValidarGDB.Name = "btnSelValidarGDB";
            this.btnSelValidarGDB.Size = new System.Drawing.Size(34, 23);
            this.btnSelValidarGDB.TabIndex = 3;
            this.btnSelValidarGDB.Text = "...";
            this.btnSelValidarGDB.UseVisualStyleBackColor = true;
            this.btnSelValidarGDB.Click += new System.EventHandler(this.btnSelValidarGDB_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 641);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Subir GDB:";
            this.label5.Visible = false;
            // 
            // btnSubirGDB
            // 
            this.btnSubirGDB.Enabled = false;
            this.btnSubirGDB.Location = new System.Drawing.Point(95, 636);
            this.btnSubirGDB.Name = "btnSubirGDB";
            this.btnSubirGDB.Size = new System.Drawing.Size(36, 23);
            this.btnSubirGDB.TabIndex = 10;
            this.btnSubirGDB.Text = "...";
            this.btnSubirGDB.UseVisualStyleBackColor = true;
            this.btnSubirGDB.Visible = false;
            this.btnSubirGDB.Click += new System.EventHandler(this.btnSubirGDB_Click);
            // 
            // btnGuardarRes
            // 
            this.btnGuardarRes.Location = new System.Drawing.Point(248, 616);
            this.btnGuardarRes.Name = "btnGuardarRes";
            this.btnGuardarRes.Size = new System.Drawing.Size(118, 23);
            this.btnGuardarRes.TabIndex = 11;
            this.btnGuardarRes.Text = "Guardar Resultados";
            this.btnGuardarRes.UseVisualStyleBackColor = true;
            this.btnGuardarRes.Visible = false;
            this.btnGuardarRes.Click += new System.EventHandler(this.btnGuardarRes_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnExportarRes);
            this.panel1.Controls.Add(this.pbGDB);
            this.panel1.Controls.Add(this.txtResultado);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(12, 125);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 403);
            this.panel1.TabIndex = 12;
            // 
            // btnExportarRes
            // 
            this.btnExportarRes.Location = new System.Drawing.Point(657, 376);
            this.btnExportarRes.Name = "btnExportarRes";
            this.btnExportarRes.Size = new System.Drawing.Size(123, 23);
            this.btnExportarRes.TabIndex = 5;
            this.btnExportarRes.Text = "Exportar Resultados";
            this.btnExportarRes.UseVisualStyleBackColor = true;
            this.btnExportarRes.Click += new System.EventHandler(this.btnExportarRes_Click);
            // 
            // pbGDB
            // 
            this.pbGDB.Location = new System.Drawing.Point(14, 358);
            this.pbGDB.Name = "pbGDB";
            this.pbGDB.Size = new System.Drawing.Size(765, 15);
            this.pbGDB.TabIndex = 13;
            // 
            // lblMensajeUpload
            // 
            this.lblMensajeUpload.AutoSize = true;
            this.lblMensajeUpload.Location = new System.Drawing.Point(138, 641);
            this.lblMensajeUpload.Name = "lblMensajeUpload";
            this.lblMensajeUpload.Size = new System.Drawing.Size(0, 13);
            this.lblMensajeUpload.TabIndex = 14;
            // 
            // btnRestablecer
            // 
            this.btnRestablecer.Location = new System.Drawing.Point(288, 535);
            this.btnRestablecer.Name = "btnRestablecer";
            this.btnRestablecer.Size = new System.Drawing.Size(118, 23);
            this.btnRestablecer.TabIndex = 6;
            this.btnRestablecer.Text = "Restablecer";
            this.btnRestablecer.UseVisualStyleBackColor = true;
            this.btnRestablecer.Click += new System.EventHandler(this.btnRestablecer_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Nombre Proyecto:";
            // 
            // txtNombreProyecto
            // 
            this.txtNombreProyecto.Location = new System.Drawing.Point(184, 16);
            this.txtNombreProyecto.Name = "txtNombreProyecto";
            this.txtNombreProyecto.Size = new System.Drawing.Size(562, 20);
            this.txtNombreProyecto.TabIndex = 1;
            // 
            // btnDescAyuda
            // 
            this.btnDescAyuda.Location = new System.Drawing.Point(413, 535);
            this.btnDescAyuda.Name = "btnDescAyuda";
            this.btnDescAyuda.Size = new System.Drawing.Size(118, 23);
            this.btnDescAyuda.TabIndex = 7;
            this.btnDescAyuda.Text = "Ayuda";
            this.btnDescAyuda.UseVisualStyleBackColor = true;
            this.btnDescAyuda.Click += new System.EventHandler(this.btnDescAyuda_Click);
            // 
            // btnVerGDB
            // 
            this.btnVerGDB.Enabled = false;
            this.btnVerGDB.Image = ((System.Drawing.Image)(resources.GetObject("btnVerGDB.Image")));
            this.btnVerGDB.Location = new System.Drawing.Point(183, 101);
            this.btnVerGDB.Name = "btnVerGDB";
            this.btnVerGDB.Size = new System.Drawing.Size(34, 23);
            this.btnVerGDB.TabIndex = 25;
            this.btnVerGDB.UseVisualStyleBackColor = true;
            this.btnVerGDB.Click += new System.EventHandler(this.btnVerGDB_Click);
            // 
            // lblRuta
            // 
            this.lblRuta.AutoSize = true;
            this.lblRuta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRuta.Location = new System.Drawing.Point(225, 84);
            this.lblRuta.MaximumSize = new System.Drawing.Size(450, 0);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(0, 13);
            this.lblRuta.TabIndex = 26;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 565);
            this.Controls.Add(this.lblRuta);
            this.Controls.Add(this.btnVerGDB);
            this.Controls.Add(this.btnDescAyuda);
            this.Controls.Add(this.lblMensajeUpload);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtNombreProyecto);
            this.Controls.Add(this.btnSubirGDB);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnRestablecer);
            this.Controls.Add(this.btnGuardarRes);
            this.Controls.Add(this.btnSelValidarGDB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbTipoEstudio);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNombreProy);
            this.Controls.Add(this.panel1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validador Estructura GDB - QUARIDOR - ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtNombreProy;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtResultado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbTipoEstudio;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSelValidarGDB;
        private System.Windows.Forms.FolderBrowserDialog fbdGDB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSubirGDB;
        private System.Windows.Forms.Button btnGuardarRes;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ProgressBar pbGDB;
        private System.Windows.Forms.Button btnRestablecer;
        private System.Windows.Forms.Label lblMensajeUpload;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNombreProyecto;
        private System.Windows.Forms.Button btnExportarRes;
        private System.Windows.Forms.Button btnDescAyuda;
        private System.Windows.Forms.Button btnVerGDB;
        private System.Windows.Forms.Label lblRuta;
    }
}
