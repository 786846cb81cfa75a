/*
 * Plain data holders for a geodatabase object: its name, kind, parent and child ids, a list of
 * field name/type pairs, and a nested list of objects with the same shape.
 */
using System.Collections.Generic;

namespace GeodatabaseManagement
{
    class EstructuraGDB
    {
        public EstructuraGDB()
        {
        }

        public string NombreObj { get; set; }
        public TipoObjetos TipoObj { get; set; }
        public int IdPadre { get; set; }
        public int IdHijo { get; set; }

        public List<FiledsGDB> CamposGDB { get; set; }

        public List<EstructuraGDB> FtGDBCompl { get; set; }

    }
    class FiledsGDB
    {
        public FiledsGDB()
        {
        }

        public string NombreCampo { get; set; }
        public string TipoCampo { get; set; }
    }
}
