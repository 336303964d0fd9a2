/*
 * Builds one batch of programmed activity rows, one per client listed in the first JSON element,
 * and sends the whole batch to a stored procedure in a single call as a table-valued parameter.
 * For each client, SetInfoBeforeSaveNew supplies the activity fields. When the options turn
 * promotional codes on, the row also gets a fresh random code from GenerarPassword plus discount
 * and validity values copied from the options. The activity type and the client's contact settings
 * then decide whether the row joins the batch.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using Microsoft.Reporting.WebForms;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {

       

        private static bool saveProgramActivitiesNewCodigoPromocional(dynamic JSONdatos, int intSucursal, int cdgimnasio)
        {
            ModComProgramActividadBll dbProgramActividadBll = new ModComProgramActividadBll(cdgimnasio);
            gim_ModComProgramActividad programActividad = new gim_ModComProgramActividad();
            int countJSON = JSONdatos.Count;


            // The columns are built from gim_ModComProgramActividad's properties through
            // reflection, followed by nine extra text columns. SQL Server matches table-valued
            // parameter columns by position, so this order has to line up with the procedure's
            // table type.
            DataTable dtProgAct = new DataTable();
            foreach (PropertyInfo prop in typeof(gim_ModComProgramActividad).GetProperties())
            {
                // These three properties are left out, so they get no column. Every other property
                // name must exist as a column, because the row assignments below address columns
                // by name.
                if (!prop.Name.Equals("tbl_MvtoActividad") && !prop.Name.Equals("gim_ModCom_campana") && !prop.Name.Equals("IntID"))
                {
                    // DataColumn cannot take a Nullable<T> type, so nullable properties are
                    // declared with their underlying type, and null values are stored as DBNull
                    // instead.
                    dtProgAct.Columns.Add(new DataColumn(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
                }
            }
            dtProgAct.AcceptChanges();
            dtProgAct.Columns.Add("CodigoPromocional_CodPro", typeof(string));
            dtProgAct.Columns.Add("PorcentajeDescuento_CodPro", typeof(string));
            dtProgAct.Columns.Add("ValorDescuento_CodPro", typeof(string));
            dtProgAct.Columns.Add("FechaInicia_CodPro", typeof(string));
            dtProgAct.Columns.Add("FechaFinal_CodPro", typeof(string));
            dtProgAct.Columns.Add("Estado_CodPro", typeof(string));
            dtProgAct.Columns.Add("TIPO_CATEGORIAS", typeof(string));
            dtProgAct.Columns.Add("NumeroDePlan", typeof(string));
            dtProgAct.Columns.Add("TipoDePlan", typeof(string));
            
            // Only JSONdatos[0] is read; clients and options in any later element are ignored.
            foreach (dynamic cli in JSONdatos[0].datosGlobales.jsonClientes)
            {
                string codPerson = cli.datosCliente.cli_identifi.ToString();
                string codOwnerPlan = cli.datosCliente.cli_NumeroDePlan.ToString();

                // A missing or empty cli_TipoDePlan becomes an empty string rather than null, so
                // the TipoDePlan column always holds text.
                string idPlantillaPlan = "";
                if (cli.datosCliente.cli_TipoDePlan == null || cli.datosCliente.cli_TipoDePlan == "")
                {
                    idPlantillaPlan = "";
                }
                else
                {
                    idPlantillaPlan = cli.datosCliente.cli_TipoDePlan.ToString();
                }

                // The activity is rebuilt for each client, with that client's identification
                // passed in, so no values carry over from one row to the next.
                programActividad = SetInfoBeforeSaveNew(JSONdatos, codPerson, intSucursal, cdgimnasio);

                DataRow row = dtProgAct.NewRow();
                row["bitAutomatico"] = programActividad.bitAutomatico;
                row["bitenvioAlerta"] = programActividad.bitenvioAlerta;
                row["bitenvioEmailAutom"] = programActividad.bitenvioEmailAutom;
                row["bitrenueva"] = programActividad.bitrenueva;
                row["cdgimnasio"] = programActividad.cdgimnasio;
                row["cli_identifi"] = programActividad.cli_identifi;
                row["dtmEnvioEmailAutom"] = programActividad.dtmEnvioEmailAutom;
                row["dtmfechaComprom"] = programActividad.dtmfechaComprom;
                row["dtmfechaCreacion"] = programActividad.dtmfechaCreacion;
                row["emp_identifi"] = programActividad.emp_identifi;
                row["estado"] = programActividad.estado;
                row["intalerta"] = programActividad.intalerta;
                row["intPlantillaAutom"] = programActividad.intPlantillaAutom;
                row["intprioridad"] = programActividad.intprioridad;
                row["intSucursal"] = programActividad.intSucursal;
                row["inttiempoActividad"] = programActividad.inttiempoActividad;
                row["inttipoActividad"] = programActividad.inttipoActividad;
                row["strNombreActividad"] = programActividad.strNombreActividad;
                row["strObjetivo"] = programActividad.strObjetivo;
                row["strrazonRenueva"] = programActividad.strrazonRenueva;
                row["strresultado"] = programActividad.strresultado;
                int CodPromoCount = 0;
                // If tipo_categoria is not an integer, CodPromoCount stays 0. For example, "5"
                // gives 5 and "abc" gives 0.
                int.TryParse(Convert.ToString(programActividad.tipo_categoria), out CodPromoCount);
                // All three conditions must hold: the flag is present, it is not blank, and it
                // converts to true. The && operator stops evaluating once one fails, so a blank
                // value never reaches Convert.ToBoolean. Text other than "true" or "false" still
                // throws a FormatException.
                bool canCodigoPromocional = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.bitCodigoPromocional_CodPro != null
                    && JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.bitCodigoPromocional_CodPro.Value.ToString().Trim() != ""
                    && Convert.ToBoolean(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.bitCodigoPromocional_CodPro.Value.ToString().Trim());

                // When promotional codes are off, none of the _CodPro columns is assigned, so they
                // stay DBNull in that row.
                if (canCodigoPromocional)
                {
                    // A new code is drawn for every row, so each client receives a different code.
                    row["CodigoPromocional_CodPro"] = GenerarPassword(10);
                    if (JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.PorcentajeDescuento_CodPro != null)
                    {

                        // The double is stored in a string column as text. A missing option is
                        // written as the literal text "null", not DBNull, so the procedure
                        // receives a four-letter string.
                        row["PorcentajeDescuento_CodPro"] = Convert.ToDouble(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.PorcentajeDescuento_CodPro);
                    }
                    else
                    {

                        row["PorcentajeDescuento_CodPro"] = "null";
                    }

                    if (JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.ValorDescuento_CodPro != null)
                    {

                        row["ValorDescuento_CodPro"] = Convert.ToDouble(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.ValorDescuento_CodPro);
                    }
                    else
                    {

                        row["ValorDescuento_CodPro"] = "null";
                    }


                    if (JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.FechaInicia_CodPro != null)
                    {
                        // The date is parsed with the current culture and rewritten as eight
                        // digits (year, month, day) with no separators. Text that cannot be parsed
                        // throws and stops the whole batch.
                        row["FechaInicia_CodPro"] = Convert.ToDateTime(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.FechaInicia_CodPro.Value.ToString().Trim()).ToString("yyyyMMdd");
                    }
                    else
                    {
                        row["FechaInicia_CodPro"] = "null";
                    }


                    if (JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.FechaFinal_CodPro != null)
                    {
                        row["FechaFinal_CodPro"] = Convert.ToDateTime(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.FechaFinal_CodPro.Value.ToString().Trim()).ToString("yyyyMMdd");
                    }
                    else
                    {

                        row["FechaFinal_CodPro"] = "null";
                    }

                    // Estado_CodPro is copied as given, with no null check, unlike the discount
                    // and date options above.
                    row["Estado_CodPro"] = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.Estado_CodPro;

                }

                row["TIPO_CATEGORIAS"] = CodPromoCount;
                row["NumeroDePlan"] = codOwnerPlan;
                row["TipoDePlan"] = idPlantillaPlan;
                // With type 3, the row is kept only when the JSON value cli_envioemail converts to
                // true.
                if (programActividad.inttipoActividad == 3)
                {
                    if (Convert.ToBoolean(cli.datosCliente.cli_envioemail))
                    {
                        dtProgAct.Rows.Add(row);
                    }

                }
                else if (programActividad.inttipoActividad == 4)
                {
                    gim_clientes datosCliente = new gim_clientes();
                    ClientesBll datosClienteBll = new ClientesBll(cdgimnasio);
                    datosCliente = datosClienteBll.GetClienteByIdentificacionYGym(codPerson, cdgimnasio);
                    if (datosCliente != null)
                    {
                        if (Convert.ToBoolean(datosCliente.cli_envioSMS != null ? datosCliente.cli_envioSMS : false))
                        {
                            dtProgAct.Rows.Add(row);
                        }
                    }
                    else
                    {
                        dtProgAct.Rows.Add(row);
                    }
                }
                else
                {
                    dtProgAct.Rows.Add(row);
                }

                
            }



            // The data context is used only to obtain the connection string for a plain
            // SqlConnection.
            using (AbstractEntityDataContext GimDC = new AbstractEntityDataContext(cdgimnasio))
            {
                using (SqlConnection connection = new SqlConnection(GimDC.Connection.ConnectionString))
                {
                    // A CommandTimeout of 0 makes the call wait without limit, which lets a large
                    // batch finish in the single round trip.
                    using (var command = new SqlCommand("spInsert_TablaProgramacionDeActividad", connection)
                    {
                        CommandType = System.Data.CommandType.StoredProcedure,
                        CommandTimeout = 0
                    })
                    {
                        command.Parameters.AddWithValue("@tablaProgAct", dtProgAct);
                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }

            // The method never returns false; any failure in parsing, lookup or the procedure
            // surfaces as an exception instead.
            return true;
        }

        /// <summary>
        /// Returns a random code of the given length made of upper-case letters and digits, used
        /// as the promotional code of each member.
        /// </summary>
        private static string GenerarPassword(int longitud)
        {
            // The 32 characters leave out I, O, 0 and 1. Because 32 divides 2^32 evenly, the
            // modulo below picks each character with equal probability.
            const string caracteres = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            // A longitud of 0 returns an empty string, and a negative value throws when the array
            // is created.
            char[] codigo = new char[longitud];
            byte[] bytes = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                for (int i = 0; i < longitud; i++)
                {
                    rng.GetBytes(bytes);
                    // Four random bytes become one unsigned integer, and the remainder after
                    // dividing by 32 selects the character. For example, 70 % 32 = 6 gives 'G'.
                    codigo[i] = caracteres[(int)(BitConverter.ToUInt32(bytes, 0) % (uint)caracteres.Length)];
                }
            }
            return new string(codigo);
        }
    }
}
