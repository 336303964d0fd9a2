/*
 * Saves one item into one of five per-gym catalogues: personal, family, sports and occupational
 * history, and objectives. SavePersonalAntecedent picks the table from the eAntecedent's strTable
 * text. It then inserts a new row when antecedentId is 0, or updates the row with that id and gym
 * otherwise. Each branch opens its own AbstractEntityDataContext for the given gym, stamps the
 * user and the current time, and marks the row active; no movement is logged here.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class AntecedentsBLL
    {
        /// <summary>
        /// The match on strTable is exact and case-sensitive, so "tblpersonal" goes to default. The
        /// five branches differ only in the entity type, the context table and the key column used
        /// in the update lookup.
        /// </summary>
        public bool SavePersonalAntecedent(eAntecedent antecedent, int cdgimnasio)
        {
            switch (antecedent.strTable)
            {
                case "tblPersonal":
                    #region tblPersonal
                    // An antecedentId of 0 means a new catalogue item; any other value, negative
                    // included, is treated as the key of an existing row.
                    if (antecedent.antecedentId == 0)
                    {
                        var antecedentsPersonal = new tblAntecedentesPersonales();

                        antecedentsPersonal.strDescripcion = antecedent.strDescription;
                        antecedentsPersonal.intEmpresa = cdgimnasio;
                        antecedentsPersonal.bitActivo = true;
                        antecedentsPersonal.strUsuarioCreacion = antecedent.strUser;
                        // The creation time comes from DateTime.Now on the machine running this
                        // code, not from the caller; the caller supplies only the user name
                        // through strUser.
                        antecedentsPersonal.datFechaCreacion = System.DateTime.Now;

                        // The context is built with cdgimnasio and disposed when the using block
                        // ends, right after SubmitChanges.
                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            //Insertamos el nuevo registro en la bbdd
                            context.tblAntecedentesPersonales.InsertOnSubmit(antecedentsPersonal);
                            context.SubmitChanges();
                            // The entity was just constructed, so this check yields true. A failed
                            // save cannot return false here; it can only leave the method through
                            // an exception.
                            return (antecedentsPersonal != null);
                        }
                    }
                    else
                    {
                        //Actualizar
                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            tblAntecedentesPersonales antecedentsPersonal;
                            // The lookup requires the row to belong to cdgimnasio as well as to
                            // match antecedentId.
                            antecedentsPersonal = context.tblAntecedentesPersonales.FirstOrDefault(p => p.intPkAntecedentePersonal == antecedent.antecedentId && p.intEmpresa == cdgimnasio);

                            antecedentsPersonal.strDescripcion = antecedent.strDescription;
                            antecedentsPersonal.intEmpresa = cdgimnasio;
                            // bitActivo is set to true on every update, so saving an inactive item
                            // through this method reactivates it. datFechaCreacion and
                            // strUsuarioCreacion keep their stored values.
                            antecedentsPersonal.bitActivo = true;
                            antecedentsPersonal.strUsuarioModificacion = antecedent.strUser;
                            antecedentsPersonal.datFechaModificacion = System.DateTime.Now;

                            // SubmitChanges writes the changes tracked on the loaded row, so the
                            // update needs no InsertOnSubmit call.
                            context.SubmitChanges();
                            return (antecedentsPersonal != null);
                        }
                    }

                #endregion
                // Same insert-or-update pattern for family history, with the update lookup keyed
                // by intPkAntecedenteFamiliar.
                case "tblFamily":
                    #region tblFamily
                    if (antecedent.antecedentId == 0)
                    {
                        var antecedentsFamily = new tblAntecedentesFamiliares();

                        antecedentsFamily.strDescripcion = antecedent.strDescription;
                        antecedentsFamily.intEmpresa = cdgimnasio;
                        antecedentsFamily.bitActivo = true;
                        antecedentsFamily.strUsuarioCreacion = antecedent.strUser;
                        antecedentsFamily.datFechaCreacion = System.DateTime.Now;

                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            //Insertamos el nuevo registro en la bbdd
                            context.tblAntecedentesFamiliares.InsertOnSubmit(antecedentsFamily);
                            context.SubmitChanges();
                            return (antecedentsFamily != null);
                        }
                    }
                    else
                    {
                        //Actualizar
                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            tblAntecedentesFamiliares antecedentsFamily;
                            // Filtering on intEmpresa as well keeps an id from another gym from
                            // matching.
                            antecedentsFamily = context.tblAntecedentesFamiliares.FirstOrDefault(p => p.intPkAntecedenteFamiliar == antecedent.antecedentId && p.intEmpresa == cdgimnasio);

                            antecedentsFamily.strDescripcion = antecedent.strDescription;
                            antecedentsFamily.intEmpresa = cdgimnasio;
                            antecedentsFamily.bitActivo = true;
                            antecedentsFamily.strUsuarioModificacion = antecedent.strUser;
                            // Only the modification user and date are stamped on update; the
                            // creation audit fields stay as stored.
                            antecedentsFamily.datFechaModificacion = System.DateTime.Now;

                            context.SubmitChanges();
                            return (antecedentsFamily != null);
                        }
                    }
                #endregion
                // Same pattern for sports history, with the update lookup keyed by
                // intPkAntecedenteDeportivo.
                case "tblSports":
                    #region tblSports
                    if (antecedent.antecedentId == 0)
                    {
                        var antecedentsSports = new tblAntecedentesDeportivos();

                        antecedentsSports.strDescripcion = antecedent.strDescription;
                        antecedentsSports.intEmpresa = cdgimnasio;
                        antecedentsSports.bitActivo = true;
                        antecedentsSports.strUsuarioCreacion = antecedent.strUser;
                        antecedentsSports.datFechaCreacion = System.DateTime.Now;

                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            //Insertamos el nuevo registro en la bbdd
                            context.tblAntecedentesDeportivos.InsertOnSubmit(antecedentsSports);
                            context.SubmitChanges();
                            return (antecedentsSports != null);
                        }
                    }
                    else
                    {
                        //Actualizar
                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            tblAntecedentesDeportivos antecedentsSports;
                            // The lookup matches both the key and the gym, as in the other
                            // branches.
                            antecedentsSports = context.tblAntecedentesDeportivos.FirstOrDefault(p => p.intPkAntecedenteDeportivo == antecedent.antecedentId && p.intEmpresa == cdgimnasio);

                            antecedentsSports.strDescripcion = antecedent.strDescription;
                            antecedentsSports.intEmpresa = cdgimnasio;
                            antecedentsSports.bitActivo = true;
                            antecedentsSports.strUsuarioModificacion = antecedent.strUser;
                            antecedentsSports.datFechaModificacion = System.DateTime.Now;

                            context.SubmitChanges();
                            return (antecedentsSports != null);
                        }
                    }
                #endregion
                // Occupational entries go to the same table that AntecedenteOcupacionalBll
                // manages. Unlike its insertar and actualizar, this branch logs no movement, and
                // it runs no duplicate-description check.
                case "tblOccupational":
                    #region tblOccupational
                    if (antecedent.antecedentId == 0)
                    {
                        var antecedentsOccupational = new tblAntecedentesOcupacionales();

                        antecedentsOccupational.strDescripcion = antecedent.strDescription;
                        antecedentsOccupational.intEmpresa = cdgimnasio;
                        antecedentsOccupational.bitActivo = true;
                        antecedentsOccupational.strUsuarioCreacion = antecedent.strUser;
                        antecedentsOccupational.datFechaCreacion = System.DateTime.Now;

                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            //Insertamos el nuevo registro en la bbdd
                            context.tblAntecedentesOcupacionales.InsertOnSubmit(antecedentsOccupational);
                            context.SubmitChanges();
                            return (antecedentsOccupational != null);
                        }
                    }
                    else
                    {
                        //Actualizar
                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            tblAntecedentesOcupacionales antecedentsOccupational;
                            antecedentsOccupational = context.tblAntecedentesOcupacionales.FirstOrDefault(p => p.intPkAntecedenteOcupacional == antecedent.antecedentId && p.intEmpresa == cdgimnasio);

                            // Here the description is overwritten even when strDescription is
                            // null. AntecedenteOcupacionalBll.actualizar keeps the stored text in
                            // that case.
                            antecedentsOccupational.strDescripcion = antecedent.strDescription;
                            antecedentsOccupational.intEmpresa = cdgimnasio;
                            antecedentsOccupational.bitActivo = true;
                            antecedentsOccupational.strUsuarioModificacion = antecedent.strUser;
                            antecedentsOccupational.datFechaModificacion = System.DateTime.Now;

                            context.SubmitChanges();
                            return (antecedentsOccupational != null);
                        }
                    }

                #endregion
                // Objectives (tblObjetivos), with the update lookup keyed by intPkObjetivo; the
                // selecting text is spelled "tblObjetives".
                case "tblObjetives":
                    #region tblObjetives
                    if (antecedent.antecedentId == 0)
                    {
                        var antecedentsObjetives = new tblObjetivos();

                        antecedentsObjetives.strDescripcion = antecedent.strDescription;
                        antecedentsObjetives.intEmpresa = cdgimnasio;
                        antecedentsObjetives.bitActivo = true;
                        antecedentsObjetives.strUsuarioCreacion = antecedent.strUser;
                        antecedentsObjetives.datFechaCreacion = System.DateTime.Now;

                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            //Insertamos el nuevo registro en la bbdd
                            context.tblObjetivos.InsertOnSubmit(antecedentsObjetives);
                            context.SubmitChanges();
                            return (antecedentsObjetives != null);
                        }
                    }
                    else
                    {
                        //Actualizar
                        using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
                        {
                            tblObjetivos antecedentsObjetives;
                            antecedentsObjetives = context.tblObjetivos.FirstOrDefault(p => p.intPkObjetivo == antecedent.antecedentId && p.intEmpresa == cdgimnasio);

                            antecedentsObjetives.strDescripcion = antecedent.strDescription;
                            antecedentsObjetives.intEmpresa = cdgimnasio;
                            antecedentsObjetives.bitActivo = true;
                            antecedentsObjetives.strUsuarioModificacion = antecedent.strUser;
                            antecedentsObjetives.datFechaModificacion = System.DateTime.Now;

                            context.SubmitChanges();
                            return (antecedentsObjetives != null);
                        }
                    }
                #endregion
                // Any other strTable, including null, reaches here. Nothing is read or written,
                // and the method returns false below.
                default:
                    break;
            }
            return false;
        }
    }
}
