/*
 * Extended client record: identity and contact fields, profile lookup ids, an emergency contact,
 * country, photo and three session-related strings. It mixes non-nullable ints, where unset means
 * 0, with nullable ones (ihowKnow, idPais, cli_permitirComprasEnLinea), where null means the value
 * was not supplied.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCliente
    {
        /// <summary>
        /// cli_identifi and cli_identifiReal are kept side by side, and nothing here ties one to
        /// the other.
        /// </summary>
        public string cli_identifi { get; set; }
        public string cli_identifiReal { get; set; }
        public string cli_nombres { get; set; }
        public string cli_apellidos { get; set; }
        public string cli_direccio { get; set; }
        public string cli_mail { get; set; }
        public string cli_celular { get; set; }
        public string cli_telefono { get; set; }
        /// <summary>
        /// cli_fecha_nacimien is a string rather than a DateTime, so no date format is enforced.
        /// </summary>
        public string cli_fecha_nacimien { get; set; }
        public int cli_tipo_identifi { get; set; }
        public int cli_sexo { get; set; }
        public string sessionID { get; set; }
        public string cokie { get; set; }
        public string scriptSecurity { get; set; }


        public int conveyanceID { get; set; }
        public int profesionID { get; set; }
        public string university { get; set; }
        public int neighborhoodID { get; set; }
        public int numberChildren { get; set; }
        public int stratumID { get; set; }
        public int epsID { get; set; }
        public string rh { get; set; }
        public int prepaidHealth { get; set; }
        public string contactPhone { get; set; }
        public string contactName { get; set; }
        public int itrainingGoals { get; set; }
        public string ifirstTimeGym { get; set; }
        public int? ihowKnow { get; set; }
        public int? idPais { get; set; }
        public string RUC { get; set; }
        public string foto { get; set; }
        public string parentesco { get; set; }
        public bool? cli_permitirComprasEnLinea { get; set; }
    }
}
