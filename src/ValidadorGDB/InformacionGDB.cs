/*
 * Plain data holders: one describes a top-level geodatabase entry and its list of children, the
 * other a child feature class with its geometry type.
 */
using System.Collections;

namespace ValidadorGDB
{
    public class InformacionGDB
    {

        public int idRoot { get; set; }

        public string TipoObjecto { get; set; }

        public string NombreObjecto { get; set; }

        public ArrayList Hijos { get; set; }
    }

    public class NodeChild
    {
        public int idPadre { get; set; }

        public string NombreObjecto { get; set; }

        public string TipoGeometria { get; set; }
    }
}
