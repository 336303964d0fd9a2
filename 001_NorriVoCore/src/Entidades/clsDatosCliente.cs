using System;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// A person's data as the external person registry returns it, mapped for the registration
    /// forms: identification, names, birth date (and its year, month and day), gender, phone,
    /// e-mail and address. strMensaje carries the outcome ("NoTI", "NoCliente", "Exitoso",
    /// "ErrorLogin" or the registry's message).
    /// </summary>
    public class clsDatosCliente
    {
        public string strTipoId { get; set; }
        public string strIdCliente { get; set; }
        public string strNombre { get; set; }
        public string strPrimerApellido { get; set; }
        public string strSegundoApellido { get; set; }
        public DateTime dtmFechaNac { get; set; }
        public int intAno { get; set; }
        public int intMes { get; set; }
        public int intDia { get; set; }
        public int intGenero { get; set; }
        public string strTelefono { get; set; }
        public string strCorreo { get; set; }
        public string strDireccion { get; set; }
        public string strMensaje { get; set; }
    }
}
