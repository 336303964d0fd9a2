/*
 * Registers a recurring account debit and calculates the amount to charge for it.
 * IncribirCobroCuenta combines a lot, which supplies the account, gimnasio and gateway
 * credentials, with the client's recurring debit record, then inserts a new account charge. Valor
 * looks up the same recurring debit record and its plan and decides whether an inscription fee
 * applies. It saves that decision back on the record and returns a sum built from
 * DatosPago.calcularValores. Errors in Valor are logged through the dLogs instance and rethrown.
 */
using System;
using System.Collections.Generic;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.AppCode.Pagos
{
    public  class CobroDebito
    {
        /// <summary>
        /// Logger held by this instance; in the code shown, only Valor's catch writes to it.
        /// </summary>
        Errores.dLogs error = new Errores.dLogs();

        #region Débitos cuenta
        /// <summary>
        /// Only lote.IdLote is read from the argument; everything else is reloaded from storage.
        /// Returns false when the lot or the client's recurring debit is missing, and true after
        /// Insert is called.
        /// </summary>
        public  Boolean IncribirCobroCuenta(PEL_Lote lote,string identificacion)
        {
            PEL_LoteBll bll = new PEL_LoteBll();
            PEL_Lote lt = new PEL_Lote();
            

            lt = bll.GetLotebyId(lote.IdLote);

            if (lt == null)
                return false;

            CobroRecuDebitoBll cobrodbll = new CobroRecuDebitoBll(lt.cdgimnasio);
            PEL_CobroRecuDebito  obrd = cobrodbll.GetCobroRecuDebito(identificacion, lt.cdgimnasio);
            if (obrd == null)
                return false;

            CobroCuentaBll mv = new CobroCuentaBll();
            PEL_CobroCuenta my = new PEL_CobroCuenta();


            // The reference is the local time as 12 digits (yyMMddHHmmss) followed by the gimnasio
            // code and the identification. For example, gimnasio 5 and identification 123 give the
            // twelve digits then "5123". Two inserts for the same client within one second produce
            // the same reference.
            my.cc_strReferencia = System.DateTime.Now.ToString("yyMMddHHmmss") + lt.cdgimnasio + identificacion;
            my.Id_cuenta = lt.IdCuenta;
            my.Id_CobroRecDebito = obrd.crd_intId;
            my.Id_Estado = 7;
            my.cc_bitUsada = false;
            my.cdgimnasio = lt.cdgimnasio;
            my.cc_descripcion = "";
            // The gateway credentials come from the lot, not from the session array used by
            // Autenticacion.
            my.cc_Identificador = lt.cc_Identificador;
            my.cc_LlaveTransaccional = lt.cc_LlaveTransaccional;
            my.cc_LlaveMD5 = lt.cc_LlaveMD5;
            my.cc_fecha = DateTime.Now;
            mv.Insert(my);

            return true;
        }


        public bool asignarDatos(decimal valor, int cdgimnasio, int IdSucursal)
        {
            return true;
        }
        #endregion
        #region Calculo de valor
        /// <summary>
        /// Throws instead of returning in four cases: the recurring debit is missing, the plan is
        /// missing, calcularValores returns null, or the total is not positive.
        /// </summary>
        public double Valor(string identificacion, int cdgimansio)
        {
            try
            {
                Solnotra.NorriVo.AppCode.Pagos.Autenticacion a = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion();
                Solnotra.NorriVo.AppCode.Pagos.DatosPago pagos = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();
                PlanesUsuarioBll planesUsuario = new PlanesUsuarioBll(cdgimansio);

                PEL_CobroRecuDebito cobroRecur = new PEL_CobroRecuDebito();
                CobroRecuDebitoBll c=new CobroRecuDebitoBll(cdgimansio);

                cobroRecur= c.GetCobroRecuDebito(identificacion, cdgimansio);
                if(cobroRecur==null)
                    throw new Exception("No se encontró cobro programado para este cliente");

                gim_planes plan = new gim_planes();
                PlanesBll pl = new PlanesBll(cdgimansio);
                plan = pl.GetPlanByIdPlan(cobroRecur.crd_intPlan, cobroRecur.crd_cdgimnasio);
                if(plan==null)
                    throw new Exception("No se encontró plan que tiene asignado este cliente");

                List<decimal> lValoresPago = new List<decimal>();

                gim_planes_usuario plan_usuario = new gim_planes_usuario();
                plan_usuario = planesUsuario.GetUltimoPlanDelCliente(identificacion, cdgimansio);

                if (plan_usuario == null)
                {
                    //si no tiene plan_usuario ingresa registro con valor de inscripción:
                    lValoresPago = pagos.calcularValores(plan.pla_codigo, cobroRecur.crd_intSucursal, Convert.ToInt32(plan.pla_planinscripcion), cobroRecur.crd_cdgimnasio, identificacion);
                    cobroRecur.crd_pla_inscripcion = plan.pla_planinscripcion;
                    c.Update(cobroRecur);
                }
                else
                {
                    // Days since the last plan expired, truncated toward zero: an expiry 40.7 days
                    // ago gives 40, and an expiry still ahead gives a negative number. With
                    // pla_diasinscripcion at 30, a value of 40 charges inscription again, while 30
                    // or less does not. A null plusu_fecha_vcto or pla_diasinscripcion makes
                    // .Value throw InvalidOperationException.
                    int diferencia = (int)(DateTime.Now - plan_usuario.plusu_fecha_vcto.Value).TotalDays;
                    if (diferencia > plan.pla_diasinscripcion.Value)
                    {
                        lValoresPago = pagos.calcularValores(plan.pla_codigo, cobroRecur.crd_intSucursal, Convert.ToInt32(plan.pla_planinscripcion), cobroRecur.crd_cdgimnasio, identificacion);
                        cobroRecur.crd_pla_inscripcion = plan.pla_planinscripcion;
                        c.Update(cobroRecur);
                    }
                    else
                    {
                        // Passing 0 instead of the inscription plan code, and clearing
                        // crd_pla_inscripcion, records on the debit that no inscription fee
                        // applies this time.
                        lValoresPago = pagos.calcularValores(plan.pla_codigo, cobroRecur.crd_intSucursal, 0, cobroRecur.crd_cdgimnasio, identificacion);
                        cobroRecur.crd_pla_inscripcion=null;
                        c.Update(cobroRecur);
                    }
                        
                }


                if (lValoresPago == null)
                    throw new Exception("No se pudo realizar el cálculo de los valores.");


                // The total is the sum of positions 1 and 3 of the list from calcularValores; for
                // example, 50 and 20 give 70. The list needs at least four entries, or the
                // indexing throws ArgumentOutOfRangeException.
                double valorFinal = Convert.ToDouble(lValoresPago[1]) + Convert.ToDouble(lValoresPago[3]);

                if (valorFinal <= 0)
                    throw new Exception("No se puede inscribir un cobro con valor 0 para el cliente" + identificacion);

                return valorFinal;
            }
            catch (Exception ex)
            {
                error.EscribirError(ex);
                throw ex;
            }


        }
        #endregion
    }
}
