/*
 * Holds one company record. Some properties are backed by private fields and others are
 * auto-properties, but both kinds behave the same to callers: values are stored unchecked, strings
 * default to null, ints to 0 and bools to false.
 */
namespace NorriVo.Core.MelleTiaControler
{
    public class eEmpresas
    {
        #region Atributos
        int intIdEmpresa;
        string strNombre;
        string strNit;
        string strDescripcion;
        int intEstado;
        #endregion
        #region Propiedades
        public int IdEmpresa 
        {
            get { return intIdEmpresa; }
            set { intIdEmpresa = value; }
        }

        public int IdTipoEmpresa { get; set; }

        public string Nombre
        {
            get { return strNombre; }
            set { strNombre = value; }
        }

        public string Nit
        {
            get { return strNit; }
            set { strNit = value; }
        }

        public string Telefono { get; set; }
        public string Direccion { get; set; }
        public string Descripcion {
            get { return strDescripcion; }
            set { strDescripcion = value; }
        }

        public int Estado
        {
            get { return intEstado; }
            set { intEstado = value; }
        }

        public string PaginaWeb { get; set; }

        /// <summary>
        /// The four bit-prefixed flags are plain auto-properties that start as false. Nothing in
        /// this class links them to each other or to Estado.
        /// </summary>
        public bool bitActualizacionDatos { get; set; }

        public bool bitClasesReservas { get; set; }

        public bool bitInformesGerenciales { get; set; }

        public bool bitCompras { get; set; }
        #endregion
    }
}
