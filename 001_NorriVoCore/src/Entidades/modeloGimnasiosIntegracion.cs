namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Shapes exchanged with the gyms integration.
    /// </summary>
    public class modeloGimnasiosIntegracion
    {
        /// <summary>
        /// A branch: its id and name.
        /// </summary>
        public class Branch
        {
            public string BranchId { get; set; }
            public string Name { get; set; }
        }
    }
}
