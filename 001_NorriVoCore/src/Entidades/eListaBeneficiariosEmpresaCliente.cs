/*
 * Holds one beneficiary row tied to a company client: names, both identifications, contact data,
 * branch, value, plan details and a Seleccionado flag. Fecha and FechaVencimiento are not nullable
 * and read DateTime.MinValue when unset, while IdPlan is the only nullable member.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eListaBeneficiariosEmpresaCliente
    {
        public DateTime Fecha { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string IdentificacionBen { get; set; }
        public string IdentificacionEmp { get; set; }
        public string Correo { get; set; }
        public string Telefono { get; set; }
        public string Sede { get; set; }
        public int cdgimnasio { get; set; }
        public int IdSucursal { get; set; }
        public decimal Valor { get; set; }
        public bool Seleccionado { get; set; }
        public string PlanVigente { get; set; }
        public string Plan { get; set; }
        public int? IdPlan { get; set; }
        public DateTime FechaVencimiento { get; set; }
        public string AltoRiesgo { get; set; }
    }
}
