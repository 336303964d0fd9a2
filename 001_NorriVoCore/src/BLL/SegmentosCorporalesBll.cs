/*
 * Business operations for body segment master records, each scoped by a company number passed as
 * cdgimnasio. Every method opens its own AbstractEntityDataContext, so no entity or tracking state
 * is shared between calls. Inserts and updates save the row first. They then record a movement
 * through MovementsBll, holding JSON snapshots built by GetBodySegmentsEntityToMovement. Updates
 * use validarRegistroUnico to keep descriptions unique per company, ignoring case. Deletion is
 * refused once the segment is referenced by a clinical consultation.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class SegmentosCorporalesBll
    {
        /// <summary>
        /// Returns only the active segments of the given company as a DataTable. The query is
        /// enumerated by LINQToDataTable while the context is still open, which is why the
        /// conversion stays inside the using block.
        /// </summary>
        public DataTable consultarSegmentosCorporales(int cdgimnasio)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                var result = from dt in Context.tblSegmentosCorporales
                             where dt.intEmpresa == cdgimnasio && dt.bitActivo == true
                             select dt;


                DataTable a = new DataTable();
                FuncionesGenerales Fun = new FuncionesGenerales();
                a = Fun.LINQToDataTable(result);
                a.TableName = "Segmentos Corporales";

                return a;
            }


        }
        /// <summary>
        /// Looks up one segment by company and primary key. Returns null when no row matches,
        /// including when the key exists under another company.
        /// </summary>
        public tblSegmentosCorporales consultarSegmentosCorporales(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                return Context.tblSegmentosCorporales.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKSegmentoCorporal == idMaestro);
            }
        }
        /// <summary>
        /// Saves the new row before logging, so the movement snapshot carries any key value set on
        /// submit. The method always returns true; database errors surface as exceptions.
        /// </summary>
        public bool insertar(tblSegmentosCorporales segmentocorporal)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                Context.tblSegmentosCorporales.InsertOnSubmit(segmentocorporal);
                Context.SubmitChanges();

                MovementsBll oMovementsBll = new MovementsBll(segmentocorporal.intEmpresa);
                ConvertEntityToJSON<eBodySegments> jSonParser = new ConvertEntityToJSON<eBodySegments>();

                // The before-image is empty because an insert has no prior state; the after-image
                // is the JSON of the saved row.
                string jsonf = string.Empty;
                eBodySegments e = GetBodySegmentsEntityToMovement(segmentocorporal);
                string jsonff = jSonParser.GetJSONFromEntity(e);

                oMovementsBll.InsertMovement("tblSegmentosCorporales", "Segmentos corporales", "I", segmentocorporal.intEmpresa, jsonf, jsonff);

                return true;
            }
        }
        /// <summary>
        /// Updates the description, active flag and modification audit fields of the segment
        /// identified by company and key, leaving the creation fields untouched. Throws when no row
        /// matches, or when a changed description already exists in the company.
        /// </summary>
        public bool actualizar(tblSegmentosCorporales segmento, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                tblSegmentosCorporales segmentocorporal = new tblSegmentosCorporales();
                segmentocorporal = Context.tblSegmentosCorporales.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKSegmentoCorporal == idMaestro);
                if (segmentocorporal == null) throw new Exception("No se encontró un Segmento Corporal");

                MovementsBll oMovementsBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eBodySegments> jSonParser = new ConvertEntityToJSON<eBodySegments>();
                // The JSON taken here, before any field changes, becomes the before-image of the
                // movement logged after saving.
                eBodySegments Be = GetBodySegmentsEntityToMovement(segmentocorporal);
                string JSON = jSonParser.GetJSONFromEntity(Be);

                // If the new description equals the current one ignoring case, the uniqueness
                // check is skipped, because validarRegistroUnico would find this very row and
                // report a duplicate. A null incoming description is compared as an empty string
                // and, when written, keeps the current description.
                if (segmentocorporal.strDescripcion.ToLower() == (segmento.strDescripcion == null ? "" : segmento.strDescripcion.ToLower()))
                {
                    segmentocorporal.strDescripcion = segmento.strDescripcion == null ? segmentocorporal.strDescripcion : segmento.strDescripcion;
                    segmentocorporal.bitActivo = segmento.bitActivo;
                    segmentocorporal.strUsuarioModificacion = segmento.strUsuarioModificacion;
                    segmentocorporal.datFechaModificacion = segmento.datFechaModificacion;
                    Context.SubmitChanges();

                    Be = GetBodySegmentsEntityToMovement(segmentocorporal);
                    string JSON1 = jSonParser.GetJSONFromEntity(Be);

                    oMovementsBll.InsertMovement("tblSegmentosCorporales", "Segmentos corporales", "U", cdgimnasio, JSON, JSON1);

                    return true;
                }
                else if (validarRegistroUnico(cdgimnasio, segmento.strDescripcion == null ? "" : segmento.strDescripcion.ToLower()) == false)
                {
                    // The description changed, so it is accepted only when validarRegistroUnico
                    // finds no row of the company with that text in any case. For example,
                    // renaming "Brazo" to "pierna" succeeds only if no "Pierna" exists.
                    segmentocorporal.strDescripcion = segmento.strDescripcion == null ? segmentocorporal.strDescripcion : segmento.strDescripcion;
                    segmentocorporal.bitActivo = segmento.bitActivo;
                    segmentocorporal.strUsuarioModificacion = segmento.strUsuarioModificacion;
                    segmentocorporal.datFechaModificacion = segmento.datFechaModificacion;
                    Context.SubmitChanges();

                    Be = GetBodySegmentsEntityToMovement(segmentocorporal);
                    string JSON2 = jSonParser.GetJSONFromEntity(Be);

                    oMovementsBll.InsertMovement("tblSegmentosCorporales", "Segmentos corporales", "U", cdgimnasio, JSON, JSON2);

                    return true;
                }
                else
                {
                    throw new Exception("Ya existe una Articulacion con esta Descripcion");
                }

            }
        }

        /// <summary>
        /// Copies the persisted columns into an eBodySegments object, which is what gets serialized
        /// for movement snapshots instead of the data-context entity itself.
        /// </summary>
        public eBodySegments GetBodySegmentsEntityToMovement(tblSegmentosCorporales BodySegments)
        {

            eBodySegments e = new eBodySegments()
            {
                intPKSegmentoCorporal = BodySegments.intPKSegmentoCorporal,
                strDescripcion = BodySegments.strDescripcion,
                intEmpresa = BodySegments.intEmpresa,
                bitActivo = BodySegments.bitActivo,
                strUsuarioCreacion = BodySegments.strUsuarioCreacion,
                datFechaCreacion = BodySegments.datFechaCreacion,
                strUsuarioModificacion = BodySegments.strUsuarioModificacion,
                datFechaModificacion = BodySegments.datFechaModificacion
            };

            return e;

        }
        /// <summary>
        /// Deletes a segment by company and key, but only when neither a consultation record nor a
        /// consultation-by-segment-by-view record references its key. Either reference raises an
        /// exception naming the segment's description.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                tblSegmentosCorporales movimiento = new tblSegmentosCorporales();
                movimiento = Context.tblSegmentosCorporales.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKSegmentoCorporal == idMaestro);

                ConsultationBodySegmentBll uso = new ConsultationBodySegmentBll();
                // These usage lookups search by the segment key alone, without the company.
                ConsultationBodySegment consulta = uso.getRegisterBodySegment(idMaestro);

                ConsultaXSegmentoXVistaBll segmentoxvista = new ConsultaXSegmentoXVistaBll();
                tblConsultaXSegmentosXVistas movimientoPC = segmentoxvista.getRegisterSegmentxView(idMaestro);

                if (movimientoPC != null) throw new Exception("Este dato maestro de " + movimiento.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");
                if (consulta != null) throw new Exception("Este dato maestro de " + movimiento.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");
                if (movimiento == null) throw new Exception("No se encontró un pliegue");

                Context.tblSegmentosCorporales.DeleteOnSubmit(movimiento);
                Context.SubmitChanges();
                return true;
            }

        }

        /// <summary>
        /// Returns true when at least one segment of the company has the description, compared
        /// ignoring case, and false when none does. Active and inactive rows both count.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                List<tblSegmentosCorporales> Item = Context.tblSegmentosCorporales.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                if (Item.Count() == 0)
                    return false;
                else
                    return true;

            }
        }




    }
}
