/*
 * Adds start and end as text to the inherited gim_reservas fields, so one object carries both the
 * reservation and its time span.
 */
namespace NorriVo.Core.Helpers
{
    using NorriVo.Core.DAL;
    using System;
    using System.Web;

    /// <summary>
    /// Clase que contiene los datos para la vista de reservas y programacion de actividades
    /// </summary>
    [Serializable]
    public class egim_reservasAux : gim_reservas
    {
        public string start { get; set; }
        public string end { get; set; }
    }
}
