/*
 * Turns an eDocumentToSend into the pieces of an electronic document: ePerson records for the
 * client and the seller, and a list of eProduct lines built from its detail collection. There are
 * two parallel paths, one suffixed FACTURAS and one suffixed NC. Each product path copies the
 * line's code, quantity, price, IVA percent and discount, then puts the discounted line total into
 * either a zero-rate base or a taxable base. The two seller methods differ only in where the
 * foreign flag comes from. The methods keep no shared state and can be called in any order.
 */
using Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico;
using System;
using System.Collections.Generic;

namespace Solnotra.NorriVo.Empleado.Modulo.ContificoBLL
{
    /// <summary>
    /// Informacion de la persona ya sea cliente o vendedor
    /// </summary>
    public class ePersonBLL
    {
        /// <summary>
        /// Builds the buyer record. cedula is left empty when companyInvoice is set, so a company
        /// invoice carries only the ruc; otherwise the identification string is sent with it. The
        /// address comes from companyAddress and the person type from PersonTypeID.
        /// </summary>
        public ePerson GetClientInformation(eDocumentToSend electronicDocument)
        {
            return new ePerson
            {
                ruc = electronicDocument.RUC,
                cedula = electronicDocument.companyInvoice ? string.Empty : electronicDocument.stringIdentification,
                razon_social = electronicDocument.clientName,
                telefonos = electronicDocument.Telephone,
                direccion = electronicDocument.companyAddress,
                tipo = electronicDocument.PersonTypeID,
                email = electronicDocument.Email,
                es_extranjero = electronicDocument.bitIsForeign
            };
        }

        /// <summary>
        /// Seller record for invoices. tipo is fixed to "N", and the foreign flag is obtained by
        /// passing bitExtranjeroEmpleado through Convert.ToBoolean.
        /// </summary>
        public ePerson GetSellerInformationFACTURAS(eDocumentToSend electronicDocument)
        {
            return new ePerson
            {
                ruc = electronicDocument.sellerRUC,
                cedula = electronicDocument.sellerId,
                razon_social = electronicDocument.sellerName,
                telefonos = electronicDocument.sellerPhone,
                direccion = electronicDocument.sellerAddress,
                tipo = "N",
                email = electronicDocument.sellerEmail,
                es_extranjero = Convert.ToBoolean(electronicDocument.bitExtranjeroEmpleado)
            };
        }

        /// <summary>
        /// Same seller mapping as the invoice version, except that the foreign flag is copied from
        /// bitIsForeign, the same field the client record uses.
        /// </summary>
        public ePerson GetSellerInformationNC(eDocumentToSend electronicDocument)
        {
            return new ePerson
            {
                ruc = electronicDocument.sellerRUC,
                cedula = electronicDocument.sellerId,
                razon_social = electronicDocument.sellerName,
                telefonos = electronicDocument.sellerPhone,
                direccion = electronicDocument.sellerAddress,
                tipo = "N",
                email = electronicDocument.sellerEmail,
                es_extranjero = electronicDocument.bitIsForeign
            };
        }
    }



    /// <summary>
    /// Guarda la informacion del producto a agregar en la factura
    /// </summary>
    public class eProductBLL
    {
        private eProduct GetProductInformationFACTURAS(eDocumentDetail detail)
        {
            // Quantity, price and discount are rounded to two decimals and the IVA percent to a
            // whole number before the bases are computed.
            eProduct oProducto = new eProduct
            {
                producto_id = detail.equivalenceCode,
                cantidad = Math.Round(Convert.ToDouble(detail.Quantity), 2),
                precio = Math.Round(detail.RealPrice, 2),
                porcentaje_iva = Math.Round(detail.IVAPercent,0),
                porcentaje_descuento = Math.Round(detail.discount, 2),                
                base_no_gravable = Math.Round(0.00,2)
            };

            // The test uses the unrounded IVAPercent. The line's net amount goes into exactly one
            // of base_cero or base_gravable, and the other is set to zero.
            if (detail.IVAPercent <= 0)
            {
                // Net amount is the unrounded RealPrice times the rounded quantity, less the
                // rounded discount percentage of that product. For example, RealPrice 10, Quantity
                // 3 and discount 10 give 30 − 3 = 27.00.
                oProducto.base_cero = Math.Round(detail.RealPrice * oProducto.cantidad - (detail.RealPrice * oProducto.cantidad) * (oProducto.porcentaje_descuento / 100D), 2);
                oProducto.base_gravable = Math.Round(0.00, 2);
            }
            else
            {
                // Same net formula as the zero-rate branch; with IVAPercent 12, the earlier
                // example puts 27.00 here and 0 in base_cero.
                oProducto.base_gravable = Math.Round(detail.RealPrice * oProducto.cantidad - (detail.RealPrice * oProducto.cantidad) * (oProducto.porcentaje_descuento / 100D),2);
                oProducto.base_cero = Math.Round(0.00, 2);
            }
            return oProducto;
        }

        /// <summary>
        /// Produces the same fields with the same formulas as the invoice version, for credit-note
        /// lines.
        /// </summary>
        private eProduct GetProductInformationNC(eDocumentDetail detail)
        {
            eProduct oProducto = new eProduct
            {
                producto_id = detail.equivalenceCode,
                cantidad = Math.Round(Convert.ToDouble(detail.Quantity), 2),
                precio = Math.Round(detail.RealPrice, 2),
                porcentaje_iva = Math.Round(detail.IVAPercent, 0),
                porcentaje_descuento = Math.Round(detail.discount, 2),
                base_no_gravable = Math.Round(0.00, 2)
            };

            if (detail.IVAPercent <= 0)
            {
                oProducto.base_cero = Math.Round(detail.RealPrice * oProducto.cantidad - (detail.RealPrice * oProducto.cantidad) * (oProducto.porcentaje_descuento / 100D), 2);
                oProducto.base_gravable = Math.Round(0.00, 2);
            }
            else
            {
                oProducto.base_gravable = Math.Round(detail.RealPrice * oProducto.cantidad - (detail.RealPrice * oProducto.cantidad) * (oProducto.porcentaje_descuento / 100D), 2);
                oProducto.base_cero = Math.Round(0.00, 2);
            }
            return oProducto;
        }

        /// <summary>
        /// Returns an empty list rather than null when the document is null or its detail list is
        /// null or empty. Otherwise it adds one product per detail line, in detail order.
        /// </summary>
        public List<eProduct> GetProductDetailListFACTURAS(eDocumentToSend electronicDocument)
        {
            var lstProduct = new List<eProduct>();
            if (electronicDocument != null)
            {
                if (electronicDocument.detail != null && electronicDocument.detail.Count > 0)
                {
                    foreach (eDocumentDetail detail in electronicDocument.detail)
                    {
                        eProduct oProducto = GetProductInformationFACTURAS(detail);
                        if (oProducto != null)
                            lstProduct.Add(oProducto);
                    }
                }
            }
            return lstProduct;
        }

        /// <summary>
        /// Credit-note counterpart with the same empty-input handling, mapping each line through
        /// the NC product helper.
        /// </summary>
        public List<eProduct> GetProductDetailListNC(eDocumentToSend electronicDocument)
        {
            var lstProduct = new List<eProduct>();
            if (electronicDocument != null)
            {
                if (electronicDocument.detail != null && electronicDocument.detail.Count > 0)
                {
                    foreach (eDocumentDetail detail in electronicDocument.detail)
                    {
                        eProduct oProducto = GetProductInformationNC(detail);
                        if (oProducto != null)
                            lstProduct.Add(oProducto);
                    }
                }
            }
            return lstProduct;
        }
    }
}
