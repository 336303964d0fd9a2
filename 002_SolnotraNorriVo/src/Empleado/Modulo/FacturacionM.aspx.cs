/*
 * Static helpers for an invoicing page. They pick which of a client's plan purchases sets the
 * start day for renewals, clamp a date to the end of its month, run an invoice statistics stored
 * procedure, and build the header printed on an invoice. They also check freezes against a plan's
 * limit, read a client's group data, price an additional charge with VAT, and gather line items
 * for several invoices in one web call. Most helpers build their BLL objects per call with the gym
 * code passed in. ListaDatosEmpresa and cargarDatosPagoFactMasiva read the logged-in employee from
 * the "Empleado" session entry instead. Failures surface as exceptions with Spanish messages meant
 * for the caller to show.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using DAL = NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Compares the client's latest regular purchase with the later-expiring of the
        /// CortesiaCompartida and Abonado special plans, and keeps whichever expires last. It
        /// returns that plan's code, its start date and day of month, "Factura" or "Cortesia" as
        /// the source, and the plan's flag for keeping the start day of the last consecutive
        /// purchase.
        /// </summary>
        private static eDatosConservarDiadeInicio Validar_ConservarDiadeInicio(int cdgimnasio, string identifiacion)
        {
            eDatosConservarDiadeInicio Datos = new eDatosConservarDiadeInicio();

            string Getidentificacion = Convert.ToString(identifiacion);

            int NuevoCodigoPlan = 0;

            PlanesBll objBll = new PlanesBll(cdgimnasio);
            DAL.gim_planes EPlan = new DAL.gim_planes();

            PlanesUsuarioBll objBllPlanU = new PlanesUsuarioBll(cdgimnasio);
            DAL.gim_planes_usuario ULTIMOPLAN = new DAL.gim_planes_usuario();

            // May be null when the client has no regular purchase, which selects one of the
            // branches below.
            ULTIMOPLAN = objBllPlanU.GetUltimoPlanDelCliente(Getidentificacion, cdgimnasio);

            PlanesUsuarioEspecialBll objBllPlanUespecial = new PlanesUsuarioEspecialBll(cdgimnasio);
            DAL.gim_planes_usuario_especiales Plan = new DAL.gim_planes_usuario_especiales();
            DAL.gim_planes_usuario_especiales PlanCortesiaCompartida = new DAL.gim_planes_usuario_especiales();
            PlanCortesiaCompartida = objBllPlanUespecial.GetUltimoPlanDelClienteCortesiaCompartida(Getidentificacion, cdgimnasio);

            DAL.gim_planes_usuario_especiales PlanAbonado = new DAL.gim_planes_usuario_especiales();
            PlanAbonado = objBllPlanUespecial.GetUltimoPlanDelClienteAbonado(Getidentificacion, cdgimnasio);

            // Keeps the special plan with the later expiry; because the comparison is strict,
            // equal expiry dates pick PlanAbonado.
            if (PlanCortesiaCompartida != null && PlanAbonado != null)
            {
                if (Convert.ToDateTime(PlanCortesiaCompartida.plusu_fecha_vcto) > Convert.ToDateTime(PlanAbonado.plusu_fecha_vcto))
                {
                    Plan = PlanCortesiaCompartida;
                }
                else
                {
                    Plan = PlanAbonado;
                }
            }
            else if (PlanCortesiaCompartida != null && PlanAbonado == null)
            {
                Plan = PlanCortesiaCompartida;
            }
            else if (PlanCortesiaCompartida == null && PlanAbonado != null)
            {
                Plan = PlanAbonado;
            }
            else
            {
                Plan = null;
            }

            // Defaults returned when no branch fills them: today's date, plan code 0, day 0, empty
            // Tipo and flag false.
            DateTime NuevaFecha = DateTime.Now;
            NuevoCodigoPlan = 0;
            int NuevoDia = 0;
            string Tipo = "";
            bool bitConservarDiadeInicio = false;
            // With both plans present the two checks below are not exclusive. If both expire on
            // the same day both run, and the special plan's values, written second, overwrite the
            // regular ones. When the special plan expires later, only the second block runs.
            if (ULTIMOPLAN != null && Plan != null)
            {
                if (Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_vcto).Date >= Convert.ToDateTime(Plan.plusu_fecha_vcto).Date)
                {
                    // A null plan code becomes 0, and 0 skips the plan lookup so the earlier
                    // values stay.
                    NuevoCodigoPlan = Convert.ToInt32(ULTIMOPLAN.plusu_codigo_plan == null ? 0 : ULTIMOPLAN.plusu_codigo_plan);
                    if (NuevoCodigoPlan > 0)
                    {
                        EPlan = new DAL.gim_planes();
                        EPlan = objBll.GetPlanByIdPlan(NuevoCodigoPlan, cdgimnasio);
                        if (EPlan != null)
                        {
                            // Only the day of month is kept here; for example, a start on the 15th
                            // gives dia 15.
                            NuevoDia = Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_inicio).Day;
                            Tipo = "Factura";
                            // A null flag on the plan record counts as false.
                            bitConservarDiadeInicio = Convert.ToBoolean(EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == null ? false : EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente);
                            NuevaFecha = Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_inicio);
                        }
                    }
                }
                if (Convert.ToDateTime(Plan.plusu_fecha_vcto).Date >= Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_vcto).Date)
                {
                    // The code is reassigned before the positive check, so a special plan without
                    // a code leaves codigoPlan at 0. In that case day, Tipo and date keep whatever
                    // the first block set.
                    NuevoCodigoPlan = Convert.ToInt32(Plan.plusu_codigo_plan == null ? 0 : Plan.plusu_codigo_plan);
                    if (NuevoCodigoPlan > 0)
                    {
                        EPlan = new DAL.gim_planes();
                        EPlan = objBll.GetPlanByIdPlan(NuevoCodigoPlan, cdgimnasio);

                        if (EPlan != null)
                        {
                            NuevoDia = Convert.ToDateTime(Plan.plusu_fecha_inicio).Day;
                            Tipo = "Cortesia";
                            bitConservarDiadeInicio = Convert.ToBoolean(EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == null ? false : EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente);
                            NuevaFecha = Convert.ToDateTime(Plan.plusu_fecha_inicio);
                        }
                    }
                }
            }
            else if (ULTIMOPLAN != null && Plan == null)
            {
                DateTime FechaMayorPlanesUsuarioNormal = Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_vcto);
                // Only a regular purchase exists; its values are used when its plan code is
                // positive and the plan is found.
                NuevoCodigoPlan = Convert.ToInt32(ULTIMOPLAN.plusu_codigo_plan == null ? 0 : ULTIMOPLAN.plusu_codigo_plan);
                if (NuevoCodigoPlan > 0)
                {
                    EPlan = new DAL.gim_planes();
                    EPlan = objBll.GetPlanByIdPlan(NuevoCodigoPlan, cdgimnasio);
                    if (EPlan != null)
                    {
                        NuevoDia = Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_inicio).Day;
                        Tipo = "Factura";
                        bitConservarDiadeInicio = Convert.ToBoolean(EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == null ? false : EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente);
                        NuevaFecha = Convert.ToDateTime(ULTIMOPLAN.plusu_fecha_inicio);
                    }
                }
            }
            else if (ULTIMOPLAN == null && Plan != null)
            {
                DateTime FechaMayorPlanesEspeciales = Convert.ToDateTime(Plan.plusu_fecha_vcto);
                // Only a special plan exists; it is reported as "Cortesia" under the same
                // conditions.
                NuevoCodigoPlan = Convert.ToInt32(Plan.plusu_codigo_plan == null ? 0 : Plan.plusu_codigo_plan);
                if (NuevoCodigoPlan > 0)
                {
                    EPlan = new DAL.gim_planes();
                    EPlan = objBll.GetPlanByIdPlan(NuevoCodigoPlan, cdgimnasio);

                    if (EPlan != null)
                    {
                        NuevoDia = Convert.ToDateTime(Plan.plusu_fecha_inicio).Day;
                        Tipo = "Cortesia";
                        bitConservarDiadeInicio = Convert.ToBoolean(EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == null ? false : EPlan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente);
                        NuevaFecha = Convert.ToDateTime(Plan.plusu_fecha_inicio);
                    }
                }
            }

            Datos.bitConservarDiadeInicio = bitConservarDiadeInicio;
            Datos.codigoPlan = NuevoCodigoPlan;
            Datos.dia = NuevoDia;
            // The time part is dropped so callers always get midnight of the chosen start date.
            Datos.fechainicio = NuevaFecha.Date;
            Datos.Tipo = Tipo;

            return Datos;
        }
        /// <summary>
        /// Builds a date and, when the day does not exist in that month, falls back to the month's
        /// last day. Day 31 of month 2 gives day 28, or 29 in a leap year. An invalid year or month
        /// still throws, because the fallback constructor fails the same way.
        /// </summary>
        public static DateTime getFecha(int Anyo, int Mes, int Dia)
        {
            try
            {
                return new DateTime(Anyo, Mes, Dia);
            }
            catch (Exception ex)
            {
                // The last day is found by taking the 1st, adding one month and stepping back one
                // day; for month 4 that is the 1st of month 5 minus one, which is the 30th.
                DateTime ultimoDiaMes = new DateTime(Anyo, Mes, 1);
                ultimoDiaMes = ultimoDiaMes.AddMonths(1);
                ultimoDiaMes = ultimoDiaMes.AddDays(-1);
                return ultimoDiaMes;
            }
        }
        /// <summary>
        /// Runs the stored procedure spFacturas_Est for an action type, date range, gym and branch
        /// and returns every row it yields. The connection string comes from the data context built
        /// for the given gym code.
        /// </summary>
        public static DataTable ConsultaAccionesCong(string strTipoAccionUpd, int cdgimnasio, int plusu_fkdia_codigo, DateTime plusu_fecha_inicio, DateTime plusu_fecha_vcto, int sucursal)
        {
            try
            {
                using (AbstractEntityDataContext GimnasioDB = new AbstractEntityDataContext(cdgimnasio))
                {
                    string vConnection = GimnasioDB.Connection.ConnectionString;
                    using (var vSQLConnection = new SqlConnection(vConnection))
                    {                        
                        using (SqlCommand sqlCmd = new SqlCommand("[spFacturas_Est]", vSQLConnection))
                        {
                            sqlCmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 lets the command run with no time limit.
                            sqlCmd.CommandTimeout = 0;
                            sqlCmd.Parameters.AddWithValue("@strTipoAccionUpd", strTipoAccionUpd);//strTipoAccion
                            // The dates travel as formatted text, not DateTime parameters, so
                            // their time part never reaches the procedure.
                            sqlCmd.Parameters.AddWithValue("@plusu_fecha_inicio", plusu_fecha_inicio.ToString("yyyy/MM/dd"));//FechaIni
                            sqlCmd.Parameters.AddWithValue("@plusu_fecha_vcto", plusu_fecha_vcto.ToString("yyyy/MM/dd"));//FechaFin
                            sqlCmd.Parameters.AddWithValue("@plusu_fkdia_codigo", 0);
                            sqlCmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            sqlCmd.Parameters.AddWithValue("@idsucursal", sucursal);                            
                            DataTable dt = new DataTable("XD");
                            // The adapter opens the closed connection for the fill and closes it
                            // again, which is why there is no explicit Open.
                            new SqlDataAdapter(sqlCmd).Fill(dt);
                            vSQLConnection.Close();
                            return dt;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Rethrows with the original stack trace, so callers see the SQL or connection
                // error unchanged.
                throw;
            }
        }
        /// <summary>
        /// Builds a one-element list holding everything printed in an invoice header. This covers
        /// issuer name, NIT, phone, address and logo, and the billing resolution texts. It also
        /// adds establishment numbers, seller, location, the billed party (company, client or
        /// guardian) and the technological supplier flags. It needs an "Empleado" session; without
        /// one, objSesion is null and the first member access throws.
        /// </summary>
        private static List<DatosparaFact> ListaDatosEmpresa(string cc, string empresa, string IdFactura)
        {

            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            PlanesUsuarioBll MemBll = new PlanesUsuarioBll(objSesion.cdgimnasio);
            DAL.gim_planes_usuario plan = new DAL.gim_planes_usuario();
            EmpleadosBll emplBll = new EmpleadosBll();

            // An empty IdFactura is treated as 0. A found invoice uses the resolution it was
            // issued under through dianId, while a missing one uses the current resolution from
            // dian(false).
            plan = MemBll.GetFacturaIDSuc(cc, objSesion.cdgimnasio, (Convert.ToInt32(IdFactura == "" ? "0" : IdFactura)), objSesion.IdSucursal);

            DAL.gim_dian idfk = new DAL.gim_dian();
            if (plan != null)
            {
                int Codigoresolucion = plan.plusu_fkdia_codigo;
                idfk = dianId(Codigoresolucion);
            }
            else
            {
                idfk = dian(false);
            }

            DatosEstablecimientoFactura datosEstab;
            datosEstab = new DatosEstablecimientoFactura();
            datosEstab = DatosEstablecimiento(IdFactura);

            // Without a resolution nothing can be printed, so the whole request aborts with this
            // message.
            if (idfk == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }

            List<DatosparaFact> empresadFac = new List<DatosparaFact>();

            GimnasioBll gimBll = new GimnasioBll(objSesion.cdgimnasio);
            DAL.gim_gimnasio gym = new DAL.gim_gimnasio();
            gym = gimBll.GetGymById(objSesion.cdgimnasio);

            SucursalesBll SucBll = new SucursalesBll(objSesion.cdgimnasio);
            DAL.gim_sucursales objSuc = new DAL.gim_sucursales();
            objSuc = SucBll.GetBranchById(objSesion.IdSucursal, objSesion.cdgimnasio);

            DatosparaFact obj = new DatosparaFact();
            obj.EMPRESA = objSesion.NombreGimnasio;
            // Branch data is preferred, with null branch fields turned into empty strings. Without
            // a branch record the session NIT and the gym's own phone and address are used as
            // stored.
            if (objSuc != null)
            {

                obj.fechaAct = DateTime.Now.ToString("yyyy/MM/dd");
                obj.NIT = objSuc.suc_strfkGimnasioNit == null ? "" : objSuc.suc_strfkGimnasioNit;
                obj.TELEFONO = objSuc.suc_strTelefono == null ? "" : objSuc.suc_strTelefono;
                obj.DIRECCION = objSuc.suc_strDireccion == null ? "" : objSuc.suc_strDireccion;
            }
            else
            {
                obj.fechaAct = DateTime.Now.ToString("yyyy/MM/dd");
                obj.NIT = objSesion.NitGimnasio;
                obj.TELEFONO = gym.gim_telefono;
                obj.DIRECCION = gym.gim_direccion;
            }

            obj.logo = gym.url_imagen;

            if (idfk != null)
            {

                // A null or empty prefix prints as an empty string.
                if (idfk.dia_prefijo != null && idfk.dia_prefijo != "")

                {
                    obj.PREFIJO = idfk.dia_prefijo;
                }
                else
                {
                    obj.PREFIJO = "";
                }

                // With prefix "ABC" and numbers 1 to 500 this gives "(Inf. ABC 1 - Sup. ABC 500)";
                // with no prefix the spaces around it remain.
                obj.RANGO = "(Inf. " + obj.PREFIJO + " " + idfk.dia_desde_numero + " - Sup. " + obj.PREFIJO + " " + idfk.dia_hasta_numero + ")";
                // Null regime and print type fall back to the texts shown.
                obj.REGIMEN = (idfk.dia_regimen == null ? "REGIMEN COMÚN" : idfk.dia_regimen);
                obj.tipoFacturaImpresion = (idfk.tipoFacturaImpresion == null ? "Facturación por computador" : idfk.tipoFacturaImpresion);
                // Validity is printed as "start - end" with both dates in yyyy/MM/dd.
                obj.vencimientoresolucion = Convert.ToDateTime(idfk.InitialDate).ToString("yyyy/MM/dd") + " - " + Convert.ToDateTime(idfk.FinalDate).ToString("yyyy/MM/dd");
                // The resolution text and the three messages print only when
                // dia_imprimirresolucion has a value and it is true; otherwise they are blanked.
                if (idfk.dia_imprimirresolucion.HasValue && Convert.ToBoolean(idfk.dia_imprimirresolucion))
                {
                    obj.RESOLUCIONDIAN = idfk.dia_resolucion;
                    obj.dianMsje1 = idfk.dia_mensaje1.ToString();
                    obj.dianMsje2 = idfk.dia_mensaje2.ToString();
                    obj.dianMsje3 = idfk.dia_mensaje3.ToString();

                }
                else
                {
                    obj.RESOLUCIONDIAN = "";
                    obj.dianMsje1 = "";
                    obj.dianMsje2 = "";
                    obj.dianMsje3 = "";
                }

            }
            else
            {
                obj.RANGO = "";
                obj.REGIMEN = "";
                obj.RESOLUCIONDIAN = "";
                obj.PREFIJO = "";
                obj.tipoFacturaImpresion = "Facturación por computador";
            }

            // Establishment and invoice-book numbers come from DatosEstablecimiento for the same
            // IdFactura.
            obj.FEstableclimiento = datosEstab.Estableclimiento;
            obj.FnroFacturero = datosEstab.nroFacturero;
            obj.FNroDian = datosEstab.NroDian;

            // The seller name is resolved only when the invoice was found, from its
            // plusu_comercial code.
            if (plan == null)
            {
                obj.vendedor = "";
            }
            else
            {
                obj.vendedor = emplBll.GetNameEmpleado(objSesion.cdgimnasio, plan.plusu_comercial.ToString());
            }


            CiudadesBll Bllciu = new CiudadesBll(objSesion.cdgimnasio);
            DAL.gim_ciudades ciuda = new DAL.gim_ciudades();
            ciuda = Bllciu.GetCiudadBySucursal(objSesion.IdSucursal, objSesion.cdgimnasio);

            DepartamentosBll bllDep = new DepartamentosBll(objSesion.cdgimnasio);
            DAL.gim_departamentos dep = new DAL.gim_departamentos();
            dep = bllDep.getDepartamentoBySucursal(objSesion.IdSucursal, objSesion.cdgimnasio);

            // Location prints as "city - department" of the session branch; if either lookup
            // returns null the text "Colombia" is used instead.
            if (ciuda != null && dep != null)
            {
                obj.UBICACION = ciuda.ciu_nombre + " - " + dep.dep_nombre;
            }
            else
            {
                obj.UBICACION = "Colombia";
            }

            // A non-empty empresa other than "0" bills a client company. Otherwise the invoice is
            // billed to the client identified by cc, or to that client's guardian.
            if (empresa.Length > 0 && empresa != "0")
            {

                DAL.gim_empresasclientes empresaClie = new DAL.gim_empresasclientes();
                EmpresasClientesBll empBLL = new EmpresasClientesBll(objSesion.cdgimnasio);
                empresaClie = empBLL.getEmpresaByNitFact(empresa, objSesion.cdgimnasio);
                if (empresaClie != null)
                {
                    obj.cli_direccion = empresaClie.emprcli_strDireccion == null ? "" : empresaClie.emprcli_strDireccion;
                    obj.cli_telefono = empresaClie.emprcli_strTelefono == null ? "" : empresaClie.emprcli_strTelefono;
                    obj.empresaCliente = empresaClie.emprcli_strNombre;
                    // The printed document is the company NIT that was passed in, and it is set
                    // only when the company record was found.
                    obj.documento = empresa;
                }

                PlanesUsuarioEspecialBll objBllAbonados = new PlanesUsuarioEspecialBll(objSesion.cdgimnasio);
                DataTable dtAbonados = new DataTable();
                // The Abonado text is read from the first column of the first row returned for
                // this invoice under resolution idfk.dia_codigo. Without rows, AbonadosFactura is
                // left unset.
                dtAbonados = objBllAbonados.abonadosFactura(objSesion.cdgimnasio, idfk.dia_codigo, Convert.ToInt32(IdFactura == "" ? "0" : IdFactura), objSesion.IdSucursal);
                if (dtAbonados != null && dtAbonados.Rows.Count > 0)
                {
                    // A DBNull cell converts to an empty string here.
                    obj.AbonadosFactura = dtAbonados.Rows[0][0].ToString();
                    if (obj.AbonadosFactura.Length > 0)
                    {
                        obj.AbonadosFactura = dtAbonados.Rows[0][0].ToString();
                    }
                    else
                    {
                        obj.AbonadosFactura = "";
                    }
                }

            }

            else
            {
                var objClieb = new ClientesBll(objSesion.cdgimnasio);
                DAL.gim_clientes objClie = objClieb.GetClienteByIdentificacion(cc, objSesion.cdgimnasio);
                if (objClie != null)
                {
                    // A guardian is used when cli_acudiente is not null, not empty and not "0". If
                    // the guardian's record is missing, the contact fields and document stay
                    // unset.
                    if (objClie.cli_acudiente != null && objClie.cli_acudiente != "" && objClie.cli_acudiente != "0")
                    {
                        objClieb = new ClientesBll(objSesion.cdgimnasio);
                        DAL.gim_clientes objClieAcudiente = new DAL.gim_clientes();
                        objClieAcudiente = objClieb.GetClienteByIdentificacion(objClie.cli_acudiente, objSesion.cdgimnasio);
                        if (objClieAcudiente != null)
                        {
                            // The guardian's address, phone and document are printed for the
                            // client.
                            if (objClie.cli_acudiente != null && objClie.cli_acudiente != "")
                            {
                                obj.cli_direccion = objClieAcudiente.cli_direccio == null ? "" : objClieAcudiente.cli_direccio;
                                obj.cli_telefono = objClieAcudiente.cli_telefono == null ? "" : objClieAcudiente.cli_telefono;
                                // Null name parts are replaced by a single space, so the line
                                // keeps its "Cliente id name surname" shape.
                                obj.Acudiente = "Cliente " + (objClieAcudiente.cli_identifi == null ? " " : objClieAcudiente.cli_identifi) + " " + (objClieAcudiente.cli_nombres == null ? " " : objClieAcudiente.cli_nombres) + " " + (objClieAcudiente.cli_primer_apellido == null ? " " : objClieAcudiente.cli_primer_apellido);
                                obj.documento = objClieAcudiente.cli_identifiString;
                            }
                        }
                    }
                    else
                    {

                        // Without a guardian the client's own address, phone and document are
                        // printed, with null address or phone as empty strings.
                        obj.cli_direccion = objClie.cli_direccio == null ? "" : objClie.cli_direccio;
                        obj.cli_telefono = objClie.cli_telefono == null ? "" : objClie.cli_telefono;
                        obj.documento = objClie.cli_identifiString;

                    }
                }
            }

            // The supplier flags are looked up through the company matching the session branch's
            // NIT, with a null NIT sent as empty. They are set only when that company has a
            // supplier id above 0; otherwise both flags are left as they were.
            string nitEmpresaSummDev = objSesion.nitEmpresaSucursal == null ? "" : objSesion.nitEmpresaSucursal;
            EmpresasBll empresaBLL = new EmpresasBll(objSesion.cdgimnasio);
            DAL.gim_empresas empresa2 = new DAL.gim_empresas();
            empresa2 = empresaBLL.ConsultadeRazonSocial(objSesion.cdgimnasio, nitEmpresaSummDev);
            if (empresa2 != null)
            {
                int? technologicalSupplierID = empresa2.TechnologicalSupplierID;

                if (technologicalSupplierID.HasValue && technologicalSupplierID > 0)
                {
                    TechnologicalSupplierBll technologicalSupplierBLL = new TechnologicalSupplierBll(objSesion.cdgimnasio);

                    DAL.TechnologicalSupplier technologicalSupplier = new DAL.TechnologicalSupplier();
                    technologicalSupplier = technologicalSupplierBLL.getTechnologicalSupplier(technologicalSupplierID.Value);

                    // A null flag on the supplier counts as false.
                    obj.bitGraphic_generation = technologicalSupplier.bitGraphic_generation.HasValue && technologicalSupplier.bitGraphic_generation.Value;
                    obj.bitGraphic_query = technologicalSupplier.bitGraphic_query.HasValue && technologicalSupplier.bitGraphic_query.Value;
                }
            }

            empresadFac.Add(obj);

            return empresadFac;

        }
        /// <summary>
        /// Passes straight through to ConsultaHistoricoCongelacionDian; the table created first is
        /// replaced by the one returned.
        /// </summary>
        static DataTable HistoricoCongelacion(int cdgimnasio, int factura, int dian)
        {
            DataTable dt = new DataTable("XD");

         

            CongelacionesBLL congeBLL = new CongelacionesBLL();

            dt = congeBLL.ConsultaHistoricoCongelacionDian(cdgimnasio, factura, dian);

            return dt;
        }
        /// <summary>
        /// Returns true when the freezes recorded for the invoice are fewer than the plan's
        /// pla_nummax_congela. Otherwise it throws, so a false result never reaches the caller.
        /// </summary>
        static bool ConsultadeCongelaciones(int cdgimnasio, string getidplan, string getidentificacion, int factura, int sucursal)
        {
            bool CanCongelar = false;

            string Getidentificacion = Convert.ToString(getidentificacion);
            // A null plan id converts to 0, and a non-numeric one throws FormatException.
            int getIdPlan = Convert.ToInt32(getidplan);
            int NuevoCodigoPlan = 0;


            DAL.gim_dian idfk = new DAL.gim_dian();
            idfk = dian(false);

            List<DatosGenCliente> datosCongelacion = new List<DatosGenCliente>();

            PlanesBll objBllp = new PlanesBll(cdgimnasio);
            DAL.gim_planes Eplan = new DAL.gim_planes();

            PlanesUsuarioBll objBllPlanUU = new PlanesUsuarioBll(cdgimnasio);
            DAL.gim_planes_usuario ULTIMOPLAN = new DAL.gim_planes_usuario();

            ULTIMOPLAN = objBllPlanUU.GetUltimoPlanDelCliente(Getidentificacion, cdgimnasio);

            // A positive plan id passed in wins. Otherwise the plan of the client's latest
            // purchase is used, and with no purchase the code stays 0. A code that finds no plan
            // makes the line reading pla_nummax_congela throw.
            if (getIdPlan > 0)
            {
                NuevoCodigoPlan = getIdPlan;
            }
            else
            {
                if (ULTIMOPLAN != null)
                {
                    NuevoCodigoPlan = Convert.ToInt32(ULTIMOPLAN.plusu_codigo_plan);
                }
            }

            Eplan = objBllp.GetPlanByIdPlan(NuevoCodigoPlan, cdgimnasio);

            // A null maximum converts to 0, and with a limit of 0 the check below refuses even
            // when no freezes exist.
            int CantidadMaximaCongela = Convert.ToInt32(Eplan.pla_nummax_congela);
            //Metodo para las congelaciones
            CongelacionesBLL Bllclub = new CongelacionesBLL(cdgimnasio);
            List<DAL.gim_con_fac> ListaCongelaciones = new List<DAL.gim_con_fac>();
            // Freezes are counted under the resolution the invoice was issued with. If the invoice
            // is not found, the gym's current resolution is used.
            DAL.gim_planes_usuario planFactura = objBllPlanUU.GetFacturaIDSuc(Getidentificacion, cdgimnasio, factura, sucursal);
            // Freezes are counted under the found invoice's plusu_fkdia_codigo, or under the
            // current resolution's dia_codigo when GetFacturaIDSuc returns null.
            ListaCongelaciones = Bllclub.ListaDeCongelaciones(factura, cdgimnasio, planFactura != null ? planFactura.plusu_fkdia_codigo : idfk.dia_codigo);
            int contador = 0;
            foreach (var congelacion in ListaCongelaciones)
            {
                contador++;
            }
            // For example, with a limit of 2, two recorded freezes throw while one is allowed.
            if (contador >= CantidadMaximaCongela)
            {
                CanCongelar = false;
                throw new Exception("No se puede congelar. Se superó el número de congelaciones configuradas en el plan");
            }
            else
            {
                CanCongelar = true;
            }
            return CanCongelar;

        }
        /// <summary>
        /// Reads the client's group data for the trimmed cc and maps each row to a ClienteGen. It
        /// returns null rather than an empty list when there are no rows, so callers must check for
        /// null.
        /// </summary>
        static List<ClienteGen> listaClientesNuevos(int cdgimnasio, string cc)
        {
            List<ClienteGen> listaCliente1 = new List<ClienteGen>();
            ClientesBll bllClienteNuevo = new ClientesBll();

            DataTable DTClieNuevo = new DataTable("XD");
            DTClieNuevo = bllClienteNuevo.ConsultarClienteGruposSpVigente(cc.Trim(), cdgimnasio);

            if (DTClieNuevo.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow item in DTClieNuevo.Rows)
                {
                    ClienteGen obj = new ClienteGen();

                    obj.identificacion = item["identificacion"].ToString();
                    obj.nombre = item["nombre_cliente"].ToString();
                    string grupofamiliar = item["grupof"].ToString();
                    obj.grupo = item["grupo"].ToString();
                    obj.subgrupo = item["subgrupo"].ToString();
                    // The decimal comma is swapped for a dot, so a discount stored as 12,5 is
                    // passed on as 12.5.
                    obj.descuento = item["subgrupodescuento"].ToString().Replace(",", ".");
                    obj.planvigente = item["Planvigente"].ToString();
                    // Only the exact text "True" gives "SI"; anything else, including the empty
                    // text of a DBNull, gives "NO".
                    if (grupofamiliar == "True")
                    {
                        obj.grupofamiliar = "SI";
                    }
                    else
                    {
                        obj.grupofamiliar = "NO";
                    }
                    listaCliente1.Add(obj);
                }
                return listaCliente1;
            }
        }
        /// <summary>
        /// Prices the additional charge with the given code as a single DatosPlan of tipo
        /// "CobroAdicional", splitting VAT from the value and keeping dias at 0. It throws when no
        /// resolution exists, when the code is not positive or when the charge is not found.
        /// </summary>
        static List<DatosPlan> DatosCobroLocker( int cdgimnasio, int codigo)
        {
            List<DatosPlan> listaC = new List<DatosPlan>();
            DAL.gim_dian idfk = new DAL.gim_dian();
            idfk = dian(false);

            if (idfk == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }
           
            // The current resolution decides whether stored charge values already include VAT.
            bool bitivaincluido = idfk.dia_iva_incluido;         
            
            string detalle = "";
            int id = 0, dias = 0;
            double costo = 0, costoTotal = 0, neto = 0, ivCobro = 0, ivaPor = 0;
            if (codigo>0)
            {
                 id = codigo;
                CobrosAdicionalesBll BllCobAdd = new CobrosAdicionalesBll(cdgimnasio);
                DAL.gim_cobros_adicionales gimca = new DAL.gim_cobros_adicionales();
                gimca = BllCobAdd.GetAddCashingById(cdgimnasio, id);
                if (gimca != null)
                {
                    detalle = gimca.detalle_cobro;
                    // valor_cobro must have a value; .Value on a null throws
                    // InvalidOperationException.
                    costo = (double)gimca.valor_cobro.Value;
                    // The charge's own VAT rate wins when it is above 0; otherwise the
                    // resolution's dia_iva_por applies.
                    if (gimca.por_iva > 0)
                    {
                        
                        ivaPor = Convert.ToDouble(gimca.por_iva);
                        // If VAT is included, the stored value is the gross: 119 at 19% gives net
                        // 100 and VAT 19. If not, the stored value is the net: 100 at 19% gives
                        // VAT 19 and a total of 119. Results stay unrounded doubles.
                        if (bitivaincluido)
                        {
                            costoTotal = Convert.ToDouble(gimca.valor_cobro);
                            costo= (Convert.ToDouble(gimca.valor_cobro) / (Convert.ToDouble(Convert.ToDouble(ivaPor) / 100) + 1));
                            ivCobro = costoTotal - costo;
                        }
                        else
                        {
                            ivCobro= Convert.ToDouble(gimca.valor_cobro) * (ivaPor/100);
                            costo = Convert.ToDouble(Convert.ToDouble(gimca.valor_cobro));
                            costoTotal = costo + ivCobro;

                        }

                    }                    
                    else
                    {
                        ivaPor = idfk.dia_iva_por;
                        if (bitivaincluido)
                        {

                            // With a rate of 0 the divisor is 1, so net equals the stored value
                            // and VAT is 0.
                            if (ivaPor>0)
                            {
                                costoTotal = Convert.ToDouble(gimca.valor_cobro);
                                costo = (Convert.ToDouble(gimca.valor_cobro) / (Convert.ToDouble(Convert.ToDouble(ivaPor) / 100) + 1));
                                ivCobro = costoTotal - costo;
                            }
                            else
                            {
                                costoTotal = Convert.ToDouble(gimca.valor_cobro);
                                costo = (Convert.ToDouble(gimca.valor_cobro) / (Convert.ToDouble(Convert.ToDouble(ivaPor) / 100) + 1));
                                ivCobro = costoTotal - costo;
                            }
                          
                        }
                        else
                        {
                            // Same split as above using the resolution's rate; a rate of 0 gives
                            // VAT 0 and total equal to the value.
                            ivCobro = Convert.ToDouble(gimca.valor_cobro) * (ivaPor / 100);
                            costo = Convert.ToDouble(Convert.ToDouble(gimca.valor_cobro));
                            costoTotal = costo + ivCobro;

                        }
                    }

                    DatosPlan obj;
                    obj = new DatosPlan();
                    obj.Cobro = detalle;
                    obj.tipo = "CobroAdicional";
                    obj.Cobrocod = id;
                    obj.CobrocostoTotal = costoTotal;
                    obj.Cobrocosto = costo;
                    obj.Cobrodias = dias;
                    obj.CobroIva = ivCobro;
                    obj.CobroIvapor = ivaPor;
                    listaC.Add(obj);
                    
                }
                else
                {
                    throw new Exception("No se encontro el cobro adicional configurado. Por favor ingresa uno manualmente.");
                }
            }
            else
            {
                throw new Exception("No se encontro el cobro adicional configurado. Por favor ingresa uno manualmente."); 
            }

           

            return listaC;
        }

        //Facturas al facturar todo
        [WebMethod]
        public static List<DatosFacturaDetformDatosFactura> cargarDatosPagoFactMasiva( List<datosFactMasiva> datosFac)
        {
            // Handles several invoices at once, each given by fac, dian and sucursal. Each line
            // item of each invoice becomes one flat entry carrying the invoice keys, establishment
            // numbers and the data added by listarPlaUsuarioEmpresa. A missing session throws
            // "DeadSession", a fixed text the calling page can match.
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if(objSesion == null)
            {
                throw new Exception("DeadSession");
            }
            List<DatosFacturaDetformDatosFactura> listaCarritoDeComprasGeneral = new List<DatosFacturaDetformDatosFactura>();
            foreach (var item in datosFac)
            {
                List<DatosFacturaDetform> listaCarritoDeCompras = new List<DatosFacturaDetform>();
                // sucursal arrives as text; int.Parse throws on a non-numeric value.
                listaCarritoDeCompras = listadatosFacturaDetForm(objSesion.cdgimnasio, item.fac, item.dian, int.Parse(item.sucursal));
                foreach (var itemm in listaCarritoDeCompras)
                {
                    PlanesUsuarioBll objBllps = new PlanesUsuarioBll();
                    DatosFacturaDetformDatosFactura obj = new DatosFacturaDetformDatosFactura();
                    obj.id = itemm.id;
                    obj.detalle = itemm.detalle;
                    obj.comprobante = itemm.comprobante;
                    obj.valor = itemm.valor;
                    obj.fact = item.fac;
                    obj.iddian = item.dian;
                    obj.idsucursal = item.sucursal;

                    DatosEstablecimientoFactura datosEstab;
                    datosEstab = new DatosEstablecimientoFactura();
                    // The establishment numbers are fetched again for every line item, so all
                    // lines of one invoice carry the same values.
                    datosEstab = DatosEstablecimiento(item.fac);

                    obj.FEstableclimiento = datosEstab.Estableclimiento;
                    obj.FnroFacturero = datosEstab.nroFacturero;
                    obj.FNroDian = datosEstab.NroDian;

                    // The returned object replaces obj, so fields set above survive only if
                    // listarPlaUsuarioEmpresa keeps them.
                    obj = listarPlaUsuarioEmpresa(objSesion.cdgimnasio, item.fac, item.dian, int.Parse(item.sucursal),obj);                    
                    // Company contact data is added only when idEmpresa is non-empty and not "0",
                    // the same rule used in ListaDatosEmpresa.
                    if (obj.idEmpresa.Length > 0 && obj.idEmpresa!="0")
                    {                        
                        DAL.gim_empresasclientes empresaClie = new DAL.gim_empresasclientes(); 
                        EmpresasClientesBll empBLL = new EmpresasClientesBll(objSesion.cdgimnasio);
                        empresaClie = empBLL.getEmpresaByNit(obj.idEmpresa, objSesion.cdgimnasio);
                        if (empresaClie != null)
                        {
                            obj.cli_direccion = empresaClie.emprcli_strDireccion == null ? "" : empresaClie.emprcli_strDireccion;
                            obj.cli_telefono = empresaClie.emprcli_strTelefono == null ? "" : empresaClie.emprcli_strTelefono;
                            obj.nombreEmpresa = empresaClie.emprcli_strNombre;
                        }
                    }
                    listaCarritoDeComprasGeneral.Add(obj);
                }
            }
        
            // Entries follow the order of the requested invoices and then their line items; an
            // empty request returns an empty list.
            return listaCarritoDeComprasGeneral;
        }
    }
}
