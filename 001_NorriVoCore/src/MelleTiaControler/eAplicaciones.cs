/*
 * Holds one application record in six private fields, each exposed through a plain get/set
 * property with no checks, so any value is stored as given. Unset ints read 0 and unset strings
 * read null. The IdUsuario property reads and writes the field intIUsuario.
 */
namespace NorriVo.Core.MelleTiaControler
{
    public class eAplicaciones
    {
        #region Atributos
        int intIdAplicacion;
        string strNombre;
        string strDescripcion;
        int intEstado;
        int intIdEmpresa;
        int intIUsuario;
        #endregion

        #region Propiedades
        public int IdAplicacion
        {
            get { return intIdAplicacion; }
            set { intIdAplicacion = value; }
        }

        public string Nombre
        {
            get { return strNombre; }
            set { strNombre = value; }
        }

        public string Descripcion
        {
            get { return strDescripcion; }
            set { strDescripcion = value; }
        }

        /// <summary>
        /// Estado is a plain int. Nothing in this class limits it to particular values.
        /// </summary>
        public int Estado
        {
            get { return intEstado; }
            set { intEstado = value; }
        }

        public int IdEmpresa
        {
            get { return intIdEmpresa; }
            set { intIdEmpresa = value; }
        }

        public int IdUsuario
        {
            get { return intIUsuario; }
            set { intIUsuario = value; }
        }
        #endregion
    }
}
