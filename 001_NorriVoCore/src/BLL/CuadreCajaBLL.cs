/*
 * Business-layer access to a per-gym cash register ("caja"), kept in tables reached through
 * AbstractEntityDataContext. A register is opened with InsertAbrirCajaEmpleado, which returns its
 * idCuadreCaja; cash counts, other payments and movements are then stored against that id, and
 * actualizarCajaCierre writes the closing totals onto the same record. The closing totals can come
 * from consultarFacturasCaja, consultarAbonadosEmpleado and consultarNotasCreditoCaja, which sum
 * an employee's invoices, credit payments and credit notes from a given start date up to now.
 * Insert methods open a context for the gym passed in, while query and update methods use the
 * context chosen by the constructor and filter by the gym passed in. Most failures are swallowed
 * and returned as 0, false, null or an empty result.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class CuadreCajaBLL
    {
        /// <summary>
        /// Gym code fixed at construction; it picks the database connection used by instanciaOBJCn,
        /// not the filter the query methods apply.
        /// </summary>
        private int _cdgimnasio = 0;

        public CuadreCajaBLL()
        {
            _cdgimnasio = 0;
        }

        public CuadreCajaBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        

        /// <summary>
        /// Creates a new context on each call so each method can dispose its own with a using
        /// block; a gym code of 0 uses the parameterless context, any other value the gym-specific
        /// one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }

        }

        /// <summary>
        /// Returns the key of the new register read back from the entity after SubmitChanges, or 0
        /// when that key is not positive or when the insert throws, so callers must treat 0 as a
        /// failed opening.
        /// </summary>
        public int InsertAbrirCajaEmpleado(int cdgimnasio, tbl_Caja_Empleado aperturaCaja)
        {
            try
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    db.tbl_Caja_Empleado.InsertOnSubmit(aperturaCaja);
                    db.SubmitChanges();

                    if (aperturaCaja.idCuadreCaja > 0)
                    {
                        return aperturaCaja.idCuadreCaja;
                    }
                    else { return  0; }
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Stores a tbl_Caja_Control row; controlCajaPrimeraVez later looks for such a row to tell
        /// whether the employee already has a control entry for today.
        /// </summary>
        public bool InsertControlCaja(int cdgimnasio, tbl_Caja_Control aperturaCaja)
        {
            try
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    db.tbl_Caja_Control.InsertOnSubmit(aperturaCaja);
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Stores one cash-count line for a register; consultarDetalleEfectivoApertura reads these
        /// lines back by employee, register and gym.
        /// </summary>
        public bool InsertarEfectivoApertura(int cdgimnasio, tbl_Caja_Detalle_Efectivo ProgramaEfectivoCaja)
        {
            try
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    db.tbl_Caja_Detalle_Efectivo.InsertOnSubmit(ProgramaEfectivoCaja);
                    db.SubmitChanges();

                    return true;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Returns true once the row is submitted and false on any exception, with no detail of the
        /// cause.
        /// </summary>
        public bool InsertarOtrosPagosCierre(int cdgimnasio, tbl_Caja_Detalle_OtrosPagos infOtrosPagos)
        {

            try
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    db.tbl_Caja_Detalle_OtrosPagos.InsertOnSubmit(infOtrosPagos);
                    db.SubmitChanges();

                    return true;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the employee's open register: a row whose totalCierreApertura is still null. With
        /// several open rows the highest idCuadreCaja wins.
        /// </summary>
        public tbl_Caja_Empleado consultarDatosCaja(int cdgimnasio, int identificacionEmpleado, int idsucursal)
        {

            try
            {
                using (var db = instanciaOBJCn())
                {
                    tbl_Caja_Empleado NuevoRegistro = new tbl_Caja_Empleado();
                    // A gym code of 0 or less skips the query and returns a blank entity rather
                    // than null, so callers see three cases: blank entity, null (no open register
                    // or an error), or the found row.
                    if (cdgimnasio > 0)
                    {
                        NuevoRegistro = (from tbl_Caja_Empleado
                                                in db.tbl_Caja_Empleado
                                         where tbl_Caja_Empleado.identificacionEmpleado == identificacionEmpleado
                                             && tbl_Caja_Empleado.cdgimnasio == cdgimnasio
                                             && tbl_Caja_Empleado.totalCierreApertura == null 
                                         orderby tbl_Caja_Empleado.idCuadreCaja descending
                                         select tbl_Caja_Empleado).FirstOrDefault();

                        return NuevoRegistro;
                    }
                    else
                    {
                        return NuevoRegistro;
                    }

                }

            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Looks up one register by its id for the given employee and gym, whether open or closed;
        /// the three outcomes match consultarDatosCaja.
        /// </summary>
        public tbl_Caja_Empleado consultarDatosCajaByIdcuadreCaja(int cdgimnasio, int identificacionEmpleado,  int idCuadreCaja)
        {

            try
            {
                using (var db = instanciaOBJCn())
                {
                    tbl_Caja_Empleado NuevoRegistro = new tbl_Caja_Empleado();
                    if (cdgimnasio > 0)
                    {
                        NuevoRegistro = (from tbl_Caja_Empleado
                                                in db.tbl_Caja_Empleado
                                         where tbl_Caja_Empleado.identificacionEmpleado == identificacionEmpleado
                                             && tbl_Caja_Empleado.cdgimnasio == cdgimnasio
                                             && tbl_Caja_Empleado.idCuadreCaja == idCuadreCaja
                                         orderby tbl_Caja_Empleado.idCuadreCaja descending
                                         select tbl_Caja_Empleado).FirstOrDefault();

                        return NuevoRegistro;
                    }
                    else
                    {
                        return NuevoRegistro;
                    }

                }

            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Closes a register by copying the closing totals from infoCajaAbierta onto the stored
        /// row. The row is found by idCuadreCaja and gym only, not by employee.
        /// </summary>
        public Boolean actualizarCajaCierre(int cdgimnasio, int idCuadreCaja, tbl_Caja_Empleado infoCajaAbierta)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    if (cdgimnasio > 0)
                    {

                        // A CommandTimeout of 0 lets the commands wait without a time limit.
                        db.CommandTimeout = 0;
                        var cajaAbierta = new tbl_Caja_Empleado();
                        cajaAbierta = db.tbl_Caja_Empleado.Where(p=> (p.idCuadreCaja == idCuadreCaja && p.cdgimnasio == cdgimnasio)).FirstOrDefault();
                        // An unknown register id returns false and changes nothing.
                        if (cajaAbierta == null)
                        {
                            return false;
                        }
                        // Setting totalCierreApertura marks the register as closed:
                        // consultarDatosCaja only returns rows where this value is null. A null
                        // value here leaves the register looking open.
                        cajaAbierta.totalCierreApertura = infoCajaAbierta.totalCierreApertura;
                        cajaAbierta.totalEfectivoCierre = infoCajaAbierta.totalEfectivoCierre;
                        cajaAbierta.totalOtrosMediosPago = infoCajaAbierta.totalOtrosMediosPago;
                        cajaAbierta.fechaCierreCaja = infoCajaAbierta.fechaCierreCaja;
                        cajaAbierta.diferenciaCuadreCaja = infoCajaAbierta.diferenciaCuadreCaja;
                        cajaAbierta.ventas = infoCajaAbierta.ventas;
                        cajaAbierta.abonosACreditos = infoCajaAbierta.abonosACreditos;
                        cajaAbierta.notasACredito = infoCajaAbierta.notasACredito;
                        
                        
                        // Only these eight fields change; the opening data on the stored row is
                        // kept.
                        db.SubmitChanges();
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Returns every cash-count line of the register with the description of its denomination.
        /// Lines of all tipo values are returned together, and callers must split them by tipo. The
        /// inner join drops lines whose DenominacionID has no matching denomination.
        /// </summary>
        public List<tblCajaAperturaEfectivo> consultarDetalleEfectivoApertura(int cdgimnasio, int identificacionEmpleado, int idCuadreCaja)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var ListaMovimientos = new List<tblCajaAperturaEfectivo>();
                    // A gym code of 0 or less returns an empty list, while an exception returns
                    // null.
                    if (cdgimnasio > 0)
                    {
                        ListaMovimientos = (from tbl_Caja_Detalle_Efectivo in db.tbl_Caja_Detalle_Efectivo
                                            join denominacion in db.tbl_Maestro_Denominacion_Moneda on tbl_Caja_Detalle_Efectivo.DenominacionID equals denominacion.intPkIdDenominacionMoneda
                                            where tbl_Caja_Detalle_Efectivo.identificacionEmpleado == identificacionEmpleado
                                            && tbl_Caja_Detalle_Efectivo.idCuadreCaja == idCuadreCaja                                            
                                            && tbl_Caja_Detalle_Efectivo.cdgimnasio == cdgimnasio
                                            select new tblCajaAperturaEfectivo
                                            {
                                                idDetalleEfectivo = tbl_Caja_Detalle_Efectivo.idDetalleEfectivo,
                                                cdgimnasio = tbl_Caja_Detalle_Efectivo.cdgimnasio,
                                                DenominacionID = tbl_Caja_Detalle_Efectivo.DenominacionID,
                                                DenominacionDescripcion = denominacion.strDescipcion,
                                                identificacionEmpleado = tbl_Caja_Detalle_Efectivo.identificacionEmpleado,
                                                cantidad = tbl_Caja_Detalle_Efectivo.cantidad,
                                                subtotal = tbl_Caja_Detalle_Efectivo.subtotal,
                                                tipo = tbl_Caja_Detalle_Efectivo.tipo,
                                                idCuadreCaja = tbl_Caja_Detalle_Efectivo.idCuadreCaja
                                            }).ToList();

                        return ListaMovimientos;
                    }
                    else
                    {
                        return ListaMovimientos;
                    }

                }

            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Inserts one cash movement and returns its generated id, or 0 if that id is not positive.
        /// Unlike the other methods, a failure raises an exception instead of returning a default
        /// value.
        /// </summary>
        public int guardarMovimientoCaja(int cdgimnasio, tbl_Caja_Movimientos ProgramaEfectivoCaja)
        {
            try
            {
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    db.tbl_Caja_Movimientos.InsertOnSubmit(ProgramaEfectivoCaja);
                    db.SubmitChanges();


                    if (ProgramaEfectivoCaja.id > 0)
                    {
                        return ProgramaEfectivoCaja.id;
                    }
                    else { return 0; }
                }

            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }



        /// <summary>
        /// Overload that deletes a movement rather than saving one; the row must match the movement
        /// id, the gym and the register all together.
        /// </summary>
        public Boolean guardarMovimientoCaja(int cdgimnasio, int idMovimiento, int idCuadreCaja)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    db.CommandTimeout = 0;
                    // The {0}, {1}, {2} placeholders are filled by ExecuteCommand from the
                    // arguments in this order: idMovimiento, cdgimnasio, idCuadreCaja.
                    string consultaMovimientos = "delete from tbl_Caja_Movimientos where id = {0} and cdgimnasio={1} and idCuadreCaja={2}";
                    db.ExecuteCommand(consultaMovimientos, idMovimiento, cdgimnasio, idCuadreCaja);
                    // Returns true even when no row matched and nothing was deleted; only an
                    // exception signals failure.
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Lists the employee's movements for one register with the description of their payment
        /// method. The payment method must belong to the same gym, so movements whose metodoPagoId
        /// has no such entry are left out by the inner join.
        /// </summary>
        public List<eMovimientoCajaEmpleado> consultarMovimientosCaja(int cdgimnasio, int identificacion, int idCuadreCaja)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var ListaMovimientos = new List<eMovimientoCajaEmpleado>();
                    if (cdgimnasio > 0)
                    {
                        ListaMovimientos = (from tbl_Caja_Movimientos in db.tbl_Caja_Movimientos
                                            join formPago in db.gim_formas_pago on tbl_Caja_Movimientos.metodoPagoId equals formPago.pag_codigo
                                            where tbl_Caja_Movimientos.identificacionEmpleado == identificacion
                                            && tbl_Caja_Movimientos.idCuadreCaja == idCuadreCaja
                                            && tbl_Caja_Movimientos.cdgimnasio == cdgimnasio
                                            && formPago.cdgimnasio == cdgimnasio
                                            select new eMovimientoCajaEmpleado
                                            {
                                                id = tbl_Caja_Movimientos.id,
                                                cdgimnasio = tbl_Caja_Movimientos.cdgimnasio,
                                                valorMovimiento = tbl_Caja_Movimientos.valorMovimiento,
                                                identificacionEmpleado = tbl_Caja_Movimientos.identificacionEmpleado,
                                                metodoPagoId = tbl_Caja_Movimientos.metodoPagoId,
                                                metodoPagoDescripcion = formPago.pag_descrip,
                                                tipo = tbl_Caja_Movimientos.tipo,
                                                motivo = tbl_Caja_Movimientos.motivo,
                                                idCuadreCaja = tbl_Caja_Movimientos.idCuadreCaja,
                                            }).ToList();

                        return ListaMovimientos;
                    }
                    else
                    {
                        return ListaMovimientos;
                    }

                }

            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Sums the payment amounts of the salesperson's invoices at one branch, from fechaIncial
        /// up to the moment of the call. Each invoice is matched to its detail rows by invoice
        /// number and by the same plusu_fkdia_codigo / det_fkdia_codigo value, and both must belong
        /// to the gym and the branch.
        /// </summary>
        public double consultarFacturasCaja(int cdgimnasio, int idComercial, int sucursal, DateTime fechaIncial)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var TotalFacturas = 0.0;
                    if (cdgimnasio > 0)
                    {

                        var ListaMovimientos = (from factura in db.gim_planes_usuario
                                                join detalle2 in db.gim_detalle_factura on factura.plusu_numero_fact equals detalle2.det_factura
                                                where factura.plusu_comercial == idComercial
                                                    && factura.cdgimnasio == cdgimnasio
                                                    && detalle2.cdgimnasio == cdgimnasio
                                                    && detalle2.det_sucursal == sucursal
                                                    && factura.plusu_sucursal == sucursal
                                                    && (factura.plusu_est_anulada != true)
                                                    && (factura.plusu_fecha_compra >= fechaIncial && factura.plusu_fecha_compra <= DateTime.Now)
                                                    && factura.plusu_fkdia_codigo == detalle2.det_fkdia_codigo
                                                    && detalle2.det_codigo_pago != 99
                                                select new
                                                {
                                                    total = detalle2.det_valor_pago
                                                }).AsEnumerable();

                        if (ListaMovimientos != null) { 
                            // Each amount is converted to double before it is added; for example,
                            // detail rows of 50000 and 20000 give 70000.0.
                            foreach (var mov in ListaMovimientos)
                            {
                                TotalFacturas = TotalFacturas + Convert.ToDouble(mov.total);
                            }
                            return TotalFacturas;
                        }
                        else
                        {
                            return 0.0;
                        }

                    }
                    else
                    {
                        return TotalFacturas;
                    }

                }

            }
            catch (Exception ex)
            {
                // A database error yields 0.0, the same value as a salesperson with no sales.
                return 0.0;
            }
        }
        /// <summary>
        /// Sums the credit payments (abonos) the user recorded at one branch from fechaIncial up to
        /// now. Payment headers and details are joined by payment number only, and the branch is
        /// checked on both sides.
        /// </summary>
        public double consultarAbonadosEmpleado(int cdgimnasio, int idComercial, int sucursal, DateTime fechaIncial)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var ListaMovimientos = new List<double?>();
                    var TotalFacturas = 0.0;
                    if (cdgimnasio > 0)
                    {

                        ListaMovimientos = (from credito in db.gim_pago_creditos
                                            join detalle in db.gim_detalle_pago_credito on credito.Pag_numero equals detalle.det_pag_num_pag
                                            where credito.pag_sucursal == sucursal
                                                && credito.cdgimnasio == cdgimnasio
                                                && (credito.Pag_fecha >= fechaIncial && credito.Pag_fecha <= DateTime.Now)
                                                && credito.pag_usuario == idComercial
                                                && detalle.det_pag_sede == sucursal
                                            select detalle.det_pag_val_abo).ToList();


                        // No rows gives 0.0; for example, amounts 30000, null and 10000 give
                        // 40000.0.
                        if (ListaMovimientos.Count > 0) { 
                            foreach (var  mov in ListaMovimientos)
                            {

                                // A null det_pag_val_abo counts as 0 for that row only.
                                var valorAbono = mov ?? 0.0;
                                TotalFacturas = TotalFacturas + valorAbono;
                            }
                            return TotalFacturas;
                        }
                        else
                        {
                            return 0.0;
                        }

                    }
                    else
                    {
                        return TotalFacturas;
                    }

                }

            }
            catch (Exception ex)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Sums the total value of credit notes the user created at one branch from fechaIncial up
        /// to now. Unlike the other sum methods, the user is matched as a string against
        /// CreationUser.
        /// </summary>
        public double consultarNotasCreditoCaja(int cdgimnasio, string idComercial, int sucursal, DateTime fechaIncial)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var ListaMovimientos = new List<double>();
                    var TotalFacturas = 0.0;
                    if (cdgimnasio > 0)
                    {

                        // The join is made on both note id and gym id. Notes are made distinct,
                        // so a note with several details with MaxValueCreditNote > 0 is counted
                        // once.
                        ListaMovimientos = (from notaCredito in db.CreditNote
                                            join detalle in db.CreditNoteDetail on new { o1=notaCredito.CreditNoteID, o2=notaCredito.GYMID} equals new { o1 = detalle.CreditNoteID, o2 = detalle.GYMID}
                                            where detalle.GYMID == cdgimnasio
                                                && notaCredito.CreationUser == idComercial
                                                && notaCredito.BranchID == sucursal
                                                && (notaCredito.CreationDate >= fechaIncial && notaCredito.CreationDate <= DateTime.Now)
                                                && detalle.MaxValueCreditNote > 0
                                            select new { notaCredito.CreditNoteID, notaCredito.CreditNoteTotalValue }).Distinct().Select(n => n.CreditNoteTotalValue).ToList();


                        // For example, two distinct notes of 15000 and 5000 give 20000.0, however
                        // many qualifying details each has.
                        if (ListaMovimientos.Count > 0) { 
                            foreach (var mov in ListaMovimientos)
                            {
                                TotalFacturas = TotalFacturas + mov;
                            }
                            return TotalFacturas;
                        }
                        else
                        {
                            return TotalFacturas;
                        }

                    }
                    else
                    {
                        return TotalFacturas;
                    }

                }

            }
            catch (Exception ex)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Despite its name, returns true when a control row already exists for this gym, branch
        /// and employee on today's date, and false when none exists, when the gym code is 0 or
        /// less, or on error.
        /// </summary>
        public bool controlCajaPrimeraVez(int cdgimnasio, int sucursal, int idComercial)
        {
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var ListaMovimientos = new List<tbl_Caja_Control>();
                    if (cdgimnasio > 0)
                    {

                        ListaMovimientos = db.tbl_Caja_Control.Where(control => control.cdgimnasio == cdgimnasio
                        && control.intSucursal == sucursal
                        && control.identificacionEmpleado == idComercial
                        && control.fechaControl == DateTime.Today).ToList();

                        

                        if (ListaMovimientos.Count > 0)
                        {
                          
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }

                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }
}
