/*
 * Carries one registration request: branch, plan, client identity and contact, payment and
 * promotion choices. Optional groups cover other regions and an account holder. Dates such as
 * birthDate and dateInit are strings, so parsing and format checks happen where this object is
 * used.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eDatosRegistro
    {
        #region ::: Propiedades :::

        public int idBranch { get; set; }
        public int idPlan { get; set; }
        public int typeIdentifiClient { get; set; }
        public string identifiClient { get; set; }
        public string nameClient { get; set; }
        public string lastName { get; set; }
        public string addres { get; set; }
        public string mail { get; set; }
        public string cellPhone { get; set; }
        public string phone { get; set; }
        public string birthDate { get; set; }
        public string genero { get; set; }
        public string foto { get; set; }
        public string metodoPago { get; set; }
        public string dateInit { get; set; }
        public int cdgimnasio { get; set; }
        public string acudientId { get; set; }
        public string commercialAdviser { get; set; }
        /// <summary>
        /// withCode, typeCode and promotionalCode go together, but nothing here makes sure
        /// promotionalCode is set when withCode is true.
        /// </summary>
        public bool withCode { get; set; }
        public int typeCode { get; set; }
        public string promotionalCode { get; set; }
        public int stratum { get; set; }
        public string userAgent { get; set; }
        public bool debitAccount { get; set; }
        public string applicationUserId { get; set; }
        public int socialNetworkId { get; set; }

        public List<int> trainingGoals { get; set; }

        #endregion

        #region ::: Propiedades Autoregistro ZENVOTIX/Priberel :::

        /// <summary>
        /// These are nullable, so an unanswered question stays null instead of reading as false or
        /// zero.
        /// </summary>
        public bool? firstTimeGym { get; set; }

        public int? howKnow { get; set; }

        #endregion

        #region ::: PERÚ :::

        /// <summary>
        /// Unlike idBranch and idPlan, these ids are nullable, so they can be left out without
        /// defaulting to 0.
        /// </summary>
        public int? idPais { get; set; }
        /// <summary>
        /// Número de RUC en autoregistro
        /// </summary>
        public string RUC { get; set; }
        public int? idEps { get; set; }


        public int? Barrio { get; set; }
        public string RH { get; set; }
        public string llamarA { get; set; }
        public string Parentesco { get; set; }
        public string TelefonoContacto { get; set; }


        #endregion

        #region ::: EBANK :::
        /// <summary>
        /// Id del titular de la cuenta del cliente
        /// </summary>
        public string holderID { get; set; }
        #endregion
    }
}
