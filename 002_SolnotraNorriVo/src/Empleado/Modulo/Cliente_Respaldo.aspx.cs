/*
 * Exposes static page methods that an employee session calls from the client side. Each one first
 * reads the "Empleado" session object and uses its gym code to scope every business-layer call.
 * EnviarContratos walks a list of client identifications, turns each client's signed contracts
 * into report rows and hands them with a shared company header to ConvertText.SendContracts for
 * emailing. DatosPorDefecto returns location defaults from the session's branch, and
 * EliminarDatosdeCliente overwrites a client's personal data with masking values. Smaller helpers
 * store an initial survey with one objective and read the leading-zeros setting; nested classes
 * are plain data shapes exchanged with the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using System.Net.Http;
using Microsoft.Reporting.WebForms;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Data;
using MercadoPago;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Public instance fields that start empty; the static web methods below run without a page
        /// instance and cannot reach them.
        /// </summary>
        public string campo1 = "";
        public string campo2 = "";
        public string campo3 = "";

        /// <summary>
        /// Emails the signed contracts of each listed client. The whole call stops at the first
        /// failing entry, so clients handled before it have already been sent and the rest are
        /// never reached. It returns true only when every entry passes without an exception.
        /// </summary>
        [WebMethod]
        public static bool EnviarContratos(List<eContratoCC> List)
        {
            try
            {
                // Every web method repeats this check: a missing employee session aborts with the
                // message "DeadSession", and Session.cdgimnasio then scopes each business-layer
                // object to one gym.
                ObjSession Session = new ObjSession();
                Session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) { throw new Exception("DeadSession"); }

                GimnasioBll objGimBll = new GimnasioBll(Session.cdgimnasio);
                gim_gimnasio objGim = new gim_gimnasio();
                objGim = objGimBll.GetGymById(Session.cdgimnasio);

                ConvertText convert = new ConvertText();
                string BirthDateMail = String.Empty;
                string identification = String.Empty;
                // The company header is built once and shared by every send in this call, so all
                // emails carry the same FECHA and HORA, taken at the start. A null logo URL
                // becomes an empty string.
                eCompanyDataToReport eCompany = new eCompanyDataToReport()
                {
                    EMPRESA = objGim.gim_nombre_gimnasio,
                    FECHA = System.DateTime.Now.ToShortDateString(),
                    HORA = System.DateTime.Now.ToShortTimeString(),
                    NIT = objGim.gim_nit,
                    TELEFONO = objGim.gim_telefono,
                    DIRECCION = objGim.gim_direccion,
                    LOGO = (objGim.url_imagen != null) ? objGim.url_imagen : "",
                };

                // Declared outside the loop but reset for each client at the start of the mail
                // branch, so one client's guardian address never carries over to the next.
                string contraacudiente = "";

                // A null or empty list is rejected with the same "No se encontraron contratos
                // firmados" message used for a missing client or missing mail.
                if (List != null && List.Count > 0)
                {
                    foreach (eContratoCC obj in List)
                    {
                        ClientesBll objCLBLL = new ClientesBll(Session.cdgimnasio);
                        gim_clientes objClien = new gim_clientes();
                        // Only this lookup trims CC. The contract queries and the
                        // <<IdentificacionCliente>> substitution below use the value exactly as
                        // received.
                        objClien = objCLBLL.GetClienteByIdentificacion(obj.CC.Trim(), Session.cdgimnasio);

                        if (objClien != null)
                        {
                            ContratoBll objBllCont = new ContratoBll(Session.cdgimnasio);



                            // A client with no mail address aborts the whole call through the else
                            // branch below instead of being skipped.
                            if(objClien.cli_mail != null)
                            {
                                BirthDateMail = objClien.cli_mail;
                                identification = objClien.cli_identifi;
                                contraacudiente = "";

                                if (objClien.cli_acudiente != "" && objClien.cli_acudiente != null && objClien.cli_acudiente != "0")
                                {
                                    gim_clientes objClienAcu = new gim_clientes();
                                    objClienAcu = objCLBLL.GetClienteByIdentificacion(objClien.cli_acudiente, Session.cdgimnasio);
                                    if (objClienAcu != null)
                                    {
                                        contraacudiente = ";" + objClienAcu.cli_mail;
                                    }
                                }



                                var objContratos = new List<gim_detalle_contrato>();
                                // A client with no signed contracts is skipped quietly: nothing is
                                // sent and the loop moves on without an exception.
                                objContratos = objBllCont.ListaDeContratosFirmadosPorCliente(Session.cdgimnasio, (obj.CC));

                                if (objContratos != null && objContratos.Count > 0)
                                {
                                    // Collects the report rows of every contract of this one
                                    // client, so the client receives a single send covering all of
                                    // them.
                                    List<eDataToFillContractReports> eContractList = new List<eDataToFillContractReports>();

                                    foreach (gim_detalle_contrato cor in objContratos)
                                    {

                                        objBllCont = new ContratoBll(Session.cdgimnasio);
                                        // Fetches the report rows for one contract number of this
                                        // client. Each row yields one report entry below.
                                        DataTable resultado = objBllCont.TablaDeInformesContratoIndividual(Session.cdgimnasio, (obj.CC), 0, 0, cor.dtcont_numcontrato);



                                        gim_planes objPlan = new gim_planes();
                                        PlanesBll objPlanBLL = new PlanesBll(Session.cdgimnasio);




                                        foreach (DataRow cot in resultado.Rows)
                                        {
                                            eDataToFillContractReports objeto = new eDataToFillContractReports();
                                            objeto.CONTRATO = cot["CONTRATO"].ToString();
                                            // The signature date is parsed from its string form
                                            // and reformatted with the current culture. A value
                                            // that cannot be parsed throws and ends the whole
                                            // call.
                                            objeto.FECHA = Convert.ToDateTime(cot["FECHA_FIRMA"].ToString()).ToShortDateString();
                                            objeto.ID = cot["ID"].ToString();
                                            objeto.NOMBRE = cot["NOMBRE"].ToString();
                                            objeto.NUMEROPLAN = cot["NUMERO"].ToString();
                                            objeto.TIPOCONTRATO = cot["tipo_contrato"].ToString();
                                            objeto.TIPOFIRMA = cot["TIPO"].ToString();
                                            objeto.TIPOPLAN = cot["TIPO_PLAN"].ToString();
                                            objeto.SUCURSAL = cot["SUCURSAL"].ToString();
                                            // Placeholders are substituted before conversion to
                                            // HTML. <<FechaFirma>> takes the stored signature
                                            // date held in FECHA.
                                            objeto.TEXTO_CONTRATO = convert.ConvertTextToHTML(cot["TEXTO_CONTRATO"].ToString()
                                                     .Replace("<<NombreCliente>>", cot["NOMBRE"].ToString())
                                                     .Replace("<<IdentificacionCliente>>", obj.CC.ToString())
                                                     .Replace("<<NombreEmpleado>>", Session.NombreUsuario + " " + Session.ApellidoUsuario)
                                                     .Replace("<<IdentificacionEmpleado>>", Session.IdentificacionUsuario)
                                                     .Replace("<<FechaFirma>>", objeto.FECHA), false);

                                            objeto.contra = cot["contra"].ToString();
                                            // Must be an integer string. An empty or non-numeric
                                            // code throws here.
                                            objeto.contractType = Convert.ToInt32(cot["gim_codigo_contrato"].ToString());
                                            string FirmaCliente = "";
                                            string HuellaCliente = "";
                                            string FirmaResponsable = "";
                                            string FirmaAcudiente = "";
                                            string Huellaacudiente = "";

                                            gim_contrato objContGym = new gim_contrato();
                                            gim_detalle_contrato objConGymDe = new gim_detalle_contrato();
                                            // The gym-level contract template, found by the
                                            // detail's foreign key, is read only for the
                                            // responsible party's signature. A null result leaves
                                            // that signature empty.
                                            objContGym = objBllCont.ContratoGymToSend(Session.cdgimnasio, (cor.dtcont_FKcontrato));
                                            // Client and guardian signatures and fingerprints come
                                            // from the signed-contract detail in the outer loop,
                                            // so every row produced from one contract shares them.
                                            objConGymDe = (cor);


                                            // Each stored image is sent as Base64 text, e.g. bytes
                                            // {1,2,3} become "AQID". A missing image becomes an
                                            // empty string rather than null.
                                            if (objConGymDe.dtcont_firma_cliente != null)
                                            {
                                                var firmac = objConGymDe.dtcont_firma_cliente.ToArray();
                                                FirmaCliente = Convert.ToBase64String(firmac);
                                            }
                                            if (objConGymDe.dtcont_huella_cliente != null)
                                            {
                                                var huellac = objConGymDe.dtcont_huella_cliente.ToArray();
                                                HuellaCliente = Convert.ToBase64String(huellac);
                                            }
                                            if (objContGym != null)
                                            {
                                                if (objContGym.cont_firma_responsable != null)
                                                {
                                                    var firmac = objContGym.cont_firma_responsable.ToArray();
                                                    FirmaResponsable = Convert.ToBase64String(firmac);
                                                }
                                            }
                                            if (objConGymDe.dtcont_firma_acudiente != null)
                                            {
                                                var firma = objConGymDe.dtcont_firma_acudiente.ToArray();
                                                FirmaAcudiente = Convert.ToBase64String(firma);
                                            }
                                            if (objConGymDe.dtcont_huella_acudiente != null)
                                            {
                                                var huella = objConGymDe.dtcont_huella_acudiente.ToArray();
                                                Huellaacudiente = Convert.ToBase64String(huella);
                                            }

                                            objeto.FIRMA_CLIENTE = FirmaCliente;
                                            objeto.Huella_Cliente = HuellaCliente;
                                            objeto.FIRMA_ACUDIENTE = FirmaAcudiente;
                                            objeto.Huella_Acudiente = Huellaacudiente;
                                            objeto.Title = cot["Title"].ToString();
                                            objeto.cont_firma_responsable = FirmaResponsable;

                                            eContractList.Add(objeto);
                                        }

                                    }

                                    eDataGeneralContractsToSend sendData = new eDataGeneralContractsToSend()
                                    {
                                        contractList = eContractList,
                                        companyData = eCompany
                                    };

                                    // Sends every row for this client in one call, addressed to
                                    // the client's mail plus any guardian suffix, together with
                                    // the client's identification.
                                    convert.SendContracts(Session.cdgimnasio, sendData, BirthDateMail + contraacudiente, identification);



                                }
                            }
                            else
                            {
                                // Reached when the client exists but has no mail address.
                                throw new Exception("No se encontraron contratos firmados");
                            }

                        }
                        else
                        {
                            // Reached when no client matches the given identification.
                            throw new Exception("No se encontraron contratos firmados");
                        }
                    }
                }
                else
                {
                    throw new Exception("No se encontraron contratos firmados");
                }



                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Supplies default values for a new client form. The branch always comes from the session,
        /// and country, department and city come from that branch's record.
        /// </summary>
        [WebMethod]
        public static eDatosPorDefecto DatosPorDefecto()
        {
            try
            {
                ObjSession Session = new ObjSession();
                Session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) { throw new Exception("DeadSession"); }

                eDatosPorDefecto objDefecto = new eDatosPorDefecto();

                SucursalesBll objSucBll = new SucursalesBll(Session.cdgimnasio);
                gim_sucursales objSuc = new gim_sucursales();
                objSuc = objSucBll.GetBranchById(Session.IdSucursal, Session.cdgimnasio);

                objDefecto.sucursal = Session.IdSucursal.ToString();

                if (objSuc != null)
                {
                    // Null location ids on the branch become "0". If the branch itself is not
                    // found, these three properties are left unset (null) rather than "0".
                    objDefecto.departamento = (objSuc.suc_Departamento == null) ? "0" : objSuc.suc_Departamento.ToString();
                    objDefecto.pais = (objSuc.suc_Pais == null) ? "0" : objSuc.suc_Pais.ToString();
                    objDefecto.ciudad = (objSuc.suc_Ciudad == null) ? "0" : objSuc.suc_Ciudad.ToString();
                }
                
                // Fixed defaults returned as strings, independent of the branch.
                objDefecto.regimencontributario = "1";
                objDefecto.tipopersona = "2";


                return objDefecto;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Masks a client's personal data in place instead of deleting the record. The
        /// identification itself is not changed, so the update still targets the same row. This
        /// method has no catch block, so lookup or update exceptions reach the caller unchanged.
        /// </summary>
        [WebMethod]
        public static bool EliminarDatosdeCliente(string identificacion)
        {
            ObjSession Session = new ObjSession();
            Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Session == null) { throw new Exception("DeadSession"); }

            gim_clientes objClie = new gim_clientes();
            ClientesBll objCliBll = new ClientesBll(Session.cdgimnasio);
            // Uses the Gym variant of the identification lookup, unlike EnviarContratos.
            objClie = objCliBll.GetClienteByIdentificacionGym(identificacion, Session.cdgimnasio);


            
            if (objClie != null)
            {
                
                // Text fields get a ten-character X mask, numeric and lookup ids get 0, and flags
                // get false. The birth date is set to the current time, images are cleared to
                // null, and cli_estado false marks the client inactive.
                // Esquema_de_tributos_fiscales is set to "ZZ".
                objClie.cli_nombres = "XXXXXXXXXX";
                objClie.cli_barrio = 0;
                objClie.cli_celular = "XXXXXXXXXX";
                objClie.cli_cod_como_supo = 0;
                objClie.cli_codigo_grupo = 0;
                objClie.cli_comercial = 0;
                objClie.cli_dias_gracia = 0;
                objClie.cli_dias_gracia_clases = 0;
                objClie.cli_direccio = "XXXXXXXXXX";
                objClie.cli_empresasclientes = "0";
                objClie.cli_envioSMS = false;
                objClie.cli_intepsc = 0;
                objClie.cli_estado = false;
                objClie.bitIsForeign = false;
                objClie.cli_fax = 0;
                objClie.cli_fecha_nacimien = DateTime.Now;
                objClie.cli_foto = null;
                objClie.cli_GrupoFamiliar = false;
                objClie.cli_hob_codigo = 0;
                objClie.RUC = "XXXXXXXXXX";
                objClie.cli_intcodigo_subgrupo = 0;
                objClie.cli_intentmedicinaprepa = 0;
                objClie.cli_intepsc = 0;
                objClie.cli_intestrato = 0;
                objClie.cli_intLocker = 0;
                objClie.cli_intmediotransp = 0;
                objClie.cli_intPlan = 0;
                objClie.cli_mail = "XXXXXXXXXX";
                objClie.cli_modificado = 1;
                objClie.cli_niving_codigo = 0;
                objClie.cli_nombre_Allamar = "XXXXXXXXXX";
                objClie.cli_nombres = "XXXXXXXXXX";
                objClie.cli_numero_hijos = 0;
                objClie.cli_observacion = "XXXXXXXXXX";
                objClie.cli_primer_apellido = "XXXXXXXXXX";
                objClie.cli_profesion = 0;
                objClie.cli_recordar = false;
                objClie.cli_rh = "XXXXXXXXXX";
                objClie.cli_segundo_apellido = "XXXXXXXXXX";
                objClie.cli_sin_huella = false;
                objClie.cli_strCampo1 = "XXXXXXXXXX";
                objClie.cli_strCampo2 = "XXXXXXXXXX";
                objClie.cli_strCampo3 = "XXXXXXXXXX";
                objClie.cli_sucursal = 0;
                objClie.cli_telefono = "XXXXXXXXXX";
                objClie.cli_telefono_emergencia = "XXXXXXXXXX";
                objClie.cli_telefono_oficina = 0;
                objClie.cli_universidad = "XXXXXXXXXX";
                objClie.cli_envioemail = false;
                objClie.cli_intCiudad = 0;
                objClie.cli_intDepartamento = 0;
                objClie.cli_intPais = 0;
                objClie.cli_imgdisentimiento = null;
                objClie.cli_imgAutorizacionMenor = null;
                objClie.cli_presencial = false;
                objClie.cli_strcodtarjeta = "XXXXXXXXXX";
                objClie.UserTypeHealthSectorID = 0;
                objClie.CityAreaID = 0;
                objClie.TypeResidenceAreaID = 0;
                objClie.cli_Parentesco = "XXXXXXXXXX";
                objClie.cli_telefono_emergencia = "XXXXXXXXXX";
                objClie.cli_nombre_Allamar = "XXXXXXXXXX";
                objClie.TypePersonID = 0;
                objClie.TaxSystemID = 0;
                objClie.cli_bitAutorizacionM = false;
                objClie.bitExentoCuotaAdministracion = false;
                objClie.MotivoExentoCuotaAdministracion = "0";
                objClie.intMotivoRetiroCliente = 0;
                objClie.Esquema_de_tributos_fiscales = "ZZ";


                // The profile photo is handled only after the masked record is saved. A failed
                // update returns false and leaves the photo untouched.
                if (objCliBll.UpdateCliente(objClie))
                {
                    // BorrarFotoperfil is an instance method, so a fresh page object is created
                    // just to call it. Its result is discarded, and true is returned whatever it
                    // reports.
                    var pagina = new Empleado_Modulo_ClientesRespaldo();
                    var resultado = pagina.BorrarFotoperfil(objClie.cli_identifi, Session.cdgimnasio);
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            else
            {
                // An unknown identification throws instead of returning false, so callers must
                // handle both outcomes.
                throw new Exception("No se encontro el cliente para poder eliminar sus datos");
            }

            
        }

        /// <summary>
        /// Flat row shape in which every value is a string except retiredClient, so dates, numbers
        /// and flags must be formatted by whoever fills it.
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
        public class ClienteGen
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string descuento { get; set; }
        }
        public class Departamento
        {
            public string Value { get; set; }
            public string Description { get; set; }
        }
        public class FamilyGroupDetail
        {
            public string identification { get; set; }
            public string nombre { get; set; }
        }
        /// <summary>
        /// Nullable flags let a setting be unset (null), which is distinct from false. edadCliente
        /// is likewise optional.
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
        /// Dates here are non-nullable, so an unassigned one holds DateTime.MinValue. The amount is
        /// a double, paired with a currency symbol for display.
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
        /// Bundles the client entity, its cards and a single training-objective id into one
        /// response.
        /// </summary>
        public class eClientCardResponse
        {
            public gim_clientes objClie { get; set; }
            public List<eClientCard> cards { get; set; }
            public int ObjetivosEntrenamiento { get; set; }
        }

        /// <summary>
        /// Inserts a survey header for the client, then one objective row linked to the new
        /// header's id. The header id is returned even if the objective insert fails, because that
        /// helper reports failure only through its discarded return value. Any exception here
        /// returns 0, so callers should treat 0 as failure.
        /// </summary>
        private static int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int? idsucursal, string usuario, int listaObjetivos)
        {
            int ID = 0;
            try
            {
                EncuestaInicialBll NuevaEncuestaBLL = new EncuestaInicialBll(cdgimnasio);
                tblEncuestaInicial objEncuestaInicial = new tblEncuestaInicial();
                objEncuestaInicial.bitActivo = true;
                objEncuestaInicial.datFechaCreacion = DateTime.Now;
                objEncuestaInicial.intEmpresa = Convert.ToInt32(cdgimnasio);
                objEncuestaInicial.strIdCliente = identificacioncliente;
                objEncuestaInicial.strUsuarioCreacion = usuario;
                // A null branch id converts to 0 rather than throwing, since the boxed null goes
                // through Convert.ToInt32(object).
                objEncuestaInicial.intIdSucursal = Convert.ToInt32(idsucursal);
                ID = NuevaEncuestaBLL.insertarEncuestaInicial(objEncuestaInicial);
                guardarDetalleObjetivos(ID, cdgimnasio, listaObjetivos);
                return ID;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// Stores one row linking survey id encuestainicial to the single objective id passed in
        /// listaObjetivos. It returns the insert result, or false on any exception.
        /// </summary>
        private static bool guardarDetalleObjetivos(int encuestainicial, int cdgimnasio, int listaObjetivos)
        {
            bool ID = false;
            try
            {
                EncuestaObjetivoBll ncuestaObjetivoBLL = new EncuestaObjetivoBll(cdgimnasio);
                tblEncuestaObjetivo objObjetivo = new tblEncuestaObjetivo();
                objObjetivo = new tblEncuestaObjetivo();
                objObjetivo.intFkEncuesta = encuestainicial;
                objObjetivo.intFkObjetivo = listaObjetivos;
                ID = ncuestaObjetivoBLL.insertar(objObjetivo);
                return ID;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads the leading-zeros setting for the given gym directly. It is not a web method, does
        /// no session check and lets exceptions propagate.
        /// </summary>
        public static bool consultarCerosIzquierda(int cdgimnasio)
        {
            ConfiguracionBll objConfiBLL = new ConfiguracionBll(cdgimnasio);
            bool completarceros = objConfiBLL.ValidarCerosIzquierda(cdgimnasio);
            return completarceros;

        }

        /// <summary>
        /// Client-facing wrapper around consultarCerosIzquierda. A dead session and any other
        /// exception both come back as false, which the caller cannot tell apart from the setting
        /// being off.
        /// </summary>
        [WebMethod]
        public static bool consultarCheckCerosIzquierda()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null) { throw new Exception("DeadSession"); }
                return consultarCerosIzquierda(session.cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Carries one client identification per entry in the list given to EnviarContratos.
        /// </summary>
        public class eContratoCC
        {
            public string CC { get; set; }
        }

        /// <summary>
        /// Values returned by DatosPorDefecto, all as strings. Location fields fall back to "0" for
        /// null branch data.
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
    }
}
