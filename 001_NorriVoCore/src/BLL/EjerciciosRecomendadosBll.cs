/*
 * Records and reads the exercises recommended in a consultation, joined with the exercise,
 * consultation and muscle group tables. Each method opens a context through instanciaOBJCn,
 * according to the gym code given to the constructor, and disposes it before returning. delete
 * removes every recommendation of a consultation, so a list can be replaced by deleting and then
 * inserting again. Reads come back as DataTables from LINQToDataTable or as a list of structs
 * holding whole entities.
 */
using System.Data;
using NorriVo.Core.DAL;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class EjerciciosRecomendadosBll
    {
        private int _cdgimnasio = 0;
        public EjerciciosRecomendadosBll()
        {
            _cdgimnasio = 0;
        }
        public EjerciciosRecomendadosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Uses the parameterless context for a gym code of 0, otherwise the context for that code.
        /// Each caller disposes the context it gets.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();

            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        /// <summary>
        /// Insertar tabla Ejercicios Recomendados
        /// </summary>
        /// <param name="entidad">Entidad a insertar</param>
        public int insertarEjerciciosRecomendados(tblEjerciciosRecomendados entidad)
        {
            // The key is read after SubmitChanges, so the value returned is whatever the save left
            // on the entity.
            using (var context = instanciaOBJCn())
            {
                context.tblEjerciciosRecomendados.InsertOnSubmit(entidad);
                context.SubmitChanges();
                return entidad.intPkEjerciciosRecomendados;
            }
        }

        /// <summary>
        /// Same save as insertarEjerciciosRecomendados, and it also returns the key read after the
        /// save.
        /// </summary>
        public int insert(tblEjerciciosRecomendados entidad)
        {
            using (var context = instanciaOBJCn())
            {
                context.tblEjerciciosRecomendados.InsertOnSubmit(entidad);
                context.SubmitChanges();
                return entidad.intPkEjerciciosRecomendados;
            }
        }
        /// <summary>
        /// Elimina los ejercicios de la consulta medica
        /// </summary>
        public void delete(int medicalConsultationID)
        {
            // This opens the connection that matches the gym code the instance holds. All
            // recommendations of the consultation are removed together.
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // Matches by consultation only, not by gym code. When no row matches, nothing is
                // submitted.
                var resultado = ctx.tblEjerciciosRecomendados.Where(er => er.intFkConsulta == medicalConsultationID).ToList();
                if (resultado.Count > 0)
                {
                    foreach (var item in resultado)
                    {
                        ctx.tblEjerciciosRecomendados.DeleteOnSubmit(item);
                    }
                    ctx.SubmitChanges();
                }
            }
        }
        /// <summary>
        /// Holds whole rows for one result. grupoMuscular is null when the exercise has no matching
        /// muscle group, because that join is a left join.
        /// </summary>
        public struct ResultadoEjerciciosRecomendados
        {
            public tblEjercicios ejercicio;
            public tblGruposMusculares grupoMuscular;
            public tblEjerciciosRecomendados recomendacion;
        }

        /// <summary>
        /// The recommended exercises noted in one consultation of the patient, with the exercise's
        /// description and the note.
        /// </summary>
        public DataTable obtenerEjerciciosRecomendadosXCedulaYCita(string identificacion, int cita, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Inner joins drop any row whose exercise or consultation is missing. The gym
                // filter applies to the recommendation row only, and identificacion is compared
                // exactly as passed. No columns are added when the result is empty.
                var query = from ER in objCn.tblEjerciciosRecomendados
                            join EJ in objCn.tblEjercicios on ER.intFkEjercicio equals EJ.intPkEjercicio
                            join CON in objCn.tblConsulta on ER.intFkConsulta equals CON.intPkConsulta
                            where ER.intFkConsulta == cita && ER.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                ER.intPkEjerciciosRecomendados,
                                EJ.intPkEjercicio,
                                CON.intPkConsulta,
                                EJ.strDescripcion,
                                ER.strNota
                            };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "EjerciciosRecomendados";
                return dt;
            }
        }

        /// <summary>
        /// The recommended exercises noted in every consultation of the client, newest consultation
        /// first, each with its exercise and muscle group.
        /// </summary>
        public System.Collections.Generic.List<ResultadoEjerciciosRecomendados> ConsultarEjerciciosRecomendadosCliente(int cdgimnasio, string identificacion)
        {
            // Null becomes empty text and surrounding spaces are trimmed, so an argument of " 123
            // " is compared as 123.
            string id = (identificacion ?? "").Trim();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Both the recommendation and its consultation must belong to the gym. Rows are
                // ordered by appointment date, newest first, and rows with the same date have no
                // set order.
                var query = from ER in objCn.tblEjerciciosRecomendados
                            join CON in objCn.tblConsulta on ER.intFkConsulta equals CON.intPkConsulta
                            join EJ in objCn.tblEjercicios on ER.intFkEjercicio equals EJ.intPkEjercicio
                            join GM in objCn.tblGruposMusculares on EJ.intFkGrupoMuscular equals GM.intPkGrupoMuscular into gmj
                            from GM in gmj.DefaultIfEmpty()
                            where ER.intEmpresa == cdgimnasio && CON.intEmpresa == cdgimnasio && CON.strIdentificacionPaciente == id
                            orderby CON.datFechaCita descending
                            select new { ER, EJ, GM };
                // The query runs with ToList, and the structs are filled in memory from the loaded
                // rows.
                return query.ToList().Select(x => new ResultadoEjerciciosRecomendados
                {
                    ejercicio = x.EJ,
                    grupoMuscular = x.GM,
                    recomendacion = x.ER
                }).ToList();
            }
        }

        /// <summary>
        /// The recommended exercises noted in one consultation: Descripcion (the exercise) and Nota.
        /// </summary>
        public DataTable ConsultarEjerciciosConsulta(int cdgimnasio, int idConsulta)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var lista = (from ER in objCn.tblEjerciciosRecomendados
                             join EJ in objCn.tblEjercicios on ER.intFkEjercicio equals EJ.intPkEjercicio
                             where ER.intFkConsulta == idConsulta && ER.intEmpresa == cdgimnasio
                             select new { ER.intPkEjerciciosRecomendados, EJ.intPkEjercicio, Descripcion = EJ.strDescripcion, Nota = ER.strNota }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                // If the conversion gives no columns, the four names are added so an empty result
                // keeps the same shape.
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("intPkEjerciciosRecomendados", typeof(int));
                    dt.Columns.Add("intPkEjercicio", typeof(int));
                    dt.Columns.Add("Descripcion", typeof(string));
                    dt.Columns.Add("Nota", typeof(string));
                }
                dt.TableName = "Ejercicios";
                return dt;
            }
        }
    }
}
