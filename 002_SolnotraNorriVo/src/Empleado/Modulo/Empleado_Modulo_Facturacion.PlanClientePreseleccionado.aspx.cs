/*
 * Page methods the billing screen calls for several jobs. They price an additional charge, check
 * or cancel a client's recurring charge, and preselect a client's plan with its branch price and
 * start date. They also enforce plan age limits and fill the payment method and dataphone provider
 * lists. Each web method first reads the "Empleado" session and throws "DeadSession" if it is
 * absent; the gym id, branch id and branch name all come from that session. Helpers shared across
 * the class (dian, listaPlanes, listaDatosGen2 and RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd)
 * supply the tax resolution, the plan catalogue and the start dates. Prices and quantities go back
 * to the client as strings inside Productos or ProductoCliente objects.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using PEL_CobrosRecurrentesBll = NorriVo.Core.BLL.PEL_CobrosRecurrentesBll;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Builds a Productos line for an additional charge. It loads the charge, may replace its
        /// price with a cancellation value, and splits the price into net value and VAT according
        /// to the billing resolution. It then copies the stock counters. Throws when no billing
        /// resolution is configured.
        /// </summary>
        [WebMethod]
        public static Productos GetAdditionalCashignToRetire(int additionalCashingId, double cancellationValue, bool isCancellation, bool isAdministration)
        {

            double valor, iva, ivatotal;
            valor = iva = ivatotal = 0;
            ObjSession objSession_Emp = new ObjSession();

			objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

			if (objSession_Emp == null)
			{
                throw new Exception("DeadSession");
			}



            Productos ProductoPlan = new Productos();


            gim_cobros_adicionales CobrosAdicionales = new gim_cobros_adicionales();
            gim_dian Dian = new gim_dian();
            var Empleado_Modulo_Facturacion = new Empleado_Modulo_Facturacion();

            // The resolution returned by dian(false) supplies dia_iva_incluido, which decides
            // whether the charge price already contains VAT, and dia_iva_por, the fallback rate.
            Dian = dian(false);
            if (Dian == null)
                throw new Exception("No se encontró resolución de facturación configurada");
            var dia_iva_incluido = Dian.dia_iva_incluido;
            CobrosAdicionalesBll oAdditionalCashingBll = new CobrosAdicionalesBll(objSession_Emp.cdgimnasio);
            
            CobrosAdicionales = oAdditionalCashingBll.GetAddCashingById(objSession_Emp.cdgimnasio, additionalCashingId);


			// Only a positive cancellationValue together with isCancellation overrides the stored
			// price; zero or negative keeps valor_cobro. The override is applied to the loaded
			// object, and nothing in this method saves it.
			if (isCancellation && cancellationValue > 0)
			{
                CobrosAdicionales.valor_cobro = cancellationValue;
			}
		


			ProductoPlan.id = Convert.ToInt32(CobrosAdicionales.nro_cobro);
            ProductoPlan.nombre = CobrosAdicionales.detalle_cobro.ToString();

            //verificar x_iva antes de jalar iva de la dian
            //obtenemos iva total registrado en dian
            if (CobrosAdicionales.por_iva > 0)
            {
                // A positive por_iva on the charge itself takes precedence over the resolution's
                // rate. It is converted to Int16 before use.
                iva = Convert.ToInt16(CobrosAdicionales.por_iva);
                if (dia_iva_incluido)
                {

                    //el iva si es englobado

                    ProductoPlan.inclido = "SI"; // variable string

                    // With VAT included, the tax is extracted from the gross price as price × rate
                    // / (100 + rate). Example: 119000 at 19 gives ivatotal 119000 × 19 / 119 =
                    // 19000 and valor 100000.
                    ivatotal = Convert.ToDouble(Convert.ToDouble(CobrosAdicionales.valor_cobro) * Convert.ToDouble(Convert.ToDouble(iva) / (100 + Convert.ToDouble(iva))));
                    valor = Convert.ToDouble((CobrosAdicionales.valor_cobro)) - ivatotal;
                }
                else
                {
                    //si el iva se cobra
                    ProductoPlan.inclido = "NO";

                    // With VAT added on top, ivatotal = price × rate / 100 and valor stays the
                    // full price. Example: 100000 at 19 gives ivatotal 19000 and valor 100000.
                    ivatotal = Convert.ToDouble((CobrosAdicionales.valor_cobro)) * iva / 100;
                    valor = Convert.ToDouble(Convert.ToDouble((CobrosAdicionales.valor_cobro)));
                }
            }
            else
            {

                // Uses the same two formulas as above, but with the resolution's default rate
                // because the charge has no rate of its own.
                iva = Dian.dia_iva_por;
                if (dia_iva_incluido)
                {
                    //el iva si es englobado

                    ProductoPlan.inclido = "SI"; // variable string

                    ivatotal = Convert.ToDouble(Convert.ToDouble((CobrosAdicionales.valor_cobro)) * Convert.ToDouble(Convert.ToDouble(iva) / (100 + Convert.ToDouble(iva))));
                    valor = Convert.ToDouble((CobrosAdicionales.valor_cobro)) - ivatotal;
                }
                else
                {
                    //si el iva se cobra
                    ProductoPlan.inclido = "NO";

                    ivatotal = Convert.ToDouble((CobrosAdicionales.valor_cobro)) * iva / 100;
                    valor = Convert.ToDouble(Convert.ToDouble((CobrosAdicionales.valor_cobro)));
                }
            }

            // A null stock counter counts as 0.
            int cantini = (CobrosAdicionales.cant_inicial == null) ? 0 : Convert.ToInt32(CobrosAdicionales.cant_inicial);
            int cantvend = (CobrosAdicionales.cant_vend== null) ? 0 : Convert.ToInt32(CobrosAdicionales.cant_vend);
            int cantfin= (CobrosAdicionales.cant_final == null) ? 0 : Convert.ToInt32(CobrosAdicionales.cant_final);

            // The final count is reported only when an initial count exists. Otherwise both are
            // sent as "0", even if cant_final holds a value.
            if (cantini > 0)
            {
                //variables string
                ProductoPlan.cantini = cantini.ToString();
                ProductoPlan.cantfin = cantfin.ToString();
            }
            else
            {
                ProductoPlan.cantini = "0";
                ProductoPlan.cantfin = "0";
            }
            //variables string
            ProductoPlan.valor = Math.Round(valor, 2).ToString();
            ProductoPlan.iva = iva.ToString();
            ProductoPlan.ivatotal = ivatotal.ToString();

			// In both branches the result's isAdministration ends up equal to the argument.
			if (isAdministration)
			{
                ProductoPlan.isAdministration = isAdministration;
			}
			else
			{
                ProductoPlan.isAdministration = false;
			}
            
            return ProductoPlan;
           
        }
        

        /// <summary>
        /// Consulta si el cliente esta inscrito en un cobro recurrente
        /// </summary>
        /// <param name="identificacion"></param>
        /// <returns></returns>
        [WebMethod]
        public static bool ConsultarCobroRecurrenteClient(string identificacion, bool cancelar, int cdplan)
        {
            ObjSession objSession_Emp = new ObjSession();

            objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession_Emp == null)
            {
                throw new Exception("DeadSession");
            }

            // Looks up the active recurring charge for this client and plan. With cancelar false
            // it only reports whether one exists. With cancelar true it deletes the charge with
            // the reason "Traslado de Plan" and returns the result of the deletion.
            PEL_CobrosRecurrentesBll CobroRecurrenteBll = new PEL_CobrosRecurrentesBll(objSession_Emp.cdgimnasio);
            PEL_CobrosRecurrentes CobroRecurrente = CobroRecurrenteBll.GetCobroRecurrenteActivoPlan(identificacion, objSession_Emp.cdgimnasio, cdplan);
            
            if (CobroRecurrente == null)
                return false;

            // A record whose cr_strIdentificacion is null counts as no recurring charge, so
            // nothing is cancelled for it.
            if (CobroRecurrente.cr_strIdentificacion == null)
                return false;

            if (CobroRecurrente != null && !cancelar)
                return true;
            else if (cancelar)
                return CobroRecurrenteBll.DeleteCobroRecurrente(identificacion, cdplan, objSession_Emp.IdSucursal, objSession_Emp.cdgimnasio, "Traslado de Plan", CobroRecurrente.cr_Id, 0);
            else return false;
        }
        /// <summary>
        /// Returns the plan to preselect on the billing form for a client. A pending pre-invoice's
        /// plan takes precedence; otherwise the plan stored on the client is used. The price comes
        /// from the plan's entry for the session branch. The start date comes from the
        /// period-apportionment calculation or from listaDatosGen2, falling back to today. Returns
        /// null when neither source gives a plan, and, in the client-plan path, when the plan is
        /// missing from the catalogue or has no price for this branch.
        /// </summary>
        [WebMethod]
        public static ProductoCliente PlanClientePreseleccionado(string identificacion)
        {
            ObjSession session_Emp = new ObjSession();
			session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			if (session_Emp == null)
			{
			    throw new Exception("DeadSession");
			}

			ClientesBll oUserBLL = new ClientesBll(session_Emp.cdgimnasio);

            gim_clientes user = oUserBLL.GetClienteByIdentificacion(identificacion.Trim(), session_Emp.cdgimnasio);

            // fija la preinvoice
            PreInvoice CurrentPreinvoice = new PreInvoice();
            PreInvoiceBLL preinvoiceBLL = new PreInvoiceBLL(session_Emp.cdgimnasio);

            CurrentPreinvoice = preinvoiceBLL.GetPreInvoice(session_Emp.cdgimnasio, identificacion);

            ProductoCliente ProductoPlan = new ProductoCliente();

            // A null or 0 cli_intPlan yields an empty string, which below means the client has no
            // plan of its own.
            string cdplan = (user.cli_intPlan.HasValue && user.cli_intPlan != 0) ? user.cli_intPlan.ToString() : string.Empty;

            // Catalogue of plans for the gym and the session branch; both paths below look the
            // chosen plan up in it by id.
            var planes = listaPlanes(session_Emp.cdgimnasio, session_Emp.IdSucursal);
            SucursalesBll oSucursalesBLL = new SucursalesBll(session_Emp.cdgimnasio);

           
			// With a pre-invoice the method always returns a ProductoCliente, even when the plan
			// is missing from the catalogue or has no branch price. In that case only the branch
			// fields, hasPreInvoice and preInvoiceId are filled, and cdplan keeps its default.
			// This path does not set TipoPlan.
			if (CurrentPreinvoice != null)
			{
                Planes ProductoEncontrado = planes.Find(x => x.id ==Convert.ToInt32(CurrentPreinvoice.planId));
                ProductoPlan.idSucursal = session_Emp.IdSucursal.ToString();
                ProductoPlan.sucursal = session_Emp.NombreSucursal;
                ProductoPlan.hasPreInvoice = true;
                ProductoPlan.preInvoiceId = CurrentPreinvoice.preInvoiceId;
                
                if (ProductoEncontrado != null)
                {
                    var planesSucursal = oSucursalesBLL.listaPlanesSucursal(session_Emp.cdgimnasio, Convert.ToInt32(CurrentPreinvoice.planId));
                    // The plan's price list is filtered to the session branch. A plan not priced
                    // for this branch leaves price, name and start date unset.
                    var valor = planesSucursal.Find(x => x.plansuc_intpkSucursal == session_Emp.IdSucursal);

                    if (valor != null)
                    {
                        ProductoPlan.cdplan = Convert.ToInt32(CurrentPreinvoice.planId);
                        ProductoPlan.nombre = ProductoEncontrado.nombre;
                        ProductoPlan.valor = valor.plansuc_floValor.ToString()??"0";
                        ProductoPlan.iva = ProductoEncontrado.iva;
                        ProductoPlan.inclido =ProductoEncontrado.inclido;
                        ProductoPlan.HavePackage = ProductoEncontrado.HavePackage;
                        ProductoPlan.tiquetes = ProductoEncontrado.tiquetes;
                        ProductoPlan.dias = ProductoEncontrado.dias;

                        ProductoPlan.bitProrrateo = ProductoEncontrado.bitApportionmentRate;

                        ProductoPlan.ProrrateoPeriodo = ProductoEncontrado.ProrrateoPeriodo;
                        ProductoPlan.ProrrateoPeriodo_Dias = ProductoEncontrado.ProrrateoPeriodo_Dias;
                        ProductoPlan.ProrrateoPeriodo_Dias_Faltantes = ProductoEncontrado.ProrrateoPeriodo_Dias_Faltantes;
                        ProductoPlan.ProrrateoPeriodo_Dias_Faltantes_Valor = ProductoEncontrado.ProrrateoPeriodo_Dias_Faltantes_Valor;
                        ProductoPlan.ProrrateoPeriodo_Dias_Valor = ProductoEncontrado.ProrrateoPeriodo_Dias_Valor;
                        ProductoPlan.ProrrateoPeriodo_F_Fin = ProductoEncontrado.ProrrateoPeriodo_F_Fin;
                        ProductoPlan.ProrrateoPeriodo_F_ini = ProductoEncontrado.ProrrateoPeriodo_F_ini;
                        ProductoPlan.bitProrrateoXPeriodo = ProductoEncontrado.bitProrrateoXPeriodo;
                        ProductoPlan.bitProrrateoXPeriodo_Clases = ProductoEncontrado.bitProrrateoXPeriodo_Clases;

                        // cdplan is positive here whenever the plan was found in the catalogue, so
                        // the else branch is reached only for a non-positive plan id.
                        if (ProductoPlan.cdplan>0)
                        {


                            // Plans apportioned by period take their start date from
                            // RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd. Other plans take the
                            // fechainicio of the first row returned by listaDatosGen2. An empty
                            // result falls back to today, formatted yyyy-MM-dd.
                            if (ProductoPlan.bitProrrateoXPeriodo)
                            {
                                eDatosProrrateoxPeriodo dtAux = new eDatosProrrateoxPeriodo();
                                dtAux = RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd(session_Emp.cdgimnasio, identificacion, ProductoPlan.cdplan, 1, false, "");
                                if (dtAux != null)
                                {
                                    ProductoPlan.FechaIniciaPlan = Convert.ToDateTime(dtAux.fechainicio);
                                    ProductoPlan.FechaIniciaPlan_string = Convert.ToDateTime(dtAux.fechainicio).ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    ProductoPlan.FechaIniciaPlan = DateTime.Now.Date;
                                    ProductoPlan.FechaIniciaPlan_string = DateTime.Now.Date.ToString("yyyy-MM-dd");
                                }
                            }
                            else
                            {
                                List<DatosGenCliente> dt = new List<DatosGenCliente>();
                                dt = listaDatosGen2(session_Emp.cdgimnasio, identificacion, ProductoPlan.cdplan.ToString(), "1", ProductoPlan.bitProrrateo, "");
                                if (dt.Count > 0)
                                {
                                    foreach (DatosGenCliente Productoaux in dt)
                                    {
                                        ProductoPlan.FechaIniciaPlan = Convert.ToDateTime(Productoaux.fechainicio);
                                        ProductoPlan.FechaIniciaPlan_string = Convert.ToDateTime(Productoaux.fechainicio).ToString("yyyy-MM-dd");
                                        // Only the first row is used; the loop stops after it.
                                        break;
                                    }
                                }
                                else
                                {
                                    ProductoPlan.FechaIniciaPlan = DateTime.Now.Date;
                                    ProductoPlan.FechaIniciaPlan_string = DateTime.Now.Date.ToString("yyyy-MM-dd");
                                }
                            }

                        }else
                        {
                            ProductoPlan.FechaIniciaPlan = DateTime.Now.Date;
                            // This fallback formats the date with the default ToString, which
                            // includes a time part and follows the current culture, unlike the
                            // yyyy-MM-dd strings above.
                            ProductoPlan.FechaIniciaPlan_string = DateTime.Now.Date.ToString();
                        }
                        
                    } 
                    
                }

                return ProductoPlan;
			}
			else if (cdplan != string.Empty)
            {
                // With no pre-invoice, the method uses the plan stored on the client. Unlike the
                // pre-invoice path, this one also fills TipoPlan, sets hasPreInvoice to false and
                // preInvoiceId to 0, and returns null when the plan has no price for this branch.
                Planes ProductoEncontrado = planes.Find(x => x.id == Convert.ToInt32(cdplan));
                if (ProductoEncontrado != null)
                {

                    var planesSucursal = oSucursalesBLL.listaPlanesSucursal(session_Emp.cdgimnasio, Convert.ToInt32(cdplan));
                    var valor = planesSucursal.Find(x => x.plansuc_intpkSucursal == session_Emp.IdSucursal);

                    if (valor != null) 
                    {
                        ProductoPlan.cdplan = Convert.ToInt32(cdplan);
                        ProductoPlan.nombre = ProductoEncontrado.nombre;
                        ProductoPlan.valor = valor.plansuc_floValor.ToString() ?? "0";
                        ProductoPlan.iva = ProductoEncontrado.iva;
                        ProductoPlan.inclido = ProductoEncontrado.inclido;
                        ProductoPlan.idSucursal = session_Emp.IdSucursal.ToString();
                        ProductoPlan.sucursal = session_Emp.NombreSucursal;
                        ProductoPlan.hasPreInvoice = false;
                        ProductoPlan.preInvoiceId = 0;
                        ProductoPlan.tiquetes = ProductoEncontrado.tiquetes;
                        ProductoPlan.TipoPlan = ProductoEncontrado.tipo;
                        ProductoPlan.dias = ProductoEncontrado.dias;

                        ProductoPlan.bitProrrateo = ProductoEncontrado.bitApportionmentRate;
                        ProductoPlan.ProrrateoPeriodo = ProductoEncontrado.ProrrateoPeriodo;
                        ProductoPlan.ProrrateoPeriodo_Dias = ProductoEncontrado.ProrrateoPeriodo_Dias;
                        ProductoPlan.ProrrateoPeriodo_Dias_Faltantes = ProductoEncontrado.ProrrateoPeriodo_Dias_Faltantes;
                        ProductoPlan.ProrrateoPeriodo_Dias_Faltantes_Valor = ProductoEncontrado.ProrrateoPeriodo_Dias_Faltantes_Valor;
                        ProductoPlan.ProrrateoPeriodo_Dias_Valor = ProductoEncontrado.ProrrateoPeriodo_Dias_Valor;
                        ProductoPlan.ProrrateoPeriodo_F_Fin = ProductoEncontrado.ProrrateoPeriodo_F_Fin;
                        ProductoPlan.ProrrateoPeriodo_F_ini = ProductoEncontrado.ProrrateoPeriodo_F_ini;
                        ProductoPlan.bitProrrateoXPeriodo = ProductoEncontrado.bitProrrateoXPeriodo;
                        ProductoPlan.bitProrrateoXPeriodo_Clases = ProductoEncontrado.bitProrrateoXPeriodo_Clases;

                        // Start-date rules match the pre-invoice path: period apportionment first,
                        // then the first listaDatosGen2 row, then today.
                        if (ProductoPlan.cdplan > 0)
                        {

                            if (ProductoPlan.bitProrrateoXPeriodo)
                            {
                                eDatosProrrateoxPeriodo dtAux = new eDatosProrrateoxPeriodo();
                                dtAux = RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd(session_Emp.cdgimnasio, identificacion, ProductoPlan.cdplan, 1, false, "");
                                if (dtAux != null)
                                {
                                    ProductoPlan.FechaIniciaPlan = Convert.ToDateTime(dtAux.fechainicio);
                                    ProductoPlan.FechaIniciaPlan_string = Convert.ToDateTime(dtAux.fechainicio).ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    ProductoPlan.FechaIniciaPlan = DateTime.Now.Date;
                                    ProductoPlan.FechaIniciaPlan_string = DateTime.Now.Date.ToString("yyyy-MM-dd");
                                }
                            }
                            else
                            {
                                List<DatosGenCliente> dt = new List<DatosGenCliente>();
                                dt = listaDatosGen2(session_Emp.cdgimnasio, identificacion, ProductoPlan.cdplan.ToString(), "1", ProductoPlan.bitProrrateo, "");
                                if (dt.Count > 0)
                                {
                                    foreach (DatosGenCliente Productoaux in dt)
                                    {
                                        ProductoPlan.FechaIniciaPlan = Convert.ToDateTime(Productoaux.fechainicio);
                                        ProductoPlan.FechaIniciaPlan_string = Convert.ToDateTime(Productoaux.fechainicio).ToString("yyyy-MM-dd");
                                        break;
                                    }
                                }
                                else
                                {
                                    ProductoPlan.FechaIniciaPlan = DateTime.Now.Date;
                                    ProductoPlan.FechaIniciaPlan_string = DateTime.Now.Date.ToString("yyyy-MM-dd");
                                }
                            }
                        }
                        else
                        {
                            ProductoPlan.FechaIniciaPlan = DateTime.Now.Date;
                            ProductoPlan.FechaIniciaPlan_string = DateTime.Now.Date.ToString();
                        }
                    } else return null;
                    

                    return ProductoPlan;
                }
                
            }

            // Reached when there is no pre-invoice and the client either has no plan or has one
            // that is absent from the catalogue.
            return null;

        }

        /// <summary>
        /// Consulta la edad del cliente para ver si cumple con el rango de edad asignado al plan
        /// </summary>
        /// <param name="identificacion"></param>
        /// <returns></returns>
        [WebMethod]
        public static bool ConsultarEdadClientePlan(string identificacion, int cdplan)
        {
            ObjSession objSession_Emp = new ObjSession();
			objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			if (objSession_Emp == null)
			{
			    throw new Exception("DeadSession");
			}
			PlanesBll oPlanesBLL = new PlanesBll(objSession_Emp.cdgimnasio);
            gim_planes oProducto = new gim_planes();

            // Returns true without checking age when the plan is not found or its age validation
            // is off or unset. Otherwise the client must exist and have a birth date. Every
            // failure is reported by throwing an exception with a readable message, not by
            // returning false.
            oProducto = oPlanesBLL.GetPlanByIdPlan(cdplan, objSession_Emp.cdgimnasio);

            if (oProducto == null)
                return true;

            bool Valida = (oProducto.pla_bitActivaValidarEdad.HasValue) ?
                    Convert.ToBoolean(oProducto.pla_bitActivaValidarEdad) : false;

            if (!Valida)
                return true;

            ClientesBll oUserBLL = new ClientesBll(objSession_Emp.cdgimnasio);
            gim_clientes user = new gim_clientes();

            user = oUserBLL.GetClienteByIdentificacion(identificacion, objSession_Emp.cdgimnasio);

            if (user == null)
            {
                throw new Exception("No se encontraron datos del cliente con identificación: " + identificacion);
            }


            if (user.cli_fecha_nacimien == null)
                throw new Exception("Se debe configurar la fecha de nacimiento del cliente para poder continuar.");
            System.DateTime FechaNacimiento = Convert.ToDateTime(user.cli_fecha_nacimien);

            int Edad = 0;
            // Subtracting the birth ticks from today gives a date counted from year 1, so its Year
            // minus 1 is the number of whole years lived. Example: a client 30 years and 2 months
            // old lands in year 31, giving Edad 30.
            Edad = System.DateTime.Today.AddTicks(-FechaNacimiento.Ticks).Year - 1;
            // A missing lower bound means 0 and a missing upper bound means no limit, so a plan
            // with only pla_intEdadInicial 18 accepts anyone aged 18 or more.
            int intInicioEdadPlan = (oProducto.pla_intEdadInicial == null) ? 0 : Convert.ToInt32(oProducto.pla_intEdadInicial);
            int intFinEdadPlan = (oProducto.pla_intEdadFinal == null) ? int.MaxValue : Convert.ToInt32(oProducto.pla_intEdadFinal);

            // Both bounds are inclusive. Outside them the method throws an exception whose HTML
            // message (with <br> breaks) states the client's age and the plan's range.
            if ((Edad >= intInicioEdadPlan) && (Edad <= intFinEdadPlan))
                return true;
            else
                throw new Exception("El cliente no cumple con la edad establecida para ingresar al plan. <br> Edad del cliente: " + Edad + " años <br> Edad del plan: entre los " + intInicioEdadPlan.ToString() + " a " + intFinEdadPlan.ToString() + " años");
        }
        /// <summary>
        /// Checks the session, then returns the answer from GetTecnologicalSupplier.
        /// </summary>
        [WebMethod]
        public static bool GetifTecnologicalSupplier()
        {
            ObjSession objSession_Emp = new ObjSession();
			objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			if (objSession_Emp == null)
			{
			    throw new Exception("DeadSession");
			}
			bool ifSupplier = GetTecnologicalSupplier();
            return ifSupplier;
        }

        /// <summary>
        /// Both "FormaPago" and "ProveedorDatafono" return the gym's dataphone provider list; any
        /// other name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString3> GetDropDownFormadepago(string ddlName,int codplan)
        {
            ObjSession objSession_Emp = new ObjSession();
			objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			if (objSession_Emp == null)
			{
			    throw new Exception("DeadSession");
			}

			switch (ddlName)
            {
                case "FormaPago":
                case "ProveedorDatafono":
                    return GetlistProveedorDatafono(objSession_Emp.cdgimnasio);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns the payment methods valid for the given plan through GetlistFormaPago.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityStringValues> GetDropDownFormadepagoValue(string ddlName, int codplan)
        {
            ObjSession objSession_Emp = new ObjSession();
			objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			if (objSession_Emp == null)
			{
			    throw new Exception("DeadSession");
			}
			return GetlistFormaPago(objSession_Emp.cdgimnasio, codplan);
        }
        /// <summary>
        /// Uses the payment methods configured for the plan. If the plan has none, it falls back to
        /// every payment method of the gym. Either list is sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityStringValues> GetlistFormaPago(int cdgimnasio, int codplan)
        {
            List<DropDownInfoEntityStringValues> llist = new List<DropDownInfoEntityStringValues>();
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityStringValues> llistOriginal = new List<DropDownInfoEntityStringValues>();
            DetallePlanesMetodosPagoBll detallePlanesMetodosPagoBll = new DetallePlanesMetodosPagoBll();
            llistOriginal = detallePlanesMetodosPagoBll.GetDropDownListInfoValues(cdgimnasio, codplan);
            //Si no tiene formafpago

            if (llistOriginal.Count == 0)
            {

                List<DropDownInfoEntityStringValues> llistOriginal2 = new List<DropDownInfoEntityStringValues>();

                FormasPagoBll FormaPago = new FormasPagoBll(cdgimnasio);
                llistOriginal2 = FormaPago.GetDropDownListInfoValues(cdgimnasio);

                llist = llistOriginal2.OrderBy(o => o.Description).ToList();
                llist = llistOriginal2.OrderBy(o => o.Description).ToList();
            }
            else
            {

               llist = llistOriginal.OrderBy(o => o.Description).ToList<DropDownInfoEntityStringValues>();
            }


            return llist;
        }

        /// <summary>
        /// Returns the gym's dataphone providers sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityString3> GetlistProveedorDatafono(int cdgimnasio)
        {
            List<DropDownInfoEntityString3> llist = new List<DropDownInfoEntityString3>();
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString3> llistOriginal = new List<DropDownInfoEntityString3>();
            Dataphone_providersBll dataphone_ProvidersBll = new Dataphone_providersBll();
            llistOriginal = dataphone_ProvidersBll.GetDropDownListInfo(cdgimnasio);
            llist = llistOriginal.OrderBy(o => o.Description).ToList();
            return llist;
        }

        /// <summary>
        /// Passes the session's gym, branch and user identification to
        /// FacturarAbonadosCuentasxCobrar and returns its text result.
        /// </summary>
        [WebMethod]
        public static string FacturarAbonados()
        {
            ObjSession objSession_Emp = new ObjSession();
			objSession_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			if (objSession_Emp == null)
			{
			    throw new Exception("DeadSession");
			}


			return FacturarAbonadosCuentasxCobrar(objSession_Emp.cdgimnasio, objSession_Emp.IdSucursal, objSession_Emp.IdentificacionUsuario);
        }
    }
}
