/*
 * Holds one client's data for insertion as public string fields only, including flags, counts and
 * the birth date, so every value must be converted to its real type before use. Because these are
 * fields rather than properties, code that reflects over properties alone cannot see them.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaClienteInsert
    {
        public string cdgimnasio;
        public string cli_identifi;
        public string cli_tipo_identifi;
        public string cli_nombres;
        public string cli_primer_apellido;
        public string cli_segundo_apellido;
        public string cli_direccio;
        public string cli_fecha_nacimien;
        public string cli_mail;
        public string cli_telefono;
        public string cli_celular;
        public string cli_nombre_Allamar;
        public string cli_telefono_emergencia;
        public string cli_cod_como_supo;
        public string cli_barrio;
        public string cli_bitprimeravezgym;
        public string cli_intmediotransp;
        public string cli_intestrato;
        public string cli_sexo;
        public string cli_sucursal;
        public string cli_bitregistroonline;
        public string cli_dias_gracia;
        public string cli_estado;
        public string cli_modificado;
        public string cli_alto_Riesgo;
    }

}
