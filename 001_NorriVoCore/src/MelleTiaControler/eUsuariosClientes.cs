/*
 * Carries one client user between callers and dUsuariosClientes, in thirteen private fields behind
 * unchecked get/set properties. dUsuariosClientes.Guardar fills IdUsuario from the procedure's
 * return value. The other methods read only the fields their operation needs, such as Cedula and
 * IdEmpresa for deletion, or NombreUsuario and Clave for sign-in.
 */
using System;

namespace NorriVo.Core.MelleTiaControler
{
    public class eUsuariosClientes
    {
        #region Atributos
        /// <summary>
        /// IdUsuario starts at 0. It changes when the caller sets it or when a successful
        /// dUsuariosClientes.Guardar writes the returned id.
        /// </summary>
        int intIdUsuario;
        int intIdEmpresa;
        int intIdRol;
        string strNombreUsuario;
        string strCedula;
        string strNombres;
        string strApellidos;
        bool booGenero;
        /// <summary>
        /// Clave is stored as a plain string. dUsuariosClientes passes it unchanged in Guardar,
        /// Actualizar, CambiarClave and IniciarSesion.
        /// </summary>
        string strClave;
        string strCorreo;
        /// <summary>
        /// No method in dUsuariosClientes sends FechaInactivacion. When it is never set, it reads
        /// as DateTime.MinValue.
        /// </summary>
        DateTime datFechaInactivacion;
        int intEstado;
        bool booEsAdministrador;
        #endregion
        #region Propiedades
        public int IdUsuario
        {
            get { return intIdUsuario; }
            set { intIdUsuario = value; }
        }

        public int IdEmpresa
        {
            get { return intIdEmpresa; }
            set { intIdEmpresa = value; }
        }

        public int IdRol
        {
            get { return intIdRol; }
            set { intIdRol = value; }
        }

        public string NombreUsuario
        {
            get { return strNombreUsuario; }
            set { strNombreUsuario = value; }
        }

        public string Cedula
        {
            get { return strCedula; }
            set { strCedula = value; }
        }

        public string Nombres
        {
            get { return strNombres; }
            set { strNombres = value; }
        }

        public string Apellidos
        {
            get { return strApellidos; }
            set { strApellidos = value; }
        }

        public bool Genero
        {
            get { return booGenero; }
            set { booGenero = value; }
        }

        public string Clave
        {
            get { return strClave; }
            set { strClave = value; }
        }

        public string Correo
        {
            get { return strCorreo; }
            set { strCorreo = value; }
        }

        public DateTime FechaInactivacion
        {
            get { return datFechaInactivacion; }
            set { datFechaInactivacion = value; }
        }

        public int Estado
        {
            get { return intEstado; }
            set { intEstado = value; }
        }

        public bool EsAdministrador
        {
            get { return booEsAdministrador; }
            set { booEsAdministrador = value; }
        }
        #endregion
    }
}
