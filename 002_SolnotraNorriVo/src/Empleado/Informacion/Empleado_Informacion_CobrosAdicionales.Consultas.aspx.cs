/*
 * Data-access helpers for a gym's additional-charges page. GetlistClassificationCA returns the
 * gym's classification drop-down entries sorted by description. The two query methods call the
 * spCobrosAdicionales stored procedure and choose its operation through @strTipoAccion:
 * "SeleccionarTodo" for the filtered list and "SeleccionarParaDetalle" for a single charge. Both
 * take the connection string from a per-gym AbstractEntityDataContext, open their own
 * SqlConnection and return the rows as a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using System.Data.SqlClient;
using System.Data;
using System.Web.Services;
using Solnotra.NorriVo.Empleado.Informacion;
using NorriVo.Core.BLL;
using NorriVo.Core.Enumeradores;
using NorriVo.Core.DAL;
using System.Data.Linq;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_CobrosAdicionales : System.Web.UI.Page
    {
        /// <summary>
        /// Public strings read by the page; both start as "$".
        /// </summary>
        public string simboloMoneda = "$";
        public string ListUnidadesMedicion = "$";

        #region Metodos y funciones de la gestion de cobros adicionales
        public static List<DropDownInfoEntityString> GetlistClassificationCA(int cdgimnasio)
        {
            Funciones funciones = new Funciones();

            List<DropDownInfoEntityString> listReturn = new List<DropDownInfoEntityString>();
            ClassificationCABll classificationCA = new ClassificationCABll(cdgimnasio);

            listReturn = classificationCA.GetDropDownListInfo(cdgimnasio);
            // OrderBy is stable, so entries with equal descriptions keep the order
            // GetDropDownListInfo returned.
            List<DropDownInfoEntityString> list = listReturn.OrderBy(o => o.Description).ToList();

            return list;
        }
        /// <summary>
        /// Lists the charges filtered by branch, charge code and description; how the filters
        /// combine is decided inside the stored procedure.
        /// </summary>
        private static DataTable ConsultaPrincipalCobrosAdicionales(int cdgimnasio, int intSucursal, string codigoCobro, string descripcionCobro)
        {
            DataTable dtbl = new DataTable("XD");
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                string connectionString = context.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("[spCobrosAdicionales]", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command run without a time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@intSucursal", intSucursal);
                        cmd.Parameters.AddWithValue("@codigoCobro", codigoCobro);
                        cmd.Parameters.AddWithValue("@descripcionCobro", descripcionCobro);
                        cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionarTodo");
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        // Fill opens the closed connection itself and loads the first result set
                        // into dtbl.
                        sda.Fill(dtbl);
                        con.Close();
                        return dtbl;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the detail rows for one charge number. Any exception from the data context or the
        /// query is rethrown to the caller.
        /// </summary>
        private static DataTable ConsultaDetalle(int nro_cobro, int cdgimnasio)
        {
            try
            {
                DataTable dtbl = new DataTable("XD");
                using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                {
                    string connectionString = context.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("[spCobrosAdicionales]", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@nro_cobro", nro_cobro);
                            cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionarParaDetalle");
                            SqlDataAdapter sda = new SqlDataAdapter(cmd);
                            sda.Fill(dtbl);
                            con.Close();
                            return dtbl;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
