/*
 * Runs whole validations on copies of the model geodatabases. Each copy is changed by a snippet in
 * GDAL's Python ogr API, where ds is the opened dataset, and the test checks the exact report
 * lines that change should produce. Most tests take the report from Ayudas.Validar for a
 * resolution name; the first two go through startup and the Form1 button, and the last one feeds
 * in a folder that is not a geodatabase.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ValidadorGDB.Tests
{
    public class ValidacionTests
    {
        private const string Res1415 = "Resolución_1415_2012";
        private const string Res2182 = "Resolución_2182_2016";

        [Fact]
        public void Inicio_AbreForm1DentroDeLaVentanaPrincipalYCerrarlaTerminaElPrograma()
        {
            Ayudas.Iniciar();

            Assert.True(Program.fMain.IsMdiContainer);
            Assert.Same(Program.fMain, Program.f.MdiParent);
            Assert.True(Program.f.Visible);
            Assert.False(Program.fSplashScreen.Visible);

            // Closing the main window is expected to dispose the hidden splash screen, which is
            // how the program ends.
            Program.fMain.Close();
            Assert.True(Program.fSplashScreen.IsDisposed);
        }

        [Fact]
        public void ValidarDesdeForm1_InformeEnPantallaYArchivoJuntoALaGDB()
        {
            string gdb = Ayudas.CopiaModelo("Res1415_2012", "l = ds.GetLayerByName('Drenaje'); l.DeleteField(l.GetLayerDefn().GetFieldIndex('FECHA'))");
            Ayudas.Iniciar();
            Form1 form = Program.f;
            // The spaces around the name test the file header, which expects " proyecto vial " to
            // be written as "PROYECTO VIAL".
            Ayudas.Campo<TextBox>(form, "txtNombreProyecto").Text = " proyecto vial ";
            form.cmbTipoEstudio.SelectedItem = Res1415;

            // Responder is handed the folder dialog and the copy's path, and its result is
            // compared with the only message the run should show.
            var mensajes = Ayudas.Responder(() => Ayudas.Llamar(form, "btnSelValidarGDB_Click", null, System.EventArgs.Empty), Ayudas.Campo<FolderBrowserDialog>(form, "fbdGDB"), gdb);

            Assert.Equal(new[] { "Proceso terminado satisfactoriamente!!!" }, mensajes);
            string informe = form.txtResultado.Text;
            Assert.Contains("VERIFICANDO ESTRUCTURA SEGUN MODELO DE DATOS - Resolución_1415_2012 -", informe);
            Assert.Contains("VERIFICANDO ESTRUCTURA DE DOMINIOS", informe);
            Assert.Contains("VALIDACION OBJETOS TABLAS Y FEATURECLASS NUEVOS", informe);
            Assert.Contains(@"Error -> Para el Feature \Cartografia\Drenaje no existe el Campo: FECHA !!!.", informe);
            // Removing Drenaje's FECHA gives two errors: the field count differs from the model,
            // and the field is missing. Campos_CantidadFaltanteYTipo checks the same pair for
            // Captacion.
            Assert.Contains("Total Errores: 2", informe);
            // Exactly one .txt is expected in the folder holding the .gdb, and it must contain the
            // whole on-screen report.
            string[] archivos = Directory.GetFiles(Path.GetDirectoryName(gdb), "*.txt");
            Assert.Single(archivos);
            string archivo = File.ReadAllText(archivos[0]);
            Assert.Contains("/* NOMBRE PROYECTO: PROYECTO VIAL", archivo);
            Assert.Contains(informe, archivo);
            Program.fMain.Close();
        }

        [Fact]
        public void CopiaSinCambios_CadaSeccionSinErrores()
        {
            string informe = Ayudas.Validar(Res2182, Ayudas.CopiaModelo("Res2182_2016"));

            Assert.Contains("Total Errores: 0", informe);
            Assert.Contains("Total FeaturesDataset Validados: 1", informe);
            Assert.Contains("Total FeaturesClass Validados: 2", informe);
            Assert.Contains("Total Tablas Validadas: 1", informe);
        }

        [Fact]
        public void Objetos_FaltanteYNuevos()
        {
            string sinTabla = Ayudas.Validar(Res1415, Ayudas.CopiaModelo("Res1415_2012", "ds.DeleteLayer('Proyecto')"));
            Assert.Contains(@"Error No Existe el objecto --> \Proyecto", sinTabla);

            // The polygon layer is created inside the Cartografia dataset and the wkbNone layer at
            // the root, so they are reported as a feature class and as a table.
            string nuevos = Ayudas.Validar(Res1415, Ayudas.CopiaModelo("Res1415_2012",
                "ds.CreateLayer('Nueva', None, ogr.wkbPolygon, ['FEATURE_DATASET=Cartografia'])\nds.CreateLayer('Extra', None, ogr.wkbNone)"));
            Assert.Contains(@"Error - Objeto FeaturesClass \Cartografia\Nueva es NUEVO!!!.", nuevos);
            Assert.Contains(@"Error - Objeto Tabla \Extra es NUEVO!!!.", nuevos);
        }

        [Fact]
        public void Dominios_FaltanteAunqueLaGDBNoTengaNingunoYNuevo()
        {
            // Both ESTADO fields are deleted before Dom_Estado, which leaves the copy with no
            // domain at all. The model's domain must still be reported missing, with exactly one
            // error in that section.
            string sinDominios = Ayudas.Validar(Res1415, Ayudas.CopiaModelo("Res1415_2012",
                "for n in ('Captacion', 'Drenaje'):\n  l = ds.GetLayerByName(n); l.DeleteField(l.GetLayerDefn().GetFieldIndex('ESTADO'))\nds.DeleteFieldDomain('Dom_Estado')"));
            Assert.Contains("Error Dominio no Existe --> Dom_Estado" + System.Environment.NewLine + "Errores Encontrados --> 1", sinDominios);

            // A domain that only the copy has is listed as new and counts as no domain error.
            string nuevo = Ayudas.Validar(Res1415, Ayudas.CopiaModelo("Res1415_2012",
                "ds.AddFieldDomain(ogr.CreateCodedFieldDomain('Dom_Nuevo', '', ogr.OFTInteger, ogr.OFSTNone, {1: 'Si'}))"));
            Assert.Contains("Dominio Nuevo --> Dom_Nuevo", nuevo);
            Assert.DoesNotContain("Error Dominio", nuevo);
        }

        [Fact]
        public void Campos_CantidadFaltanteYTipo()
        {
            string informe = Ayudas.Validar(Res1415, Ayudas.CopiaModelo("Res1415_2012",
                "l = ds.GetLayerByName('Captacion'); l.DeleteField(l.GetLayerDefn().GetFieldIndex('FECHA'))\n"
                + "t = ds.GetLayerByName('Proyecto'); t.DeleteField(t.GetLayerDefn().GetFieldIndex('AREA_HA')); t.CreateField(ogr.FieldDefn('AREA_HA', ogr.OFTString))"));

            // Worked example: Captacion has 5 fields in the model and 4 after FECHA is deleted.
            // That gives the count error and the missing-field error, but no type error for FECHA.
            // AREA_HA, recreated as a string, keeps the table's count, so only the type error
            // naming the model's Double appears.
            Assert.Contains(@"Error -> La cantidad de Campos son diferentes para el Feature \Cartografia\Captacion. Total Fuente 5 contra Total revisado 4.", informe);
            Assert.Contains(@"Error -> Para el Feature \Cartografia\Captacion no existe el Campo: FECHA !!!.", informe);
            Assert.DoesNotContain("el tipo de datos Date no coincide para el Campo: FECHA", informe);
            Assert.Contains(@"Error -> Para la tabla \Proyecto, el tipo de datos Double no coincide para el Campo: AREA_HA !!!.", informe);
            Assert.DoesNotContain("La cantidad de Campos son diferentes para la tabla", informe);
        }

        [Fact]
        public void ObjetoVacio_SoloInfo()
        {
            // Deleting feature 1 empties Drenaje, which must give an Info line and still no error.
            string informe = Ayudas.Validar(Res1415, Ayudas.CopiaModelo("Res1415_2012", "ds.GetLayerByName('Drenaje').DeleteFeature(1)"));

            Assert.Contains(@"Info - Objeto: \Cartografia\Drenaje no contiene datos!!!.", informe);
            Assert.Contains("Total Errores: 0", informe);
        }

        [Fact]
        public void CamposObligatorios_SoloEn2182_DeUnCampoYDeDos()
        {
            // NOMBRE is removed from Captacion and set null in every Proyecto row, giving the two
            // kinds of mandatory-field error. ID_PROYECTO stays filled and must not be reported.
            string gdb = Ayudas.CopiaModelo("Res2182_2016",
                "l = ds.GetLayerByName('Captacion'); l.DeleteField(l.GetLayerDefn().GetFieldIndex('NOMBRE'))\n"
                + "t = ds.GetLayerByName('Proyecto')\nfor f in t:\n  f.SetFieldNull('NOMBRE'); t.SetFeature(f)");

            string informe = Ayudas.Validar(Res2182, gdb);
            Assert.Contains(@"Error (OBL) -> Para el Feature \Cartografia\Captacion, el campo NOMBRE es obligatorio y no existe!!!.", informe);
            Assert.Contains(@"Error (OBL) -> Para el Feature \Proyecto, el campo NOMBRE es obligatorio y todos los datos son Nulos!!!.", informe);
            Assert.DoesNotContain("ID_PROYECTO es obligatorio", informe);

            // The same copy checked under 1415 gives no (OBL) line, since mandatory fields are
            // checked for 2182 only.
            Assert.DoesNotContain("(OBL)", Ayudas.Validar(Res1415, gdb));

            // A geometry field has no query for empty values, so it is not checked.
            string geometria = Ayudas.Validar(Res2182, Ayudas.CopiaModelo("Res2182_2016"), new Model.ModelConfigGeneral { Nombre = @"\Cartografia\Drenaje", Valor = "SHAPE" });
            Assert.Contains("Total Errores: 0", geometria);
        }

        [Fact]
        public void CarpetaQueNoEsGDB_MensajeDeErrorYLog()
        {
            string carpeta = Path.GetDirectoryName(Ayudas.CopiaModelo("Res1415_2012"));
            string log = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");
            File.Delete(log);
            // A fresh Form1 in Program.f receives the report, whose text must stay empty when the
            // folder cannot be opened.
            Program.f = new Form1();

            var mensajes = Ayudas.Responder(() => GeodatabaseManagement.GeodatabaseManagement.ValidarGeoDB(carpeta));

            Assert.Equal(new[] { "Error: Al tratar de Validar la GDB, por favor revise el log." }, mensajes);
            Assert.Equal("", Program.f.txtResultado.Text);
            string registro = File.ReadAllText(log);
            Assert.Contains("GeodatabaseManagement_ValidadorGDB_ValidarGeoDB", registro);
            Assert.Contains("FileGDBException", registro);
        }
    }
}
