/*
 * Records an email send in the log store. InsertLogEmailSending loads the template body for the
 * given template name. Only for the "Pago Exitoso Web" template does it fetch the invoice's
 * contract data and render it as HTML through GetCompleteContract. CreateEntityLogEmail then fills
 * a LogEmailSending entity, and the insert runs only when that entity received a client id. Each
 * call creates its own business-layer objects and keeps no state between calls.
 */
using System;
using System.Web;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.Helpers
{
    public class LogEmailSendingHelper
    {
        public void InsertLogEmailSending(int gymId, int branchId , int invoiceId, string clientId, string templateName,
            int planId, string clientEmail)
        {
            var logBll = new LogEmailSendingBll();
            var entity = new LogEmailSending();
            var formatoBll = new FormatoCorreoBll(gymId);
            var planBll = new PlanesUsuarioBll(gymId);

            var dataEntity = new eDataToDownloadContract();
            var contract = string.Empty;
            // GetCuerpoFormato is called twice, once for the null check and once for the value. A
            // null body is stored as an empty string.
            var formatCorreo = formatoBll.GetCuerpoFormato(templateName, gymId) == null ? "" : formatoBll.GetCuerpoFormato(templateName, gymId);
            // Only this exact template name carries contract text. For any other name, contract
            // stays empty.
            if(templateName == "Pago Exitoso Web")
            {
                //Informaciond el contrato.
                dataEntity = planBll.GetDataContract(gymId, branchId, invoiceId, clientId);
                //Concatenar informacion de contrato al Template
                contract = GetCompleteContract(dataEntity);

            }

            // contractType is always passed as 0 from here.
            entity = CreateEntityLogEmail(clientId,  templateName, formatCorreo, contract,  gymId, invoiceId, planId, 0, clientEmail);
            
            //Guarda el registro si el objeto no esta vacio
            if (entity != null && !string.IsNullOrEmpty(entity.clientId))
            {
                logBll.Insert(entity);
            }
        }


        /// <summary>
        /// Returns an empty string when no data or no client id is given. Text fields are
        /// HTML-encoded. The dates use their default string form, and the two amounts use the
        /// currency format of the current culture. The contract text is appended as it is, after
        /// two line breaks.
        /// </summary>
        public string GetCompleteContract(eDataToDownloadContract dataEntity)
        {
            var contr = string.Empty;
            var messCodeType = string.Empty;
            var isCardType = false;

            //Se monta el contrato en el cuerpo del email
            if (dataEntity != null && !string.IsNullOrEmpty(dataEntity.clientId))
            {
                isCardType = dataEntity.isCardType;
                // The label of the last paragraph depends on isCardType, but the value shown under
                // either label is cardType.
                if (isCardType)
                {
                    messCodeType = "Tipo de Tarjeta:";
                }
                else
                {
                    messCodeType = "Forma(s) de Pago:";
                }

                contr = "<p style='text-align: center;'><strong>CONTRATO</strong></p><p><strong>Cliente: </strong>" + HttpUtility.HtmlEncode(dataEntity.clientName) + "</p>" +
                    "<p><strong>C&eacute;dula: </strong>" + HttpUtility.HtmlEncode(dataEntity.clientId) + "</p><p><strong>Direcci&oacute;n: </strong>" + HttpUtility.HtmlEncode(dataEntity.clientAddress) +
                    "</p><p><strong>Tel&eacute;fono: </strong>" + HttpUtility.HtmlEncode(dataEntity.clientTelephone) + "</p><p><strong>Celular: </strong>" + HttpUtility.HtmlEncode(dataEntity.clientCelular) +
                    "</p><p><strong>Email: </strong>" + HttpUtility.HtmlEncode(dataEntity.clientMail) + "</p><p><strong>Tipo de Plan: </strong>" + HttpUtility.HtmlEncode(dataEntity.planType) +
                    "</p><p><strong>Fecha de Compra: </strong>" + dataEntity.buyDate + "</p><p><strong>Fecha de Inicio: </strong>" + dataEntity.startDate +
                    "</p><p><strong>Valor de Inscripci&oacute;n: </strong>" + dataEntity.inscriptionValue.ToString("C") + "</p><p><strong>Valor del Plan: </strong>" + dataEntity.planValue.ToString("C") +
                    "</p><p><strong>Sucursal: </strong>" + HttpUtility.HtmlEncode(dataEntity.branchName) + "</p><p><strong>" + messCodeType + " </strong>" + HttpUtility.HtmlEncode(dataEntity.cardType) + "</p></br></br><p>&nbsp;" + dataEntity.contract + "</p>";
            }
            return contr;
        }


        /// <summary>
        /// Creates the entity log email.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="emailType">Type of the email.</param>
        /// <param name="template">The template.</param>
        /// <param name="contract">The contract.</param>
        /// <param name="gymId">The gym id.</param>
        /// <param name="invoiceId">The invoice id.</param>
        /// <param name="planId">The plan id.</param>
        /// <param name="contractType">Type of the contract.</param>
        /// <param name="clientEmail">The client email.</param>
        /// <returns></returns>
        private LogEmailSending CreateEntityLogEmail(string clientId, string emailType, string template,
            string contract, int gymId, int invoiceId, int planId, int contractType, string clientEmail)
        {
            var newEntity = new LogEmailSending();
            // All three conditions must hold. Otherwise an empty entity is returned, with
            // dateSending and every other field at its default.
            if (!string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(emailType) && (gymId > 0))
            {
                newEntity.cdgimnasio = gymId;
                newEntity.clientId = clientId;
                newEntity.dateSending = DateTime.Now;
                newEntity.emailType = emailType;
                newEntity.strContract = contract;
                newEntity.template = template;
                newEntity.invoiceId = invoiceId;
                newEntity.planId = planId;
                newEntity.contractType = contractType;
                newEntity.clientEmail = clientEmail;
            }

            return newEntity;
        }
    }
}
