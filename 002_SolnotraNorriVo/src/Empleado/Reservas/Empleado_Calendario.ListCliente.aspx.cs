/*
 * Builds lists of a gym's clients and of one client's reservations for the employee calendar page.
 * Both list methods take the gym code, fetch a DataTable and copy each row's columns into string
 * fields of a DTO. Client rows come through ClientesBll. Reservation rows come from a stored
 * procedure run on a fresh connection built from AbstractEntityDataContext's connection string.
 * Both return null rather than an empty list when no rows come back, so callers must null-check.
 */
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Suprema;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Script.Serialization;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data.SqlTypes;



namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        public bool validarIngresoClase(int cdgimnasio, dynamic Jsondato)
        {


            bool a = false;
            try
            {
                
                a = true;
                return a;
            }
            catch (Exception e)
            {
                return a;
            }



        }

        public static List<Clientes> listCliente(int cdgimnasio)
        {
            Funciones objfunciones = new Funciones();

            List<Clientes> list = new List<Clientes>();
            System.Data.DataTable dtdatos = new System.Data.DataTable();

            dtdatos = consultarClientes(cdgimnasio);

            // An empty table yields null, not an empty list.
            if (dtdatos.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dtdatos.Rows)
                {
                    Clientes clte = new Clientes();

                    clte.idDocumento = row["cli_identifi"].ToString();
                    // Names and surnames are joined with single spaces, so a missing surname
                    // leaves a trailing or doubled space.
                    clte.nombre = row["cli_nombres"].ToString() + " " + row["cli_primer_apellido"].ToString() + " " + row["cli_segundo_apellido"].ToString();
                    clte.telefono = row["cli_telefono"].ToString();
                    clte.celular = row["cli_celular"].ToString();
                    clte.sexo = row["sex_nombre"].ToString();
                    
                    // A DBNull cell also gives an empty string from ToString, so a null state is
                    // read as inactive.
                    if (row["cli_estado"].ToString() == "")
                    {
                        clte.bitActivo = false;
                    }
                    else
                    {
                        // Convert.ToBoolean accepts only "True" or "False", ignoring case; any
                        // other text throws FormatException out of this method.
                        clte.bitActivo = Convert.ToBoolean(row["cli_estado"].ToString());
                    }

                    list.Add(clte);
                }

                return list;

            }
            
        }

		
        public static System.Data.DataTable consultarClientes(int cdgimnasio)
        {
            System.Data.DataTable dtComunes = new System.Data.DataTable();
            // The business object is built for this gym and then given the same gym code again for
            // the query.
            global::NorriVo.Core.BLL.ClientesBll objClientes = new ClientesBll(cdgimnasio);
            return dtComunes = objClientes.consultaClientesSexoByGym(cdgimnasio);
        }


        // Consultar reservas activas de un cliente del gimnasio
        public List<ClientesReservas> listDatosReservaCliente(int cdgimnasio, dynamic Jsondato)
        {
            List<ClientesReservas> list = new List<ClientesReservas>();

            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {

                  
               
               
                    // Only the first array element is read; the client id is trimmed, and a blank
                    // id such as "   " becomes DBNull so the procedure receives SQL NULL instead
                    // of an empty string.
                    dynamic CC = (Jsondato[0].getIdCliente.Value.ToString().Trim() != string.Empty ? Jsondato[0].getIdCliente.Value.ToString().Trim() : System.DBNull.Value);
                    

                    // The data context only supplies the connection string; the query runs on its
                    // own SqlConnection, disposed by the using block.
                    string connectionString = dc.Connection.ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {

                        using (SqlCommand cmd = new SqlCommand("[spConsultarClienteyReservasActivas]", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // Zero removes the command timeout, so a slow procedure blocks the
                            // request until it finishes.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@CC", CC);
                            DataTable dt = new DataTable("XD");
                            SqlDataAdapter a = new SqlDataAdapter(cmd);
                            // Fill opens and closes the connection itself when it is not already
                            // open, so no explicit Open is needed.
                            a.Fill(dt);

                            if (dt.Rows.Count > 0)
                            {
                                foreach (DataRow row in dt.Rows)
                                {
                                    ClientesReservas clte = new ClientesReservas();

                                    clte.idreserva = row["cdreserva"].ToString();
                                    clte.Cliente = row["cliente"].ToString();
                                    clte.Cedula = row["cli_identifi"].ToString();
                                    clte.Clase = row["nombre"].ToString();
                                    clte.Estado = row["estado"].ToString();
                                    clte.Fecha_clase = row["fecha_clase"].ToString();
                                    clte.Intensidad = row["intensidad"].ToString();
                                    clte.Observaciones = row["observaciones_cancela"].ToString();
                                    clte.Profesor = row["emp_nombre"].ToString();
                                    // Recurso takes the megas_utilizadas column; every column is
                                    // copied as its ToString text, so DBNull becomes an empty
                                    // string.
                                    clte.Recurso = row["megas_utilizadas"].ToString();
                                    list.Add(clte);

                                }

                            }


                        }
                    }
                



                // Zero matching reservations return null, mirroring listCliente.
                if (list.Count == 0)
                {
                    return null;
                }
                else
                {
                    return list;
                }


            }

        }

    }
}
