/*
 * Emails a client about a points-program movement, returns a person's monthly weighing history to
 * client script, and declares plain data-carrier classes for this page. The email path looks up
 * the client by identification and gym, then loads a stored body template or falls back to
 * built-in text. It replaces each placeholder token in three casings and sends through the gym's
 * mail sender. The web method reads the employee session, asks the business layer for a DataTable
 * and maps each row to an entity through ConvertDataTableToList. Both public paths catch
 * exceptions and return a failure value (false or null), except for the missing-session check.
 */
using MercadoPago.Client;
using MercadoPago.Client.Common;
using MercadoPago.Client.Preference;
using MercadoPago.Config;
using MercadoPago.Resource.Preference;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Openpay.Entities.Request;
using Solnotra.NorriVo.AppCode;
using Suprema;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Openpay;
using Openpay.Entities;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Dynamic;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true only when a client matching both the identification and the gym exists and
        /// the send call returns without throwing. It returns false when no client is found or when
        /// any step throws. Nothing is retried.
        /// </summary>
        protected static bool EnvioCorreoProgramaPuntos(string IdentificacionUsuario, int cdgimnasio, string nombrePrograma, string movimiento, string fechaMovimiento, string concepto, int cantidadPuntos, int saldo)
        {
            bool isSuccess = false;
            try
            {
                // The cast yields null when no "Empleado" entry is in session. That null is only
                // dereferenced at the subject line, after the client lookup, so a missing session
                // ends in the catch and returns false.
                var sesion = new global::NorriVo.Core.Session.ObjSession();
                sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

                gim_clientes cliente = new gim_clientes();
                ClientesBll cls = new ClientesBll(cdgimnasio);
                // The lookup is scoped by both identification and gym, so the same identification
                // registered in another gym is not matched here.
                cliente = cls.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);
                if (cliente != null)
                {
                    // Parts are joined with single spaces and no trimming, so an empty second
                    // surname leaves a trailing space: "Ana" + " " + "Ruiz" + " " + "" gives "Ana
                    // Ruiz ". The exact-case token gets this untrimmed value, and the lower- and
                    // upper-case tokens get "Ana Ruiz".
                    var nombreCompleto = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;

                    var asunto = sesion.NombreGimnasio + " - Movimiento en el programa de puntos - " + nombrePrograma;

                    EnvioMail Correo = new EnvioMail();

                    FormatoCorreoBll cfm = new FormatoCorreoBll(cdgimnasio);
                    // The template is looked up by a fixed format name and by cliente.cdgimnasio,
                    // the client's own gym value, rather than the cdgimnasio parameter. The two
                    // are normally equal because the lookup above filtered on it.
                    string mensajeCorreo = cfm.GetCuerpoFormato("Movimiento en el programa de puntos", cliente.cdgimnasio);

                    // A null or empty template falls through to the built-in body below, so the
                    // client still gets a message when the gym has no template configured.
                    if (mensajeCorreo != null && mensajeCorreo != string.Empty)
                    {
                        // Each token is replaced as written, then in all lower case (for example
                        // "##nombrecliente##"), then in all upper case ("##NOMBRECLIENTE##").
                        // Other mixed casings such as "##Nombrecliente##" stay in the text
                        // unchanged.
                        mensajeCorreo = mensajeCorreo.Replace("##NombreCliente##", nombreCompleto).Replace("##NombreCliente##".ToLower(), nombreCompleto.Trim()).Replace("##NombreCliente##".ToUpper(), nombreCompleto.Trim());                    
                        mensajeCorreo = mensajeCorreo.Replace("##NombreProgramaDePuntos##", nombrePrograma).Replace("##NombreProgramaDePuntos##".ToLower(), nombrePrograma).Replace("##NombreProgramaDePuntos##".ToUpper(), nombrePrograma);
                        mensajeCorreo = mensajeCorreo.Replace("##Movimiento##", movimiento).Replace("##Movimiento##".ToLower(), movimiento).Replace("##Movimiento##".ToUpper(), movimiento);
                        mensajeCorreo = mensajeCorreo.Replace("##FechaDeMovimiento##", fechaMovimiento).Replace("##FechaDeMovimiento##".ToLower(), fechaMovimiento).Replace("##FechaDeMovimiento##".ToUpper(), fechaMovimiento);
                        mensajeCorreo = mensajeCorreo.Replace("##Concepto##", concepto).Replace("##Concepto##".ToLower(), concepto).Replace("##Concepto##".ToUpper(), concepto);
                        // The integer values are turned into text with ToString under the current
                        // culture. Negative amounts keep their minus sign.
                        mensajeCorreo = mensajeCorreo.Replace("##CantidadDePuntos##", cantidadPuntos.ToString()).Replace("##CantidadDePuntos##".ToLower(), cantidadPuntos.ToString()).Replace("##CantidadDePuntos##".ToUpper(), cantidadPuntos.ToString());
                        mensajeCorreo = mensajeCorreo.Replace("##Saldo##", saldo.ToString()).Replace("##Saldo##".ToLower(), saldo.ToString()).Replace("##Saldo##".ToUpper(), saldo.ToString());
                    }
                    else
                    {
                        // The built-in body holds the same seven tokens as the template path, so
                        // the block that follows repeats the same substitutions. A change to the
                        // token set must be made in both branches.
                        mensajeCorreo = "Cordial saludo, <br/> <br/> Se ha realizo la redencion de puntos correctamente:\r\n                               <br/>##NombreCliente##, \r\n                               <br/>##NombreProgramaDePuntos##,\r\n                               <br/>Movimiento: ##Movimiento##,\r\n                               <br/>Fecha de creacion: ##FechaDeMovimiento##,\r\n                               <br/>Concepto: ##Concepto##,\r\n                               <br/>Cantidad de puntos redimibles: ##CantidadDePuntos##,\r\n                               <br/>Saldo disponible: ##Saldo##\r\n                               <br/>Por favor no responder este email, es informativo.";
                        mensajeCorreo = mensajeCorreo.Replace("##NombreCliente##", nombreCompleto).Replace("##NombreCliente##".ToLower(), nombreCompleto.Trim()).Replace("##NombreCliente##".ToUpper(), nombreCompleto.Trim());
                        mensajeCorreo = mensajeCorreo.Replace("##NombreProgramaDePuntos##", nombrePrograma).Replace("##NombreProgramaDePuntos##".ToLower(), nombrePrograma).Replace("##NombreProgramaDePuntos##".ToUpper(), nombrePrograma);
                        mensajeCorreo = mensajeCorreo.Replace("##Movimiento##", movimiento).Replace("##Movimiento##".ToLower(), movimiento).Replace("##Movimiento##".ToUpper(), movimiento);
                        mensajeCorreo = mensajeCorreo.Replace("##FechaDeMovimiento##", fechaMovimiento).Replace("##FechaDeMovimiento##".ToLower(), fechaMovimiento).Replace("##FechaDeMovimiento##".ToUpper(), fechaMovimiento);
                        mensajeCorreo = mensajeCorreo.Replace("##Concepto##", concepto).Replace("##Concepto##".ToLower(), concepto).Replace("##Concepto##".ToUpper(), concepto);
                        mensajeCorreo = mensajeCorreo.Replace("##CantidadDePuntos##", cantidadPuntos.ToString()).Replace("##CantidadDePuntos##".ToLower(), cantidadPuntos.ToString()).Replace("##CantidadDePuntos##".ToUpper(), cantidadPuntos.ToString());
                        mensajeCorreo = mensajeCorreo.Replace("##Saldo##", saldo.ToString()).Replace("##Saldo##".ToLower(), saldo.ToString()).Replace("##Saldo##".ToUpper(), saldo.ToString());
                    }

                    // The message goes to the address stored on the client record, with the gym
                    // identified by the parameter. isSuccess is set only after this call returns.
                    Correo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, asunto, mensajeCorreo);
                    isSuccess = true;
                }
                return isSuccess;
            }
            catch (Exception)
            {
                // Every exception is swallowed and reported only as false. Callers cannot tell a
                // missing client from a send failure.
                return false;
            }
        }
        /// <summary>
        /// Because this is a static WebMethod on the page, client script can call it by name and
        /// receives the returned list serialized for the response.
        /// </summary>
        [WebMethod]
        public static List<eInformeMensualPesaje> consultarHistoricoPesaje(string idPersona)
        {
            var sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            // This check sits outside the try, so "DeadSession" reaches the caller as an error
            // instead of being turned into a null result. Client code can use that to detect an
            // expired employee session.
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            try
            {
                DataTable dt = new DataTable();
                // The report is always scoped to the gym stored in the employee session, not to
                // any gym value sent by the caller.
                dt = tblHistorico_PesajesBLL.obtenerInformeMensual(sesion.cdgimnasio, idPersona);
                List<eInformeMensualPesaje> lstPesos = new List<eInformeMensualPesaje>();
                // Any failure in the query or in row mapping, such as a missing column or a null
                // numeric value, is caught below.
                lstPesos = ConvertDataTableToList(dt);

                return lstPesos;
            }
            catch (Exception)
            {
                // Failure returns null, while a person with no rows gets an empty list, so callers
                // can tell an error from no history.
                return null;
            }
        }
        /// <summary>
        /// Maps rows in table order by column name, one entity per row, and returns an empty list
        /// for an empty table. A missing column throws. A DBNull in any Int32, Double or DateTime
        /// column throws InvalidCastException, while DBNull in a string column becomes an empty
        /// string.
        /// </summary>
        public static List<eInformeMensualPesaje> ConvertDataTableToList(DataTable dt)
        {
            List<eInformeMensualPesaje> lstPesos = new List<eInformeMensualPesaje>();
            foreach (DataRow fila in dt.Rows)
            {
                eInformeMensualPesaje pesaje = new eInformeMensualPesaje();
                pesaje.intPkIdHistorico = Convert.ToInt32(fila["intPkIdHistorico"]);
                pesaje.IdentificacionCliente = Convert.ToString(fila["IdentificacionCliente"]);
                pesaje.intIdConsulta = Convert.ToInt32(fila["intIdConsulta"]);
                pesaje.cdgimnasio = Convert.ToInt32(fila["cdgimnasio"]);
                // The Double fields are converted from whatever numeric type the column holds. A
                // decimal 72.5, for example, becomes the double 72.5.
                pesaje.fltEdadMetabolica = Convert.ToDouble(fila["fltEdadMetabolica"]);
                pesaje.fltMasaMuscular = Convert.ToDouble(fila["fltMasaMuscular"]);
                pesaje.fltPeso = Convert.ToDouble(fila["fltPeso"]);
                pesaje.fltPorcentajeGrasa = Convert.ToDouble(fila["fltPorcentajeGrasa"]);
                pesaje.fltPorcentajeHidratacion = Convert.ToDouble(fila["fltPorcentajeHidratacion"]);
                pesaje.fltMasaOsea = Convert.ToDouble(fila["fltMasaOsea"]);
                pesaje.strClasificacionFisica = Convert.ToString(fila["strClasificacionFisica"]);
                // Both the DateTime and the preformatted strFecha text are copied, so display code
                // can use strFecha without formatting the date again.
                pesaje.dtmFechaConsulta = Convert.ToDateTime(fila["dtmFechaConsulta"]);
                pesaje.strFecha = Convert.ToString(fila["strFecha"]);
                // The column name "fltPorcentajeGrasaViceral" must match the query output exactly
                // as spelled here, or this row mapping throws.
                pesaje.fltPorcentajeGrasaViceral = Convert.ToDouble(fila["fltPorcentajeGrasaViceral"]);
                lstPesos.Add(pesaje);
            }
            return lstPesos;
        }
        /// <summary>
        /// Flat shape holding client data as strings, including dates and flags, plus the single
        /// boolean retiredClient. Consumers must parse any dates or yes/no values themselves.
        /// </summary>
        public class ClientesConsulta
        {
            public string Documento { get; set; }
            public string Identificacion_del_cliente { get; set; }
            public string Nombre_del_cliente { get; set; }
            public string Numero_de_telefono { get; set; }
            public string Numero_de_celular { get; set; }
            public string Barrio { get; set; }
            public string Sexo { get; set; }
            public string Dia_Mes { get; set; }
            public string Fecha_de_nacimiento { get; set; }
            public string Direccion { get; set; }
            public string Fecha_de_ingreso { get; set; }
            public string Como_supo { get; set; }
            public string Correo { get; set; }
            public string Universidad { get; set; }
            public string Eps { get; set; }
            public string Profesion { get; set; }
            public string Grupo { get; set; }
            public string Subgrupo { get; set; }
            public string Hobbie { get; set; }
            public string Nivel_de_ingreso { get; set; }
            public string Sucursal { get; set; }
            public string Nit_empresa { get; set; }
            public string Referido { get; set; }
            public string Comercial { get; set; }
            public string Codigo_plan { get; set; }
            public string Locker { get; set; }
            public string Grupo_familiar { get; set; }
            public string Autoriza_email { get; set; }
            public string Autoriza_SMS { get; set; }
            public string Autoriza_envio_de_informacion { get; set; }
            public string Autoriza_el_uso_de_huella { get; set; }
            public string Codigo_tarjeta { get; set; }
            public string Replicado_a_TG { get; set; }
            public string Estado_de_pago { get; set; }
            public string Ultimo_pago_exitoso { get; set; }
            public string Ultimo_pago_fallido { get; set; }
            public string Ultimo_ingreso { get; set; }
            public string Estado_pasos_Web { get; set; }
            public string Autorizacion_Menor { get; set; }
            public string Fecha_autorizacion_menor { get; set; }
            public string campo1 { get; set; }
            public string campo2 { get; set; }
            public string campo3 { get; set; }
            public string Id_gymnasio { get; set; }
            public string intsucursalact { get; set; }
            public string cedulastring { get; set; }
            public bool retiredClient { get; set; }
        }
        /// <summary>
        /// Lightweight client summary in which every field, including descuento, is text.
        /// </summary>
        public class ClienteGen
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string descuento { get; set; }
        }
        /// <summary>
        /// Value/Description pair used as a generic option item.
        /// </summary>
        public class Departamento
        {
            public string Value { get; set; }
            public string Description { get; set; }
        }
        /// <summary>
        /// One member of a family group, holding an identification and a name.
        /// </summary>
        public class FamilyGroupDetail
        {
            public string identification { get; set; }
            public string nombre { get; set; }
        }
        /// <summary>
        /// Every flag is nullable, so an unset setting (null) stays distinct from an explicit
        /// false. Code that reads these must decide what null means. edadCliente is likewise a
        /// nullable int.
        /// </summary>
        public class clientConfiguration
        {
            public bool? bitFotoOBG { get; set; }
            public bool? bitNovedadOBG { get; set; }
            public bool? bitEpsOBG { get; set; }
            public bool? bitEmailOBG { get; set; }
            public bool? bitTelefonoOBG { get; set; }
            public bool? bitCelularOBG { get; set; }
            public bool? bitDireccionOBG { get; set; }
            public bool? bitBarrioOBG { get; set; }
            public int? edadCliente { get; set; }
            public bool? bitPaisOBG { get; set; }
            public bool? bitDepartamentoOBG { get; set; }
            public bool? bitCiudadOBG { get; set; }
            public bool? bitValidateClientMail { get; set; }
            public bool? bitValidaciondelnumerocelulardelosclientes { get; set; }
            public bool? bitComoSupo { get; set; }
            public bool? bitEstrato { get; set; }
            public bool? bitObjetivosEntrenamiento { get; set; }
            public bool? bitPrimeraVez { get; set; }
        }
        /// <summary>
        /// Unlike the string-only classes above, dates here are DateTime and valor is a double, so
        /// serialization gives typed values. The DateTime properties default to DateTime.MinValue
        /// when they are not assigned.
        /// </summary>
        public class PlanActual
        {
            public string factura { get; set; }
            public string producto { get; set; }
            public DateTime fecha_inicio { get; set; }
            public DateTime fecha_venc { get; set; }
            public DateTime fecha_compra { get; set; }
            public double valor { get; set; }
            public int idsucursal { get; set; }
            public int iddian { get; set; }
            public string Debito { get; set; }
            public int cdgimnasio { get; set; }
            public string tipo { get; set; }
            public string simboloMoneda { get; set; }
        }
        /// <summary>
        /// Appointment row where the date and hour are kept as separate strings rather than as a
        /// DateTime.
        /// </summary>
        public class historialCitas
        {
            public int idCita { get; set; }
            public string idPaciente { get; set; }
            public string nombrePaciente { get; set; }
            public string idProfesional { get; set; }
            public string nombreProfesional { get; set; }
            public string especialidad { get; set; }
            public string fechaCita { get; set; }
            public string horaCita { get; set; }
            public string estado { get; set; }
            public string sucursal { get; set; }
        }
        /// <summary>
        /// Bundles a client entity with its card list and an integer ObjetivosEntrenamiento. cards
        /// may be null when it is not assigned.
        /// </summary>
        public class eClientCardResponse
        {
            public global::NorriVo.Core.DAL.gim_clientes objClie { get; set; }
            public List<eClientCard> cards { get; set; }
            public int ObjetivosEntrenamiento { get; set; }
        }
        /// <summary>
        /// Wrapper for a single CC string value.
        /// </summary>
        public class eContratoCC
        {
            public string CC { get; set; }
        }
        /// <summary>
        /// Default location and tax-profile values, all as strings.
        /// </summary>
        public class eDatosPorDefecto
        {
            public string pais { get; set; }

            public string departamento { get; set; }

            public string ciudad { get; set; }

            public string tipopersona { get; set; }

            public string regimencontributario { get; set; }

            public string sucursal { get; set; }
        }
        /// <summary>
        /// Form-permission row whose bitIngresar and bitExportar are strings, not booleans, so any
        /// comparison has to match the text form of the value.
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string strNombre { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }
    }
}
