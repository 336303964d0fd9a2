/*
 * Holds one role-detail record: a rol, empresa and formulario id, plus six bool action flags
 * (Ingresar, Guardar, Modificar, Eliminar, Exportar, Imprimir). Each value sits in a private field
 * behind a plain get/set property with no validation, and unset ids read 0.
 */
namespace NorriVo.Core.MelleTiaControler
{
    public class eDetalleRoles
    {
        #region Atributos
        int intIdDetalleRol;
        int intIdRol;
        int intIdEmpresa;
        int intIdFormulario;
        /// <summary>
        /// All six flags start as false, so a new instance has every action flag off until a caller
        /// sets it.
        /// </summary>
        bool booIngresar;
        bool booGuardar;
        bool booModificar;
        bool booEliminar;
        bool booExportar;
        bool booImprimir;
        #endregion

        #region Propiedades
        public int IdDetalleRol
        {
            get { return intIdDetalleRol; }
            set { intIdDetalleRol = value; }
        }

        public int IdRol
        {
            get { return intIdRol; }
            set { intIdRol = value; }
        }

        public int IdEmpresa
        {
            get { return intIdEmpresa; }
            set { intIdEmpresa = value; }
        }

        public int IdFormulario
        {
            get { return intIdFormulario; }
            set { intIdFormulario = value; }
        }

        public bool Ingresar
        {
            get { return booIngresar; }
            set { booIngresar = value; }
        }

        public bool Guardar
        {
            get { return booGuardar; }
            set { booGuardar = value; }
        }

        public bool Modificar
        {
            get { return booModificar; }
            set { booModificar = value; }
        }

        public bool Eliminar
        {
            get { return booEliminar; }
            set { booEliminar = value; }
        }

        public bool Exportar
        {
            get { return booExportar; }
            set { booExportar = value; }
        }

        public bool Imprimir
        {
            get { return booImprimir; }
            set { booImprimir = value; }
        }
        #endregion
    }
}
