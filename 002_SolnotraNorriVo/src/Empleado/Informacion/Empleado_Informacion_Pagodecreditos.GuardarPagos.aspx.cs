/*
 * Records credit payments and moves credit due dates for one gym branch. Both methods read a
 * dynamic object whose first element holds a dato list. GuardarPagos checks and totals the amounts
 * in a first pass and writes a payment header through CreditosBLL. In a second pass, inside one
 * data context, it inserts a detail row for each credit and updates that credit's paid amount.
 * GuardarPagosF also checks every date before it sends any change, then calls ConsultaCreditosSp
 * once per credit.
 */
using System.Data;
using NorriVo.Core.BLL;
using System;
using System.Web;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Pagodecreditos : System.Web.UI.Page
    {


        /// <summary>
        /// Saves a payment of the client's credits in the branch: Jsondato[0].getFormaPago is the
        /// payment form and each item of Jsondato[0].dato carries getcodigo (credit number) and
        /// getValor (amount paid on it). One payment header (gim_pago_creditos) with the total, one
        /// detail row per credit with the amount and the balance left, and the credit's paid amount
        /// updated (paid off when nothing is left). Returns false when the list is empty.
        /// </summary>
        public static bool GuardarPagos(int cdgimnasio, int intsucursal, dynamic Jsondato, double usuario)
        {
            if (Jsondato[0].dato.Count == 0)
                return false;
            CreditosBLL creditosBll = new CreditosBLL();
            int formaPago = Convert.ToInt32(Jsondato[0].getFormaPago.Value.ToString().Trim());
            double total = 0;
            // First pass: every amount must be positive before anything is written. For example,
            // amounts 50 and 30 give a total of 80, while a 0 or negative amount throws and
            // nothing is saved.
            for (int i = 0; i < Jsondato[0].dato.Count; i++)
            {
                double valor = Convert.ToDouble(Jsondato[0].dato[i].getValor.Value.ToString().Trim());
                if (valor <= 0) throw new Exception("El valor a pagar debe ser mayor que cero");
                total += valor;
            }

            global::NorriVo.Core.DAL.gim_pago_creditos encabezado = new global::NorriVo.Core.DAL.gim_pago_creditos();
            // The header number comes from the branch's consecutive, and each detail row links to
            // it through det_pag_num_pag, so it must be set before the loop.
            encabezado.Pag_numero = creditosBll.GetConsecutivoPagoEnc(cdgimnasio, intsucursal);
            encabezado.Pag_fecha = DateTime.Now;
            encabezado.pag_valor = total;
            encabezado.pag_usuario = usuario;
            encabezado.pag_sede = 0;
            encabezado.pag_forma_pago = formaPago;
            encabezado.pag_sucursal = intsucursal;
            encabezado.pag_modificado = 1;
            encabezado.bool_modificado_replica = true;
            encabezado.cdgimnasio = cdgimnasio;
            encabezado.bits_replica = "111111111111111111111111111111";
            creditosBll.InsertCreditoPagoEnc(encabezado);

            // Credits are loaded and saved through this context, matched by gym, branch and credit
            // number.
            using (global::NorriVo.Core.DAL.AbstractEntityDataContext db = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
            {
                for (int i = 0; i < Jsondato[0].dato.Count; i++)
                {
                    int numero = Convert.ToInt32(Jsondato[0].dato[i].getcodigo.Value.ToString().Trim());
                    double valor = Convert.ToDouble(Jsondato[0].dato[i].getValor.Value.ToString().Trim());
                    global::NorriVo.Core.DAL.gim_creditos credito = System.Linq.Queryable.FirstOrDefault(db.gim_creditos,
                        c => c.cdgimnasio == cdgimnasio && c.cre_sucursal == intsucursal && c.cre_numero == numero);
                    if (credito == null) throw new Exception("No se encontró el crédito " + numero);
                    // Missing stored amounts count as zero. For example, a credit of 100 with 70
                    // already paid and 50 paid now gives abonado 120 and resta -20.
                    double abonado = (credito.cre_valor_abono ?? 0) + valor;
                    double resta = (credito.cre_valor ?? 0) - abonado;

                    global::NorriVo.Core.DAL.gim_detalle_pago_credito detalle = new global::NorriVo.Core.DAL.gim_detalle_pago_credito();
                    // Each detail row fetches its own consecutive number inside the loop.
                    detalle.det_pag_numero = creditosBll.GetConsecutivoPagoDet(cdgimnasio, intsucursal);
                    detalle.det_pag_cre_num = numero;
                    detalle.det_pag_num_pag = encabezado.Pag_numero;
                    detalle.det_pag_val_abo = valor;
                    // The recorded balance is clamped at zero, so the overpayment above is stored
                    // as 0 left.
                    detalle.det_pag_val_res = resta < 0 ? 0 : resta;
                    detalle.det_pag_modificado = true;
                    detalle.det_pag_sede = intsucursal;
                    detalle.bool_modificado_replica = true;
                    detalle.cdgimnasio = cdgimnasio;
                    detalle.det_codigo_pago = formaPago;
                    detalle.bits_replica = "111111111111111111111111111111";
                    creditosBll.InsertCreditoPagoDet(detalle);

                    credito.cre_valor_abono = abonado;
                    // The credit counts as paid off when the balance reaches zero or goes below
                    // it. A partial payment only raises cre_valor_abono.
                    if (resta <= 0)
                    {
                        credito.cre_pagado = true;
                        credito.cre_fecharealpago = DateTime.Now;
                    }
                    credito.cre_modificado = 1;
                    credito.bool_modificado_replica = true;
                    // Changes are submitted once per credit, so credits earlier in the list stay
                    // updated if a later one throws.
                    db.SubmitChanges();
                }
            }
            return true;
        }

        /// <summary>
        /// Moves the due date of each listed credit, using getFecha, getMotivo and getcodigo from
        /// every item. It returns true once any item has been sent and false for an empty list.
        /// </summary>
        public static bool GuardarPagosF(int cdgimnasio, int intsucursal, dynamic Jsondato, double usuario)
        {
            bool control = false;

            if (Jsondato[0].dato.Count > 0)
            {
                // This first pass only validates. A date before today throws before any credit is
                // changed, and today itself is accepted because only the date parts are compared.
                for (int i = 0; i < Jsondato[0].dato.Count; i++)
                {
                    dynamic fecha = (Jsondato[0].dato[i].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[i].getFecha.Value.ToString().Trim() : DBNull.Value);

                    DateTime date = Convert.ToDateTime(fecha);
                    DateTime now = DateTime.Now;

                    if (date.Date < now.Date) throw new Exception("No se puede actualizar, la fecha debe ser mayor al día de hoy");
                }

                for (int j = 0; j < Jsondato[0].dato.Count; j++)
                {
                    dynamic fecha = (Jsondato[0].dato[j].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[j].getFecha.Value.ToString().Trim() : DBNull.Value);
                    dynamic motivo = (Jsondato[0].dato[j].getMotivo.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[j].getMotivo.Value.ToString().Trim() : DBNull.Value);
                    dynamic cdgcredito = (Jsondato[0].dato[j].getcodigo.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[j].getcodigo.Value.ToString().Trim() : DBNull.Value);

                    DateTime date = Convert.ToDateTime(fecha);

                    DataTable dq = new DataTable("XD");
                    CreditosBLL ClaseCreditos = new CreditosBLL();

                    // The date is sent as yyyyMMdd text along with the credit code and motive, and
                    // the other arguments are fixed values. The returned table is not read.
                    dq = ClaseCreditos.ConsultaCreditosSp("ActualizaFecha", cdgimnasio, "0", intsucursal, cdgcredito, 0, 0, "", 0, date.ToString("yyyyMMdd"), motivo);
                    control = true;
                }
            }
            else
            {
                control = false;
            }
            return control;
        }



    }
}
