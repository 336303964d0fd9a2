/*
 * Holds one contract as flat fields, almost all strings. contractType is the only numeric member.
 */
namespace NorriVo.Core.Entidades
{
    public class eDataToFillContractReports
    {
        public string ID { get; set; }
        public string NOMBRE { get; set; }
        public string CONTRATO { get; set; }
        public string FECHA { get; set; }
        public string TIPOPLAN { get; set; }
        public string NUMEROPLAN { get; set; }
        public string TIPOCONTRATO { get; set; }
        public string TIPOFIRMA { get; set; }
        public string SUCURSAL { get; set; }
        public string TEXTO_CONTRATO { get; set; }
        public string FIRMA_CLIENTE { get; set; }
        public string Huella_Cliente { get; set; }
        public string Title { get; set; }
        public string cont_firma_responsable { get; set; }
        public string contra { get; set; }
        public int contractType { get; set; }

        #region ::: Campos adicionales :::

        /// <summary>
        /// These extra fields stay null unless a caller sets them, so code that reads them has to
        /// allow for missing values.
        /// </summary>
        public string FIRMA_ACUDIENTE { get; set; }
        public string Huella_Acudiente { get; set; }

        #endregion
    }
}
