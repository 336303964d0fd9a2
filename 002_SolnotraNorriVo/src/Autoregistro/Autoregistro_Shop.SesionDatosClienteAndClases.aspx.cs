/*
 * Registers a client who signs up through self-service: SaveClient_SesionDatosCliente either
 * reactivates an inactive client record or inserts a new one for the given gym. It takes the
 * branch, an optional company code and the sign-up data, and builds a gim_clientes entity from
 * them. It rejects anyone who is already active or already has a plan. The nested classes carry
 * data between the page and the payment gateways it works with (Wompi, MercadoPago, Openpay,
 * Datafast), plus date, promotion and card details.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Net.Mail;
using Microsoft.Reporting.WebForms;
using System.Data.OleDb;
using System.Collections;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

       public string Vrs = "";
       /// <summary>
       /// Maps a site code to the name of an identity document type; SiteIdDocNumber below uses the
       /// same seven keys, so a lookup in one can be paired with the other.
       /// </summary>
       private static readonly IDictionary<string, string> SiteIdDocType = new Dictionary<string, string>
       {
          { "MLA", "DNI" },
          { "MLB", "CPF" },
          { "MLM", "RFC" },
          { "MCO", "NIT" },
          { "MLC", "RUT" },
          { "MPE", "RUC" },
          { "MLU", "CI" }
       };

       /// <summary>
       /// Holds one fixed document number string per site code, keyed exactly as SiteIdDocType.
       /// </summary>
       private static readonly IDictionary<string, string> SiteIdDocNumber = new Dictionary<string, string>
       {
          { "MLA", "37106038" },
          { "MLB", "37462770865" },
          { "MLM", "TETT780407PZ1" },
          { "MCO", "12576721410" },
          { "MLC", "78007311" },
          { "MPE", "12345678900" },
          { "MLU", "6238067" }
       };

       /// <summary>
       /// Returns the result of UpdateCliente or Insert, and throws with a user-facing message when
       /// the client already exists. isNumeric picks the lookup key: the numeric identifiClient,
       /// or, for non-numeric IDs, the consecutive number in identificacionConsecutivo and the raw
       /// string in identificacion. After a successful insert of a non-numeric ID, that consecutive
       /// number is recorded through ClientesConsecutivoBll.
       /// </summary>
       public static bool SaveClient_SesionDatosCliente(eDatosRegistro datosRegistro, int diasgracia, string identificacionConsecutivo, string identificacion, bool isNumeric)
       {
          ClientesBll clientesbll = new ClientesBll();
          UsuariosBll usuario = new UsuariosBll();
          gim_clientes cliente = new gim_clientes();
          ClientesConsecutivoBll cconsecutivo = new ClientesConsecutivoBll();
          GimnasioBll gimnasioBll = new GimnasioBll();
          gim_gimnasio gimnasio = new gim_gimnasio();
          int codigoGrupo = 0;
          int codigoSubGrupo = 0;
          EmpresasBll empresasBll = new EmpresasBll();
          gim_sucursales branch = new gim_sucursales();
          // The branch supplies country, department and city when the client has none; it may be
          // null, and every later use checks for that.
          branch = empresasBll.GetNitByIdSucursal(datosRegistro.idBranch, datosRegistro.cdgimnasio);

          // Only typeCode 1 treats the promotional code as a company NIT. If no company matches,
          // or no code is sent, group and subgroup stay 0.
          if (datosRegistro.withCode && datosRegistro.typeCode == 1)
          {
             EmpresasClientesBll empresasClientesBll = new EmpresasClientesBll(datosRegistro.cdgimnasio);
             gim_empresasclientes empresaDB = new gim_empresasclientes();
             empresaDB = empresasClientesBll.eGetEmpresaByNit(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);
             if (empresaDB != null)
             {
                codigoGrupo = Convert.ToInt32(empresaDB.emprcli_intgrupo);
                codigoSubGrupo = Convert.ToInt32(empresaDB.emprcli_intsubgrupo);
             }
          }

          // Active-client lookup; a non-numeric ID is tried first by its consecutive number and
          // then by its string form, so either match blocks registration.
          if (isNumeric)
             cliente = clientesbll.GetClienteByIdentificacionActivo(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
          else
          {
             cliente = clientesbll.GetClienteByIdentificacionActivo(identificacionConsecutivo, datosRegistro.cdgimnasio);
             if (cliente == null)
                cliente = clientesbll.GetClienteByIdentifiStringActive(identificacion, datosRegistro.cdgimnasio);
          }

          // An active client must log in instead of registering again.
          if (cliente != null)
             throw new System.Exception("El cliente ya está registrado para este gimnasio, favor iniciar sesion.");

          PlanesUsuarioBll planusuariobll = new PlanesUsuarioBll();
          gim_planes_usuario planesusuario = new gim_planes_usuario();
          planesusuario = planusuariobll.GetUltimoPlanDelCliente(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

          // Any earlier plan also blocks sign-up; the message embeds an HTML link built from the
          // current request's authority and application path, pointing to the login page for this
          // gym.
          if (planesusuario != null)
             throw new System.Exception(@"El cliente ya está registrado en este gimnasio, favor iniciar sesión  <a href='" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + @"/Cliente/Principal/IniciaSession.aspx?id=" + datosRegistro.cdgimnasio + @"' >aquí</a> y realice una Compra/Renovación en el menú Mi Plan.");

          // Now look for an inactive record to reactivate; in the non-numeric branch cliente is
          // always null here, because a found client would have thrown above.
          if (isNumeric)
             cliente = clientesbll.GetClienteByIdentificacionInactivo(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
          else
          {
             if (cliente == null)
             {
                cliente = clientesbll.GetClientByIdStringInactive(identificacion, datosRegistro.cdgimnasio);
                // Reuses the stored consecutive number so the reactivated record keeps its
                // existing identifier instead of the one passed in.
                if (cliente != null)
                   identificacionConsecutivo = cliente.cli_identifi;
             }
          }

          // Reactivation path: sent values replace stored ones only when they are non-empty. For
          // example, a blank mail keeps the old cli_mail, and typeIdentifiClient 0 keeps the old
          // document type.
          if (cliente != null)
          {
             DateTime bday = Convert.ToDateTime(datosRegistro.birthDate);

             cliente.cdgimnasio = datosRegistro.cdgimnasio;
             cliente.cli_tipo_identifi = datosRegistro.typeIdentifiClient == 0 ? cliente.cli_tipo_identifi : Convert.ToInt32(datosRegistro.typeIdentifiClient);
             cliente.cli_nombres = datosRegistro.nameClient == null || datosRegistro.nameClient == "" ? cliente.cli_nombres : datosRegistro.nameClient;
             // Second surname and call-name are always cleared, whatever the stored record held.
             cliente.cli_nombre_Allamar = "";
             cliente.cli_primer_apellido = datosRegistro.lastName == "" ? cliente.cli_primer_apellido : datosRegistro.lastName;
             cliente.cli_segundo_apellido = string.Empty;
             cliente.cli_direccio = datosRegistro.addres == null || datosRegistro.addres == "" ? cliente.cli_direccio : datosRegistro.addres; ;
             cliente.cli_mail = datosRegistro.mail == null || datosRegistro.mail == "" ? cliente.cli_mail : datosRegistro.mail;
             cliente.cli_telefono = datosRegistro.phone == null || datosRegistro.phone == "" ? cliente.cli_telefono : datosRegistro.phone;
             cliente.cli_celular = datosRegistro.cellPhone == null || datosRegistro.cellPhone == "" ? cliente.cli_celular : datosRegistro.cellPhone;
             cliente.cli_identifi = identificacionConsecutivo;
             cliente.cli_identifiString = identificacion;
             cliente.cli_identifi_web = identificacion;
             cliente.cli_sucursal = datosRegistro.idBranch;
             // Marks the row as modified and sets every replication bit so the change is picked up
             // for replication.
             cliente.cli_modificado = 1;
             cliente.bits_replica = "111111111111111111111111111111";
             cliente.bool_modificado_replica = true;
             cliente.cli_bitregistroonline = true;
             cliente.cli_dias_gracia = diasgracia;
             cliente.cli_estado = true;
             cliente.cli_fecha_nacimien = bday;
             cliente.cli_fecha_ingreso = System.DateTime.Now;
             cliente.cli_intestrato = datosRegistro.stratum;
             cliente.cli_sexo = datosRegistro.genero == null || datosRegistro.genero == "" ? cliente.cli_sexo : Convert.ToInt32(datosRegistro.genero);
             // Stores the caller's address from the request's REMOTE_ADDR server variable.
             cliente.cli_ip_registro = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
             // Age is approximated as days divided by 365. A birth date 6,500 days ago gives about
             // 17.8, so the client is flagged high risk; 6,600 days gives about 18.1, so it is
             // not.
             cliente.cli_altoRiesgo = (((System.DateTime.Now - bday).TotalDays / 365) < 18) ? true : false;
             cliente.cli_intPlan = datosRegistro.idPlan;
             cliente.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser == null ? "999999" : (datosRegistro.commercialAdviser == "0" ? "999999" : datosRegistro.commercialAdviser));
             cliente.cli_envioemail = true;
             cliente.cli_codigo_grupo = codigoGrupo;
             cliente.cli_intcodigo_subgrupo = codigoSubGrupo;
             cliente.TaxSystemID = 1;
             cliente.TypePersonID = 2;
             cliente.RUC = datosRegistro.RUC;

             // The base64 photo is both converted into cli_foto and passed to GuardarFotoperfil.
             // That method is an instance method, so a new page object is created to call it from
             // this static method.
             if (datosRegistro.foto != "")
             {
                cliente.cli_foto = Base64ToImage(datosRegistro.foto);
                Autoregistro_Shop vp = new Autoregistro_Shop();
                vp.GuardarFotoperfil(datosRegistro.foto, cliente.cli_identifi, cliente.cdgimnasio);
             }
             // On reactivation, location is copied from the branch only when the client has no
             // city (null or 0), so an existing city is never overwritten.
             if (branch != null && (cliente.cli_intCiudad == null || (branch != null && cliente.cli_intCiudad == 0)))
             {
                cliente.cli_intPais = branch.suc_Pais == null ? 0 : branch.suc_Pais;
                cliente.cli_intDepartamento = branch.suc_Departamento == null ? 0 : branch.suc_Departamento;
                cliente.cli_intCiudad = branch.suc_Ciudad == null ? 0 : branch.suc_Ciudad;
                cliente.cli_strCampo1 = "Cliente creado en Autoregistro";
             }
             // An unparsable start date is ignored; cli_fechaInicioPlan then keeps whatever the
             // record already held.
             try
             {
                cliente.cli_fechaInicioPlan = Convert.ToDateTime(datosRegistro.dateInit);
             }
             catch
             { }
             return clientesbll.UpdateCliente(cliente);
          }
          else
          {
             // New-client path: missing text fields become empty strings instead of keeping prior
             // values, because there are none.
             cliente = new gim_clientes();
             DateTime bday = Convert.ToDateTime(datosRegistro.birthDate);
             cliente.cdgimnasio = datosRegistro.cdgimnasio;
             cliente.cli_identifi = identificacionConsecutivo;
             cliente.cli_identifiString = identificacion;
             cliente.cli_identifi_web = identificacion;
             // A document type of 0 is stored as null rather than 0.
             cliente.cli_tipo_identifi = datosRegistro.typeIdentifiClient == 0 ? (int?)null : Convert.ToInt32(datosRegistro.typeIdentifiClient);
             cliente.cli_nombres = datosRegistro.nameClient == null ? "" : datosRegistro.nameClient;
             cliente.cli_nombre_Allamar = "";
             cliente.cli_primer_apellido = datosRegistro.lastName == null ? "" : datosRegistro.lastName;
             cliente.cli_segundo_apellido = "";
             cliente.cli_fecha_nacimien = bday;
             cliente.cli_fecha_ingreso = System.DateTime.Now;
             cliente.cli_direccio = datosRegistro.addres == null ? "" : datosRegistro.addres;
             cliente.cli_mail = datosRegistro.mail == null ? "" : datosRegistro.mail;
             cliente.cli_telefono = datosRegistro.phone == null ? "" : datosRegistro.phone;
             cliente.cli_celular = datosRegistro.cellPhone == null ? "" : datosRegistro.cellPhone;
             // An empty genero is stored as null. A null genero reaches Convert.ToInt32, which
             // returns 0 for a null string.
             cliente.cli_sexo = datosRegistro.genero == "" ? (int?)null : Convert.ToInt32(datosRegistro.genero);
             cliente.cli_sucursal = datosRegistro.idBranch;
             cliente.cli_modificado = 1;
             cliente.bits_replica = "111111111111111111111111111111";
             cliente.bool_modificado_replica = true;
             cliente.cli_bitregistroonline = true;
             cliente.cli_ip_registro = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
             cliente.cli_dias_gracia = diasgracia;
             cliente.cli_intestrato = datosRegistro.stratum;
             cliente.cli_estado = true;
             cliente.cli_altoRiesgo = (((System.DateTime.Now - bday).TotalDays / 365) < 18) ? true : false;
             cliente.cli_intPlan = datosRegistro.idPlan;
             cliente.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser == null ? "999999" : (datosRegistro.commercialAdviser == "0" ? "999999" : datosRegistro.commercialAdviser));
             cliente.cli_envioemail = true;
             cliente.cli_codigo_grupo = codigoGrupo;
             cliente.cli_intcodigo_subgrupo = codigoSubGrupo;
             cliente.TaxSystemID = 1;
             cliente.TypePersonID = 2;
             cliente.RUC = datosRegistro.RUC;
             // First-time-gym, how-they-heard and country fall back to false and 0 when not sent;
             // the branch below can still replace the country.
             cliente.cli_bitprimeravezgym = datosRegistro.firstTimeGym == null ? false : datosRegistro.firstTimeGym;
             cliente.cli_cod_como_supo = datosRegistro.howKnow == null ? 0 : datosRegistro.howKnow;
             cliente.cli_intPais = datosRegistro.idPais == null ? 0 : datosRegistro.idPais;

             if (datosRegistro.foto != "")
             {
                cliente.cli_foto = Base64ToImage(datosRegistro.foto);
                Autoregistro_Shop vp = new Autoregistro_Shop();
                vp.GuardarFotoperfil(datosRegistro.foto, cliente.cli_identifi, cliente.cdgimnasio);
             }
             // When a branch was found, its location overrides the country taken from the form,
             // and the residence area is fixed to 1.
             if (branch != null)
             {
                cliente.cli_intPais = branch.suc_Pais == null ? 0 : branch.suc_Pais;
                cliente.cli_intDepartamento = branch.suc_Departamento == null || branch.suc_Departamento == 0 ? 0 : branch.suc_Departamento;
                cliente.cli_intCiudad = branch.suc_Ciudad == null ? 0 : branch.suc_Ciudad;
                cliente.cli_strCampo1 = "Cliente creado en Autoregistro";
                cliente.TypeResidenceAreaID = 1;
             }
             // As in the update path, a bad start date leaves the field at its default instead of
             // aborting registration.
             try
             {
                cliente.cli_fechaInicioPlan = Convert.ToDateTime(datosRegistro.dateInit);
             }
             catch
            {}
             // res is the value returned to the caller and gates the consecutive-number step
             // below.
             bool res = clientesbll.Insert(cliente);

             // Training goals are saved as a survey header marked "Externo" whenever at least one
             // goal was given.
             if (datosRegistro.trainingGoals.Count > 0)
             {
                guardarEncabezadoEncuesta(datosRegistro.cdgimnasio, datosRegistro.identifiClient, datosRegistro.idBranch, "Externo", datosRegistro.trainingGoals);
             }

             if (res)
             {
                // Only non-numeric IDs consume a consecutive number, and identificacionConsecutivo
                // must hold an integer here or Convert.ToInt32 throws.
                if (!isNumeric)
                {
                   cconsecutivo.InsertConsec(datosRegistro.cdgimnasio, Convert.ToInt32(identificacionConsecutivo));
                }
             }

             return res;
          }
       }

       #region :: Clases ::

       /// <summary>
       /// Holds plan validity details as strings, except diasVigencia, which is an int.
       /// </summary>
       public class DatosFechas
       {
          public string cliente { get; set; }
          public string cc { get; set; }
          public string fechainicio { get; set; }
          public string fechafin { get; set; }
          public int diasVigencia { get; set; }
          public string diasvence { get; set; }
          public string plan { get; set; }
          public string codigoplan { get; set; }
          public string fact { get; set; }
          public string plantipodePlan { get; set; }
          public string plantiquetes { get; set; }
          public string plandias { get; set; }
       }

       /// <summary>
       /// Bundles what a Wompi payment request needs: commerce and payment data, the registration,
       /// the return URL, amounts as strings, the contract token and the registration response.
       /// </summary>
       public class DatosEnvioWompi
       {
          public eDataCommerce dataCommerce { get; set; }
          public DatosPago datosPago { get; set; }
          public eDatosRegistro datosRegistro { get; set; }
          public string urlRespuestaPago { get; set; }
          public string prefix { get; set; }
          public string total { get; set; }
          public string nombreCompleto { get; set; }
          public string identificacionCliente { get; set; }
          public string tipoDeIdentificacionCliente { get; set; }
          public string tokenContrato { get; set; }
          public string totalValue { get; set; }
          public RespuestaRegistro rpta { get; set; }
       }

       /// <summary>
       /// Carries the redirect URLs, transaction reference, checkout ID and total back to the page
       /// after a payment is set up; automaticDebit is kept as a string.
       /// </summary>
       public class DatosPagoEnvio
       {
          public string url { get; set; }
          public string urlDatafast { get; set; }
          public string Referencia_tran { get; set; }
          public string CheckoutID { get; set; }
          public eDatosRegistro datosregistro { get; set; }
          public string TotalValue { get; set; }
          public string automaticDebit { get; set; }
       }

       /// <summary>
       /// Carries domain, return URL, keys and payment data for a recurring MercadoPago charge.
       /// </summary>
       public class MercadoPagoEnvioRecurrencia
       {
          public string dominio { get; set; }
          public string autoregistro { get; set; }
          public string renueve { get; set; }
          public string urlRespuestaPago { get; set; }

          public string acces_token { get; set; }
          public string public_key { get; set; }
          public DatosPago datosPago { get; set; }
       }

       /// <summary>
       /// Wraps a MercadoPago preference request together with the keys and registration data
       /// needed to send it.
       /// </summary>
       public class MercadoPagoEnvio
       {
          public MercadoPago.Client.Preference.PreferenceRequest request { get; set; }
          public string url { get; set; }

          public string acces_token { get; set; }
          public string public_key { get; set; }
          public eDatosRegistro datosregistro { get; set; }
       }

       /// <summary>
       /// Card token and payment method chosen for a recurring charge; installments is nullable, so
       /// it can be left out.
       /// </summary>
       public class MercadoPagoRecurrencia
       {
          public string token { get; set; }
          public string payment_method_id { get; set; }
          public int? installments { get; set; }

          public string issuer_id { get; set; }
       }

       /// <summary>
       /// Payload for a direct checkout API payment: token, amount, installments, description and
       /// the payer.
       /// </summary>
       public class DatosCheckoutApi
       {
          public string token { get; set; }
          public string issuer_id { get; set; }
          public string payment_method_id { get; set; }
          public double transaction_amount { get; set; }
          public int installments { get; set; }

          public string description { get; set; }
          public clspayer payer { get; set; }
       }
       /// <summary>
       /// Payer as nested inside DatosCheckoutApi: email plus an identification object.
       /// </summary>
       public class clspayer
       {
          public string email { get; set; }
          public clsidentification identification { get; set; }
       }
       /// <summary>
       /// Document type and number of the payer, both kept as strings.
       /// </summary>
       public class clsidentification
       {
          public string type { get; set; }
          public string number { get; set; }
       }
       /// <summary>
       /// Pairs a MercadoPago payment with a customer card, so one object can return either or
       /// both.
       /// </summary>
       public class RespuestaCheckoutApi
       {
          public MercadoPago.Resource.Payment.Payment entidad { get; set; }
          public MercadoPago.Resource.Customer.CustomerCard entidad_dos { get; set; }
       }
       /// <summary>
       /// Card and Nequi account fields, plus the contract token and transaction reference, used to
       /// continue a recurring payment. All are kept as strings, just as entered.
       /// </summary>
       public class DatosContinuarRecurrencia
       {
          public string txtNombreTarjetaWompi { get; set; }
          public string txtNumeroTarjetaWompi { get; set; }
          public string ddlMesvencimientoTarjetaWMP { get; set; }
          public string ddlAniovencimientoTarjetaWMP { get; set; }
          public string txtCodigoSeguridadWompi { get; set; }
          public string ddlNCuotasWMP { get; set; }
          public string txtCuentaNequi { get; set; }
          public string Tipo { get; set; }
          public string tokenContrato { get; set; }
          public string referenciaTransaccionSubs { get; set; }
       }

       /// <summary>
       /// A subscription response plus its numeric status.
       /// </summary>
       public class MP_Respuesta_Suscripcion
       {
          public MP_response_APRO response { get; set; }
          public int status { get; set; }
       }

       /// <summary>
       /// Bundles an Openpay request: commerce, registration and payment data, the redirect and
       /// return URLs, the total and an optional sandbox flag for recurring charges.
       /// </summary>
       public class DatosOpenpay
       {
          public string urlRedireccionamientoPagosUnicos { get; set; }
          public eDataCommerce dataCommerce { get; set; }
          public eDatosRegistro datosRegistro { get; set; }
          public DatosPagoOpenpay datosPago { get; set; }
          public bool? setSandboxModeRecurrencia { get; set; }
          public string urlRespuestaPago { get; set; }
          public string TotalValue { get; set; }
          public RespuestaRegistro rpta { get; set; }
       }

       /// <summary>
       /// Shape of Openpay card data: an id plus the card details.
       /// </summary>
       public class dataOpenpay
       {
          public CardOpenpay card { get; set; }
          public string id { get; set; }
       }
       /// <summary>
       /// Card fields as Openpay returns them, with expiry month and year kept as strings.
       /// </summary>
       public class CardOpenpay
       {
          public string address { get; set; }
          public string brand { get; set; }
          public string card_number { get; set; }
          public string creation_date { get; set; }
          public string expiration_month { get; set; }
          public string expiration_year { get; set; }
          public string holder_name { get; set; }
       }

       /// <summary>
       /// A promotional code with its discount and its type, held both as an int code and as text.
       /// </summary>
       public class eCodigoPromocionalesGeneral
       {
          public double descuento { get; set; }
          public int intTipoCodigoPromocional { get; set; }
          public string TipoCodigoPromocional { get; set; }
          public string CodigoPromocional { get; set; }
       }

       #endregion


    }
}
