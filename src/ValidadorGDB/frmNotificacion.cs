/*
 * Shows a small always-on-top window with an update message that opens a download URL when
 * clicked, plus an icon that shows update details. Callers must set mensage before the form loads,
 * because OnLoad copies it into the label. OnLoad places the window at a fixed fraction of the
 * primary screen's working area and starts a 50 ms timer. Each tick moves the window up until a
 * stop line is passed. Both click paths end in DescargarActualizacion, which does nothing without
 * a URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValidadorGDB
{
    public class frmNotificacion : Form
    {
        private Timer timer;
        /// <summary>
        /// Hold the current position and are updated by each timer tick.
        /// </summary>
        private int startPosX;
        private int startPosY;
        private Label lblMensaje;
        private Label lblImgDetalles;
        /// <summary>
        /// Read only in OnLoad, so a change made after the form has loaded is not shown.
        /// </summary>
        public string mensage = string.Empty;
        private string urlDescargaApp = string.Empty;
        private string detallesActualizacion = string.Empty;        
        
        private System.ComponentModel.IContainer components = null;

        public frmNotificacion(string urlRepositorio = "", string detalles = "")
        {
            urlDescargaApp = urlRepositorio;
            detallesActualizacion = detalles;
            InitializeComponent();
            this.TopMost = true;
            this.ShowInTaskbar = false;
            // The timer is created here but only started in OnLoad.
            timer = new Timer();
            timer.Interval = 50;
            timer.Tick += new EventHandler(timer_Tick);
            
        }

        //Configurar de forma dinámica la ubicación de la notificación
        protected override void OnLoad(EventArgs e)
        {
            // Example: a working area 1920 wide gives 931.2, which Convert.ToInt32 rounds to 931.
            double screenWidth = Convert.ToDouble(Screen.PrimaryScreen.WorkingArea.Width) * 0.485;
            double screenHeight = Convert.ToDouble(Screen.PrimaryScreen.WorkingArea.Height) * 0.61;
            startPosX = Convert.ToInt32(screenWidth);
            startPosY = Convert.ToInt32(screenHeight);
            this.SetDesktopLocation(startPosX, startPosY);
            base.OnLoad(e);
            timer.Start();
            lblMensaje.Text = mensage;
            lblMensaje.Cursor = Cursors.Hand;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Moves the window up 5 pixels per tick. The first new Y that falls above the
            // working-area height minus the form height stops the timer, and the window does not
            // move on that tick.
            startPosY -= 5;            
            if (startPosY < Screen.PrimaryScreen.WorkingArea.Height - this.Height)
                timer.Stop();
            else
                this.SetDesktopLocation(startPosX, startPosY);
        }

        //Evento de Click sobre un enlace para descargar la última actualización de la herramienta desde un link de descarga
        private void lblMensaje_Click(object sender, EventArgs e)
        {
            DescargarActualizacion();
        }

        private void DescargarActualizacion()
        {
            // An empty URL, which is the constructor default, turns every download request into a
            // no-op.
            if (!string.IsNullOrEmpty(urlDescargaApp))
            {
                System.Diagnostics.Process.Start(urlDescargaApp);
            }
        }

        private void frmNotificacion_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
        }

        //Evento de Click sobre el icono de información para imprimir los detalles de la actualización o versión actual de la herramienta        
        private void lblImgDetalles_Click(object sender, EventArgs e)
        {
            // Details that start with "N/D" only report that the app is up to date. Other
            // non-empty details are shown with a Yes/No download prompt. Empty details get a
            // generic prompt.
            if (!string.IsNullOrEmpty(detallesActualizacion) && detallesActualizacion.StartsWith("N/D")) 
            {
                MessageBox.Show("Esta Actualizada la aplicación!!!.");
            }
            else if (!string.IsNullOrEmpty(detallesActualizacion))
            {
                // Compares the DialogResult's name with "Yes", so only the Yes button starts the
                // download.
                if (MessageBox.Show(detallesActualizacion + "\n Desea bajar esta actualización?", "", MessageBoxButtons.YesNo).ToString().Equals("Yes"))
                {
                    DescargarActualizacion();  //Evento para descargar la actualización
                }
            }
            else
            {
                if (MessageBox.Show("Sin detalles sobre esta actualización!!!. \n Desea bajar esta actualización?", "", MessageBoxButtons.YesNo).ToString().Equals("Yes"))
                {
                    DescargarActualizacion();  //Evento para descargar la actualización
                }
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotificacion));
            this.lblMensaje = new System.Windows.Forms.Label();
            this.lblImgDetalles = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensaje.Location = new System.Drawing.Point(27, 7);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(0, 13);
            this.lblMensaje.TabIndex = 0;
            this.lblMensaje.Click += new System.EventHandler(this.lblMensaje_Click);
            // 
            // lblImgDetalles
            // 
            this.lblImgDetalles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblImgDetalles.Image = ((System.Drawing.Image)(resources.GetObject("lblImgDetalles.Image")));
            this.lblImgDetalles.Location = new System.Drawing.Point(1, 3);
            this.lblImgDetalles.Name = "lblImgDetalles";
            this.lblImgDetalles.Size = new System.Drawing.Size(21, 23);
            this.lblImgDetalles.TabIndex = 1;
            this.lblImgDetalles.Click += new System.EventHandler(this.lblImgDetalles_Click);
            // 
            // frmNotificacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 28);
            this.Controls.Add(this.lblImgDetalles);
            this.Controls.Add(this.lblMensaje);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotificacion";
            this.Text = "Notificaciones";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNotificacion_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
