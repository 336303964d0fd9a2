/*
 * Computes, for one client and a chosen plan, the suggested start and end dates of the membership
 * being sold, the whole days left until it ends and the next invoice number, and returns them as a
 * single DatosGenCliente in a list. listaDatosGen2 reads the client's last regular and last
 * special plan, the plan itself, the gym and its configuration through the BLL classes, each keyed
 * by the gym code passed in. It first fixes a base date from the last expiry. It then takes one of
 * two paths: a proration path that aligns the end to a configured day of the month, or a plain
 * path that adds whole days or months. The resulting dates are clamped, optionally capped by the
 * plan's fixed expiry, formatted as dd/MM/yyyy and packed with the resolution data.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Newtonsoft.Json;


using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;

using NorriVo.Core.DAL;
using System.Data.SqlClient;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Net.Mail;
using System.Net.Http;
using Microsoft.Reporting.WebForms;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : Page
    {

      /// <summary>
      /// Builds the one-element list from string inputs: getidplan and getCantidadVent must parse
      /// as integers, since Convert.ToInt32 throws otherwise, and a non-empty getfechainicio must
      /// parse as a date. A requested plan code of 999 is handled as a sale without a plan whose
      /// dates are today. bitprorrateo is only a starting value, because the chosen plan can turn
      /// it on and the client type can turn it off again. Every date branch reads and writes the
      /// same locals inicio, fin and ultimaFechaVcto, so the order of the sections below matters.
      /// </summary>
      private static List<DatosGenCliente> listaDatosGen2(int cdgimnasio, string getidentificacion, string getidplan, string getCantidadVent, bool bitprorrateo, string getfechainicio = "")
      {

        // The resolution record is loaded before anything else because its current number, code
        // and VAT flag fill the last fields of the result.
        gim_dian dian = new gim_dian();
        dian = Empleado_Modulo_Facturacion.dian(false);

        // A null record stops the sale with an exception before any client or plan data is read.
        if (dian == null)
        {
          throw new Exception("No se encontró resolución de facturación configurada");
        }

        //si se envía sin hacer anticipado
        if (getCantidadVent == string.Empty)
        {
          // An empty quantity becomes zero so the Convert.ToInt32 below succeeds; with zero units,
          // the day and month counts that multiply by the quantity come out as zero and the final
          // clamp turns the span into a single day.
          getCantidadVent = "0";
        }

        string cc = Convert.ToString(getidentificacion);
        int idplan = Convert.ToInt32(getidplan);
        int planactu = 0;
        int cantidadInscSeleccionada = Convert.ToInt32(getCantidadVent); //0-> seleccionó número de inscripciones cantidadInsc_cbx
        string tipoplan = string.Empty;
        string tipoduracionplan = string.Empty;
        int cantidadPeriodo = 0;
        int diasVigencia = 0;
        bool esquemaPuntos = false;
        int puntosPeriodo = 0;
        int capacidadTiquetes;

        string msgApro = string.Empty;
        // reconocer and fechavct are set only when the chosen plan has pla_reconocer_fecha;
        // together they later cap the displayed end date at the plan's own expiry.
        bool reconocer = false;
        DateTime fechavct;
        fechavct = DateTime.Now;

        List<DatosGenCliente> listaDatosG = new List<DatosGenCliente>();

        PlanesBll planesBll = new PlanesBll(cdgimnasio);

        gim_planes Planes_Cumple_Pago_Inscripcion = new gim_planes();

        gim_planes Planes_Pago_Only_Inscripcion = new gim_planes();
        PlanesUsuarioBll plan_usuario_bll = new PlanesUsuarioBll(cdgimnasio);
        gim_planes_usuario ultimoPlanUsuario = new gim_planes_usuario();
        // The last regular plan and the last special plan drive most branches below, and null
        // means the client has no such record. ultimoPlanUsuario may later be set to null again
        // when the base date turns out to be in the past, so later null checks cover that case
        // too.
        ultimoPlanUsuario = plan_usuario_bll.GetUltimoPlanDelCliente(cc, cdgimnasio);

        PlanesUsuarioEspecialBll plan_usuario_especial_bll = new PlanesUsuarioEspecialBll(cdgimnasio);
        gim_planes_usuario_especiales ultimoPlanUsuarioEspecial = new gim_planes_usuario_especiales();
        ultimoPlanUsuarioEspecial = plan_usuario_especial_bll.GetUltimoPlanDelCliente(cc, cdgimnasio);

        DateTime ultimaFechaVcto = DateTime.Now;
        //verifica si viene los datos de un request o de un round trip
        if (idplan > 0)
        {
          // A positive idplan from the request wins; with zero or a negative value, the code of
          // the client's last regular plan is used instead, and planactu stays 0 when there is
          // none.
          planactu = idplan;
        }
        else
        {
          if (ultimoPlanUsuario != null)
          {
            planactu = Convert.ToInt32(ultimoPlanUsuario.plusu_codigo_plan);
          }
        }

        //Carga el plan actual
        if (planactu > 0 && planactu != 999)
        {
          // The code 999 is kept out of every plan lookup on this and the proration path. A plan
          // with bitApportionmentRate set and bitProrrateoXPeriodo not set turns proration on even
          // when the caller passed false; the client-type check below may still turn it off again.
          Planes_Cumple_Pago_Inscripcion = planesBll.GetPlanByIdPlan(planactu, cdgimnasio);
          if (Planes_Cumple_Pago_Inscripcion != null && planactu != 999)
          {
            if (Planes_Cumple_Pago_Inscripcion.bitApportionmentRate == true)
            {
              if (Planes_Cumple_Pago_Inscripcion.bitProrrateoXPeriodo == true)
              {
                //si sobra dejar quieto
              }
              else
              {
                bitprorrateo = true;
              }
            }
          }
        }

        //variables de valores del plan actual
        if (bitprorrateo)
        {
          bool bitNewClient = false;
          bool bitRenovatedClient = false;
          bool bitClientesReactivados = false;
          int intReactivationLimit = 0;
          tblConfiguracion tblConfigaux = new tblConfiguracion();
          ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);

          // The three flags default to false when the configuration row or the value is missing,
          // which drops proration for that client type; intReactivationLimit defaults to 0.
          tblConfigaux = configBll.GetConfiguration(cdgimnasio);
          if (tblConfigaux != null)
          {
            bitNewClient = tblConfigaux.bitNewClient ?? false;
            bitRenovatedClient = tblConfigaux.bitRenovatedClient ?? false;
            bitClientesReactivados = tblConfigaux.bitClientesReactivados ?? false;
            intReactivationLimit = tblConfigaux.intReactivationLimit;
          }

          string tipodecliente = "";
          gim_planes plan = new gim_planes();

          if (ultimoPlanUsuario == null)
          {
            tipodecliente = "Cumple_Como_cliente_nuevo";
          }
          else if (ultimoPlanUsuario != null)
          {
            int dias = 0;
            plan = new gim_planes();
            plan = planesBll.GetPlanByIdPlan((Int32)ultimoPlanUsuario.plusu_codigo_plan, cdgimnasio);
            if (plan != null)
            {
              // pla_diasinscripcion extends the last expiry by extra days before the client is
              // classified; a missing plan or a null value counts as no extra days.
              dias = (plan.pla_diasinscripcion == null) ? 0 : (Int32)plan.pla_diasinscripcion;
            }

            DateTime fechavcto_mas_diasinscripcion = new DateTime();
            DateTime fechavcto_mas_limitedereactivacion = new DateTime();

            fechavcto_mas_diasinscripcion = Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto).AddDays(dias);
            fechavcto_mas_limitedereactivacion = Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_compra).AddDays(intReactivationLimit);

            // The checks are not exclusive, so the else-if can overwrite nuevo with reactivado.
            // Example with expiry on day 10, 5 extra days and a limit of 30: on day 20, day 15 is
            // past so nuevo is set, then day 15 plus 30 days is still ahead, so reactivado
            // replaces it. On day 12 the result is renovado. When today equals the extended date
            // and the limit is 0, tipodecliente stays empty.
            if (DateTime.Now.Date > fechavcto_mas_diasinscripcion.Date) { tipodecliente = "Cumple_Como_cliente_nuevo"; }
            if (fechavcto_mas_diasinscripcion.Date > DateTime.Now.Date) { tipodecliente = "Cumple_Como_cliente_renovado"; }
            else if (fechavcto_mas_diasinscripcion.Date.AddDays(intReactivationLimit) > DateTime.Now.Date) { tipodecliente = "Cumple_Como_cliente_reactivado"; }
          }

          // Each client type keeps proration only when its configuration flag is on; an empty type
          // reaches the default case and leaves bitprorrateo unchanged.
          switch (tipodecliente)
          {
            case "Cumple_Como_cliente_nuevo":
              if (bitNewClient == false) { bitprorrateo = false; }
              break;
            case "Cumple_Como_cliente_renovado":
              if (bitRenovatedClient == false) { bitprorrateo = false; }
              break;
            case "Cumple_Como_cliente_reactivado":
              if (bitClientesReactivados == false) { bitprorrateo = false; }
              break;
            default:
              break;
          }
        }

        // The gym's keep-same-start-day setting decides, in most month branches below, whether a
        // span of months ends one day before the same day of the month (true) or on it (false).
        GimnasioBll gimnasio_bll = new GimnasioBll(cdgimnasio);
        gim_gimnasio gimnasio = new gim_gimnasio();
        gimnasio = gimnasio_bll.GetGymById(cdgimnasio);
        bool conservaIgualFechaInicio = false;
        // A gym that can't be found counts as keeping the same start day.
        if (gimnasio == null) { conservaIgualFechaInicio = true; }
        else
        {
          conservaIgualFechaInicio = gimnasio.gim_ConservaIgualFechaInicio ?? false;
        }

        //fecha inicio del servicio actual y seleccionado
        if (ultimoPlanUsuario != null && ultimoPlanUsuarioEspecial != null)
        {
          // With both kinds of plan, the base date is the later of the two expiries with the time
          // removed; when they are equal both ifs assign the same value.
          var fechavctoservicio = Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto);
          var fechavctoporcentajeentrenamiento = Convert.ToDateTime(ultimoPlanUsuarioEspecial.plusu_fecha_vcto);

          if (fechavctoservicio.Date >= fechavctoporcentajeentrenamiento.Date)
          {
            ultimaFechaVcto = fechavctoservicio.Date;
          }
          if (fechavctoporcentajeentrenamiento.Date >= fechavctoservicio.Date)
          {
            ultimaFechaVcto = fechavctoporcentajeentrenamiento.Date;
          }
        }

        if (ultimoPlanUsuario != null && ultimoPlanUsuarioEspecial == null)
        {
          // With only a regular plan, an expiry today or later moves one day forward when
          // prorating, so the prorated period starts after it; otherwise the expiry itself is the
          // base. Keeping the same start day skips that shift. With no plan of either kind,
          // ultimaFechaVcto stays at DateTime.Now including the time of day.
          var fechavctoserviciobase = Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto);
          if (conservaIgualFechaInicio)
          {
            ultimaFechaVcto = fechavctoserviciobase.Date;
          }
          else
          {

            if (fechavctoserviciobase.Date >= DateTime.Now.Date)
            {
              if (bitprorrateo)
              {
                ultimaFechaVcto = fechavctoserviciobase.Date.AddDays(1);
              }
              else
              {
                ultimaFechaVcto = fechavctoserviciobase.Date;
              }
            }
            else//si la fecha vigente del plan es inferior a la fecha actual
            {
              ultimaFechaVcto = fechavctoserviciobase.Date;
            }
          }
        }

        if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial != null)
        {
          // Same rule as the regular-only case, applied to the special plan's expiry.
          var fechavctoserviciobase = Convert.ToDateTime(ultimoPlanUsuarioEspecial.plusu_fecha_vcto);
          if (conservaIgualFechaInicio)
          {
            ultimaFechaVcto = fechavctoserviciobase.Date;
          }
          else
          {

            if (fechavctoserviciobase.Date >= DateTime.Now.Date)
            {
              if (bitprorrateo)
              {
                ultimaFechaVcto = fechavctoserviciobase.Date.AddDays(1);
              }
              else
              {
                ultimaFechaVcto = fechavctoserviciobase.Date;
              }
            }
            else//si la fecha vigente del plan es inferior a la fecha actual
            {
              ultimaFechaVcto = fechavctoserviciobase.Date;
            }
          }
        }


        //la fecha de vencimiento es menor a la actual
        bool diasest = false;
        // A base date in the past is pulled up to today, and diasest records that so the plain
        // day-based branches start today instead of the day after. Clearing ultimoPlanUsuario
        // makes every later check treat the client as having no regular plan; planactu is dropped
        // only when the request sent the literal string "0".
        if (ultimaFechaVcto.Date < DateTime.Now.Date)
        {
          ultimaFechaVcto = DateTime.Now.Date;
          //utilizado para reestablecer los dias en los planes de
          //mensual a dias y dejarlos al dia actual
          diasest = true;
          ultimoPlanUsuario = null;
          //anula la seleccion del plan actual
          if (getidplan == "0")//anular plan actual si fue inferior a la fecha actual
          {
            planactu = 0;
          }
        }
        DateTime inicio = DateTime.Now;
        DateTime fin = DateTime.Now;

        DateTime fechaInicioPlanOriginal = DateTime.Now;
        DateTime fechaFinPlanOriginal = DateTime.Now;

        // An empty getfechainicio means today. At this point only a date after today moves inicio
        // and fechaInicioPlanOriginal; the branches below may still move the start to this date
        // when it falls after the base date.
        DateTime fecharegistropago = (getfechainicio == "") ? DateTime.Now.Date : Convert.ToDateTime(getfechainicio);
        DateTime fecharegistro = DateTime.Now;
        //verifica que la fecha de inicio enviada desde java sea mayor a la del sistema
        if (fecharegistropago.Date > DateTime.Now.Date)
        {
          inicio = fecharegistropago;
          fechaInicioPlanOriginal = fecharegistropago;
        }
        //--------------------------------------------------------------
        //-------------------prorrateo---------------------------------
        if (bitprorrateo)
        {

          // The configuration is read again to get specificDayMonth, the day of the month on which
          // prorated periods are cut.
          ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
          tblConfiguracion tblConfig = new tblConfiguracion();
          tblConfig = configBll.GetConfiguration(cdgimnasio);
          int diaPeriodo = 0;
          DateTime fechaDesde;
          fechaDesde = DateTime.Now;
          // fechaDesde starts at the later of now and the base date. For more than one unit it is
          // pushed ahead by that many months, so two units bought while the base date is on day 12
          // give a fechaDesde on day 12 two months later; one unit leaves it unchanged.
          if (ultimaFechaVcto > fechaDesde)
          {
            fechaDesde = ultimaFechaVcto;
          }
          int cantMeses = cantidadInscSeleccionada;
          if (cantMeses > 1)
          {
            fechaDesde = fechaDesde.AddMonths(cantMeses);
          }
          //fechaDesde//fecha inicial de cobro del plan en  anticipado
          DateTime fechaporper = new DateTime(fechaDesde.Year, fechaDesde.Month, 1); //siempre deja el primer dia del mes - fechaporper
          DateTime aux = DateTime.Now;
          if (tblConfig != null)
          {
            // A missing configuration or a null day leaves diaPeriodo at 0, so every day of the
            // month is greater than it and the after-the-cut-day branches are taken below.
            diaPeriodo = (tblConfig.specificDayMonth == null) ? 0 : Convert.ToInt32(tblConfig.specificDayMonth);
          }

          //31 para obtener ultimo dia del mes
          var meses = 1; //cuenta
          // The value 31 means the last day of fechaDesde's month: the first of the next month
          // minus one day, giving 30 in a 30-day month or 28 or 29 in February. For 28 to 30 only
          // February is adjusted, so 30 becomes 28 or 29 there and stays as is in any other month.
          if (diaPeriodo == 31)
          {
            aux = fechaporper.AddMonths(meses);
            aux = aux.AddDays(-1);
            diaPeriodo = aux.Day;
          }
          else if (diaPeriodo >= 28)//28 29 30
          {
            aux = fechaporper.AddMonths(meses);
            aux = aux.AddDays(-1);
            if (aux.Month == 2)
            {
              diaPeriodo = aux.Day;
            }
          }


          //(dias de diferencia)
          int cantidaddias = 0;
          int diainicial = 0;
          // diainicial is the day of fechaDesde when fechaDesde's date is later than the base
          // date, otherwise the day of inicio. cantidaddias is the distance between that day and
          // the cut day as a positive number: cut day 5 and day 20 give 15, cut day 25 and day 20
          // give 5.
          if (fechaDesde.Date > ultimaFechaVcto.Date)
          {//atrasado(moroso)
            diainicial = fechaDesde.Day;
          }
          else//igual o al dia
          {
            diainicial = inicio.Day;
          }
          //cuando no tiene planes anteriores y tiene plan especial
          //ojo en algunas inscripciones inserta la misma fecha en planes y planes especiales
          if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial != null)
          {
            // In each case with a previous plan of either kind, the prorated period begins on the
            // base date; with none, inicio keeps its earlier value. All four branches compute
            // cantidaddias the same way.
            inicio = ultimaFechaVcto;
            cantidaddias = diaPeriodo - diainicial;
            cantidaddias = (cantidaddias < 0) ? cantidaddias * -1 : cantidaddias;
          }
          else if (ultimoPlanUsuario != null && ultimoPlanUsuarioEspecial == null)
          {
            inicio = ultimaFechaVcto;
            cantidaddias = diaPeriodo - diainicial;
            cantidaddias = (cantidaddias < 0) ? cantidaddias * -1 : cantidaddias;
          }
          else if (ultimoPlanUsuario != null && ultimoPlanUsuarioEspecial != null)
          {
            inicio = ultimaFechaVcto;
            cantidaddias = diaPeriodo - diainicial;
            cantidaddias = (cantidaddias < 0) ? cantidaddias * -1 : cantidaddias;
          }
          else
          {
            cantidaddias = diaPeriodo - diainicial;
            cantidaddias = (cantidaddias < 0) ? cantidaddias * -1 : cantidaddias;
          }

          if (planactu > 0 && planactu != 999)
          {
            Planes_Pago_Only_Inscripcion = planesBll.GetPlanByIdPlan(planactu, cdgimnasio);
            if (Planes_Pago_Only_Inscripcion == null && planactu == 999) { }

            // When the lookup returns null, the else at the end of this block throws because
            // planactu can't be 999 here.
            Planes_Pago_Only_Inscripcion = planesBll.GetPlanByIdPlan(planactu, cdgimnasio);
            if (Planes_Pago_Only_Inscripcion != null)
            {
              // Only a plan with pla_reconocer_fecha gets a fixed expiry; a null pla_fecha_vcto
              // falls back to now.
              if (Planes_Pago_Only_Inscripcion.pla_reconocer_fecha)
              {
                reconocer = Convert.ToBoolean(Planes_Pago_Only_Inscripcion.pla_reconocer_fecha);
                //obtiene la fecha que se debe reconocer
                fechavct = Convert.ToDateTime(Planes_Pago_Only_Inscripcion.pla_fecha_vcto ?? DateTime.Now);
              }

              tipoplan = Planes_Pago_Only_Inscripcion.pla_tipo;
              tipoduracionplan = Planes_Pago_Only_Inscripcion.pla_tipoMensualidad;
              // Each numeric or boolean field is turned into text and parsed back; an empty text
              // gives 0 or false, and any other text that doesn't parse makes Convert throw.
              cantidadPeriodo = (Planes_Pago_Only_Inscripcion.pla_cantidad.ToString() == null) ? 0 : (Planes_Pago_Only_Inscripcion.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(Planes_Pago_Only_Inscripcion.pla_cantidad.ToString());
              diasVigencia = (Planes_Pago_Only_Inscripcion.pla_vigencia.ToString() == null) ? 0 : (Planes_Pago_Only_Inscripcion.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(Planes_Pago_Only_Inscripcion.pla_vigencia.ToString());
              esquemaPuntos = (Planes_Pago_Only_Inscripcion.pla_boolesquemapuntos.ToString() == null) ? false : (Planes_Pago_Only_Inscripcion.pla_boolesquemapuntos.ToString() == "") ? false : Convert.ToBoolean(Planes_Pago_Only_Inscripcion.pla_boolesquemapuntos.ToString());
              puntosPeriodo = (Planes_Pago_Only_Inscripcion.pla_intpuntos.ToString() == null) ? 0 : (Planes_Pago_Only_Inscripcion.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(Planes_Pago_Only_Inscripcion.pla_intpuntos.ToString());
              capacidadTiquetes = (Planes_Pago_Only_Inscripcion.pla_can_tiq_spi.ToString() == null) ? 0 : (Planes_Pago_Only_Inscripcion.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(Planes_Pago_Only_Inscripcion.pla_can_tiq_spi.ToString());
              int cant = 0;
              if (tipoplan != string.Empty)
              {
                // Simultaneous plans start now, or on a later registration date, whatever the
                // current plan, so both inicio and the base date are reset; other plans move to
                // the registration date only when it comes after the base date.
                if (Planes_Pago_Only_Inscripcion.pla_permitir_simultaneos == true)
                {
                  if (fecharegistropago.Date > DateTime.Now.Date)//inicia como sugerencia el sistema
                  {
                    ultimaFechaVcto = fecharegistropago;
                    inicio = fecharegistropago;
                  }
                  else
                  {
                    ultimaFechaVcto = DateTime.Now;
                    inicio = DateTime.Now;
                  }
                }
                else
                {
                  if (fecharegistropago.Date > ultimaFechaVcto.Date)//inicia como sugerencia el sistema
                  {
                    ultimaFechaVcto = fecharegistropago;
                    inicio = fecharegistropago;
                  }
                }

                // Monthly plans: duration D counts days and duration M counts months. cant starts
                // as the plan's period length.
                if (tipoplan.Trim() == "M")
                {

                  cant = cantidadPeriodo;
                  if (tipoduracionplan.Trim() == "D") // 1 DIA/MESES 
                  {

                    // The day-based prorated case only sets fin for a client whose regular plan is
                    // null; otherwise fin keeps its earlier value and the final clamp keeps it
                    // from falling before inicio.
                    if (ultimoPlanUsuario == null)
                    {
                      TimeSpan ts = fin - inicio;
                      if (diaPeriodo == inicio.Day)
                      {
                        // Starting exactly on the cut day, one unit covers 1 day and each further
                        // unit adds a full period: three units of a 30-day period give 1 + 30 × 2
                        // = 61 days.
                        cant = (cantidadInscSeleccionada == 1) ? 1 : (cantidadInscSeleccionada > 1) ? 1 + (cantidadPeriodo * (cantidadInscSeleccionada - 1)) : 1;
                        fin = inicio.AddDays(cant);
                      }
                      else if (diaPeriodo < inicio.Day)//si el dia proporcionado es menor al la fecha de hoy
                      {
                        int anho;
                        DateTime auxfechacal;
                        anho = (DateTime.Now.AddMonths(1)).Year;
                        // The cut date is the configured day in the month after now. If that day
                        // doesn't exist in that month, for example 31 in a 30-day month, the
                        // nearest valid day of that month is used.
                        auxfechacal = getFecha(anho, (DateTime.Now.AddMonths(1)).Month, diaPeriodo);

                        // When inicio falls after the cut day, fin is inicio plus one period, but
                        // no later than the cut day of the month after now.
                        fin = inicio.AddDays(cant);
                        if (fin.Date > auxfechacal.Date)
                        {
                          fin = auxfechacal;
                        }
                      }
                      else
                      {
                        // When inicio falls before the cut day, fin is inicio plus cantidaddias,
                        // the distance to the cut day computed above.
                        cant = ((cantidadInscSeleccionada == 1)) ? 0 : (cantidadInscSeleccionada > 1) ? cantidadPeriodo * (cantidadInscSeleccionada - 1) : 1;
                        fin = inicio.AddDays(cantidaddias);
                      }
                      ts = fin - inicio;

                    }
                  } //-------------------------------------------------------------------------
                  if (tipoduracionplan.Trim() == "M")
                  {
                    // For month-based proration the first unit is the prorated stub, so cant is
                    // the extra whole months: 1 unit gives 0 and 3 units give 2, while 0 or a
                    // negative count is kept as is.
                    cant = (cantidadInscSeleccionada > 1) ? cantidadInscSeleccionada - 1 : (cantidadInscSeleccionada == 1) ? 0 : cantidadInscSeleccionada;
                    if (Planes_Pago_Only_Inscripcion.pla_permitir_simultaneos == true)
                    {
                      // A simultaneous plan starts one day after its computed start.
                      inicio = inicio.AddDays(1);
                    }
                    // This is reached, for example, when several units pushed fechaDesde months
                    // past the base date. fin is fechaDesde itself, moved back to the cut day of
                    // fechaDesde's month when that day has already passed within it.
                    if (fechaDesde.Date > ultimaFechaVcto.Date)
                    {//atrasado(moroso)
                      if (diaPeriodo == fechaDesde.Day)
                      {
                        fin = fechaDesde;
                      }
                      else if (diaPeriodo < fechaDesde.Day)
                      {
                        // The cut date falls in fechaDesde's month. If that month has fewer days
                        // than diaPeriodo, the nearest valid day of that month is used.
                        DateTime fechaCorte = getFecha(fechaDesde.Year, fechaDesde.Month, diaPeriodo);
                        fin = fechaDesde;
                        if (fin.Date > fechaCorte.Date)
                        {
                          fin = fechaCorte;
                        }
                      }
                      else
                      {
                        fin = fechaDesde;
                      }
                    }
                    else
                    {
                      // Otherwise the arithmetic starts from inicio. On the cut day, fin is inicio
                      // plus one day plus cant months, and keeping the same start day takes that
                      // day back off. Example: inicio on the 5th, cut day 5, three units, not
                      // keeping: fin is the 6th two months later.
                      if (diaPeriodo == inicio.Day)
                      {
                        fin = inicio.AddDays(1);
                        if (conservaIgualFechaInicio)
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = fin.AddMonths(cant);
                        }
                      }
                      else if (diaPeriodo < inicio.Day)//si el dia proporcionado es menor al la fecha de hoy
                      {
                        int anho;
                        DateTime auxfechacal;
                        anho = (DateTime.Now.AddMonths(1)).Year;
                        auxfechacal = getFecha(anho, (DateTime.Now.AddMonths(1)).Month, diaPeriodo);

                        // After the cut day, fin is one month from inicio but no later than the
                        // cut day of the month after now; then cant more months are added, minus a
                        // day when keeping the same start day.
                        fin = inicio.AddMonths(1);
                        if (fin.Date > auxfechacal.Date)
                        {
                          fin = auxfechacal;
                        }
                        if (conservaIgualFechaInicio)
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = fin.AddMonths(cant);
                        }
                      }
                      else
                      {
                        // Before the cut day, fin first reaches the cut day through cantidaddias
                        // and then adds cant months.
                        fin = inicio.AddDays(cantidaddias);
                        if (conservaIgualFechaInicio)
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays((cant == 0) ? 0 : 0);
                        }
                      }
                    }
                    TimeSpan ts = fin - inicio;
                  }
                }
                else if (tipoplan.Trim() == "T")
                {
                  //----------------------------tiquetera-------------------------
                  bool tiquetera_dias = (!Convert.ToBoolean(Planes_Pago_Only_Inscripcion.pla_tiquetera_dias)) ? false : Convert.ToBoolean(Planes_Pago_Only_Inscripcion.pla_tiquetera_dias);
                  // Ticket books follow the monthly shapes: tiquetera_dias mirrors the day-based
                  // case with diasVigencia as the period, and tiquetera_mes mirrors the
                  // month-based case. When both flags are set, the day form is used.
                  bool tiquetera_mes = (!Convert.ToBoolean(Planes_Pago_Only_Inscripcion.pla_tiquetera_mes)) ? false : Convert.ToBoolean(Planes_Pago_Only_Inscripcion.pla_tiquetera_mes);

                  if (tiquetera_dias)
                  {
                    cant = diasVigencia;//cantidad de dias que incluye la tiquetera

                    // As in the day-based monthly case, fin is only set here for a client whose
                    // regular plan is null.
                    if (ultimoPlanUsuario == null)
                    {

                      if (diaPeriodo == inicio.Day)
                      {

                        cant = (cantidadInscSeleccionada == 1) ? 1 : (cantidadInscSeleccionada) > 1 ? 1 + cant * (cantidadInscSeleccionada - 1) : 1;
                        fin = inicio.AddDays(cant);
                      }
                      else if (diaPeriodo < inicio.Day)//el dia es menor que la fecha actual
                      {
                        int anho;
                        DateTime auxfechacal;
                        anho = (DateTime.Now.AddMonths(1)).Year;
                        auxfechacal = getFecha(anho, (DateTime.Now.AddMonths(1)).Month, diaPeriodo);

                        // Here fin uses the validity of a single book; cant is recomputed for the
                        // extra books only after fin is set.
                        fin = inicio.AddDays(cant);

                        if (fin.Date > auxfechacal.Date)
                        {
                          fin = auxfechacal;
                        }
                        cant = (cantidadInscSeleccionada == 1) ? 0 : (cantidadInscSeleccionada) > 1 ? cant * (cantidadInscSeleccionada - 1) : 1;
                      }
                      else
                      {
                        cant = (cantidadInscSeleccionada == 1) ? 0 : (cantidadInscSeleccionada) > 1 ? cant * (cantidadInscSeleccionada - 1) : 1;
                        fin = inicio.AddDays(cantidaddias);
                      }
                    }
                  }
                  else if (tiquetera_mes)
                  {
                    // Same month arithmetic as the monthly prorated case, with the same meaning of
                    // cant.
                    cant = (cantidadInscSeleccionada > 1) ? cantidadInscSeleccionada - 1 : (cantidadInscSeleccionada == 1) ? 0 : cantidadInscSeleccionada;
                    if (Planes_Pago_Only_Inscripcion.pla_permitir_simultaneos == true)
                    {
                      inicio = inicio.AddDays(1);
                    }
                    if (fechaDesde.Date > ultimaFechaVcto.Date)
                    {//atrasado(moroso)
                      if (diaPeriodo == fechaDesde.Day)
                      {
                        fin = fechaDesde;
                      }
                      else if (diaPeriodo < fechaDesde.Day)
                      {
                        DateTime fechaCorte = getFecha(fechaDesde.Year, fechaDesde.Month, diaPeriodo);
                        fin = fechaDesde;
                        if (fin.Date > fechaCorte.Date)
                        {
                          fin = fechaCorte;
                        }
                      }
                      else
                      {
                        fin = fechaDesde;
                      }
                    }
                    else
                    {
                      if (diaPeriodo == inicio.Day)
                      {
                        fin = inicio.AddDays(1);
                        if (conservaIgualFechaInicio)
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = fin.AddMonths(cant);
                        }
                      }
                      else if (diaPeriodo < inicio.Day)//si el dia proporcionado es menor al la fecha de hoy
                      {
                        int anho;
                        DateTime auxfechacal;
                        anho = (DateTime.Now.AddMonths(1)).Year;
                        auxfechacal = getFecha(anho, (DateTime.Now.AddMonths(1)).Month, diaPeriodo);

                        fin = inicio.AddMonths(1);
                        if (fin.Date > auxfechacal.Date)
                        {
                          fin = auxfechacal;
                        }
                        if (conservaIgualFechaInicio)
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = fin.AddMonths(cant);
                        }
                      }
                      else
                      {
                        fin = inicio.AddDays(cantidaddias);
                        if (conservaIgualFechaInicio)
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = fin.AddMonths(cant);
                          fin = fin.AddDays((cant == 0) ? 0 : 0);
                        }
                      }
                    }
                    TimeSpan ts = fin - inicio;
                  }
                }
              }
              else { throw new Exception("El plan no existe"); }
            }
            else
            {
              if (planactu != 999)
              {
                // A plan code that finds no plan stops the sale with an exception, as does a found
                // plan with an empty type.
                throw new Exception("El plan no existe");
              }
            }
          }
        }
        //termina prorrateo
        //Plan naturaal y automático
        else
        {
          // Without proration the dates come from whole periods. When planactu is 0 or no plan is
          // found, inicio and fin keep their earlier values and only the final clamp applies.
          if (planactu > 0)
          {
            Planes_Cumple_Pago_Inscripcion = planesBll.GetPlanByIdPlan(planactu, cdgimnasio);
            if (Planes_Cumple_Pago_Inscripcion != null)
            {
              if (Planes_Cumple_Pago_Inscripcion.pla_reconocer_fecha)
              {
                reconocer = Convert.ToBoolean(Planes_Cumple_Pago_Inscripcion.pla_reconocer_fecha);
                fechavct = Convert.ToDateTime(Planes_Cumple_Pago_Inscripcion.pla_fecha_vcto ?? DateTime.Now);
              }
              // Plans that aren't packages compute a real period; packages, handled in the else
              // near the end, only get a start and end on one day.
              if (Planes_Cumple_Pago_Inscripcion.bitPaquete == false)
              {
                if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)
                {
                  if (fecharegistropago.Date > DateTime.Now.Date)//inicia como sugerencia el sistema
                  {
                    ultimaFechaVcto = fecharegistropago;
                    inicio = fecharegistropago;
                  }
                  else
                  {
                    ultimaFechaVcto = DateTime.Now;
                    inicio = DateTime.Now;
                  }
                }
                else
                {
                  if (fecharegistropago.Date > ultimaFechaVcto.Date)//inicia como sugerencia el sistema
                  {
                    ultimaFechaVcto = fecharegistropago;
                    inicio = fecharegistropago;
                  }
                }

                #region flujo de cambio de fecha de inicio
                bool flagFechasIngualesInicioAFin = false;
                var datosConservarDiadeInicio = new eDatosConservarDiadeInicio();
                // The start-day flow runs only for plans with the consecutive-purchase flag. When
                // Validar_ConservarDiadeInicio reports a day to keep, the base date moves to that
                // day within the base date's month, and each branch below then starts on the base
                // date itself instead of on the day after.
                if (Planes_Cumple_Pago_Inscripcion.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == true)
                {
                  datosConservarDiadeInicio = Validar_ConservarDiadeInicio(cdgimnasio, cc);
                }
                if ((datosConservarDiadeInicio != null) && (datosConservarDiadeInicio.bitConservarDiadeInicio == true) && (Planes_Cumple_Pago_Inscripcion.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == true))
                {
                  flagFechasIngualesInicioAFin = true;
                  DateTime fecha = getFecha(Convert.ToInt32(ultimaFechaVcto.Year), Convert.ToInt32(ultimaFechaVcto.Month), Convert.ToInt32(datosConservarDiadeInicio.dia));
                  ultimaFechaVcto = fecha.Date;
                }
                #endregion

                tipoplan = Planes_Cumple_Pago_Inscripcion.pla_tipo;
                tipoduracionplan = Planes_Cumple_Pago_Inscripcion.pla_tipoMensualidad;
                cantidadPeriodo = (Planes_Cumple_Pago_Inscripcion.pla_cantidad.ToString() == null) ? 0 : (Planes_Cumple_Pago_Inscripcion.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(Planes_Cumple_Pago_Inscripcion.pla_cantidad.ToString());
                diasVigencia = (Planes_Cumple_Pago_Inscripcion.pla_vigencia.ToString() == null) ? 0 : (Planes_Cumple_Pago_Inscripcion.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(Planes_Cumple_Pago_Inscripcion.pla_vigencia.ToString());
                esquemaPuntos = (Planes_Cumple_Pago_Inscripcion.pla_boolesquemapuntos.ToString() == null) ? false : (Planes_Cumple_Pago_Inscripcion.pla_boolesquemapuntos.ToString() == "") ? false : Convert.ToBoolean(Planes_Cumple_Pago_Inscripcion.pla_boolesquemapuntos.ToString());
                puntosPeriodo = (Planes_Cumple_Pago_Inscripcion.pla_intpuntos.ToString() == null) ? 0 : (Planes_Cumple_Pago_Inscripcion.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(Planes_Cumple_Pago_Inscripcion.pla_intpuntos.ToString());
                capacidadTiquetes = (Planes_Cumple_Pago_Inscripcion.pla_can_tiq_spi.ToString() == null) ? 0 : (Planes_Cumple_Pago_Inscripcion.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(Planes_Cumple_Pago_Inscripcion.pla_can_tiq_spi.ToString());

                int cant = 0;
                if (tipoplan != string.Empty)
                {
                  if (tipoplan.Trim() == "M")
                  {
                    if (tipoduracionplan.Trim() == "D") // 1 DIA/MESES 
                    {

                      if (flagFechasIngualesInicioAFin == false)
                      {
                        // cant is the number of days sold, period length times units: a 30-day
                        // period and two units give 60.
                        cant = cantidadPeriodo * cantidadInscSeleccionada;
                        if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial == null)
                        {
                          // With no previous plan of either kind, the span is inclusive, which is
                          // why one is taken off: 60 days starting on day 1 end on day 60.
                          fin = inicio.AddDays(cant - 1);
                          TimeSpan ts = fin - inicio;
                        }
                        else
                        {
                          // With a base date today or later, the new span starts on the day after
                          // it, or today when the plan allows simultaneous use or when the base
                          // date was pulled up from the past (diasest).
                          if (ultimaFechaVcto.Date >= DateTime.Now.Date)
                          {
                            DateTime fechaInicio;
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            {
                              fechaInicio = DateTime.Now.Date;
                            }
                            else
                            {
                              fechaInicio = (!diasest) ? ultimaFechaVcto.AddDays(1) : DateTime.Now.Date;
                            }

                            fin = fechaInicio.AddDays(cant - 1);
                            inicio = fechaInicio;
                          }
                          else
                          {
                            // A base date before today: simultaneous plans count from now, others
                            // from inicio raised to today, both inclusive.
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            {
                              fin = DateTime.Now.AddDays(cant - 1);
                            }
                            else
                            {
                              if (inicio.Date < DateTime.Now.Date) { inicio = DateTime.Now.Date; }
                              fin = inicio.AddDays(cant - 1);
                            }
                          }
                        }
                      }
                      else if (flagFechasIngualesInicioAFin == true)
                      {
                        // Start-day flow: the inclusive span starts on the adjusted base date
                        // itself.
                        cant = cantidadPeriodo * cantidadInscSeleccionada;
                        inicio = ultimaFechaVcto;
                        fin = ultimaFechaVcto.AddDays(cant - 1);
                        TimeSpan ts = fin - ultimaFechaVcto;
                      }
                    }
                    if (tipoduracionplan.Trim() == "M")
                    {
                      if (flagFechasIngualesInicioAFin == false)
                      {
                        // cant is the number of months sold, period times units.
                        cant = cantidadPeriodo * cantidadInscSeleccionada;
                        if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial == null)
                        {//cliente nunca ha asistido al gym                          
                          // First purchase: fin is cant months after inicio. Keeping the same
                          // start day makes the span inclusive by taking one day off, and a
                          // simultaneous plan then also starts one day later.
                          fin = inicio.AddMonths(cant);
                          if (conservaIgualFechaInicio)
                          {
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            {
                              inicio = inicio.AddDays(1);
                            }

                            fin = inicio.AddMonths(cant);
                            fin = fin.AddDays(-1);
                          }
                          else
                          {
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            { }
                            fin = inicio.AddMonths(cant);
                          }
                          TimeSpan ts = fin - inicio;
                        }
                        else
                        {//si ha asistido
                          // A current base date, or a simultaneous plan, continues from the base
                          // date. Keeping the start day begins on the base date itself, one day
                          // later for simultaneous plans, and ends one day before the same day
                          // cant months later.
                          if (ultimaFechaVcto.Date >= DateTime.Now.Date || Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//fin de plan activo superior a hoy -> NORMAL
                          {
                            if (conservaIgualFechaInicio)
                            {
                              if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                              {
                                ultimaFechaVcto = ultimaFechaVcto.AddDays(1);
                              }
                              DateTime fechaInicio = ultimaFechaVcto;
                              fin = fechaInicio.AddMonths(cant);
                              fin = fin.AddDays(-1);
                              TimeSpan ts = fin - fechaInicio;
                              inicio = fechaInicio;
                            }
                            else
                            {
                              // Otherwise the start is the day after the base date and the end
                              // depends on the plan's proration flags; specificDayMonth is read
                              // from the configuration, and a null value converts to 0.
                              DateTime dateFechaInicio = ultimaFechaVcto;
                              dateFechaInicio = dateFechaInicio.AddDays(1);
                              ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
                              tblConfiguracion tblConfig = new tblConfiguracion();
                              tblConfig = configBll.GetConfiguration(cdgimnasio);
                              var meses2 = 0;
                              var fechapormes2 = Convert.ToInt32(tblConfig.specificDayMonth);
                              if (Planes_Cumple_Pago_Inscripcion.bitProrrateoXPeriodo == true)
                              {
                                // Per-period proration: cant months minus one day, or no change
                                // when cant is 0.
                                fin = dateFechaInicio.AddMonths(cant);
                                fin = fin.AddDays((cant == 0) ? 0 : -1);
                              }
                              else if (Planes_Cumple_Pago_Inscripcion.bitProrrateoXPeriodo == false &&
                                        Planes_Cumple_Pago_Inscripcion.bitApportionmentRate == true)
                              {
                                // Apportionment without per-period proration: fin lies the
                                // distance in days between the start day and the configured day
                                // ahead of the start. A start on the 11th with day 5 gives 6 days,
                                // ending on the 17th.
                                meses2 = fechapormes2 - dateFechaInicio.Day;
                                meses2 = (meses2 < 0) ? meses2 * -1 : meses2;
                                fin = dateFechaInicio.AddDays(meses2);
                              }
                              else
                              {
                                fin = dateFechaInicio.AddMonths(cant);
                                fin = fin.AddDays((cant == 0) ? 0 : 0);
                              }

                              TimeSpan ts = fin - dateFechaInicio;
                              inicio = dateFechaInicio;
                              // Zero months sold leaves a one-day period on the start, whichever
                              // end was computed above.
                              if (cant == 0)
                              {
                                fin = dateFechaInicio; //prorrateo
                              }
                            }
                          }
                          else
                          {
                            ePlanActualInscripcion ePlanActInc = new ePlanActualInscripcion();
                            PlanesUsuarioBll plaU_bll = new PlanesUsuarioBll();
                            // For a base date before today on a plan without simultaneous use, the
                            // expiry including registration days decides: when null or past, the
                            // new span starts now and lasts cantidadPeriodo months, one period
                            // whatever the units chosen.
                            ePlanActInc = plaU_bll.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);
                            if (ePlanActInc == null || ePlanActInc.fecha_vcto_ins.Date < DateTime.Now.Date)
                            {
                              inicio = DateTime.Now;
                              if (conservaIgualFechaInicio)
                              {
                                if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                                {
                                  inicio = inicio.AddDays(1);
                                }
                                fin = inicio.AddMonths(cantidadPeriodo);
                                fin = fin.AddDays(-1);
                              }
                              else
                              {
                                if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                                {
                                  inicio = DateTime.Now.Date;
                                }
                                fin = inicio.AddMonths(cantidadPeriodo);
                              }
                            }
                            else if (ultimaFechaVcto.Date >= DateTime.Now.Date || Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)
                            {
                              if (conservaIgualFechaInicio)
                              {
                                inicio = (ultimoPlanUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto);
                                fin = inicio.AddMonths(cantidadPeriodo);
                                fin = fin.AddDays(-1);
                              }
                              else
                              {
                                inicio = (ultimoPlanUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto).AddDays(1);
                                fin = inicio.AddMonths(cantidadPeriodo);
                              }
                            }
                          }
                        }
                      }
                      else if (flagFechasIngualesInicioAFin == true)
                      {
                        // Start-day flow for months: start on the adjusted base date and add cant
                        // months, minus one day when keeping the same start day.
                        cant = cantidadPeriodo * cantidadInscSeleccionada;
                        inicio = ultimaFechaVcto;
                        if (conservaIgualFechaInicio)
                        {
                          fin = inicio.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = inicio.AddMonths(cant);
                        }
                      }
                    }
                  }
                  else if (tipoplan.Trim() == "T")
                  {
                    //----------------------------tiquetera-------------------------
                    bool tiquetera_dias = (!Convert.ToBoolean(Planes_Cumple_Pago_Inscripcion.pla_tiquetera_dias)) ? false : Convert.ToBoolean(Planes_Cumple_Pago_Inscripcion.pla_tiquetera_dias);
                    bool tiquetera_mes = (!Convert.ToBoolean(Planes_Cumple_Pago_Inscripcion.pla_tiquetera_mes)) ? false : Convert.ToBoolean(Planes_Cumple_Pago_Inscripcion.pla_tiquetera_mes);

                    if (tiquetera_dias)
                    {
                      if (flagFechasIngualesInicioAFin == false)
                      {
                        // For day ticket books the days sold are diasVigencia times units; with no
                        // previous plan of either kind the span is inclusive, as in the day-based
                        // monthly case.
                        cant = diasVigencia * cantidadInscSeleccionada;
                        if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial == null)
                        {
                          cant = diasVigencia * cantidadInscSeleccionada;
                          if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial == null)
                          {
                            fin = inicio.AddDays(cant - 1);
                            TimeSpan ts = fin - inicio;
                          }
                          else
                          {
                            if (ultimaFechaVcto.Date >= DateTime.Now.Date || Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)
                            {
                              DateTime fechaInicio = ultimaFechaVcto.AddDays(1);
                              fin = fechaInicio.AddDays(cant - 1);
                              inicio = fechaInicio;
                            }
                            else
                            {
                              fin = inicio.AddDays(cant);
                            }
                          }
                        }
                        else
                        {
                          // With a previous plan, a current base date gives a start on the day
                          // after it, today after diasest, or now for simultaneous plans, and an
                          // inclusive span.
                          if (ultimaFechaVcto.Date >= DateTime.Now.Date)  //(PLANES//FIN DE PLANES Y ESPECIALES)                            
                          {
                            DateTime fechaInicio;
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            {
                              fechaInicio = DateTime.Now;
                            }
                            else
                            {
                              fechaInicio = (!diasest) ? ultimaFechaVcto.AddDays(1) : DateTime.Now.Date;
                            }
                            fin = fechaInicio.AddDays(cant - 1);
                            inicio = fechaInicio;
                          }
                          else
                          {
                            // A base date before today starts now and adds cant days without
                            // taking one off, so this span is one day longer than the inclusive
                            // ones.
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            {
                              inicio = DateTime.Now;
                            }
                            else
                            {
                              if (inicio.Date < DateTime.Now.Date) { inicio = DateTime.Now; }
                            }
                            fin = inicio.AddDays(cant);
                          }
                        }

                      }
                      else if (flagFechasIngualesInicioAFin == true)
                      {
                        // Start-day flow: the inclusive span starts on the adjusted base date.
                        cant = diasVigencia * cantidadInscSeleccionada;
                        inicio = ultimaFechaVcto;
                        fin = inicio.AddDays(cant - 1);
                        TimeSpan ts2 = fin - inicio;
                      }
                    }
                    else if (tiquetera_mes)
                    {
                      if (flagFechasIngualesInicioAFin == false)
                      {
                        // Month ticket books treat diasVigencia as a count of months: cant is
                        // diasVigencia times units, going through the same branches as monthly
                        // plans.
                        cant = diasVigencia * cantidadInscSeleccionada;
                        if (ultimoPlanUsuario == null && ultimoPlanUsuarioEspecial == null)
                        {
                          fin = inicio.AddMonths(cant);
                          if (conservaIgualFechaInicio)
                          {
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            {
                              inicio = inicio.AddDays(1);
                            }
                            fin = inicio.AddMonths(cant);
                            fin = fin.AddDays(-1);
                          }
                          else
                          {
                            if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                            { }
                            fin = inicio.AddMonths(cant);
                            fin = fin.AddDays((cant == 0) ? 0 : 0);
                          }

                          TimeSpan ts = fin - inicio;
                        }
                        else
                        {
                          if (ultimaFechaVcto.Date >= DateTime.Now.Date || Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)
                          {
                            if (conservaIgualFechaInicio)
                            {
                              if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                              {
                                ultimaFechaVcto = ultimaFechaVcto.AddDays(1);
                              }
                              DateTime fechaInicio = ultimaFechaVcto;
                              fin = fechaInicio.AddMonths(cant);
                              fin = fin.AddDays(-1);
                              TimeSpan ts = fin - fechaInicio;
                              inicio = fechaInicio;
                            }
                            else
                            {
                              DateTime dateFechaInicio = ultimaFechaVcto;
                              dateFechaInicio = dateFechaInicio.AddDays(1);
                              ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
                              tblConfiguracion tblConfig = new tblConfiguracion();
                              tblConfig = configBll.GetConfiguration(cdgimnasio);
                              var meses2 = 0;
                              var fechapormes2 = Convert.ToInt32(tblConfig.specificDayMonth);
                              if (Planes_Cumple_Pago_Inscripcion.bitProrrateoXPeriodo == true)
                              {
                                fin = dateFechaInicio.AddMonths(cant);
                                fin = fin.AddDays((cant == 0) ? 0 : -1);
                              }
                              else if (Planes_Cumple_Pago_Inscripcion.bitProrrateoXPeriodo == false &&
                                        Planes_Cumple_Pago_Inscripcion.bitApportionmentRate == true)
                              {
                                meses2 = fechapormes2 - dateFechaInicio.Day;
                                meses2 = (meses2 < 0) ? meses2 * -1 : meses2;
                                fin = dateFechaInicio.AddDays(meses2);
                              }
                              else
                              {
                                fin = dateFechaInicio.AddMonths(cant);
                              }

                              TimeSpan ts = fin - dateFechaInicio;
                              inicio = dateFechaInicio;
                              if (cant == 0)
                              {
                                fin = dateFechaInicio; //prorrateo
                              }
                            }
                          }
                          else
                          {
                            ePlanActualInscripcion ePlanActInc = new ePlanActualInscripcion();
                            PlanesUsuarioBll plaU_bll = new PlanesUsuarioBll();
                            ePlanActInc = plaU_bll.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);
                            // Unlike the monthly case, both start-day settings take one day off
                            // here, and the span is diasVigencia months regardless of the units
                            // chosen.
                            if (ePlanActInc == null || ePlanActInc.fecha_vcto_ins.Date < DateTime.Now.Date)
                            {
                              inicio = DateTime.Now;
                              if (conservaIgualFechaInicio)
                              {
                                if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                                {
                                  inicio = inicio.AddDays(1);
                                }
                                fin = inicio.AddMonths(diasVigencia);
                                fin = fin.AddDays(-1);
                              }
                              else
                              {
                                if (Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)//se estableció en true el permitir que la fecha inicie inmediatamente
                                {
                                  inicio = DateTime.Now.Date;
                                }
                                fin = inicio.AddMonths(diasVigencia);
                                fin = fin.AddDays(-1);
                              }
                            }
                            else if (ultimaFechaVcto.Date >= DateTime.Now.Date || Planes_Cumple_Pago_Inscripcion.pla_permitir_simultaneos == true)
                            {
                              if (conservaIgualFechaInicio)
                              {
                                inicio = (ultimoPlanUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto);
                                fin = inicio.AddMonths(diasVigencia);
                                fin = fin.AddDays(-1);
                              }
                              else
                              {
                                inicio = (ultimoPlanUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(ultimoPlanUsuario.plusu_fecha_vcto).AddDays(1);
                                fin = inicio.AddMonths(diasVigencia);
                                fin = fin.AddDays(-1);
                              }
                            }
                          }
                        }

                      }
                      else if (flagFechasIngualesInicioAFin == true)
                      {
                        // Start-day flow for month ticket books: start on the adjusted base date
                        // and add cant months, minus one day when keeping the same start day.
                        cant = diasVigencia * cantidadInscSeleccionada;
                        inicio = ultimaFechaVcto;
                        if (conservaIgualFechaInicio)
                        {
                          fin = inicio.AddMonths(cant);
                          fin = fin.AddDays(-1);
                        }
                        else
                        {
                          fin = inicio.AddMonths(cant);
                        }
                      }
                    }
                    else { throw new Exception("El plan no existe"); }
                  }
                  else
                  {
                    // A plan type other than M or T gets a start and end of today.
                    inicio = DateTime.Now.Date;
                    fin = DateTime.Now.Date;
                  }
                }
                else
                {
                  // An empty plan type is accepted only for the code 999 while the base date is
                  // current; any other code then throws, and with a past base date nothing is set
                  // here.
                  if (ultimaFechaVcto.Date >= DateTime.Now.Date)
                  {
                    if (planactu == 999)//sin plan
                    {
                      inicio = DateTime.Now.Date;
                      fin = DateTime.Now.Date;
                    }
                    else { throw new Exception("El plan no existe"); }
                  }
                }
              }
              else
              {
                // Packages carry no period: with a base date after today both dates fall on it
                // when keeping the start day, or on the day after it otherwise; if not, both are
                // today.
                if (ultimaFechaVcto.Date > DateTime.Now.Date)//la última fecha de vencimiento es superior a la fecha actual
                {
                  if (conservaIgualFechaInicio)
                  {
                    inicio = ultimaFechaVcto;
                    fin = ultimaFechaVcto;
                  }
                  else
                  {
                    inicio = ultimaFechaVcto.AddDays(1);
                    fin = ultimaFechaVcto.AddDays(1);
                  }
                }
                else
                {
                  inicio = DateTime.Now.Date;
                  fin = DateTime.Now.Date;
                }
              }
            }
          }
        }

        //termina plan natural
        DatosGenCliente DatosG = new DatosGenCliente();
        // cliente is left empty; only cc identifies the client in the result.
        DatosG.cc = cc;
        DatosG.cliente = "";

        // This checks idplan, the requested code, not planactu. For 999 both dates are today.
        // Otherwise fin is raised to inicio when inicio's date is later, so an end computed before
        // the start, such as zero units in an inclusive span, shows as a one-day period.
        if (idplan != 999)
        {
          if (inicio.Date > fin)
          {
            fin = inicio;
          }

          DatosG.fechafin = fin.ToString("dd/MM/yyyy");

          DatosG.fechainicio = inicio.ToString("dd/MM/yyyy");
        }
        else
        {
          DatosG.fechafin = DateTime.Now.Date.ToString("dd/MM/yyyy");
          DatosG.fechainicio = DateTime.Now.Date.ToString("dd/MM/yyyy");
        }

        // diasvence counts whole days from now to fin, truncated: an end 9 days and 9 hours away
        // gives 9, and an end already past gives zero or a negative count.
        TimeSpan diasRestantes = fin - DateTime.Now;
        DatosG.diasvence = diasRestantes.Days.ToString();

        // siguiente número sugerido de factura es:  
        DatosEstablecimientoFactura ObtenerNroDian = new DatosEstablecimientoFactura();
        // The suggested invoice number is the resolution's current number plus one passed to
        // DatosEstablecimiento. Its NroDian is used when not empty; otherwise the plain number is
        // shown, so a current number of 150 gives "151".
        ObtenerNroDian = DatosEstablecimiento((dian.dia_numero_actual + 1).ToString());

        if (ObtenerNroDian.NroDian != null && ObtenerNroDian.NroDian != string.Empty)
        {
          DatosG.fact = ObtenerNroDian.NroDian;
        }
        else
        {
          DatosG.fact = (dian.dia_numero_actual + 1).ToString();
        }

        // A plan with a fixed expiry caps the end shown: when fin's date is after fechavct,
        // fechafin becomes fechavct while the start is unchanged. The code 999 skips this.
        // diasvence was already computed from the uncapped fin.
        if (reconocer)
        {
          if (idplan != 999)
          {
            if (fin.Date <= fechavct)
            {
              DatosG.fechafin = fin.ToString("dd/MM/yyyy");

              DatosG.fechainicio = inicio.ToString("dd/MM/yyyy");
            }
            else
            {
              DatosG.fechafin = fechavct.ToString("dd/MM/yyyy");
              DatosG.fechainicio = inicio.ToString("dd/MM/yyyy");
            }
          }
        }

        // resolucion and ivaIncluido copy the resolution record loaded at the start.
        DatosG.resolucion = dian.dia_codigo.ToString();
        DatosG.ivaIncluido = dian.dia_iva_incluido;

        listaDatosG.Add(DatosG);
        return listaDatosG;
      }
    }
}
