/*
 * Holds one stored-procedure row with two text columns, mapped by LINQ to SQL. The loader calls
 * the empty constructor, then writes each column into the field named by Storage. Setters only
 * store a value that differs from the current one.
 */
namespace NorriVo.Core.DAL
{
    public partial class spConsultarGimnasiosResult
    {
        
        private string _gim_nit;
        
        private string _gim_nombre_gimnasio;

        public spConsultarGimnasiosResult()
        {
        }
        
        /// <summary>
        /// CanBeNull=false and NOT NULL describe the column only. The setter still accepts null or
        /// text longer than 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_nit", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
        public string gim_nit
        {
            get
            {
                return this._gim_nit;
            }
            set
            {
                if ((this._gim_nit != value))
                {
                    this._gim_nit = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_nombre_gimnasio", DbType="VarChar(100)")]
        public string gim_nombre_gimnasio
        {
            get
            {
                return this._gim_nombre_gimnasio;
            }
            set
            {
                if ((this._gim_nombre_gimnasio != value))
                {
                    this._gim_nombre_gimnasio = value;
                }
            }
        }
    }
}
