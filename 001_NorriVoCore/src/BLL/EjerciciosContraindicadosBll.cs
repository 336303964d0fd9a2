/*
 * Records and reads the exercises marked as contraindicated in a consultation, joined with the
 * exercise, consultation and muscle group tables. Each method opens a context through
 * instanciaOBJCn, according to the gym code given to the constructor, and disposes it before
 * returning. delete clears every row of a consultation, so a list can be replaced by deleting and
 * then inserting again. Reads come back either as DataTables from LINQToDataTable or as a list of
 * structs holding whole entities.
 */
using System.Data;
using NorriVo.Core.DAL;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class EjerciciosContraindicadosBll
    {
        private int _cdgimnasio = 0;
        public EjerciciosContraindicadosBll()
        {
            _cdgimnasio = 0;
        }
        public EjerciciosContraindicadosBll(int cdgimnasio)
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
        /// Insertar tabla Ejercicios Contraindacados
        /// </summary>
        /// <param name="entidad">Entidad a insertar</param>
        public int insertarEjerciciosContraindocados(tblEjerciciosContraindicados entidad)
        {
            using (var context = instanciaOBJCn())
            {
                context.tblEjerciciosContraindicados.InsertOnSubmit(entidad);
                context.SubmitChanges();
                return entidad.intPkEjerciciosContraindicados;
            }
        }
        /// <summary>
        /// Insertar tabla Ejercicios Contraindacados
        /// </summary>
        /// <param name="entidad">Entidad a insertar</param>
        public void insert(tblEjerciciosContraindicados entidad)
        {
            using (var context = instanciaOBJCn())
            {
                context.tblEjerciciosContraindicados.InsertOnSubmit(entidad);
                context.SubmitChanges();                
            }
        }
        /// <summary>
        /// Elimina los ejercicios, para cuado se esta editando
        /// </summary>
        public void delete(int medicalConsultationID)
        {
            // This opens the connection for the gym code the instance holds. It is used
            // to clear a consultation's list before saving the edited one.
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // Matches by consultation only, not by gym code. When no row matches, nothing is
                // submitted.
                var resultado = ctx.tblEjerciciosContraindicados.Where(ec => ec.intFkConsulta == medicalConsultationID).ToList();
                if (resultado.Count > 0)
                {
                    foreach (var item in resultado)
                    {
                        ctx.tblEjerciciosContraindicados.DeleteOnSubmit(item);
                    }
                    ctx.SubmitChanges();
                }
                
            }
        }
        /// <summary>
        /// Holds whole rows for one result. grupoMuscular is null when the exercise has no matching
        /// muscle group, because that join is a left join.
        /// </summary>
        public struct ResultadoEjerciciosContraindicados
        {
            public tblEjercicios ejercicio;
            public tblGruposMusculares grupoMuscular;
            public tblEjerciciosContraindicados contraindicacion;
        }

        /// <summary>
        /// The contraindicated exercises noted in one consultation of the patient, with the exercise's
        /// description and the note.
        /// </summary>
        public DataTable obtenerEjerciciosContraindicadosXCedulaYCita(string identificacion, int cita, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Inner joins drop any row whose exercise or consultation is missing. The gym
                // filter applies to the contraindication row only, and identificacion is compared
                // as given, without trimming. No columns are added when the result is empty.
                var query = from ER in objCn.tblEjerciciosContraindicados
                            join EJ in objCn.tblEjercicios on ER.intFkEjercicio equals EJ.intPkEjercicio
                            join CON in objCn.tblConsulta on ER.intFkConsulta equals CON.intPkConsulta
                            where ER.intFkConsulta == cita && ER.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                ER.intPkEjerciciosContraindicados,
                                EJ.intPkEjercicio,
                                CON.intPkConsulta,
                                EJ.strDescripcion,
                                ER.strNota
                            };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "EjerciciosContraindicados";
                return dt;
            }
        }

        /// <summary>
        /// The contraindicated exercises noted in every consultation of the client, newest consultation
        /// first, each with its exercise and muscle group.
        /// </summary>
        public System.Collections.Generic.List<ResultadoEjerciciosContraindicados> ConsultarEjerciciosContraindicadosCliente(int cdgimnasio, string identificacion)
        {
            // Null becomes empty text and surrounding spaces are trimmed, so an argument of " 123
            // " is compared as 123.
            string id = (identificacion ?? "").Trim();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Both the contraindication and its consultation must belong to the gym. Rows are
                // ordered by appointment date, newest first, and rows with the same date have no
                // set order.
                var query = from ER in objCn.tblEjerciciosContraindicados
                            join CON in objCn.tblConsulta on ER.intFkConsulta equals CON.intPkConsulta
                            join EJ in objCn.tblEjercicios on ER.intFkEjercicio equals EJ.intPkEjercicio
                            join GM in objCn.tblGruposMusculares on EJ.intFkGrupoMuscular equals GM.intPkGrupoMuscular into gmj
                            from GM in gmj.DefaultIfEmpty()
                            where ER.intEmpresa == cdgimnasio && CON.intEmpresa == cdgimnasio && CON.strIdentificacionPaciente == id
                            orderby CON.datFechaCita descending
                            select new { ER, EJ, GM };
                // The query runs with ToList, and the structs are filled in memory from the loaded
                // rows.
                return query.ToList().Select(x => new ResultadoEjerciciosContraindicados
                {
                    ejercicio = x.EJ,
                    grupoMuscular = x.GM,
                    contraindicacion = x.ER
                }).ToList();
            }
        }

        /// <summary>
        /// The contraindicated exercises noted in one consultation: Descripcion (the exercise) and Nota.
        /// </summary>
        public DataTable ConsultarEjerciciosConsulta(int cdgimnasio, int idConsulta)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var lista = (from ER in objCn.tblEjerciciosContraindicados
                             join EJ in objCn.tblEjercicios on ER.intFkEjercicio equals EJ.intPkEjercicio
                             where ER.intFkConsulta == idConsulta && ER.intEmpresa == cdgimnasio
                             select new { ER.intPkEjerciciosContraindicados, EJ.intPkEjercicio, Descripcion = EJ.strDescripcion, Nota = ER.strNota }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                // If the conversion gives no columns, the four names are added so an empty result
                // still has them.
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("intPkEjerciciosContraindicados", typeof(int));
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
