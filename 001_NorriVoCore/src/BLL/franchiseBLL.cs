/*
 * Reads Franquise rows and maps a card number to the Code of the matching row for a payment
 * gateway. processFranquise classifies the number by length and leading digits, with help from
 * isMastercard. getFranquiseByCardNumberPAYU instead tries regular expressions in a fixed order.
 * Both resolve their label through getByPaymentGatewayAndDescription, and both throw Exception
 * when no row exists for that label and gateway. Every query method opens and disposes its own
 * context.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NorriVo.Core.BLL
{
    public class FranchiseBll
    {
        public List<Franquise> get() {

            //DECLARA  EL CONTEXTO
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                //Lista de franquicias
                List<Franquise> listFranquise = aedc.Franquise.Select(f => f).ToList<Franquise>();

                return listFranquise;
            }
        }

        /// <summary>
        /// Método que obtiene franquise por el id
        /// </summary>
        /// <param name="franquiseId"></param>
        /// <returns></returns>
        public Franquise get(int franquiseId) {

            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                // Yields null when no franchise has this ID.
                Franquise fr = aedc.Franquise.Where(f => f.FranchiseId == franquiseId).FirstOrDefault();

                return fr;
            }
        
        }
        /// <summary>
        /// Método que obtiene la lista de franquicias por pasarela
        /// </summary>
        /// <param name="paymentGatewayId"></param>
        /// <returns></returns>
        public List<Franquise> getByPaymentGateway(int paymentGatewayId) {

            //declara el contexto 
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                //Obtiene la lista de franquicias por pasarela
                List<Franquise> listFranquiseByPaymentGateway = aedc.Franquise.Where(f => f.PaymentGatewayId == paymentGatewayId).ToList<Franquise>();

                return listFranquiseByPaymentGateway;
            }
        
        }
        /// <summary>
        /// Método que obtiene franquisia por pasarela y por descripcion
        /// </summary>
        /// <param name="paymentGatewayId"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public Franquise getByPaymentGatewayAndDescription(int paymentGatewayId, string description) {

            //define el contexto
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                //obtiene la franquicia
                Franquise franquiseByPaymentGateway = aedc.Franquise.Where(f => f.PaymentGatewayId == paymentGatewayId && f.Description.Trim() == description.Trim()).FirstOrDefault();

                // The row comes from comparing the trimmed stored Description with the trimmed
                // argument, so padding on either side does not block a match; null means no row
                // matched.
                return franquiseByPaymentGateway;
            }
        
        }

        /// <summary>
        /// MÉTODO QUE OBTIENE LA FRANQUICIA POR CÓDIGO Y PASARELA
        /// </summary>
        /// <param name="code"></param>
        /// <param name="paymentGateway"></param>
        /// <returns></returns>
        public Franquise getByCodeAndPaymentGateway(string code, int paymentGateway)
        {
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                // Only the argument is trimmed here; the stored Code is compared as is, and null
                // is returned when no row matches both the code and the gateway.
                return aedc.Franquise.FirstOrDefault(x => x.Code == code.Trim() && x.PaymentGatewayId == paymentGateway);
            }
        }


        /// <summary>
        /// Classifies by length: numbers longer than 15 go through prefix checks, length 15 is
        /// labeled AMEX and length 14 DINERS, and the label is then resolved to a gateway-specific
        /// code.
        /// </summary>
        public string processFranquise(string numberCard, int paymentGateway) {

            string franquise = "";
            string code = "";
            Franquise fran = new Franquise();

            //alimenta la propiedad franquicia
            if (numberCard.Length > 15)
            {

                //valida si el numero de tarjeta es mastercard
                if (numberCard.Substring(0, 2) == "51" || numberCard.Substring(0, 2) == "52" || numberCard.Substring(0, 2) == "53" || numberCard.Substring(0, 2) == "54" || numberCard.Substring(0, 2) == "55" || isMastercard(numberCard))
                {
                    // Reached for prefixes 51–55 or when isMastercard accepts the number. Because
                    // this test runs before the Visa test, 4111111111111111 first goes through
                    // isMastercard: 41 and 411111 fall outside both of its ranges, so it returns
                    // false and the leading 4 picks a Visa label.
                    franquise = "MASTERCARD";
                }
                else if (numberCard.Substring(0, 1) == "4")
                {
                    //valida si la tarjeta es visaelectron
                    if (numberCard.Substring(0, 4) == "4026" || numberCard.Substring(0, 6) == "417500" || numberCard.Substring(0, 4) == "4508" || numberCard.Substring(0, 4) == "4844" || numberCard.Substring(0, 4) == "4913" || numberCard.Substring(0, 4) == "4917")
                    {
                        // The longest prefix checked here is six digits, which the length guard
                        // above always provides.
                        franquise = "VISAELECTRON";
                    }
                    else
                    {
                        franquise = "VISA";
                    }

                }
                else
                {
                    // Numbers longer than 15 that are neither Mastercard nor start with 4 end here
                    // and never reach the lookup.
                    throw new Exception("Numero de tarjeta inválido");
                }

            }
            else if (numberCard.Length == 15)
            {
                franquise = "AMEX";
            }
            else if (numberCard.Length == 14)
            {
                // Lengths below 14 match no branch, so the lookup below runs with franquise still
                // at its initial value.
                franquise = "DINERS";
            }

            // A stored Description must match one of these labels after trimming for a code to be
            // found.
            fran = getByPaymentGatewayAndDescription(paymentGateway, franquise);

            if (fran != null)
            {
                code = fran.Code == null ? "" : fran.Code;
            }
            else {

                throw new Exception("No existe código de franquicia para este número de tarjeta");

            }

            return code;
        }


        /// <summary>
        /// Parses the prefixes with Convert.ToInt32, so a non-digit in the first six positions
        /// throws FormatException, which propagates out of processFranquise.
        /// </summary>
        private bool isMastercard(string numberCard) {

            int biniccaS = Convert.ToInt32(numberCard.Substring(0, 2));
            if (biniccaS >= 51 && biniccaS <= 55) {
                return true;
            }
            // Only reached when the two-digit prefix is outside 51–55; for example, 222345 falls
            // in the range below and returns true, while 411111 does not.
            int binicaF = Convert.ToInt32(numberCard.Substring(0, 6));
            if (binicaF >= 222100 && binicaF <= 272099)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Método que obtiene la franquicia de una tarjeta por medio de una espresion regular del cardnumber
        /// </summary>
        /// <param name="cardNumber"></param>
        /// <param name="paymentGateway"></param>
        /// <returns></returns>
        public string getFranquiseByCardNumberPAYU(string cardNumber, int paymentGateway) {

            // Returned unchanged when no expression matches, so an unrecognized number yields an
            // empty string rather than an exception.
            string code = "";
            Franquise fran = new Franquise();
            // Matches 13- or 16-digit numbers that start with 4, or 16 digits that start with
            // 606374. The expressions are tried in this order and the first match wins.
            Regex reg = new Regex(@"^[4](\d{12}|\d{15})$|^(606374\d{10}$)");
            //valida la franquicia visa
            if (reg.IsMatch(cardNumber))
            {
                fran = getByPaymentGatewayAndDescription(paymentGateway, "Visa");
                if (fran != null)
                {
                    return fran.Code == null ? "" : fran.Code;
                }
                else {

                    throw new Exception("No existe código de franquicia para este número de tarjeta");
                }

                
            }

           
            //valida la franquicia Diners
            reg = new Regex(@"(^[35](?:0[0-5]|[68][0-9])[0-9]{11}$)|(^30[05]{11}$)|(^3095(\d{10})$)|(^36{12}$)|(^3[89](\d{12})$)");
            // Every alternative is anchored and needs a leading 3 or 5. For example,
            // 30012345678901 (a 3, then 00, then 11 digits, 14 in all) resolves to Diners.
            if (reg.IsMatch(cardNumber))
            {
                fran = getByPaymentGatewayAndDescription(paymentGateway, "Diners");
                if (fran != null)
                {
                    return fran.Code == null ? "" : fran.Code;
                }
                else
                {

                    throw new Exception("No existe código de franquicia para este número de tarjeta");
                }


            }

            // Needs 15 digits starting with 34 or 37, so a 15-digit Amex number cannot be claimed
            // by the 13- and 14-digit Diners patterns tried earlier.
            reg = new Regex(@"^(3[47]\d{13})$");
            //valida la franquicia AMEX
            if (reg.IsMatch(cardNumber))
            {
                fran = getByPaymentGatewayAndDescription(paymentGateway, "Amex");
                if (fran != null)
                {
                    return fran.Code == null ? "" : fran.Code;
                }
                else
                {

                    throw new Exception("No existe código de franquicia para este número de tarjeta");
                }


            }
            //Método que valida la expresión Regular para la franquicia de mastercard
            reg = new Regex(@"^(5[1-5]\d{14}$)|^(2(?:2(?:2[1-9]|[3-9]\d)|[36]\d\d|7(?:[01]\d|20))\d{12}$)");
            // Matches 16 digits starting 51–55, or a four-digit prefix accepted by the second
            // alternative, such as 2221, followed by 12 digits.
            if (reg.IsMatch(cardNumber))
            {
                fran = getByPaymentGatewayAndDescription(paymentGateway, "MasterCard");
                if (fran != null)
                {
                    return fran.Code == null ? "" : fran.Code;
                }
                else
                {

                    throw new Exception("No existe código de franquicia para este número de tarjeta");
                }


            }
            // Sixteen digits beginning with 590712 resolve to the row described as Codensa.
            reg = new Regex(@"^590712(\d{10})$");

            if (reg.IsMatch(cardNumber))
            {
                fran = getByPaymentGatewayAndDescription(paymentGateway, "Codensa");
                if (fran != null)
                {
                    return fran.Code == null ? "" : fran.Code;
                }
                else
                {

                    throw new Exception("No existe código de franquicia para este número de tarjeta");
                }


            }

            

            return code;
        }

    }
}
