/*
 * Reads system terms and app screen names for the back end. Two methods run stored procedures that
 * take an action and field values, with the action text choosing what each procedure does. Two
 * methods build dropdown lists through LINQ. Every method opens its own data context from
 * instanciaOBJCn. The procedure calls reuse only that context's connection string, on a separate
 * SqlConnection.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    public class TerminosSistemaBll
    {
        /// <summary>
        /// Zero selects the data context's default constructor, and any other value is passed to
        /// the gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;

        public TerminosSistemaBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public TerminosSistemaBll()
        {
            this._cdgimnasio = 0;
        }

        #region "Privados"

        /// <summary>
        /// Returns a new context per call, which each method disposes with using.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        #endregion

        #region "terminosSistema"
        public DataTable getTerminoSistema(string Accion, int cdgimnasio, int id, string descripcion)
        {
            try
            {
                using (var cn_IQ = instanciaOBJCn())
                {
                    var cnString = cn_IQ.Connection.ConnectionString;
                    // The data adapter opens and closes this connection itself during Fill, so it
                    // is never opened explicitly.
                    using (SqlConnection con = new SqlConnection(cnString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spTerminosSistemaReemplazo", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of zero lets the procedure run without a time limit.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@action", Accion);
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@descripcion", descripcion);
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                DataTable dtTerminosSistema = new DataTable();
                                da.Fill(dtTerminosSistema);
                                // The table is named "Resultado" whatever the action, so callers
                                // see the same table name for every result.
                                dtTerminosSistema.TableName = "Resultado";
                                return dtTerminosSistema;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region "getNameVentanaApp"
        /// <summary>
        /// Same pattern as getTerminoSistema, but against spNamesVentanasAppReemplazo, with the
        /// Spanish and English names as parameters.
        /// </summary>
        public DataTable getNameVentanaApp(string Accion, int cdgimnasio, int id, string nombreEsp, string nombreIng)
        {
            try
            {
                using (var cn_IQ = instanciaOBJCn())
                {
                    var cnString = cn_IQ.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(cnString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spNamesVentanasAppReemplazo", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@action", Accion);
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@nombreEsp", nombreEsp);
                            cmd.Parameters.AddWithValue("@nombreIng", nombreIng);
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                DataTable dtNamesVentanasApp = new DataTable();
                                da.Fill(dtNamesVentanasApp);
                                dtNamesVentanasApp.TableName = "Resultado";
                                return dtNamesVentanasApp;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region "Terminos del sistema"
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var cn_LINQ = instanciaOBJCn())
            {
                // Lists every row of gim_terminos_sistema ordered by description, with the numeric
                // id turned into the string Value.
                return cn_LINQ.gim_terminos_sistema.OrderBy(item => item.descripcion).Select(item => new DropDownInfoEntityString()
                {
                    Description = item.descripcion,
                    Value = item.id.ToString()
                }).Distinct().ToList();
            }
        }
        #endregion

        #region "Pantallas App"
        public List<DropDownInfoEntityString> GetDropDownListInfoPantallasApp(int cdgimnasio)
        {
            using (var cn_LINQ = instanciaOBJCn())
            {
                // Same shape as GetDropDownListInfo, built from gim_names_ventanas_app and ordered
                // by window name.
                return cn_LINQ.gim_names_ventanas_app.OrderBy(item => item.nombre_ventana).Select(item => new DropDownInfoEntityString()
                {
                    Description = item.nombre_ventana,
                    Value = item.id.ToString()
                }).Distinct().ToList();
            }
        }
        #endregion

    }
}
