/*
 * Exercises the geodatabase viewer TreeViewGDB and two Form1 buttons, reaching private fields and
 * handlers through Ayudas.Campo and Ayudas.Llamar. Modelo is the unchanged Res1415_2012 model,
 * whose root holds the Cartografia dataset (with Captacion and Drenaje) and the Proyecto table.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ValidadorGDB.Tests
{
    public class VisorTests
    {
        private static readonly string Modelo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Model_GDBs", "Res1415_2012.gdb");

        [Fact]
        public void Arbol_NodosEIconosPorTablaDatasetYGeometria()
        {
            TreeView arbol = Ayudas.Campo<TreeView>(new TreeViewGDB(Modelo), "tvGDB");

            // Worked example: the dataset gets image 0 and the table image 1, while Captacion and
            // Drenaje get 2 and 3, so each feature class takes its icon from its geometry.
            Assert.Equal(5, arbol.ImageList.Images.Count);
            Assert.Equal(new[] { @"\Cartografia:0", @"\Proyecto:1" }, arbol.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex));
            Assert.Equal(new[] { @"\Cartografia\Captacion:2", @"\Cartografia\Drenaje:3" }, arbol.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex));
        }

        [Fact]
        public void DobleClic_GrillaConRegistrosOMensajeSinDatos()
        {
            // fMain is set before the double-click so the test can check that the grid form has it
            // as MDI parent.
            Program.fMain = new MDIMain();
            TreeViewGDB visor = new TreeViewGDB(Modelo);
            TreeView arbol = Ayudas.Campo<TreeView>(visor, "tvGDB");
            Func<TreeNode, System.Collections.Generic.List<string>> dobleClic = nodo => Ayudas.Responder(() =>
                Ayudas.Llamar(visor, "tvGDB_NodeMouseDoubleClick", arbol, new TreeNodeMouseClickEventArgs(nodo, MouseButtons.Left, 2, 0, 0)));

            Assert.Empty(dobleClic(arbol.Nodes[0].Nodes[0]));
            DataTable datos = (DataTable)Ayudas.Campo<DataGridView>(Program.fGridViewGDB, "dgvDatosGDB").DataSource;
            // The grid shows OBJECTID followed by the attribute fields, with no geometry column,
            // and holds Captacion's single row.
            Assert.Equal(new[] { "OBJECTID", "NOMBRE", "ESTADO", "FECHA" }, datos.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { 1, "Ejemplo", 1, new DateTime(2016, 12, 1) }, datos.Rows[0].ItemArray);
            Assert.Equal("Cantidad de Registros: 1", Ayudas.Campo<Label>(Program.fGridViewGDB, "lblCountReg").Text);
            Assert.Same(Program.fMain, Program.fGridViewGDB.MdiParent);

            // A dataset node has no rows of its own, so double-clicking it only shows the no-data
            // message.
            Assert.Equal(new[] { "Error: No hay datos de Consulta!!!." }, dobleClic(arbol.Nodes[0]));
            Program.fMain.Close();
        }

        [Fact]
        public void MenuVisor_SinRutaMuestraSuSelectorYCargaLaGDBElegida()
        {
            Ayudas.Iniciar();
            Ayudas.Llamar(Program.fMain, "visorGDBToolStripMenuItem_Click", null, EventArgs.Empty);
            TreeViewGDB visor = Program.fTreeViewGDB;
            Assert.Same(Program.fMain, visor.MdiParent);
            // Opened from the menu with no path, the viewer shows its folder selector and an empty
            // tree.
            Assert.True(Ayudas.Campo<Panel>(visor, "pnlSelFile").Visible);
            Assert.Empty(Ayudas.Campo<TreeView>(visor, "tvGDB").Nodes);

            Ayudas.Responder(() => Ayudas.Llamar(visor, "btnSelValidarGDB_Click", null, EventArgs.Empty), Ayudas.Campo<FolderBrowserDialog>(visor, "fbdGDB"), Modelo);

            Assert.Equal(2, Ayudas.Campo<TreeView>(visor, "tvGDB").Nodes.Count);

            // Another folder replaces the nodes of the first.
            string otra = Ayudas.CopiaModelo("Res1415_2012", "ds.CreateLayer('Extra', None, ogr.wkbNone)");
            Ayudas.Responder(() => Ayudas.Llamar(visor, "btnSelValidarGDB_Click", null, EventArgs.Empty), Ayudas.Campo<FolderBrowserDialog>(visor, "fbdGDB"), otra);

            // Extra, a root table without geometry, comes after the model's nodes, and the first
            // folder's nodes are not repeated.
            Assert.Equal(new[] { @"\Cartografia", @"\Proyecto", @"\Extra" }, Ayudas.Campo<TreeView>(visor, "tvGDB").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Program.fMain.Close();
        }

        [Fact]
        public void Restablecer_Form1NuevoEnLaMismaVentanaPrincipal()
        {
            Ayudas.Iniciar();
            Form1 anterior = Program.f;
            // The text set here shows that the new form does not carry the old result over.
            anterior.txtResultado.Text = "resultado anterior";

            Ayudas.Llamar(anterior, "btnRestablecer_Click", null, EventArgs.Empty);

            Assert.True(anterior.IsDisposed);
            Assert.NotSame(anterior, Program.f);
            Assert.Same(Program.fMain, Program.f.MdiParent);
            Assert.Equal("", Program.f.txtResultado.Text);
            Program.fMain.Close();
        }

        [Fact]
        public void ExportarResultados_AbreElInformeConNotepadOAvisaQueNoHay()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "ValidadorGDB.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string abierto = Path.Combine(carpeta, "abierto.txt");
            // A shell script named notepad.exe, put first on PATH, writes its first argument to
            // abierto.txt, so the test can read which file the button asked to open. This relies
            // on /bin/sh and chmod.
            File.WriteAllText(Path.Combine(carpeta, "notepad.exe"), "#!/bin/sh\necho \"$1\" > " + abierto + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(carpeta, "notepad.exe")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", carpeta + ":" + Environment.GetEnvironmentVariable("PATH"));
            Form1 form = new Form1();

            // With rutaFileExport still unset, the button only shows the no-data message.
            Assert.Equal(new[] { "Error: No hay datos a Exportar" }, Ayudas.Responder(() => Ayudas.Llamar(form, "btnExportarRes_Click", null, EventArgs.Empty)));

            // The private export path is set directly, as if a report had already been exported.
            typeof(Form1).GetField("rutaFileExport", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, "/tmp/informe.txt");
            Ayudas.Llamar(form, "btnExportarRes_Click", null, EventArgs.Empty);
            // The script runs as a separate process, so the test waits for its file up to 50 times
            // 100 ms, five seconds in all.
            for (int i = 0; i < 50 && !File.Exists(abierto); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("/tmp/informe.txt", File.ReadAllText(abierto).Trim());
        }
    }
}
