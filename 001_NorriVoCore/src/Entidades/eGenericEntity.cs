/*
 * General key/value holder with an int id, key and value strings, cdgimnasio, valueAux slots and
 * the isChecked and isEditable flags.
 */
namespace NorriVo.Core.Entidades
{
    public class eGenericEntity
    {
        public int id { get; set; }
        public string key { get; set; }
        public string value { get; set; }
        public int cdgimnasio { get; set; }
        public string valueAux { get; set; }
        public string valueAux1 { get; set; }
        /// <summary>
        /// valueAux2 is the only byte array here and is null until set.
        /// </summary>
        public byte[] valueAux2 { get; set; }
        public bool isChecked { get; set; }
        public bool isEditable { get; set; }
        public string valueAux3 { get; set; }
    }
}
