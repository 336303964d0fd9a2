/*
 * Forwards client-user saves, updates, deletes, listings, validations, password change and sign-in
 * to one dUsuariosClientes object and returns its bool or DataTable unchanged. Every method is a
 * single call in a try whose catch rethrows the caught exception. Nothing here checks arguments or
 * results, and the dUsuariosClientes instance created with each controller is its only state.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nUsuariosClientes
    {
        /// <summary>
        /// Despite its name, this field holds a dUsuariosClientes, not a dUsuarios.
        /// </summary>
        private dUsuariosClientes objdUsuarios = new dUsuariosClientes();

        public bool EliminarUsuario(eUsuariosClientes objeUsuarioClientes)
        {
            try
            {
                return objdUsuarios.EliminarUsuario(objeUsuarioClientes);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The entity goes down to the data layer by ref, so if dUsuariosClientes.Guardar assigns a
        /// new object to its parameter, the caller's variable points to that object after this
        /// returns.
        /// </summary>
        public bool Guardar(ref eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.Guardar(ref objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool Actualizar(eUsuariosClientes objeUsuarios)
        {
            try
            {

                return objdUsuarios.Actualizar(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarTodos()
        {
            try
            {
                return objdUsuarios.ListarTodos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorId(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.ListarPorId(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable Validar(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.Validar(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Returns a DataTable, not a bool, so the caller reads from the returned rows whether the
        /// check passes.
        /// </summary>
        public DataTable ValidarMaximoUsuariosRegistrados(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.ValidarMaximoUsuariosRegistrados(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorEmpresa(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.ListarPorEmpresa(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns the data layer's bool as is; a false result is handed back, not raised.
        /// </summary>
        public bool CambiarClave(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.CambiarClave(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Sign-in gives back a DataTable rather than a bool, so the caller decides the outcome
        /// from its rows; no session state is set here.
        /// </summary>
        public DataTable IniciarSesion(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.IniciarSesion(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public DataTable ListarPorCedula(eUsuariosClientes objeUsuarios)
        {
            try
            {
                return objdUsuarios.ListarPorCedula(objeUsuarios);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Takes the same entity type as ListarPorCedula but calls a different data method, so the
        /// choice between them decides which rows are returned.
        /// </summary>
        public DataTable ListarPorCedulaYEmpresa(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                return objdUsuarios.ListarPorCedulaYEmpresa(objeUsuariosClientes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
