/*
 * Holds an identification, names and a photo as strings, with an explicit empty constructor.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eClienteFoto
    {
        public eClienteFoto() { }
        public String identificacion { get; set; }
        public String nombres { get; set; }
        public String foto { get; set; }
    }
}
