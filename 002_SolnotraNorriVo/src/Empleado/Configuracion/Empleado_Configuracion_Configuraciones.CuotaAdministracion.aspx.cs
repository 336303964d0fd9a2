/*
 * Server-side page methods for a configuration screen cover three areas: administration fees with
 * their collection periods, prorating periods, and lookups of additional charges and branches.
 * Each web method first casts Session["Empleado"] to the employee session object and throws
 * "DeadSession" when it is missing. It then passes that session's cdgimnasio to the BLL class it
 * uses, so each query or save is scoped to the logged-in employee's gym. DataSet rows and BLL
 * records are copied into entity objects for the caller, and ValidateData checks an administration
 * fee configuration before it is saved.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
        #region Cuota de administración y Adesiones
        /// <summary>
        /// Returns true only when every check passes; each rule that fails throws an Exception
        /// whose message begins "No es posible guardar." followed by a line break and the reason,
        /// so the first failing rule decides the message. The order is periodicity, period count,
        /// the detail rows in dgvPeriodDetailBuy, and then the minimum period count for the chosen
        /// periodicity. The catch only rethrows, so callers receive the same exception.
        /// </summary>
        private static bool ValidateData(DataTable dgvPeriodDetailBuy, eCuotaAdministracion data)
        {
            try
            {

                #region Validar  Informacion general de la  Configuracion y sus Periodos

                // Zero is read as no periodicity having been chosen.
                if (data.intPeriocidad == 0 || data.intPeriocidad.ToString() == "")
                {
                    throw new Exception("No es posible guardar.\nDebe seleccionar la Periodicidad para esta Configuración.");
                }


                // The period count must be positive here, and the next check caps it at 12, so the
                // accepted range is 1 to 12.
                if (data.intNumerodePeriodos <= 0 || data.intNumerodePeriodos.ToString() == "")
                {
                    throw new Exception("No es posible guardar.\nDebe ingresar un Número de Periodos mayor que cero(0) para esta configuración.");
                }

                // The cap of 12 matches the twelve month slots that are filled below, and the
                // coverage check needs each month in exactly one period.
                if (Convert.ToInt32(data.intNumerodePeriodos) > 12)
                {
                    throw new Exception("No es posible guardar.\nEl número de periodos no debe ser mayor a 12.");
                }

                // A null table, an empty table and a row count that differs from
                // intNumerodePeriodos all stop the save. The first two give the "Detalle de los
                // Periodos" message and the third gives the count-mismatch message.
                if (dgvPeriodDetailBuy != null)
                {
                    if (dgvPeriodDetailBuy.Rows.Count>0)
                    {
                        // The two comparisons together mean the row count is not equal to the
                        // period count. For example, 3 rows with intNumerodePeriodos = 4 throws
                        // here.
                        if (dgvPeriodDetailBuy.Rows.Count < Convert.ToInt32(data.intNumerodePeriodos) || dgvPeriodDetailBuy.Rows.Count > Convert.ToInt32(data.intNumerodePeriodos))
                        {
                            throw new Exception("No es posible guardar.\nEl Número de Periodos debe ser igual"
                                + " a la cantidad de periodos de cobro.");
                        }
                        else if (dgvPeriodDetailBuy.Rows.Count == Convert.ToInt32(data.intNumerodePeriodos))
                        {
                            //VALIDACIONES DE PERIODOS SELECCIONADOS
                            // consultar el numero de filas del detalle
                            // Validar que cada fila tenga seleccionado mes inicial, mes final y el mes de cobro, de lo contrario envia un mensaje
                            // Validar que la data en el grid no se repita, que no se repita el mes inicial y mes final, de lo contrario envia mensajes
                            // validar que los periodos seleccionados tengan los 12 meses cubiertos
                           
                            List<eMonths> ListMonths = new List<eMonths>();

                            // Builds one flag per month, with monthId 1 to 12 stored at list index
                            // monthId - 1. Each row below marks the months it covers, so overlaps
                            // and gaps can be found after every row has been read.
                            for (int i = 1; i <= 12; i++)
                            {
                                eMonths objmonth = new eMonths();
                                objmonth.monthId = i;
                                objmonth.monthSelected = false;
                                ListMonths.Add(objmonth);
                            }

                            // rows is the 1-based position of the current DataRow. It separates
                            // the first row, which cannot overlap anything yet, from the later
                            // rows, which are checked against months already marked.
                            var rows = 1;
                            // Counts every month that a later row covers and that is already
                            // marked. Any value above zero rejects the configuration once all rows
                            // have been read.
                            var countRepeatPeriod = 0;
                          
                            foreach (DataRow row in dgvPeriodDetailBuy.Rows)
                            { 
                                // Each row needs a non-zero start month, end month and collection
                                // month. An empty cell reaches Convert.ToInt32 as an empty string
                                // and raises a FormatException instead of this message. A month
                                // above 12 would index past ListMonths and raise an
                                // ArgumentOutOfRangeException in the loops below.
                                if (row["Mes_Inicio"] == null || Convert.ToInt32(row["Mes_Inicio"].ToString()) == 0 || row["Mes_Fin"] == null ||
                                Convert.ToInt32(row["Mes_Fin"].ToString()) == 0 || row["Mes_Cobro"] == null ||
                                Convert.ToInt32(row["Mes_Cobro"].ToString()) == 0)
                                {
                                    throw new Exception("No es posible guardar.\nDebe seleccionar los meses iniciales"
                                        + " y finales de cada periodo así como también el mes de cobro.");
                                }

                                else
                                {
                                    //asignar los periodos que se seleccionaron como true
                                    if (rows == 1)
                                    {
                                        // When the start month is not after the end month, the
                                        // period stays inside one calendar year, so months
                                        // Mes_Inicio through Mes_Fin are marked. For example, 3 to
                                        // 5 marks March, April and May.
                                        if (Convert.ToInt32(row["Mes_Inicio"].ToString()) <=  Convert.ToInt32(row["Mes_Fin"].ToString()))
                                        {
                                            for (int xi = Convert.ToInt32(row["Mes_Inicio"].ToString()); 
                                                xi <=  Convert.ToInt32(row["Mes_Fin"].ToString()); xi++)
                                            {
                                                ListMonths[xi - 1].monthSelected = true;
                                            }
                                        }
                                        else
                                        {
                                            // When the start month is after the end month, the
                                            // period wraps past December. The code marks
                                            // Mes_Inicio through 12 and then 1 through Mes_Fin, so
                                            // 11 to 2 marks months 11, 12, 1 and 2.
                                            for (int xi = Convert.ToInt32(row["Mes_Inicio"].ToString());
                                                    xi <= 12; xi++)
                                            {
                                                ListMonths[xi - 1].monthSelected = true;
                                            }

                                            for (int xi = 1;xi <= Convert.ToInt32(row["Mes_Fin"].ToString());
                                                xi++)
                                            {
                                                ListMonths[xi -1].monthSelected = true;
                                            }
                                        }

                                     
                                    }
                                    else if (rows <= Convert.ToInt32(data.intNumerodePeriodos))
                                    {
                                        //si el periodo seleccionado ya fue seleccionado aumenta el contador y envia mensaje de que el 
                                        // Periodo ya fue seleccionado
                                        if (Convert.ToInt32(row["Mes_Inicio"].ToString()) <= Convert.ToInt32(row["Mes_Fin"].ToString()))
                                        {
                                            // Same in-year range as for the first row, but an
                                            // already marked month adds to countRepeatPeriod
                                            // instead of being marked again. For example, rows 1
                                            // to 3 and 3 to 5 count month 3 once.
                                            for (int xi = Convert.ToInt32(row["Mes_Inicio"].ToString());
                                                xi <= Convert.ToInt32(row["Mes_Fin"].ToString()); xi++)
                                            {
                                                // Only unmarked months are set, so each overlapping
                                                // month adds exactly one to the counter.
                                                if (ListMonths[xi - 1].monthSelected)
                                                {
                                                    countRepeatPeriod++;
                                                }
                                                else
                                                {
                                                    ListMonths[xi - 1].monthSelected = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrap-around case for later rows, split the same way
                                            // as for the first row: the tail of the year first,
                                            // then the start of the year. Each part checks for
                                            // overlaps.
                                            for (int xi = Convert.ToInt32(row["Mes_Inicio"].ToString());
                                                    xi <= 12; xi++)
                                            {
                                                if (ListMonths[xi - 1].monthSelected)
                                                {
                                                    countRepeatPeriod++;
                                                }
                                                else
                                                {
                                                    ListMonths[xi - 1].monthSelected = true;
                                                }
                                            }

                                            // The second half of the wrap. Rows 10 to 12 and 12 to
                                            // 2 overlap on month 12, which is counted in the loop
                                            // above, and months 1 and 2 are newly marked here.
                                            for (int xi = 1; xi <= Convert.ToInt32(row["Mes_Fin"].ToString());
                                                xi++)
                                            {
                                                if (ListMonths[xi - 1].monthSelected)
                                                {
                                                    countRepeatPeriod++;
                                                }
                                                else
                                                {
                                                    ListMonths[xi - 1].monthSelected = true;
                                                }
                                            }
                                        }


                                    }
                                }

                                // Advances even when a row throws nothing, so the next row is
                                // always treated as a later row and checked for overlaps.
                                rows++;
                            }

                            // Overlaps are reported only after every row has been scanned, so this
                            // message takes priority over the full-year coverage check below.
                            if (countRepeatPeriod > 0)
                        {
                            throw new Exception("No es posible guardar.\nLos Meses Iniciales y/o Finales"
                                    + " no se pueden repetir en los periodos, por favor verifique y"
                                    + " vuelva a intentar.");
                        }

                        // Counts the months that no row covered. Because the rows must also not
                        // overlap, passing both checks means the periods split the twelve months
                        // exactly.
                        var contYear = 0;

                        foreach (eMonths objMonth in ListMonths)
                        {
                            if (objMonth.monthSelected != true)
                            {
                                    contYear++;
                            }


                        }

                            // Any gap fails. For example, rows 1 to 3, 4 to 6 and 7 to 9 with
                            // three periods leave months 10 to 12 unmarked, so contYear is 3 and
                            // the save is rejected.
                            if (contYear > 0)
                        {
                            throw new Exception("No es posible guardar.\nLos periodos seleccionados deben"
                                    + " tener la totalidad de meses del año, por favor verifique y"
                                    + " vuelva a intentar.");
                        }

                    }else
                        {
                            // Reached when the row count matches no branch above. With the count
                            // checks already done, this only happens if the equality test differs
                            // from the earlier not-equal test.
                            throw new Exception("No es posible guardar.\nDebe ingresar el Detalle de los"
                                + " Periodos para esta configuración.");
                        }


                    }
                    else
                    {
                        // Reached when the table exists but has no rows.
                        throw new Exception("No es posible guardar.\nDebe ingresar el Detalle de los"
                            + " Periodos para esta configuración.");
                    }
                    
                }
                else
                {
                    // Reached when no detail table was supplied at all.
                    throw new Exception("No es posible guardar.\nDebe ingresar el Detalle de los"
                        + " Periodos para esta configuración.");
                }
                #endregion

                #region Validacion de cantidad minima de periodos por periodicidad
                // Sets a minimum number of periods for each periodicity code. Codes 1 to 4 require
                // at least that many periods, code 5 requires 6, and code 6 requires 12. Any other
                // code has no minimum here. The earlier 12-period cap means code 6 needs exactly
                // 12 periods.
                switch (Convert.ToInt32(data.intPeriocidad))
                {
                    case 1:
                        if (Convert.ToInt32(data.intNumerodePeriodos) < 1)
                        {
                            throw new Exception("No es posible guardar.\nPara la Periodicidad seleccionada"
                                + " la cantidad mínima de periodos a configurar es 1.");
                        }
                        break;

                    case 2:
                        if (Convert.ToInt32(data.intNumerodePeriodos) < 2)
                        {
                            throw new Exception("No es posible guardar.\nPara la Periodicidad seleccionada"
                                + " la cantidad mínima de periodos a configurar es 2.");
                        }
                        break;

                    case 3:
                        if (Convert.ToInt32(data.intNumerodePeriodos) < 3)
                        {
                            throw new Exception("No es posible guardar.\nPara la Periodicidad seleccionada"
                                + " la cantidad mínima de periodos a configurar es 3.");
                        }
                        break;

                    case 4:
                        if (Convert.ToInt32(data.intNumerodePeriodos) < 4)
                        {
                            throw new Exception("No es posible guardar.\nPara la Periodicidad seleccionada"
                                + " la cantidad mínima de periodos a configurar es 4.");
                        }
                        break;

                    case 5:
                        // For example, periodicity 5 with 4 periods throws here, even after
                        // passing the month-coverage checks above.
                        if (Convert.ToInt32(data.intNumerodePeriodos) < 6)
                        {
                            throw new Exception("No es posible guardar.\nPara la Periodicidad seleccionada"
                                + " la cantidad mínima de periodos a configurar es 6.");
                        }
                        break;

                    case 6:
                        // Together with the cap of 12, this allows only twelve one-month periods
                        // for periodicity 6.
                        if (Convert.ToInt32(data.intNumerodePeriodos) < 12)
                        {
                            throw new Exception("No es posible guardar.\nPara la Periodicidad seleccionada"
                                + " la cantidad mínima de periodos a configurar es 12.");
                        }
                        break;

                }
                #endregion

                // Reached only when no rule above has thrown.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the administration fee configurations for the session's gym. It sends action
        /// "SelectToGrid" together with the gym and user identifiers to the BLL and maps the first
        /// table of the result into display rows.
        /// </summary>
        [WebMethod]
        public static List<eCuotaAdministracionTabla> ConsultarTablaCuotadeAdministracion()
        {
            ObjSession obj = new global::NorriVo.Core.Session.ObjSession();
            // Both the cast and the null check rely on the object stored under the "Empleado"
            // session key. A missing key gives null and leads to the "DeadSession" exception that
            // the page's callers receive.
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null)
            {
                throw new Exception("DeadSession");
            }
            eCuotaAdministracion objcuota = new eCuotaAdministracion();
            objcuota.gymId = obj.cdgimnasio;
            objcuota.usuario = obj.IdentificacionUsuario;
            objcuota.action="SelectToGrid";
            AdministrationBll objcuotaBll = new AdministrationBll();
            DataSet ds = new DataSet();
            ds = objcuotaBll.CuotadeAdministracion(objcuota);
            List<eCuotaAdministracionTabla> listCuotaAdimnistracion = new List<eCuotaAdministracionTabla>();
            List<eCuotaAdministracionTabla> listCuotaAdimnistracion2 = new List<eCuotaAdministracionTabla>();

            // With no rows, the empty list is returned unsorted. Otherwise each row becomes a
            // string-valued record and the records are sorted afterwards.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    eCuotaAdministracionTabla objData = new eCuotaAdministracionTabla();
                    objData.Codigo = ds.Tables[0].Rows[i]["Codigo"].ToString();
                    objData.Descripcion = ds.Tables[0].Rows[i]["Descripcion"].ToString();
                    objData.Estado = ds.Tables[0].Rows[i]["Estado"].ToString();
                    // The date is parsed from the cell's text and reformatted as day/month/year
                    // for display. Parsing uses the current culture, so the cell text must be in a
                    // format that culture accepts.
                    objData.Fecha_Aplica = Convert.ToDateTime(ds.Tables[0].Rows[i]["Fecha_Aplica"].ToString()).ToString("dd/MM/yyyy");
                    objData.Numero_de_Periodos = ds.Tables[0].Rows[i]["Numero_de_Periodos"].ToString();
                    objData.Periodicidad = ds.Tables[0].Rows[i]["Periodicidad"].ToString();
                    objData.Periodo_Vencido = ds.Tables[0].Rows[i]["Periodo_Vencido"].ToString();
                    listCuotaAdimnistracion.Add(objData);
                }

                if (listCuotaAdimnistracion.Count > 0)
                {
                    // The sort compares Codigo as a string, so the order is lexical: "9" comes
                    // before "10" in descending order.
                    listCuotaAdimnistracion2 = listCuotaAdimnistracion.OrderByDescending(p => p.Codigo).ToList();
                }
                return listCuotaAdimnistracion2;
            }
            else
            {
                return listCuotaAdimnistracion;
            }

        }


        /// <summary>
        /// Loads one administration fee configuration by codigo for the session's gym. The first
        /// table of the result supplies the header fields and the second table supplies the period
        /// detail rows.
        /// </summary>
        [WebMethod]
        public static eCuotaAdministracion EdicionCuotadeAdministracion(int codigo)
        {
            ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            eCuotaAdministracion Ec = new eCuotaAdministracion();
            List<eDetallePeriodo> Dp = new List<eDetallePeriodo>();
            AdministrationBll EliminarBll = new AdministrationBll();
            DataSet ds = new DataSet();
            // The DataSet is expected to have at least two tables when the first has rows, because
            // Tables[1] is read without a count check on the tables.
            ds = EliminarBll.EdicionCuotadeAdministracion(codigo, objSession.cdgimnasio);
            
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Every header row is written into the same Ec object, so if several rows come
                // back, the values from the last row win.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    Ec.intcodigo = Convert.ToInt32(ds.Tables[0].Rows[i]["CodigoCuotaAdmin"].ToString());
                    Ec.descripcion = ds.Tables[0].Rows[i]["Descripcion"].ToString();
                    Ec.codigoCobroAdicional = Convert.ToInt32(ds.Tables[0].Rows[i]["codigoCobroAdicional"].ToString());
                    Ec.Estado = Convert.ToBoolean(ds.Tables[0].Rows[i]["Estado"].ToString());
                    Ec.FechaAplica = Convert.ToDateTime(ds.Tables[0].Rows[i]["FechaAplicacion"].ToString());
                    Ec.FechaAplicaText = Convert.ToDateTime(ds.Tables[0].Rows[i]["FechaAplicacion"].ToString()).ToString("yyyy-MM-dd");
                    Ec.intPeriocidad = Convert.ToInt32(ds.Tables[0].Rows[i]["Periodo"].ToString());
                    Ec.intNumerodePeriodos = Convert.ToInt32(ds.Tables[0].Rows[i]["NumeroPeriodos"].ToString());
                    Ec.intsucursal = Convert.ToInt32(ds.Tables[0].Rows[i]["Sucursal"].ToString());
                    Ec.Estado = Convert.ToBoolean(ds.Tables[0].Rows[i]["Estado"].ToString());
                }

                // Each detail row becomes one eDetallePeriodo holding its collection, final and
                // initial months as integers.
                if (ds.Tables[1].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        eDetallePeriodo objDetallePeriodo = new eDetallePeriodo();
                        objDetallePeriodo.intMescobro = Convert.ToInt32(ds.Tables[1].Rows[i]["Mes_Cobro"].ToString());
                        objDetallePeriodo.intMesfinal = Convert.ToInt32(ds.Tables[1].Rows[i]["Mes_Final"].ToString());
                        objDetallePeriodo.intMesinicial = Convert.ToInt32(ds.Tables[1].Rows[i]["Mes_Inicial"].ToString());
                        Dp.Add(objDetallePeriodo);
                    }
                }
                // DetallePeriodo is assigned only when a header row was found. In that case it is
                // an empty list if the second table has no rows.
                Ec.DetallePeriodo = Dp;
                return Ec;

            }
            else
            {
                // No matching configuration returns a default eCuotaAdministracion with intcodigo
                // 0, rather than null or an exception.
                return Ec;
            }

        }


        /// <summary>
        /// Returns the general configuration record for the session's gym. The gym id is given both
        /// to the ConfiguracionBll constructor and to GetConfiguration.
        /// </summary>
        [WebMethod]
        public static tblConfiguracion ConsultartblConfiguracion()
        {
            ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            ConfiguracionBll objBll = new ConfiguracionBll(objsession.cdgimnasio);
            tblConfiguracion retorno = new tblConfiguracion();
            retorno = objBll.GetConfiguration(objsession.cdgimnasio);
            return retorno;
        }
        #endregion

        #region Prorrateo Multiple
        /// <summary>
        /// Loads every prorating period header and every detail for the gym in two BLL calls, then
        /// nests the details under their headers with unirListas.
        /// </summary>
        [WebMethod]
        public static List<eTblConfiguracion_Periodos_Prorrateo> ObtenerDatosProrrateo()
        {
            ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null) throw new Exception("DeadSession");

            List<tblConfiguracion_Periodos_Prorrateo_Enc> lisEncabezado = new List<tblConfiguracion_Periodos_Prorrateo_Enc>();
            List<tblConfiguracion_Periodos_Prorrateo_Det> lisDetalles = new List<tblConfiguracion_Periodos_Prorrateo_Det>();

            PeriodosProrrateoBLL objBLL = new PeriodosProrrateoBLL();


            lisEncabezado = objBLL.getEncabezado(objsession.cdgimnasio);
            lisDetalles = objBLL.getDetalle(objsession.cdgimnasio);

            List<eTblConfiguracion_Periodos_Prorrateo> retorno = new List<eTblConfiguracion_Periodos_Prorrateo>();

            // unirListas returns null if mapping throws, so this method can hand null back to its
            // caller.
            retorno = unirListas(lisEncabezado, lisDetalles);

            return retorno;
        }

        /// <summary>
        /// Builds one output item for each header and attaches the details whose intFkIdPeriodo
        /// equals that header's intIdPeriodo. A header with no matching detail gets an empty
        /// strDetalles list. Details that match no header are dropped.
        /// </summary>
        private static List<eTblConfiguracion_Periodos_Prorrateo> unirListas(List<tblConfiguracion_Periodos_Prorrateo_Enc> encabezado, List<tblConfiguracion_Periodos_Prorrateo_Det> detalle)
        {
            try
            {
                List<eTblConfiguracion_Periodos_Prorrateo> lis = new List<eTblConfiguracion_Periodos_Prorrateo>();
                // One instance is filled, added, and then replaced by a new one after each header.
                // Without that replacement, every list entry would be the same object holding the
                // last header's values.
                eTblConfiguracion_Periodos_Prorrateo dato = new eTblConfiguracion_Periodos_Prorrateo();

                foreach (tblConfiguracion_Periodos_Prorrateo_Enc obj in encabezado)
                {
                    dato.intIdPeriodo = obj.intIdPeriodo;
                    dato.cdgimnasio = obj.cdgimnasio;
                    dato.strDescripcionProrrateo = obj.strDescripcionProrrateo;
                    dato.bitEstadoProrrateo = obj.bitEstadoProrrateo;
                    dato.fechaCreacion = obj.fechaCreacion;

                    List<tblConfiguracion_Periodos_Prorrateo_Det> val = new List<tblConfiguracion_Periodos_Prorrateo_Det>();
                    // Filters the full detail list once for each header, so the cost grows with
                    // the number of headers times the number of details.
                    val = detalle.Where(y => y.intFkIdPeriodo == obj.intIdPeriodo).ToList();

                    List<eTblConfiguracion_Periodos_Prorrateo_Detalles> det = new List<eTblConfiguracion_Periodos_Prorrateo_Detalles>();
                    // Same reuse pattern as for the headers: a new detail object is created after
                    // each Add, so each detail entry stays distinct.
                    eTblConfiguracion_Periodos_Prorrateo_Detalles d = new eTblConfiguracion_Periodos_Prorrateo_Detalles();
                    foreach (tblConfiguracion_Periodos_Prorrateo_Det n in val)
                    {

                        d.id = n.id;
                        d.intFkIdPeriodo = n.intFkIdPeriodo;
                        d.cdgimnasio = n.cdgimnasio;
                        d.dtmFechaInicioProrrateo = n.dtmFechaInicioProrrateo;
                        d.dtmFechaFinProrrateo = n.dtmFechaFinProrrateo;
                        d.bitEstadoProrrateo = n.bitEstadoProrrateo;
                        // fechaCreacion goes through Convert.ToDateTime here, unlike the other
                        // fields, so a null value becomes DateTime.MinValue.
                        d.fechaCreacion = Convert.ToDateTime(n.fechaCreacion);

                        // idLocalDetalle and bitBorrar start at 0 and false for every loaded
                        // detail, and idLocalPadre copies the parent period id from
                        // intFkIdPeriodo.
                        d.idLocalDetalle = 0;
                        d.idLocalPadre = Convert.ToInt32(n.intFkIdPeriodo);
                        d.bitBorrar = false;
                        det.Add(d);
                        // Creates the fresh object for the next detail after the current one has
                        // been added.
                        d = new eTblConfiguracion_Periodos_Prorrateo_Detalles();
                    }
                    dato.idLocal = 0;
                    dato.strDetalles = det;

                    lis.Add(dato);
                    // Creates the fresh object for the next header after the current one has been
                    // added.
                    dato = new eTblConfiguracion_Periodos_Prorrateo();
                }

                return lis;
            }
            catch (Exception)
            {
                // Any exception during mapping is swallowed, and the caller receives null instead
                // of a partial list.
                return null;
            }

        }

        /// <summary>
        /// Passes the whole submitted list of prorating periods, with their nested details, to the
        /// BLL with the session's gym id. Inserting, updating and removing records are decided
        /// there; nothing is returned.
        /// </summary>
        [WebMethod]
        public static void guardarPeriodos(List<eTblConfiguracion_Periodos_Prorrateo> dataReq)
        {
            ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("DeadSession");

            PeriodosProrrateoBLL objBll = new PeriodosProrrateoBLL();
            objBll.insertAndUpdate(dataReq, objsession.cdgimnasio);
        }

        /// <summary>
        /// Returns the additional charges for the session's gym through listaProductos.
        /// </summary>
        [WebMethod]
        public static List<gim_cobros_adicionales> cargarCobrosAdicionales()
        {
            ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            return listaProductos(objsession.cdgimnasio);
        }

        /// <summary>
        /// Builds the BLL for the given gym and returns its list of additional charges, as supplied
        /// by GetListaCobrosAdicionalesPuntos.
        /// </summary>
        private static List<gim_cobros_adicionales> listaProductos(int cdgimnasio)
        {
            CobrosAdicionalesBll objCobrosAdicionalesBll = new CobrosAdicionalesBll(cdgimnasio);
            List<gim_cobros_adicionales> r = new List<gim_cobros_adicionales>();
            r = objCobrosAdicionalesBll.GetListaCobrosAdicionalesPuntos(cdgimnasio);
            return r;
        }
        #endregion

        #region Guardado Masivo

        /// <summary>
        /// Returns the branches of the session's gym through listaSucursales.
        /// </summary>
        [WebMethod]
        public static List<gim_sucursales> ConsultarSedes()
        {
            ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            return listaSucursales(objsession.cdgimnasio);
        }

        /// <summary>
        /// Builds the branches BLL for the given gym and returns listaSucursalesByGym for that same
        /// gym id.
        /// </summary>
        private static List<gim_sucursales> listaSucursales(int cdgimnasio)
        {
            SucursalesBll objSucursalesbll = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> r = new List<gim_sucursales>();
            r = objSucursalesbll.listaSucursalesByGym(cdgimnasio);
            return r;
        }

        #endregion
    }
}
