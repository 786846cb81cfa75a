/*
 * Shows a DataTable in a read-only grid window, adding the given name to the title and the row
 * count under the grid. The constructor builds the controls, clears the count label, stores the
 * name and then loads the table. A null or empty table leaves the grid unbound and the title
 * unchanged. Closing the window disposes the form.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ValidadorGDB
{
    public class GridViewGDB : Form
    {
        private DataGridView dgvDatosGDB;
        private System.Windows.Forms.Label lblCountReg;
        private string NombreObjeto = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GridViewGDB(System.Data.DataTable dt = null, string nombreObjeto = "")
        {
            // Has to run first, because CargarGridView writes to the grid and label that it
            // creates.
            InitializeComponent();
            lblCountReg.Text = string.Empty;
            NombreObjeto = nombreObjeto;            
            CargarGridView(dt);
        }        

        private void CargarGridView(System.Data.DataTable dt)
        {
            // A table with zero rows is handled like null. For example, 3 rows with the name
            // "Parcelas" give the title "Vista de Datos GDB - Parcelas" and the label "Cantidad de
            // Registros: 3".
            if (dt != null && dt.Rows.Count > 0)
            {
                this.Text = this.Text + string.Format(" - {0}", NombreObjeto);
                dgvDatosGDB.DataSource = dt;
                // Widths come from the cell contents only, so long header text can be cut off.
                dgvDatosGDB.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader);
                dgvDatosGDB.ReadOnly = true;
                lblCountReg.Text = string.Format("Cantidad de Registros: {0}", dt.Rows.Count.ToString());
            }
        }

        private void GridViewGDB_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Dispose();
        }       
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.dgvDatosGDB = new System.Windows.Forms.DataGridView();
            this.lblCountReg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosGDB)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDatosGDB
            // 
            this.dgvDatosGDB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDatosGDB.Location = new System.Drawing.Point(12, 16);
            this.dgvDatosGDB.Name = "dgvDatosGDB";
            this.dgvDatosGDB.Size = new System.Drawing.Size(1052, 294);
            this.dgvDatosGDB.TabIndex = 0;
            // 
            // lblCountReg
            // 
            this.lblCountReg.AutoSize = true;
            this.lblCountReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountReg.Location = new System.Drawing.Point(15, 313);
            this.lblCountReg.Name = "lblCountReg";
            this.lblCountReg.Size = new System.Drawing.Size(0, 13);
            this.lblCountReg.TabIndex = 1;
            // 
            // GridViewGDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1076, 331);
            this.Controls.Add(this.lblCountReg);
            this.Controls.Add(this.dgvDatosGDB);
            this.MaximizeBox = false;
            this.Name = "GridViewGDB";
            this.Text = "Vista de Datos GDB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GridViewGDB_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatosGDB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
