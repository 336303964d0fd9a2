/*
 * Name and value pair with a reference name, listed in eDocumentToSend.addtionalFields.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eAddtionalFields
    {
        public string ReferenceName { set; get; }
        public string Name { set; get; }
        public string Value { set; get; }
    }
}
