using System;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Payment gateway credentials and settings for one branch.
    /// </summary>
    public class eDataCommerce
    {
        
        /// <summary>
        /// Id datos comercio
        /// </summary>
        public int dataCommerceID { get; set; }

        /// <summary>
        /// Id método de pago
        /// </summary>
        public int paymentMethodID { get; set; }

         /// <summary>
        /// Nombre método de pago
        /// </summary>
        public string paymentMethodName { get; set; }

        /// <summary>
        /// Identificador unico del metodo de pago en placeto
        /// </summary>
        public string identifier { get; set; }

        /// <summary>
        /// Clave transaccional de integracion con placeto
        /// </summary>
        public string transactionalKey { get; set; }

        /// <summary>
        /// Codigo gimnasio
        /// </summary>
        public int cdgimnasio { get; set; }

        /// <summary>
        /// Id sucursal
        /// </summary>
        public int branchID { get; set; }
        
        /// <summary>
        /// Nombre de la sucursal
        /// </summary>
        public string branchName { get; set; }

        /// <summary>
        /// Codigo del comercio en payu
        /// </summary>
        public string merchantID { get; set; }

        /// <summary>
        /// Codigo de la cuenta
        /// </summary>
        public string accountID { get; set; }

        /// <summary>
        ///  Valor máximo del producto*  
        /// </summary>
        public decimal maximumValue { get; set; }
        

        #region ::: Propiedades de Auditoria :::

        /// <summary>
        /// Usuario que crea el registro
        /// </summary>
        public string userCreation { get; set; }


        /// <summary>
        /// Fecha de creacion del registro
        /// </summary>
        public DateTime dateCreation { get; set; }


        /// <summary>
        /// Usuario modifica el registro
        /// </summary>
        public string userModify { get; set; }

        /// <summary>
        /// Fecha de modificacion del registro
        /// </summary>
        public DateTime? dateModify { get; set; }

        #endregion
    }
}
