/*
 * Holds the billing page's web methods for employee sessions. Each public web method reads the
 * "Empleado" session object and fails with "DeadSession" when it is missing, then uses that
 * session's gym code and branch to call the business-layer classes. The methods return a stored
 * electronic invoice as Base64 PDF or XML, list family-group members with the price data of their
 * plans, and resolve the technological supplier ID and the sales rep for a client. They also
 * delegate proration date recalculation and list currency denominations.
 * CrearCortesiasGrupoFamiliar is called from server code rather than the browser: it inserts a
 * courtesy plan numbered from the courtesy consecutive, then creates a user account for the client
 * when none exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using System.Data.OleDb;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        #region Metodos para web services

        /// <summary>
        /// Returns the stored PDF of invoice IdFactura for client cc in the session's branch,
        /// encoded as Base64. It returns null when the invoice is not found, when it has no CUFE,
        /// or when no PDF is stored.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string cargarDatosSeFactura(string cc, string empresa, string IdFactura)
        {

            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            // The session value replaces the freshly constructed object, so the null check below
            // tests only what the session holds.
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                // Every web method in this file throws an exception whose message is exactly
                // "DeadSession" when no employee session is present.
                throw new Exception("DeadSession");
            }
            #endregion

            PlanesUsuarioBll planesUsuarioBLL = new PlanesUsuarioBll(ObjSession.cdgimnasio);
            gim_planes_usuario plan_usuario_entidad = new gim_planes_usuario();
            gim_empresas empresaEntidad = new gim_empresas();
            EmpresasBll empresasBLL = new EmpresasBll(ObjSession.cdgimnasio);

            eTechnologicalSupplier supplier = new eTechnologicalSupplier();
            TechnologicalSupplierBll technologicalSupplierBLL = new TechnologicalSupplierBll();

            // An empty IdFactura becomes 0. Non-numeric text makes Convert.ToInt32 throw a
            // FormatException.
            plan_usuario_entidad = planesUsuarioBLL.getFacturaFE(ObjSession.cdgimnasio,Convert.ToInt32(IdFactura == "" ? "0" : IdFactura), ObjSession.IdSucursal, cc);
            if (plan_usuario_entidad != null)
               {
                empresaEntidad = empresasBLL.getBearerTokenEmpresa(ObjSession.cdgimnasio, Convert.ToInt32(plan_usuario_entidad.TechnologicalSupplierID), plan_usuario_entidad.plusu_sucursal);
                // The document columns are read only for invoices whose CUFE is present and not
                // empty.
                if (plan_usuario_entidad.CUFE != null && plan_usuario_entidad.CUFE != "")
                {
                    #region Extraer PDF
                    if (plan_usuario_entidad.PDF_SeFactura != null)
                    {
                        // Base64 lets the binary travel inside the JSON string reply. Every 3
                        // bytes become 4 characters, so a 300 KB PDF returns about 400 KB of text.
                        byte[] pdfBytes = plan_usuario_entidad.PDF_SeFactura.ToArray();
                        string pdf64 = Convert.ToBase64String(pdfBytes);
                        return pdf64;
                    }
                    else
                    {
                        return null;
                    }
                    #endregion
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Follows the same lookup and null rules as cargarDatosSeFactura but returns the
        /// XML_SeFactura column.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string cargarDatosSeFacturaXML(string cc, string empresa, string IdFactura)
        {

            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                throw new Exception("DeadSession");
            }
            #endregion

            PlanesUsuarioBll planesUsuarioBLL = new PlanesUsuarioBll(ObjSession.cdgimnasio);
            gim_planes_usuario plan_usuario_entidad = new gim_planes_usuario();
            gim_empresas empresaEntidad = new gim_empresas();
            EmpresasBll empresasBLL = new EmpresasBll(ObjSession.cdgimnasio);

            eTechnologicalSupplier supplier = new eTechnologicalSupplier();
            TechnologicalSupplierBll technologicalSupplierBLL = new TechnologicalSupplierBll();            

            plan_usuario_entidad = planesUsuarioBLL.getFacturaFE(ObjSession.cdgimnasio, Convert.ToInt32(IdFactura == "" ? "0" : IdFactura), ObjSession.IdSucursal, cc);
            if (plan_usuario_entidad != null)
            {
                empresaEntidad = empresasBLL.getBearerTokenEmpresa(ObjSession.cdgimnasio, Convert.ToInt32(plan_usuario_entidad.TechnologicalSupplierID), plan_usuario_entidad.plusu_sucursal);
                if (plan_usuario_entidad.CUFE != null && plan_usuario_entidad.CUFE != "")
                {
                    #region Extraer XML
                    if (plan_usuario_entidad.XML_SeFactura != null)
                    {
                        // These variables hold the XML bytes, not a PDF, despite their names.
                        byte[] pdfBytes = plan_usuario_entidad.XML_SeFactura.ToArray();
                        string pdf64 = Convert.ToBase64String(pdfBytes);
                        return pdf64;
                    }
                    else
                    {
                        return null;
                    }
                    #endregion
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }        

        /// <summary>
        /// Turns the rows of the family group into entities for the client. It returns an empty
        /// list, not null, when the group has no members.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<GrupoFamiliarEntidad> consultarGrupoFamiliar(string identifi)
        {
            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                throw new Exception("DeadSession");
            }
            #endregion

            List<GrupoFamiliarEntidad> integrantesGfam = new List<GrupoFamiliarEntidad>();
            DataTable grupoFamiliar = new DataTable();
            
            // cargarGrupoFamiliar returns null instead of an empty table, so both cases must be
            // checked here.
            grupoFamiliar = cargarGrupoFamiliar(identifi, ObjSession.cdgimnasio, ObjSession.IdSucursal);
            if (grupoFamiliar != null && grupoFamiliar.Rows.Count > 0)
            {


                foreach (DataRow dataRow in grupoFamiliar.Rows)
                {
                    var objEntidadGrupoFamiliarEntidad = new GrupoFamiliarEntidad();
                    objEntidadGrupoFamiliarEntidad.identificacion = dataRow["cli_identifi"].ToString();
                    // The name parts are joined with single spaces, so a blank second surname
                    // leaves a trailing space.
                    objEntidadGrupoFamiliarEntidad.nombre = dataRow["cli_nombres"].ToString() + " " + dataRow["cli_primer_apellido"].ToString() + " " + dataRow["cli_segundo_apellido"].ToString();
                    // The branch is always the session's branch, not a value read from the row.
                    objEntidadGrupoFamiliarEntidad.sucursal = ObjSession.IdSucursal;
                    // A DBNull or empty cli_intPlan gives "" and is mapped to "0", which means no
                    // plan. A value such as "15" is greater than 0, so the plan description, price
                    // and IVA are copied and the quantity is set to "1".
                    if (Convert.ToInt32((dataRow["cli_intPlan"].ToString() == "" ? "0" : dataRow["cli_intPlan"]).ToString()) > 0)
                    {
                        objEntidadGrupoFamiliarEntidad.idPlan = dataRow["cli_intPlan"].ToString();
                        objEntidadGrupoFamiliarEntidad.producto = dataRow["pla_descripc"].ToString();
                        objEntidadGrupoFamiliarEntidad.valorUnitario = dataRow["pla_valor"].ToString();
                        objEntidadGrupoFamiliarEntidad.cantidad = "1";
                        objEntidadGrupoFamiliarEntidad.iva = dataRow["pla_por_iva"].ToString();
                    }
                    else
                    {
                        // A member without a plan gets a blank product and price, a quantity of
                        // "0" and an IVA of "0%".
                        objEntidadGrupoFamiliarEntidad.idPlan = "";
                        objEntidadGrupoFamiliarEntidad.producto = "";
                        objEntidadGrupoFamiliarEntidad.valorUnitario = "";
                        objEntidadGrupoFamiliarEntidad.cantidad = "0";
                        objEntidadGrupoFamiliarEntidad.iva = "0%";
                    }
                    
                    integrantesGfam.Add(objEntidadGrupoFamiliarEntidad);
                }                 
            }
            return integrantesGfam;
        }

        /// <summary>
        /// Wraps PlanesUsuarioBll.consultarGrupoFamiliar and turns an empty or null result into
        /// null.
        /// </summary>
        public static DataTable cargarGrupoFamiliar (string identifi, int cdgimnasio, int sucursal)
        {
            List<GrupoFamiliarEntidad> integrantesGfam = new List<GrupoFamiliarEntidad>();            
            PlanesUsuarioBll grupoFamiliarBLL = new PlanesUsuarioBll(cdgimnasio);
            DataTable grupoFamiliarConsultar = new DataTable();

           grupoFamiliarConsultar= grupoFamiliarBLL.consultarGrupoFamiliar(cdgimnasio, identifi, sucursal);

            if(grupoFamiliarConsultar!=null && grupoFamiliarConsultar.Rows.Count>0)
            {
                return grupoFamiliarConsultar;
            }
            else
            {
                return null;
            }
        }


        #region Métodos públicos

        /// <summary>
        /// Permite crear un plan de cortesía a partir de un objeto de tipo gim_planes_usuario_especiales
        /// </summary>
        public static int CrearCortesiasGrupoFamiliar(gim_planes_usuario_especiales eEntidad)
        {
            // Reads the plan, builds a new gim_planes_usuario_especiales that copies some of
            // eEntidad's fields and fixes the rest, and inserts it. It then makes sure the client
            // has a user account. The return value is the courtesy consecutive used as the invoice
            // number.
            PlanesUsuarioEspecialBll plaBLL = new PlanesUsuarioEspecialBll(eEntidad.cdgimnasio);
            gim_planes_usuario_especiales einsERT = new gim_planes_usuario_especiales();
            var idPlan = Convert.ToInt32(eEntidad.plusu_codigo_plan);
            int cantidadTiquetesPlan = 0;

            PlanesBll planBLL = new PlanesBll(eEntidad.cdgimnasio);
            gim_planes planEntidad = new gim_planes();

            planEntidad = planBLL.GetPlanByIdPlan(idPlan, eEntidad.cdgimnasio);

            // Works out a ticket count from the plan type. A "M" plan of "D" kind, or any "T"
            // plan, uses pla_cantidad, which must then have a value or .Value throws. A "M" plan
            // of "M" kind gives 0.
            if (planEntidad.pla_tipo == "M")
            {
                if (planEntidad.pla_tipoMensualidad == "D")
                {
                    cantidadTiquetesPlan = planEntidad.pla_cantidad.Value;
                }

                // Si el plan es por mensualidad, el periodo debe ser igual a 0
                if (planEntidad.pla_tipoMensualidad == "M")
                {
                    cantidadTiquetesPlan = 0;
                }

            }
            else if (planEntidad.pla_tipo == "T")
            {
                cantidadTiquetesPlan = planEntidad.pla_cantidad.Value;
            }


            // The purchase date is the server's clock at the time of insertion.
            einsERT.plusu_fecha_compra = DateTime.Now;
            einsERT.plusu_identifi_cliente = eEntidad.plusu_identifi_cliente;
            einsERT.plusu_codigo_plan = eEntidad.plusu_codigo_plan;
            einsERT.plusu_tiq_disponible = eEntidad.plusu_tiq_disponible;
            einsERT.plusu_fecha_vcto = eEntidad.plusu_fecha_vcto;
            einsERT.plusu_descripc_anulada = eEntidad.plusu_descripc_anulada;

            // 24-03-2023: la FechaInicio del plan no puede ser anterior a la fecha de hoy:
            //               Si la fecha recibida en la entidad es a la fecha de hoy, guardar esa
            //               de lo contrario guarda la fecha de hoy
            DateTime fechaInicioVig = Convert.ToDateTime( eEntidad.plusu_fecha_inicio); //  EN FORMATO DATE 
            // Only the date parts are compared. For example, a start date of yesterday becomes
            // today at midnight, while today or tomorrow is kept with its original time.
            if (fechaInicioVig.Date < DateTime.Now.Date)
            {
                fechaInicioVig = DateTime.Now.Date;
            }
            einsERT.plusu_fecha_inicio = Convert.ToDateTime(fechaInicioVig);

            // A new courtesy starts with no change count, no discount, and the not-printed,
            // not-copied, not-annulled and not-notified flags.
            einsERT.numero_Cambio = 0;
            einsERT.plusu_descuento = 0;
            einsERT.plusu_usuario = eEntidad.plusu_usuario;
            einsERT.plusu_est_impreso = false;
            einsERT.plusu_est_copia = false;
            einsERT.plusu_est_anulada = false;
            einsERT.plusu_avisado = false;
            einsERT.plusu_valor = eEntidad.plusu_valor;
            einsERT.plusu_sucursal = eEntidad.plusu_sucursal;
            einsERT.plusu_valor_iva = eEntidad.plusu_valor_iva;
            einsERT.plusu_cantidad = eEntidad.plusu_cantidad;

            // No frozen days yet, and the row is marked as modified for replication.
            einsERT.plusu_dias_congelados = 0;
            einsERT.plusu_modificado = 1;
            einsERT.plusu_sede = 0;
            einsERT.plusu_intcantidadtotaltiquetes = eEntidad.plusu_intcantidadtotaltiquetes;
            einsERT.plusu_intfkSucursalPlan = eEntidad.plusu_intfkSucursalPlan;


            einsERT.plusu_fkdia_codigo = eEntidad.plusu_fkdia_codigo;
            einsERT.plusu_bitAbonado = false;
            einsERT.plusu_bitBolsaDinero = eEntidad.plusu_bitBolsaDinero;
            einsERT.plusu_empresasclientes = "";
            einsERT.plusu_comercial = eEntidad.plusu_comercial;

            einsERT.plusu_strAutorizacion = "";
            einsERT.bool_modificado_replica = true;
            einsERT.plusu_puntosdisponibles = 0;

            einsERT.cdgimnasio = eEntidad.cdgimnasio;
            // The invoice number is taken from the courtesy consecutive for the gym. It later
            // becomes the method's return value.
            einsERT.plusu_numero_fact = plaBLL.getConsecutivoCortesia(eEntidad.cdgimnasio);
            // This overwrites the user copied from eEntidad above, so the inserted row always has
            // an empty plusu_usuario.
            einsERT.plusu_usuario = "";

            // The family-group flag and the holder's invoice number link this courtesy to the
            // holder's plan.
            einsERT.bitGrupoFamiliar = eEntidad.bitGrupoFamiliar;
            einsERT.plusu_numero_fact_titular = eEntidad.plusu_numero_fact_titular;

            string idInsertadoPlan = "";


            // A failed insert throws, so when execution continues idInsertadoPlan always holds the
            // consecutive.
            if (plaBLL.InsertPlanUsuarioEsp2(einsERT))
            {
                idInsertadoPlan = einsERT.plusu_numero_fact.ToString();
            }
            else
            {
                throw new Exception("Error, No se pudo insertar el registro");
            }

            //Metodo para chequear que los clientes sean al menos usuarios pasivos
            if (idInsertadoPlan != "")
            {

                gim_clientes clientes = new gim_clientes();
                ClientesBll clientesBLL = new ClientesBll(eEntidad.cdgimnasio);
                EmpleadosBll empleadoBLL = new EmpleadosBll(eEntidad.cdgimnasio);

                gim_empleados empleado = new gim_empleados();

                string IdCliente = eEntidad.plusu_identifi_cliente;
                // If no client matches the identification in this gym, no user account is created
                // and the plan stays inserted.
                clientes = clientesBLL.GetClienteByIdentificacionYGym(IdCliente, eEntidad.cdgimnasio);

                if (clientes != null)
                {
                    var user = new gim_usuarios();
                    UsuariosBll usuariosBLL = new UsuariosBll(eEntidad.cdgimnasio);                    
                    user = usuariosBLL.GetUsuarioByIdentificacion(clientes.cli_identifi);

                    // A user is created only when none exists for the client's document. The login
                    // name and email are the client's mail, the password is GetMD5 of the
                    // identification, the profile is 2 and the state is "Activo".
                    if (user == null)
                    {
                        CryptoMD5 objCryptoMD5 = new CryptoMD5();
                        gim_usuarios userPasivo = new gim_usuarios();
                        userPasivo.usu_documento = clientes.cli_identifi;
                        userPasivo.usu_usuario = clientes.cli_mail;
                        userPasivo.usu_contrasena = objCryptoMD5.GetMD5(clientes.cli_identifi);
                        userPasivo.usu_perfil = 2;
                        userPasivo.bits_replica = "111111111111111111111111111111";

                        userPasivo.usu_modificado = 1;
                        userPasivo.bool_modificado_replica = true;
                        userPasivo.nombre = clientes.cli_nombres + " " + clientes.cli_primer_apellido + " " + clientes.cli_segundo_apellido;
                        userPasivo.email = clientes.cli_mail;
                        userPasivo.estado = "Activo";

                        usuariosBLL.Insert(userPasivo, eEntidad.cdgimnasio);
                    }
                }
            }

            // Because of the throw above, this always returns the consecutive as an int. The 0
            // branch is reached only if idInsertadoPlan is empty.
            return idInsertadoPlan == "" ? 0 : Convert.ToInt32(idInsertadoPlan);

        }
        
        /// <summary>
        /// Checks the session, then delegates to RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd
        /// with the session's gym code. The start-date flag and the start-date text are optional
        /// and default to false and "".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eDatosProrrateoxPeriodo RecalcularFechaIniyFinPlanProrrateoxPeriodo(string identifiacion, int idPlan, int cantidadVenta, bool bit_TieneFechaInicio = false, string FechaInicioPlan = "")
        {
            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                throw new Exception("DeadSession");
            }
            #endregion

            return RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd(ObjSession.cdgimnasio, identifiacion, idPlan, cantidadVenta, bit_TieneFechaInicio, FechaInicioPlan);
            
        }

        #endregion

        /// <summary>
        /// Returns the technological supplier ID of the company that getNitEmpresa returns for the
        /// session's gym and branch. It returns 0 when there is no company or when the ID is null
        /// or 0.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static int consultarIDproveedorTecnologicoSeFactura()
        {
            int technologicalSupplierID = 0;
            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                throw new Exception("DeadSession");
            }
            #endregion
            gim_empresas empresas = new gim_empresas();
            EmpresasBll empresasBLL = new EmpresasBll(ObjSession.cdgimnasio);
            empresas = empresasBLL.getNitEmpresa(ObjSession.cdgimnasio, 5, ObjSession.IdSucursal);

            if (empresas != null)
            {
                // TechnologicalSupplierID is nullable, so both null and 0 mean that no supplier is
                // set.
                if (empresas.TechnologicalSupplierID != null && empresas.TechnologicalSupplierID!=0)
                {
                    technologicalSupplierID = Convert.ToInt32(empresas.TechnologicalSupplierID.ToString());
                }
            }

            if (technologicalSupplierID != 0)
            {
                return technologicalSupplierID;
            }
            else
            {
                return 0;
            }
        }
               

        /// <summary>
        /// Returns the client's sales rep ID as text, or the session user's identification when the
        /// client is not found or has no rep. For example, cli_comercial 12 returns "12", while
        /// null or 0 falls back to ObjSession.IdentificacionUsuario.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string SeleccionarComercialdeCliente(string identificacion)
        {
            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                throw new Exception("DeadSession");
            }


            #endregion
            gim_clientes clientes = new gim_clientes();
            ClientesBll clientesBLL = new ClientesBll(ObjSession.cdgimnasio);


            clientes = clientesBLL.GetClienteByIdentificacionYGym(identificacion, ObjSession.cdgimnasio);
            string IdComercialCliente = "";
            if (clientes != null )
            {
                if (clientes.cli_comercial != null && clientes.cli_comercial!=0)
                {
                    IdComercialCliente = clientes.cli_comercial.ToString();
                }
            }

            if (IdComercialCliente != "0" && IdComercialCliente != "")
            {
                return IdComercialCliente;
            }
            else
            {
                return ObjSession.IdentificacionUsuario;
            }
        }

        /// <summary>
        /// Lists the currency denominations for the session's gym through listaDenominacionMoneda.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Denominacion_Moneda> consultarDenominacionMoneda()
        {
            #region Seguridad y Estado de Session

            global::NorriVo.Core.Session.ObjSession ObjSession = new ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) // suponemos que no existe o expiro la session
            {
                throw new Exception("DeadSession");
            }

            #endregion
            return listaDenominacionMoneda(ObjSession.cdgimnasio);

        }
        #region Métodos private

        /// <summary>
        /// The empty list built here is replaced by the result of obtenerTodos, so whatever that
        /// call returns is passed through unchanged.
        /// </summary>
        private static List<tbl_Maestro_Denominacion_Moneda> listaDenominacionMoneda(int cdgimnasio)
        {
            tblDenominacionMonedaBLL denominacionBLL = new tblDenominacionMonedaBLL();
            List<tbl_Maestro_Denominacion_Moneda> listaDenominaciones = new List<tbl_Maestro_Denominacion_Moneda>();

            listaDenominaciones = denominacionBLL.obtenerTodos(cdgimnasio);
            

            return listaDenominaciones;
        }


        #endregion

        #endregion
    }
}
