namespace NorriVo.Core.Entidades
{
    #region eVentanaAppReemplazo

    /// <summary>
    /// One replaceable app window, with its name in Spanish and in English.
    /// </summary>
    public class eVentanaAppReemplazo
    {
        /// <summary>
        /// ID de la ventana.
        /// </summary>
        public string IDRemplazoVentana { get; set; }

        /// <summary>
        /// Nombre de la ventana.
        /// </summary>
        public string IDNameVentana { get; set; }

        /// <summary>
        /// Nombre en español (‘ES’) de la ventana.
        /// </summary>
        public string nombreEsp { get; set; }

        /// <summary>
        /// Nombre en inglés (‘EN’) de la ventana.
        /// </summary>
        public string nombreIng { get; set; }

    }
    #endregion

    #region eConfigurationApp

    /// <summary>
    /// App-side copy of the number of days a routine can be booked in advance.
    /// </summary>
    public class eConfigurationApp
    {
        public int? intDiasAnticipacionRutina { get; set; }
    }
    #endregion
}
