/*
 * Flat record that merges the three groups of columns marked by the comments below into one
 * object, with no logic.
 */
namespace NorriVo.Core.Entidades
{
    public class ProfesionalSalud
    {
        public int intPkEspecialidad { get; set; }
        public string strDescripcion { get; set; }
        public int intEmpresa { get; set; }
        
        //tblmaestro_especialidadempleado
        public int intPkEspecialidadEmpleado { get; set;}
        /// <summary>
        /// intFkEspecialidad is a separate member from intPkEspecialidad, and nothing here checks
        /// that the two match.
        /// </summary>
        public int intFkEspecialidad { get; set;}
        public string strIdentificacionEmpleado { get; set;}
        public string strNumeroRegistro { get; set;}
        public bool bitAtenderAltoRiesgo { get; set;}

        //gim_empleados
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
        public string emp_color { get; set; }
        public string strFirmaDigital { get; set; }
        /// <summary>
        /// bitEstadoEspecialidad and emp_estado are independent flags, and both read false when
        /// unset.
        /// </summary>
        public bool bitEstadoEspecialidad { get; set; }
    }
}
