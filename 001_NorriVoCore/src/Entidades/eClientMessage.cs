/*
 * Message record built from public fields rather than properties. Every field is a string,
 * including order, duration, dates, times and state, so no typed parsing happens here.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{ 
    public class eClientMessage
    {
        public string codigo;
        public string tipo;
        public string orden;
        public string mensaje;
        public string duracion;
        public string fechaInicio;
        public string horaInicio;
        public string fechaFinal;
        public string horaFinal;
        public string sucursal;
        public string estado;
        public string img;
        public string imagen;
        public string descripcion;
        public string urlRedirect;
    }
}
