/*
 * Partner record whose location is given both as numeric ids and as names, with contact and social
 * links, a discount text, a double rating and a bool state. Categories and Photos point back to
 * their partner through idAliado. Filters carries search criteria, where categoria and estado are
 * nullable so they can be left unset.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eAliados
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string nombre { get; set; }
        public string descripcion { get; set; }
        public string condicionesyRestricciones { get; set; }
        /// <summary>
        /// Image kept as Base64 text rather than as bytes, as are the photos in Photos below.
        /// </summary>
        public string logoBase64 { get; set; }
        public int idPais { get; set; }
        public int idCiudad { get; set; }
        public int idDepartamento { get; set; }
        public string pais { get; set; }
        public string ciudad { get; set; }
        public string departamento { get; set; }
        public string direccion { get; set; }
        public string telefono { get; set; }
        public string horarios { get; set; }
        public string facebookURL { get; set; }
        public string instagramURL { get; set; }
        public string whatsApp { get; set; }
        public string descuento { get; set; }
        public DateTime fechaCreacion { get; set; }
        public bool estado { get; set; }
        /// <summary>
        /// Rating as a double here, while a single rating in eAliadosCalificacion is an int.
        /// </summary>
        public double calificacion { get; set; }
        public List<Categories> categorias { get; set; }
        public List<Photos> fotos { get; set; }


        public class Categories
        {
            public int idAliado { get; set; }
            public int idCategoria { get; set; }
            public string categoria { get; set; }
        }

        public class Photos
        {
            public int idAliado { get; set; }
            public string imagenBase64 { get; set; }
        }


        public class Filters
        {
            public string nombre { get; set; }
            public int? categoria { get; set; }
            public bool? estado { get; set; }
        }
    }
}
