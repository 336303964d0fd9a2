using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Consolidated sales report for one branch, listed as items by concept.
    /// </summary>
    public class eConsolidated
    {
        public int idBranch { get; set; }
        public string branchName { get; set; }
        public List<eConsolidatedItems> consolidatedItems { get; set; }
    }

    /// <summary>
    /// One row of the consolidated report: its value, its quantity and how far its goal has been
    /// reached.
    /// </summary>
    public class eConsolidatedItems
    {
        public int idConcept { get; set; }
        public string concept { get; set; }
        public string description { get; set; }
        public double value { get; set; }
        public string type { get; set; }
		public int quantity { get; set; }
        /// <summary>
        /// Null when the concept has no goal attached.
        /// </summary>
        public int? idGoal { get; set; }
        public double goal { get; set; }
        public double completed { get; set; }
        public bool? detailByPlan { get; set; }
        public bool? globalAffiliate { get; set; }
        public int? idDetail { get; set; }
    }

    /// <summary>
    /// Filters for building a consolidated or comparative report over a date range.
    /// </summary>
    public class eConsolidatedOptions
    {
        /// <summary>
        /// Id de la sucursal
        /// </summary>
        public int idBranch { get; set; }
        /// <summary>
        /// Fecha de inicio del consolidado
        /// </summary>
        public DateTime dateFrom { get; set; }
        /// <summary>
        /// Fecha de fin del consolidado
        /// </summary>
        public DateTime dateTo { get; set; }
        /// <summary>
        /// Nit de la empresa
        /// </summary>
        public string nit { get; set; }
        /// <summary>
        /// Define si es un consolidado o no
        /// </summary>
        public bool isConsolidated { get; set; }
        /// <summary>
        /// Define si es un comparativo o no
        /// </summary>
        public bool isComparative { get; set; }
        /// <summary>
        /// Id del consolidado 
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Id del plan
        /// </summary>
        public int idPlan { get; set; }
        /// <summary>
        /// When true, renewed clients are included in the report.
        /// </summary>
        public bool isIncludeRenewedClients { get; set; }
    }
}
