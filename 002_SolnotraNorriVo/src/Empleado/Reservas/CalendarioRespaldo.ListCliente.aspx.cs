/*
 * Turns database rows for one gym, identified by cdgimnasio, into lists of view objects for this
 * page. listCliente gets its rows through consultarClientes, which passes the gym code to
 * ClientesBll, and maps each row to a Clientes. listDatosReservaCliente reads a client id from the
 * first JSON element and runs a stored procedure on its own connection, built from the gym's data
 * context connection string. It maps each result row to a ClientesReservas. Both list methods
 * return null instead of an empty list when nothing is found, so callers must check for null.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        public bool validarIngresoClase(int cdgimnasio,dynamic Jsondato)
        {
            bool result = false;
            try
            {
                                result = true;
                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }

        public static List<Clientes> listCliente(int cdgimnasio)
        {
            Funciones f = new Funciones();
            List<Clientes> Lc = new List<Clientes>();
            DataTable dt = new DataTable();
            dt = consultarClientes(cdgimnasio);
            // When the query finds no clients, the method returns null, not an empty list.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow item in dt.Rows)
                {
                    Clientes c = new Clientes();
                    c.idDocumento = item["cli_identifi"].ToString();
                    // The name parts are joined with single spaces even when a part is empty. For
                    // example, "Ana", "Ruiz" and "" give "Ana Ruiz " with a trailing space.
                    c.nombre = item["cli_nombres"].ToString() + " " + item["cli_primer_apellido"].ToString() + " " + item["cli_segundo_apellido"].ToString();
                    c.telefono = item["cli_telefono"].ToString();
                    c.celular = item["cli_celular"].ToString();
                    c.sexo = item["sex_nombre"].ToString();
                    // A DBNull status also becomes "" through ToString, so a missing status counts
                    // as inactive. Any other text must parse as a boolean, "True" or "False" in
                    // any case. Otherwise Convert.ToBoolean throws a FormatException, which this
                    // method does not catch.
                    if (item["cli_estado"].ToString() == "")
                    {
                        c.bitActivo = false;
                    }
                    else {
                        c.bitActivo = Convert.ToBoolean(item["cli_estado"].ToString());
                    }
    
                    Lc.Add(c);
                }
                return Lc;
            }

        }

       public static DataTable consultarClientes(int cdgimnasio)
        {
            DataTable dt = new DataTable();
            // The gym code goes both to the ClientesBll constructor and to the query call.
            ClientesBll ClientesBll = new ClientesBll(cdgimnasio);
            dt = ClientesBll.consultaClientesSexoByGym(cdgimnasio);
            return dt;
        }

        public List<ClientesReservas> listDatosReservaCliente(int cdgimnasio, dynamic Jsondato)
        {
            List<ClientesReservas> ListClienteReserva = new List<ClientesReservas>();
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Only the first element of Jsondato is read. A blank or whitespace-only id is
                // sent as DBNull.Value, so the procedure receives SQL NULL for @CC.
                dynamic CC = (Jsondato[0].getIdCliente.Value.ToString().Trim() != string.Empty) ? Jsondato[0].getIdCliente.Value.ToString().Trim() : DBNull.Value;
                string conexionstring = db.Connection.ConnectionString;
                // The new SqlConnection takes only the connection string from the data context.
                // The context itself is disposed when the outer using block ends.
                using (SqlConnection con = new SqlConnection(conexionstring))
                {
                    using (SqlCommand cmd = new SqlCommand("[spConsultarClienteyReservasActivas]", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        cmd.Parameters.AddWithValue("@CC", CC);

                        DataTable dt = new DataTable("XD");
                        // The Fill call opens and closes the connection itself, so the code needs
                        // no explicit Open call.
                        new SqlDataAdapter(cmd).Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                ClientesReservas cr = new ClientesReservas();
                                // Every column goes through ToString, so DBNull values arrive as
                                // empty strings.
                                cr.idreserva = row["cdreserva"].ToString();
                                cr.Cliente = row["cliente"].ToString();
                                cr.Cedula = row["cli_identifi"].ToString();
                                cr.Clase = row["nombre"].ToString();
                                cr.Estado = row["estado"].ToString();
                                cr.Fecha_clase = row["fecha_clase"].ToString();
                                cr.Intensidad = row["intensidad"].ToString();
                                cr.Observaciones = row["observaciones_cancela"].ToString();
                                cr.Profesor = row["emp_nombre"].ToString();
                                cr.Recurso = row["megas_utilizadas"].ToString();
                                ListClienteReserva.Add(cr);
                            }

                        }

                        // Callers get null, not an empty list, when the procedure returns no rows.
                        if (ListClienteReserva.Count == 0)
                        {
                            return null;
                        }

                        return ListClienteReserva;
                    }
                }


            }


        }

 

}
}
