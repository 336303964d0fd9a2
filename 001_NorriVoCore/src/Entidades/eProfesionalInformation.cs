/*
 * Professional profile row: user id and name as text, and branch, speciality and consultation ids
 * as ints.
 */
namespace NorriVo.Core.Entidades
{
    public class eProfesionalInformation
    {
        public string IdentificacionUsuario { get; set; }
        public string NombreUsuario { get; set; }
        public int IdSucursal { get; set; }
        public int Especialityid { get; set; }
        public string Especiality { get; set; }
        public int MedicalConsultationId { get; set; }
    }
}
