/*
 * Manages referral campaigns: lookup by id, the campaign in force for a branch on a date,
 * listings, and insert, update and delete. Every method opens its own default data context. Insert
 * and Update also write an audit movement through MovementsBll, holding the JSON of the record
 * before and after the change, but only when the session employee has a non-empty identification.
 * Delete writes no movement.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL {
    public class CampañaReferidosBll {

        public gim_CampañaReferidos GetCampañaById(int IdCampaña) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                return db.gim_CampañaReferidos.FirstOrDefault(p => p.cref_intIdCampaña == IdCampaña);
            }
        }

        public gim_CampañaReferidos GetCampañaVigente(DateTime Fecha, int cdgimnasio, int IdSucursal) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                // Keeps only active campaigns of the gym and branch whose start and end dates
                // contain the date part of Fecha, ignoring times. It takes the one that started
                // first: of two campaigns starting on day 1 and day 15 that both cover day 20, the
                // day-1 campaign is returned. Returns null when none applies.
                return db.gim_CampañaReferidos.OrderBy(p => p.cref_dtmFechaInicio).FirstOrDefault(p => p.cdgimnasio == cdgimnasio &&
                                                                                                  p.cref_intIdSucursal == IdSucursal &&
                                                                                                  p.cref_bitActivo == true &&
                                                                                                  p.cref_dtmFechaInicio.Date <= Fecha.Date &&
                                                                                                  p.cref_dtmFechaFinal.Date >= Fecha.Date);
            }
        }

        public List<eReferredCampaing> GetListaCampaña(int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                // The second from with the branch-id condition acts as an inner join, so a
                // campaign whose branch is not among the gym's branches is left out of the list.
                return (from cr in db.gim_CampañaReferidos
                        from suc in db.gim_sucursales
                        where cr.cdgimnasio == cdgimnasio && suc.cdgimnasio == cdgimnasio && suc.suc_intpkIdentificacion == cr.cref_intIdSucursal
                        select new eReferredCampaing {
                            intCampaingID = cr.cref_intIdCampaña,
                            strDescription = cr.cref_strDescripcion,
                            dtmInitDate = cr.cref_dtmFechaInicio.ToShortDateString(),
                            dtmFinishDate = cr.cref_dtmFechaFinal.ToShortDateString(),
                            intGiftDays = cr.cref_intNumeroDias,
                            strBranchName = suc.suc_strNombre,
                            strState = cr.cref_bitActivo == true ? "ACTIVA" : "INACTIVA"
                        }).ToList();
            }
        }

        public List<gim_CampañaReferidos> listadoCampañas(int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                return db.gim_CampañaReferidos.Where(cr => cr.cdgimnasio == cdgimnasio).ToList();
            }
        }

        public void Insert(gim_CampañaReferidos campaña) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                // The campaign is submitted before the audit record is built, so its JSON is taken
                // after the save and the insert stands even if the audit step throws.
                db.gim_CampañaReferidos.InsertOnSubmit(campaña);
                db.SubmitChanges();

                var movementsBll = new MovementsBll(campaña.cdgimnasio);
                // A null identification becomes empty, which later skips the audit insert.
                var userLogin = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var converter = new ConvertEntityToJSON<gim_CampañaReferidos>();
                var movement = new MovementsTables() {
                   Date = DateTime.Now,
                   LoginModify = userLogin,
                   TableName = "gim_CampañaReferidos",
                   TableNameShow = "Campañas de referidos",
                   TypeMovemnt = "I",
                   cdgimnasio = campaña.cdgimnasio,
                   RegisterBefore = string.Empty,
                   RegisterAfter = converter.GetJSONFromEntity(campaña)
                };

               if(userLogin != String.Empty)
                    movementsBll.Insert(movement);
               
                
            }
        }

        public void Update(gim_CampañaReferidos campaña) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_CampañaReferidos entity = new gim_CampañaReferidos();
                entity = db.gim_CampañaReferidos.FirstOrDefault(p => p.cref_intIdCampaña == campaña.cref_intIdCampaña);
                // An unknown id throws instead of inserting, so Update never creates a campaign.
                if (entity == null)
                    throw new Exception("No se encontró la campaña para editar.");

                var movementsBll = new MovementsBll(entity.cdgimnasio);
                var userLogin = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var converter = new ConvertEntityToJSON<gim_CampañaReferidos>();
                var movement = new MovementsTables() {
                    Date = DateTime.Now,
                    LoginModify = userLogin,
                    TableName = "gim_CampañaReferidos",
                    TableNameShow = "Campañas de referidos",
                    TypeMovemnt = "U",
                    cdgimnasio = entity.cdgimnasio,
                    RegisterBefore = converter.GetJSONFromEntity(entity)
                }; 

                // Only these six fields are copied; the id and gym code of the stored campaign
                // stay as they are.
                entity.cref_bitActivo = campaña.cref_bitActivo;
                entity.cref_dtmFechaFinal = campaña.cref_dtmFechaFinal;
                entity.cref_dtmFechaInicio = campaña.cref_dtmFechaInicio;
                entity.cref_intIdSucursal = campaña.cref_intIdSucursal;
                entity.cref_intNumeroDias = campaña.cref_intNumeroDias;
                entity.cref_strDescripcion = campaña.cref_strDescripcion;
                db.SubmitChanges();

                // The after snapshot is taken once the save has succeeded.
                movement.RegisterAfter = converter.GetJSONFromEntity(entity);
                if (userLogin != String.Empty)
                    movementsBll.Insert(movement);
            }
        }

        public void Delete(int IdCampaña) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_CampañaReferidos entity = new gim_CampañaReferidos();
                entity = db.gim_CampañaReferidos.FirstOrDefault(p => p.cref_intIdCampaña == IdCampaña);
                // Deleting a missing id throws rather than doing nothing.
                if (entity == null)
                    throw new Exception("No se encontró la campaña para eliminar.");

                db.gim_CampañaReferidos.DeleteOnSubmit(entity);
                db.SubmitChanges();
            }
        }
    }
}
