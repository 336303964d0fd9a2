/*
 * Declares the partial EnLineaPagos class as an IPaymentGateway; its parameterless constructor
 * does no setup, and its try/catch only passes any exception on to the caller.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Web;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.ELP
{
    public partial class EnLineaPagos:IPaymentGateway
    {
        public EnLineaPagos()
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
