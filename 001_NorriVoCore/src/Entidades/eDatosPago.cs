using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
  /// <summary>
  /// Payment screen data: the automatic debit, the payment methods, the branches with their plans,
  /// and the active plan.
  /// </summary>
  public  class eDatosPago
    {

        public eDebAuto debAuto { get; set; }
        public eDebitAccount debitAccount { get; set; }
        public List<eAccountDebitAccount> mediosPagoDC { get; set; }
        public List<eBank> banks { get; set; }

        public List<eToken> mediosPago { get; set; }

        public List<sucursalyPlanes> sucursal { get; set; }

        public eFactura planActivo { get; set; }

        /// <summary>
        /// When true, the cancel button is shown.
        /// </summary>
        public bool btnCancelar { get; set; }

        /// <summary>
        /// Id del cliente en el sistema
        /// </summary>
        public string clientID { get; set; }


        /// <summary>
        /// Nombre del cliente 
        /// </summary>
        public string clientName { get; set; }


        /// <summary>
        /// Cuenta de Ahorros
        /// </summary>
        public bool savingAccount { get; set; }


        /// <summary>
        /// Cuenta Corriente
        /// </summary>
        public bool checkingAccount { get; set; }

    }
    /// <summary>
    /// A branch together with the plans sold there.
    /// </summary>
    public class sucursalyPlanes
    {
        public eBranch sucursal { get; set; }
        public List<ePlan> planes { get; set; }
    }
}
