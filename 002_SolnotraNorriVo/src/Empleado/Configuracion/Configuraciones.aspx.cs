using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
        /// <summary>
        /// Funcion para validar que las fechas recibidas no se traslapen y estas fechas sean diferentes a las fechas predeternimadas que tiene el programa 
        /// </summary>
        /// <param name="nuevoPrograma">Nuevo programa con las fechas a validar</param>
        /// <param name="programasExistentes">Programas que ya existen en la base de datos</param>
        /// <param name="tipo">Si es nuevo o Editar</param>
        /// <param name="idPrograma">El id del programa que se va a editar</param>
        /// <returns></returns>
        public static Boolean ValidarFechas(dynamic nuevoPrograma, List<tblConfiguracion_Programa_Puntos> programasExistentes, string tipo, int idPrograma)
        {
            // Only the first element of nuevoPrograma is read; fechaInicial and fechafinal are
            // resolved at runtime through dynamic binding.
            var inicio = Convert.ToDateTime(nuevoPrograma[0].fechaInicial.Value);

            // An empty end date is treated as open-ended by substituting a date one hundred years
            // ahead, so the overlap checks below still compare two endpoints.
            DateTime nuevoInicio = DateTime.Now.AddYears(100);
            if (nuevoPrograma[0].fechafinal.Value.ToString() != "")
            {
                nuevoInicio = Convert.ToDateTime(nuevoPrograma[0].fechafinal.Value);
            }
            if (tipo == "nuevo")
            {
                foreach (var programa in programasExistentes)
                {
                    // Any existing program without an end date blocks a new one, whatever the
                    // dates.
                    if (programa.fechaFinal == null) return false;

                    // The new endpoints are tested against each range, and a new range that
                    // fully encloses an existing one is also caught by this check.
                    if ((inicio >= programa.fechaInicio && inicio <= programa.fechaFinal) || (nuevoInicio >= programa.fechaInicio && nuevoInicio <= programa.fechaFinal) || (inicio <= programa.fechaInicio && nuevoInicio >= programa.fechaFinal)) return false;
                }
            }
            else
            {
                var programaEditando = new List<tblConfiguracion_Programa_Puntos>();
                // Throws on the [0] access below if idPrograma matches no existing program.
                programaEditando = programasExistentes.Where(y => y.id == idPrograma).ToList();

                if (nuevoPrograma[0].fechafinal.Value.ToString() != "")
                {
                    //si la fecha de inicio corresponde a la original
                    if (inicio == programaEditando[0].fechaInicio && nuevoInicio == programaEditando[0].fechaFinal)
                    {
                        return true;
                    }
                }
                else
                {
                    if (inicio == programaEditando[0].fechaInicio && programaEditando[0].fechaFinal == null)
                    {
                        return true;
                    }
                }

                // The program being edited is skipped so it cannot collide with its own stored
                // dates.
                foreach (var programa in programasExistentes)
                {
                    if (programa.id != idPrograma)
                    {
                        if (programa.fechaFinal == null) return false;

                        if ((inicio >= programa.fechaInicio && inicio <= programa.fechaFinal) || (nuevoInicio >= programa.fechaInicio && nuevoInicio <= programa.fechaFinal) || (inicio <= programa.fechaInicio && nuevoInicio >= programa.fechaFinal)) return false;
                    }
                }
            }
            return true;
        }
    }
}
