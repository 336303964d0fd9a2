/*
 * Builds the invoice list for a report. Filter values come from the first element of a dynamic
 * JSON payload. When no narrowing filter is given, the date range may span at most 30 days. The
 * invoices are queried through PlanesUsuarioBll.ConsultaFacturasSp, and each returned row is
 * copied into a FacturaComp as strings, with dates reformatted as dd/MM/yyyy. Each invoice also
 * gets a dias_v day count, which depends on where today falls relative to its start and expiry
 * dates.
 */
using NorriVo.Core.BLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion: Page
    {
        /// <summary>
        /// Jsondato must be indexable, and its first element must expose getFechaDesde,
        /// getFechaHasta, getnumero_fac, getidentificacion, getcdPlan, getEmpleado, getComercial
        /// and getTipo, each with a Value. A missing member fails at runtime through dynamic
        /// binding. Returns null, not an empty list, when nothing matches.
        /// </summary>
        public static List<FacturaComp> listFacturasFecha(int cdgimnasio, dynamic Jsondato, int sucursal)
        {
            // Validation messages thrown below reach the caller through the catch, which rethrows
            // them unchanged in type and message.
            try
            {
                dynamic strFechaDesde = Jsondato[0].getFechaDesde.Value.ToString().Trim();
                dynamic strFechaHasta = Jsondato[0].getFechaHasta.Value.ToString().Trim();
                // An empty invoice number becomes DBNull.Value. The query call later detects this
                // with "is DBNull" and sends 0 instead.
                dynamic numeroFact = Jsondato[0].getnumero_fac.Value.ToString().Trim() == string.Empty ? DBNull.Value : Jsondato[0].getnumero_fac.Value.ToString().Trim();
                // Identification stays a plain string even when empty, so it is passed to the
                // query as "" rather than DBNull.
                dynamic identificacion = Jsondato[0].getidentificacion.Value.ToString().Trim();
                dynamic cdPlan = Jsondato[0].getcdPlan.Value.ToString().Trim() == string.Empty ? DBNull.Value : Jsondato[0].getcdPlan.Value.ToString().Trim();
                dynamic nomEmpleado = Jsondato[0].getEmpleado.Value.ToString().Trim() == string.Empty ? DBNull.Value : Jsondato[0].getEmpleado.Value.ToString().Trim();
                dynamic nomComercial = Jsondato[0].getComercial.Value.ToString().Trim() == string.Empty ? DBNull.Value : Jsondato[0].getComercial.Value.ToString().Trim();
                // An empty type defaults to "1". Any non-numeric value here makes the
                // Convert.ToInt32 in the query call throw.
                dynamic cdTipo = Jsondato[0].getTipo.Value.ToString().Trim() == "" ? "1" : Jsondato[0].getTipo.Value.ToString().Trim();

                // Convert.ToString of DBNull.Value yields "", so each test is true when the filter
                // is empty or "0". The date-range limit applies only when all five filters are
                // unset.
                if((Convert.ToString(numeroFact) == "0" || Convert.ToString(numeroFact) == "") && (identificacion == "0" || identificacion == "") && (Convert.ToString(cdPlan) == "0" || Convert.ToString(cdPlan) == "") && (Convert.ToString(nomEmpleado) == "0" || Convert.ToString(nomEmpleado) == "") && (Convert.ToString(nomComercial) == "0" || Convert.ToString(nomComercial) == ""))
                {
                    DateTime fechaDesde = Convert.ToDateTime(strFechaDesde),
                             fechaHasta = Convert.ToDateTime(strFechaHasta);

                    // Subtracting the Date parts ignores time of day. For example, 1 March to 31
                    // March gives 30 days and passes, while 1 March to 1 April gives 31 and is
                    // rejected.
                    TimeSpan timeInterval = fechaHasta.Date - fechaDesde.Date;

                    double timeIntervalDays = 0;
                    // Equal dates pass with an interval of 0. A start date after the end date goes
                    // to the else branch and throws.
                    if (fechaDesde.Date <= fechaHasta.Date)
                    {
                        timeIntervalDays = timeInterval.Days;

                        if (timeIntervalDays > 30)
                        {
                            throw new Exception("No puede seleccionar más de 30 días entre las fechas a buscar.");
                        }
                    }
                    else
                    {
                        throw new Exception("Recuerda que la fecha desde no puede ser mayor que la fecha hasta.");
                    }
                }

                List<FacturaComp> ListFacturas = new List<FacturaComp>();

                DataTable dtFacturas = new DataTable("XD");
                PlanesUsuarioBll servicio = new PlanesUsuarioBll();
                // The dates are passed as the original trimmed strings, not as the parsed DateTime
                // values. Plan and invoice number fall back to 0 when they are DBNull, while
                // employee and commercial names may be passed as DBNull.Value.
                dtFacturas = servicio.ConsultaFacturasSp(cdgimnasio, strFechaDesde, strFechaHasta, cdPlan is DBNull ? 0 : Convert.ToInt32(cdPlan), numeroFact is DBNull ? 0 : Convert.ToInt32(numeroFact), identificacion, nomEmpleado, nomComercial, Convert.ToInt32(cdTipo), sucursal);

                if (dtFacturas.Rows.Count==0)
                {
                    // Callers must check for null here before iterating.
                    return null;  
                }

                foreach (DataRow dr in dtFacturas.Rows)
                { 
                    FacturaComp factura = new FacturaComp();
                    factura.NUMERO_FACTURA=dr["NUMERO_FACTURA"].ToString();
                    factura.COD_PLAN=dr["COD_PLAN"].ToString();
                    factura.PRODUCTO=dr["PRODUCTO"].ToString();
                    factura.DOCUMENTO=dr["DOCUMENTO"].ToString();
                    factura.CLIENTE=dr["CLIENTE"].ToString();
                    // Date columns go through ToString and are parsed back with
                    // Convert.ToDateTime, so parsing depends on the current culture. An empty or
                    // DBNull value in these three columns would throw.
                    factura.FECHA_COMPRA=Convert.ToDateTime(dr["FECHA_COMPRA"].ToString()).ToString("dd/MM/yyyy");
                    factura.MES_COMPRA=dr["MES_COMPRA"].ToString();
                    factura.ANO_COMPRA=dr["ANO_COMPRA"].ToString();
                    factura.FECHA_INICIO=Convert.ToDateTime(dr["FECHA_INICIO"].ToString()).ToString("dd/MM/yyyy");
                    factura.FECHA_VENCIMIENTO=Convert.ToDateTime(dr["FECHA_VENCIMIENTO"].ToString()).ToString("dd/MM/yyyy");
                    factura.VALOR=dr["VALOR"].ToString();
                    factura.IVA=dr["IVA"].ToString();
                    factura.TOTAL=dr["TOTAL"].ToString();
                    factura.PLAN_TIPO_TARIFA=dr["PLAN_TIPO_TARIFA"].ToString();
                    factura.PLAN_PERTENECE_A=dr["PLAN_PERTENECE_A"].ToString();
                    factura.VENDIDO_EN=dr["VENDIDO_EN"].ToString();
                    factura.EMPLEADO=dr["EMPLEADO"].ToString();
                    factura.COMERCIAL=dr["COMERCIAL"].ToString();
                    factura.ANULADA=dr["ANULADA"].ToString();
                    // Unlike the other dates, a cancellation date may be missing. DBNull becomes
                    // "", which is checked first so the field stays empty instead of failing to
                    // parse.
                    factura.FECHA_ANULADA=dr["FECHA_ANULADA"].ToString() !=""? Convert.ToDateTime(dr["FECHA_ANULADA"].ToString()).ToString("dd/MM/yyyy"):"";
                    factura.FINALIZADO=dr["FINALIZADO"].ToString();
                    factura.TIPO_VENTA=dr["TIPO_VENTA"].ToString();
                    factura.FACTURA_COMO_SUPO=dr["FACTURA_COMO_SUPO"].ToString();
                    factura.CLIENTE_FECHA_NACIMIENTO=dr["CLIENTE_FECHA_NACIMIENTO"].ToString();
                    factura.CLIENTE_EDAD=dr["CLIENTE_EDAD"].ToString();
                    factura.CLIENTE_FECHA_INGRESO=dr["CLIENTE_FECHA_INGRESO"].ToString();
                    factura.CLIENTE_DIRECCION=dr["CLIENTE_DIRECCION"].ToString();
                    factura.CLIENTE_CORREO=dr["CLIENTE_CORREO"].ToString();
                    factura.CLIENTE_TELEFONO=dr["CLIENTE_TELEFONO"].ToString();
                    factura.CLIENTE_CELULAR=dr["CLIENTE_CELULAR"].ToString();
                    factura.CLIENTE_FAX=dr["CLIENTE_FAX"].ToString();
                    factura.CLIENTE_TELEFONO_OFICINA=dr["CLIENTE_TELEFONO_OFICINA"].ToString();
                    factura.CLIENTE_TIPO_SANGRE=dr["CLIENTE_TIPO_SANGRE"].ToString();
                    factura.CLIENTE_SEXO=dr["CLIENTE_SEXO"].ToString();
                    factura.CLIENTE_SUCURSAL=dr["CLIENTE_SUCURSAL"].ToString();
                    factura.CLIENTE_COMO_SUPO=dr["CLIENTE_COMO_SUPO"].ToString();
                    factura.CLIENTE_PROFESION=dr["CLIENTE_PROFESION"].ToString();
                    factura.CLIENTE_BARRIO=dr["CLIENTE_BARRIO"].ToString();
                    factura.CLIENTE_HIJOS=dr["CLIENTE_HIJOS"].ToString();
                    factura.CLIENTE_UNIVERSIDAD=dr["CLIENTE_UNIVERSIDAD"].ToString();
                    factura.CLIENTE_EPS=dr["CLIENTE_EPS"].ToString();
                    factura.CLIENTE_HOBBIE_PRINCIPAL=dr["CLIENTE_HOBBIE_PRINCIPAL"].ToString();
                    factura.CLIENTE_NIVEL_INGRESOS=dr["CLIENTE_NIVEL_INGRESOS"].ToString();
                    factura.CLIENTE_OPCION1=dr["CLIENTE_OPCION1"].ToString();
                    factura.CLIENTE_OPCION2=dr["CLIENTE_OPCION2"].ToString();
                    factura.CLIENTE_OPCION3=dr["CLIENTE_OPCION3"].ToString();
                    factura.NUMERO_DE_ESTRADAS=dr["NUMERO_DE_ESTRADAS"].ToString();
                    factura.PROMEDIO_ENTRADAS=dr["PROMEDIO_ENTRADAS"].ToString();
                    factura.FACTURA_RENOVADA=dr["FACTURA_RENOVADA"].ToString();
                    factura.AUTOMATIZACION=dr["AUTOMATIZACION"].ToString();
                    factura.BOLSA_DE_DINERO=dr["BOLSA_DE_DINERO"].ToString();
                    factura.RESOLUCION=dr["RESOLUCION"].ToString();
                    factura.OBSERVACIONES=dr["OBSERVACIONES"].ToString();
                    factura.DEBITO_AUTOMATICO=dr["DEBITO_AUTOMATICO"].ToString();
                    factura.FORMAS_DE_PAGO=dr["FORMAS_DE_PAGO"].ToString();
                    // This property is read from the column strClasificacionPlan, not from a
                    // column named like the property.
                    factura.CLASIFICACION_PLAN = dr["strClasificacionPlan"].ToString();

                    TimeSpan numberDays;
                    // These are parsed again for the day calculation, keeping their time of day
                    // until the Date comparisons below.
                    DateTime fechaInicio = Convert.ToDateTime(dr["FECHA_INICIO"].ToString());
                    DateTime fechaVencimiento = Convert.ToDateTime(dr["FECHA_VENCIMIENTO"].ToString());

                    numberDays = fechaVencimiento - fechaInicio;
                    double daysV = 0;

                    // Today within the plan period gives the full length of the period in days,
                    // not the days remaining. For example, a start of 1 March, an expiry of 31
                    // March and today 10 March give 30.
                    if (DateTime.Now.Date >= fechaInicio.Date && DateTime.Now.Date <= fechaVencimiento.Date)
                    {
                        numberDays = fechaVencimiento.Date - fechaInicio.Date;
                        daysV = numberDays.Days;
                    }
                    else if (DateTime.Now.Date < fechaInicio.Date && DateTime.Now.Date <= fechaVencimiento.Date)
                    {
                        numberDays = fechaVencimiento.Date - fechaInicio.Date;
                        daysV = numberDays.Days;
                    }
                    else if (DateTime.Now.Date > fechaVencimiento.Date)
                    {
                        daysV = 0;
                    }
                    else
                    {
                        daysV = 0;
                    }

                    // The clamp keeps dias_v from going negative when expiry precedes start. For
                    // example, start 10 May, expiry 5 May and today 1 May would otherwise give -5.
                    if(daysV < 0)
                    {
                        daysV = 0;
                    }
                    

                    // daysV holds whole days, so this produces an integer string such as "30".
                    factura.dias_v = daysV.ToString();

                    ListFacturas.Add(factura);
                }

                return ListFacturas;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
