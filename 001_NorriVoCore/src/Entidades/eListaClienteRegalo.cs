/*
 * Has exactly the same members as eListaClienteCortesia but is a separate type, so an instance of
 * one cannot be passed where the other is expected without copying each value.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaClienteRegalo
    {
        public string Nombres { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string Identificacion { get; set; }
        public int? TipoId { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        public int? IdGenero { get; set; }
        public string celular { get; set; }
        public string Direccion { get; set; }
        public string telefonocontacto { get; set; }
        public string nombrecontacto { get; set; }
        public string FechaNacimiento { get; set; }
        public string Error { get; set; }
    }
}
