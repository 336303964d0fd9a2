/*
 * Declares two independent flat records. eProfesionalSalud combines a specialty, the link between
 * that specialty and an employee, the employee's identity and contact details, and an error
 * string. eProfessional holds a profession code and description along with change and replication
 * fields.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eProfesionalSalud
    {
        public int intPkEspecialidad { get; set; }
        public string strDescripcion { get; set; }
        public int intEmpresa { get; set; }
        public int intPkEspecialidadEmpleado { get; set; }
        /// <summary>
        /// intPkEspecialidad and intFkEspecialidad are separate properties, and nothing here keeps
        /// them equal.
        /// </summary>
        public int intFkEspecialidad { get; set; }
        public string strIdentificacionEmpleado { get; set; }
        public string strNumeroRegistro { get; set; }
        public bool bitAtenderAltoRiesgo { get; set; }
        public int cdempleado { get; set; }
        public int cdgimnasio { get; set; }
        public string emp_identifi { get; set; }
        public string emp_nombre { get; set; }
        public string emp_primer_apellido { get; set; }
        public string emp_segundo_apellido { get; set; }
        public string emp_telefono { get; set; }
        public string emp_celular { get; set; }
        public string emp_mail { get; set; }
        public bool emp_estado { get; set; }
        public string error { get; set; }
    }

    public class eProfessional
    {
        public int pro_codigo { get; set; }
        public string pro_descripc { get; set; }
        /// <summary>
        /// pro_modificado and bool_modificado_replica are nullable, so unlike pro_codigo and
        /// cdgimnasio they can be left null.
        /// </summary>
        public int? pro_modificado { get; set; }
        public Boolean? bool_modificado_replica { get; set; }
        public int cdgimnasio { get; set; }
        public string bits_replica { get; set; }
    }
}
