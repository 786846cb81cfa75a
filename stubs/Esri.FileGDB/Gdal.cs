// Stand-in for Esri's File Geodatabase API: the calls into Debian's GDAL (libgdal.so.32) that it
// hands its work on to.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Esri.FileGDB
{
    /// <summary>
    /// Declares P/Invoke entry points of the native GDAL library, loaded by file name, for opening
    /// a dataset, walking its groups, layers, fields and features, and reading the last error.
    /// Texto turns a null char pointer into an empty string, Lista walks a null-terminated array of
    /// char pointers before handing it to CSLDestroy, and UltimoError gives the last error text.
    /// </summary>
    internal static class Gdal
    {
        private const string Lib = "libgdal.so.32";

        public const int OF_VECTOR = 0x04;
        public const int wkbNone = 100;

        [DllImport(Lib)] public static extern void GDALAllRegister();
        [DllImport(Lib)] public static extern IntPtr GDALOpenEx(string ruta, int flags, string[] drivers, IntPtr opciones, IntPtr hermanos);
        [DllImport(Lib)] public static extern void GDALClose(IntPtr ds);
        [DllImport(Lib)] public static extern IntPtr GDALDatasetGetRootGroup(IntPtr ds);
        [DllImport(Lib)] public static extern IntPtr GDALGroupGetGroupNames(IntPtr grupo, IntPtr opciones);
        [DllImport(Lib)] public static extern IntPtr GDALGroupOpenGroup(IntPtr grupo, string nombre, IntPtr opciones);
        [DllImport(Lib)] public static extern IntPtr GDALGroupGetVectorLayerNames(IntPtr grupo, IntPtr opciones);
        [DllImport(Lib)] public static extern void GDALGroupRelease(IntPtr grupo);
        [DllImport(Lib)] public static extern IntPtr GDALDatasetGetFieldDomainNames(IntPtr ds, IntPtr opciones);
        [DllImport(Lib)] public static extern IntPtr GDALDatasetGetLayerByName(IntPtr ds, string nombre);
        [DllImport(Lib)] public static extern void CSLDestroy(IntPtr lista);
        [DllImport(Lib)] public static extern IntPtr CPLGetLastErrorMsg();

        [DllImport(Lib)] public static extern IntPtr OGR_L_GetFIDColumn(IntPtr capa);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetGeometryColumn(IntPtr capa);
        [DllImport(Lib)] public static extern int OGR_L_GetGeomType(IntPtr capa);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetLayerDefn(IntPtr capa);
        [DllImport(Lib)] public static extern int OGR_L_SetAttributeFilter(IntPtr capa, string filtro);
        [DllImport(Lib)] public static extern void OGR_L_ResetReading(IntPtr capa);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetNextFeature(IntPtr capa);
        [DllImport(Lib)] public static extern int OGR_FD_GetFieldCount(IntPtr defn);
        [DllImport(Lib)] public static extern IntPtr OGR_FD_GetFieldDefn(IntPtr defn, int i);
        [DllImport(Lib)] public static extern IntPtr OGR_Fld_GetNameRef(IntPtr campo);
        [DllImport(Lib)] public static extern int OGR_Fld_GetType(IntPtr campo);
        [DllImport(Lib)] public static extern int OGR_Fld_GetSubType(IntPtr campo);
        [DllImport(Lib)] public static extern long OGR_F_GetFID(IntPtr f);
        [DllImport(Lib)] public static extern int OGR_F_IsFieldSetAndNotNull(IntPtr f, int i);
        [DllImport(Lib)] public static extern IntPtr OGR_F_GetFieldAsString(IntPtr f, int i);
        [DllImport(Lib)] public static extern long OGR_F_GetFieldAsInteger64(IntPtr f, int i);
        [DllImport(Lib)] public static extern double OGR_F_GetFieldAsDouble(IntPtr f, int i);
        [DllImport(Lib)] public static extern int OGR_F_GetFieldAsDateTimeEx(IntPtr f, int i, out int anio, out int mes, out int dia, out int hora, out int minuto, out float segundo, out int zona);
        [DllImport(Lib)] public static extern IntPtr OGR_F_GetGeometryRef(IntPtr f);
        [DllImport(Lib)] public static extern void OGR_F_Destroy(IntPtr f);
        [DllImport(Lib)] public static extern int OGR_G_GetGeometryType(IntPtr g);
        [DllImport(Lib)] public static extern int OGR_GT_Flatten(int tipo);

        public static string Texto(IntPtr p)
        {
            return p == IntPtr.Zero ? string.Empty : Marshal.PtrToStringAnsi(p);
        }

        /// <summary>Reads a GDAL string list and frees it.</summary>
        public static List<string> Lista(IntPtr lista)
        {
            List<string> resultado = new List<string>();
            if (lista == IntPtr.Zero) return resultado;
            for (int i = 0; Marshal.ReadIntPtr(lista, i * IntPtr.Size) != IntPtr.Zero; i++)
            {
                resultado.Add(Texto(Marshal.ReadIntPtr(lista, i * IntPtr.Size)));
            }
            CSLDestroy(lista);
            return resultado;
        }

        public static string UltimoError()
        {
            return Texto(CPLGetLastErrorMsg());
        }
    }
}
