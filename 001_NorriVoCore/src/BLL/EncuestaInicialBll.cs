/*
 * Reads and writes a gym member's initial medical survey (anamnesis) through LINQ to SQL data
 * contexts. Survey headers live in tblEncuestaInicial, per-question answers in
 * tblRespuestaAnamnesis, and each gym's question catalog in tblAnamnesis. Every method opens its
 * own context through instanciaOBJCn and disposes it before returning, so no tracked entities
 * carry over between calls. Reads filter by gym (intEmpresa) and usually by branch and client, and
 * several of them pick the latest active survey by creation date. A survey is written in two
 * steps: insertarEncuestaInicial creates the header and returns its key, then
 * insertarRespuestasAnamnesis adds the answers under that key and deletes the header if that step
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Loggin;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class EncuestaInicialBll
    {
        /// <summary>
        /// Gym code fixed at construction. It only chooses which data-context constructor runs,
        /// with 0 meaning the parameterless one. Every query still filters by the gym argument
        /// passed to the method.
        /// </summary>
        Int32 _cdgimnasio = 0;

        public EncuestaInicialBll()
        {
            _cdgimnasio = 0;
        }
        public EncuestaInicialBll(Int32 cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns a fresh context on each call. The caller owns it and disposes it with using, so
        /// entities returned from a method are detached from any live context.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
            
        }

        /// <summary>
        /// The inner join gives no row for a survey without answers, and N identical rows for a
        /// survey with N answers, because only header fields are projected. Inactive surveys are
        /// included. ValidateSurvey relies only on whether the row count is above zero.
        /// </summary>
        public DataTable consultarAnamnesis(int cdgimnasio, int idSucursal, String idCliente)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                var datos = cn.tblEncuestaInicial.Join(cn.tblRespuestaAnamnesis, EI => EI.intPkEncuestaInicial, RA => RA.intFkEncuestaInicial, (EI, RA) => new { EI, RA })
                            .Where(h => h.EI.intEmpresa == cdgimnasio && h.EI.intIdSucursal == idSucursal && h.EI.strIdCliente == idCliente)
                            .Select(encuestainicial => new
                                {
                                    intPkEncuestaInicial = encuestainicial.EI.intPkEncuestaInicial,
                                    intIdCliente = encuestainicial.EI.strIdCliente,
                                    intIdSucursal = encuestainicial.EI.intIdSucursal,
                                    intEmpresa = encuestainicial.EI.intEmpresa,
                                    bitActivo = encuestainicial.EI.bitActivo,
                                    strUsuarioCreacion = encuestainicial.EI.strUsuarioCreacion,
                                    datFechaCreacion = encuestainicial.EI.datFechaCreacion
                                }).ToList();

                if (datos != null) {
                    DataTable dt = Tools.LINQToDataTable(datos);
                    return dt;
                }                   
                else
                    return null;
            }

        }

        /// <summary>
        /// The client's latest active medical survey in the gym and branch, one row per answer:
        /// the survey (intPkEncuestaInicial), the question (idPregunta, pregunta), whether the
        /// question raises an alert (generaAlerta) and the answer given (respuesta). An empty
        /// table when the client has no survey there.
        /// </summary>
        public DataTable consultarAnamnesis2(int cdgimnasio, int idSucursal, String idCliente)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Picks the client's newest active survey in this gym and branch by
                // datFechaCreacion. Inactive surveys are skipped even if they are newer.
                tblEncuestaInicial ultima = cn.tblEncuestaInicial.OrderByDescending(x => x.datFechaCreacion).FirstOrDefault(
                    x => x.intEmpresa == cdgimnasio && x.intIdSucursal == idSucursal && x.strIdCliente == idCliente && x.bitActivo == true);
                // 0 stands for no survey. The answer query below then returns rows only if some
                // answer row points at survey key 0.
                int idEncuesta = ultima != null ? ultima.intPkEncuestaInicial : 0;

                // Joins each answer to its catalog question and orders by question id, so rows
                // come in catalog order. The gym filter is applied to the answer row, not to the
                // survey header.
                var datos = (from RA in cn.tblRespuestaAnamnesis
                             join AN in cn.tblAnamnesis on RA.intFkAnamnesis equals AN.intPkAnamnesis
                             where RA.intFkEncuestaInicial == idEncuesta && RA.intEmpresa == cdgimnasio
                             orderby AN.intPkAnamnesis
                             select new
                             {
                                 intPkEncuestaInicial = RA.intFkEncuestaInicial,
                                 idPregunta = AN.intPkAnamnesis,
                                 pregunta = AN.strDescripcion,
                                 generaAlerta = AN.bitGeneraAlerta,
                                 respuesta = RA.bitRespuesta
                             }).ToList();

                return Tools.LINQToDataTable(datos);
            }
        }

        /// <summary>
        /// The answers of survey idEncuesta of the client that mark high risk: a yes on a question
        /// that raises an alert. Any row means the client is to be marked high risk.
        /// </summary>
        public DataTable consultarAnamnesisFalsa(int cdgimnasio, int idEncuesta, String idCliente)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Three-way join that keeps only answers stored as true on questions flagged
                // bitGeneraAlerta. The branch is not checked; the survey is identified by its key
                // together with the gym and client.
                var datos = (from RA in cn.tblRespuestaAnamnesis
                             join EI in cn.tblEncuestaInicial on RA.intFkEncuestaInicial equals EI.intPkEncuestaInicial
                             join AN in cn.tblAnamnesis on RA.intFkAnamnesis equals AN.intPkAnamnesis
                             where EI.intPkEncuestaInicial == idEncuesta && EI.intEmpresa == cdgimnasio && EI.strIdCliente == idCliente &&
                                   RA.bitRespuesta == true && AN.bitGeneraAlerta == true
                             select new
                             {
                                 intPkEncuestaInicial = EI.intPkEncuestaInicial,
                                 intPkRespuestaAnamnesis = RA.intPkRespuestaAnamnesis,
                                 idPregunta = AN.intPkAnamnesis,
                                 pregunta = AN.strDescripcion,
                                 respuesta = RA.bitRespuesta
                             }).ToList();

                return Tools.LINQToDataTable(datos);
            }
        }

        /// <summary>
        /// The questions and answers of the client's latest active survey in the gym and branch;
        /// an empty list when there is none.
        /// </summary>
        public List<eAnswerQuestions> consultarRespuestas(int cdgimnasio, int idSucursal, String idCliente)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // The same newest-active-survey lookup as consultarAnamnesis2. Here a missing
                // survey returns an empty list early instead of querying with key 0.
                tblEncuestaInicial ultima = cn.tblEncuestaInicial.OrderByDescending(x => x.datFechaCreacion).FirstOrDefault(
                    x => x.intEmpresa == cdgimnasio && x.intIdSucursal == idSucursal && x.strIdCliente == idCliente && x.bitActivo == true);
                if (ultima == null)
                    return new List<eAnswerQuestions>();

                // The delegated call opens a second context of its own while this one is still
                // inside its using block.
                return consultarRespuestasPorEncuesta(cdgimnasio, idSucursal, idCliente, ultima.intPkEncuestaInicial);
            }
        }

        /// <summary>
        /// The questions and answers of survey idEncuesta of the client in the gym and branch.
        /// </summary>
        public List<eAnswerQuestions> consultarRespuestasPorEncuesta(int cdgimnasio, int idSucursal, String idCliente, int idEncuesta)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Unanswered questions are absent because of the inner join. The survey must match
                // gym, branch and client as well as the key, so a key from another client or
                // branch yields an empty list.
                return (from RA in cn.tblRespuestaAnamnesis
                        join EI in cn.tblEncuestaInicial on RA.intFkEncuestaInicial equals EI.intPkEncuestaInicial
                        join AN in cn.tblAnamnesis on RA.intFkAnamnesis equals AN.intPkAnamnesis
                        where EI.intPkEncuestaInicial == idEncuesta && EI.intEmpresa == cdgimnasio &&
                              EI.intIdSucursal == idSucursal && EI.strIdCliente == idCliente
                        orderby AN.intPkAnamnesis
                        select new eAnswerQuestions
                        {
                            intPkRespuestaAnamnesis = RA.intPkRespuestaAnamnesis,
                            strPregunta = AN.strDescripcion,
                            bitRespuesta = RA.bitRespuesta
                        }).ToList();
            }
        }

        public List<eSurvey> GetSurveyGym(int idGym) {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Only active questions of the gym are listed. consultarEncuestaRest and
                // consultarEncuestaGimnasio list the gym's questions regardless of bitActivo.
                return cn.tblAnamnesis.Where(anamnesis => anamnesis.intEmpresa == idGym && anamnesis.bitActivo == true).Select(anamnesis =>
                    new eSurvey
                    {
                        intIdAnamnesis = anamnesis.intPkAnamnesis,                        
                        strDescription = anamnesis.strDescripcion,
                        bitAlert = anamnesis.bitGeneraAlerta
                    }
                ).ToList();
            }
        }


        public tblEncuestaInicial consultarEncuesta(int cdgimnasio, int idEncuesta)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Returns null when the key is not found or belongs to another gym.
                return cn.tblEncuestaInicial.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkEncuestaInicial == idEncuesta);
            }

        }


        public tblEncuestaInicial consultarEncuestaCliente(int cdgimnasio, string identificacion, int idsucursal)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // No ordering is applied. When the client has several surveys in the branch, the
                // one returned is whichever the database yields first, active or not.
                return cn.tblEncuestaInicial.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.strIdCliente == identificacion && x.intIdSucursal == idsucursal);
            }

        }

        public List<eListaEncuestaRest> consultarEncuestaRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Ids and alert flags are converted to strings for the REST list shape. Inactive
                // questions are included.
                return cn.tblAnamnesis.Where(anamnesis => anamnesis.intEmpresa == cdgimnasio).Select(anamnesis =>
                    new eListaEncuestaRest
                    {
                        codigopregunta = anamnesis.intPkAnamnesis.ToString(),
                        descripcionpregunta = anamnesis.strDescripcion,
                        generaalerta = anamnesis.bitGeneraAlerta.ToString()
                    }
                ).ToList();
            }

        }

        public DataTable consultarEncuestaGimnasio(int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Same catalog query as consultarEncuestaRest, projected into anonymous rows and
                // converted to a DataTable through Tools.LINQToDataTable.
                var preguntas = cn.tblAnamnesis.Where(anamnesis => anamnesis.intEmpresa == cdgimnasio).Select(
                    anamnesis => new
                    {
                        IdPregunta = anamnesis.intPkAnamnesis.ToString(),
                        Pregunta = anamnesis.strDescripcion,
                        GeneraAlerta = anamnesis.bitGeneraAlerta.ToString()
                    }).ToList();

                DataTable dt = Tools.LINQToDataTable(preguntas);
                return dt;
            }
        }

        public bool ConsultarSiRealizoUltimaEncuesta(int cdgimnasio, int idSucursal, String idCliente)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {

                // Periodic surveys are enabled when the gym has a configuration row with
                // bitSolicitudEncuestaMedicaPorPeriodos set. That row also supplies the period
                // length in days.
                tblConfiguracion objConfig = cn.tblConfiguracion.FirstOrDefault(x => x.cdgimnasio == cdgimnasio && x.bitSolicitudEncuestaMedicaPorPeriodos == true);

                if (objConfig != null)
                {
                    // The newest survey of the client in this branch, active or not. Without one,
                    // the client has not done the survey and the result is false.
                    tblEncuestaInicial objLastRegister = cn.tblEncuestaInicial.OrderByDescending(x => x.datFechaCreacion).FirstOrDefault(
                        x => x.intEmpresa == cdgimnasio && x.strIdCliente == idCliente && x.intIdSucursal == idSucursal);

                    if (objLastRegister != null)
                    {
                        // The date condition does not depend on the row being tested, so it holds
                        // for every row of the client or for none. Example: with a 30-day period
                        // and the last survey 10 days old, no row matches, objExpired is null and
                        // the result is true. With the last survey 40 days old, every row matches,
                        // objExpired is found and the result is false.
                        tblEncuestaInicial objExpired = cn.tblEncuestaInicial.FirstOrDefault(
                        x => x.intEmpresa == cdgimnasio && x.strIdCliente == idCliente && x.intIdSucursal == idSucursal && DateTime.Now > objLastRegister.datFechaCreacion.AddDays((int)objConfig.intPeriodosEncuestaMedicaPorPeriodos));

                        if (objExpired == null)
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                {
                    // Without periodic surveys, any survey of the client in this branch counts,
                    // whatever its age or active flag.
                    tblEncuestaInicial objLastRegister = cn.tblEncuestaInicial.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.strIdCliente == idCliente && x.intIdSucursal == idSucursal);

                    if (objLastRegister != null)
                        return true;
                    else
                        return false;
                }
            }
        }

        public List<EKeyValue> ConsultarHistorialEncuestas(int cdgimnasio, int idSucursal, String idCliente)
        {
            using(AbstractEntityDataContext objCn = instanciaOBJCn()){
                // Active surveys of the client in this branch, newest first. Each one is returned
                // as key = survey id and value = creation date in text form, for pick lists.
                return objCn.tblEncuestaInicial
                .Where(anamnesis => anamnesis.intEmpresa == cdgimnasio && anamnesis.bitActivo == true 
                        && anamnesis.strIdCliente == idCliente && anamnesis.intIdSucursal == idSucursal)
                .OrderByDescending(anamnesis => anamnesis.datFechaCreacion)
                .Select(anamnesis => 
                                    new EKeyValue
                                    {
                                        key = anamnesis.intPkEncuestaInicial.ToString(),
                                        value = anamnesis.datFechaCreacion.ToString()
                                    }).ToList();
            }
        }

        public List<EKeyValue> ConsultarHistorialEncuestasByGym(int cdgimnasio, String idCliente)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Same history as ConsultarHistorialEncuestas but across all branches of the gym.
                return objCn.tblEncuestaInicial
                .Where(anamnesis => anamnesis.intEmpresa == cdgimnasio && anamnesis.bitActivo == true
                        && anamnesis.strIdCliente == idCliente)
                .OrderByDescending(anamnesis => anamnesis.datFechaCreacion)
                .Select(anamnesis =>
                                    new EKeyValue
                                    {
                                        key = anamnesis.intPkEncuestaInicial.ToString(),
                                        value = anamnesis.datFechaCreacion.ToString()
                                    }).ToList();
            }
        }

        public tblEncuestaInicial consultarEncuestaClienteQuiosco(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // Kiosk lookup by gym and client only, with no branch and no ordering. Any one of
                // the client's surveys may be returned, or null if there are none.
                return cn.tblEncuestaInicial.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.strIdCliente == identificacion);
            }

        }

        public int insertarEncuestaInicial(tblEncuestaInicial encuestaInicial)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                // The key is read after SubmitChanges so that it belongs to the inserted row.
                // Callers then pass it as idEncuesta to insertarRespuestasAnamnesis.
                cn.tblEncuestaInicial.InsertOnSubmit(encuestaInicial);
                cn.SubmitChanges();
                return encuestaInicial.intPkEncuestaInicial;
            }
        }

        public Boolean insertarRespuestasAnamnesis(int idEmpresa, String nombreUsuario, int idEncuesta, String encuesta, String preguntasAltoRiesgo)
        {
            try
            {
                using (AbstractEntityDataContext cn = this.instanciaOBJCn())
                {
                    // encuesta holds entries of the form id:answer separated by commas. An empty
                    // string returns false before anything is written. A null encuesta or null
                    // preguntasAltoRiesgo throws and lands in the catch below.
                    String[] respuestas = encuesta.Length > 0 ? encuesta.Split(',') : null;
                    Boolean altoRiesgo = false;

                    if (respuestas == null)
                        return false;
                    else
                    {
                        foreach (String item in respuestas)
                        {
                            // The question id is compared with each whole entry of the
                            // comma-separated high-risk list. The answer row records the high-risk
                            // flag, not the member's own answer after the colon.
                            altoRiesgo = preguntasAltoRiesgo.Split(',').Select(p => p.Trim()).Contains(item.Split(':')[0].Trim()) ? true : false;


                            tblRespuestaAnamnesis objRespuesta = new tblRespuestaAnamnesis();
                            objRespuesta.intFkEncuestaInicial = idEncuesta;
                            // The text before the colon becomes the question key. A non-numeric id
                            // throws FormatException, which also goes to the catch.
                            objRespuesta.intFkAnamnesis =   Convert.ToInt32(item.Split(':')[0]);
                            objRespuesta.bitRespuesta = altoRiesgo;
                            objRespuesta.intEmpresa = idEmpresa;
                            objRespuesta.datFechaCreacion = DateTime.Now;
                            objRespuesta.strUsuarioCreacion = nombreUsuario;
                            // Rows are only queued here. Nothing reaches the database until the
                            // single SubmitChanges after the loop.
                            cn.tblRespuestaAnamnesis.InsertOnSubmit(objRespuesta);
                        }

                        // All queued answers are sent in one SubmitChanges, which LINQ to SQL runs
                        // in a transaction, so either every answer row is stored or none is.
                        cn.SubmitChanges();

                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure deletes the survey header created beforehand, so no header is left
                // without answers, and then the exception is rethrown. If the delete itself
                // throws, that exception replaces the original one.
                eliminarEncuesta(idEmpresa, idEncuesta);
                throw ex;
            }

        }

        public bool eliminarEncuesta(int cdgimnasio, int idEncuesta)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                tblEncuestaInicial obj = new tblEncuestaInicial();
                // The header is matched on gym as well as key, so a key from another gym deletes
                // nothing. Only the header row is deleted here; answer rows are not touched.
                obj = cn.tblEncuestaInicial.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkEncuestaInicial == idEncuesta);

                if (obj == null)
                    return false;

                cn.tblEncuestaInicial.DeleteOnSubmit(obj);
                cn.SubmitChanges();

                return false;
            }
        }


        public bool ValidateSurvey(int idGym, int idBranch, string idClient)
        {
            using(AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
            // The check runs on a new instance bound to idGym, so its context is chosen by that
            // gym rather than by this instance's _cdgimnasio.
            EncuestaInicialBll objEncuestaInicialBll = new EncuestaInicialBll(idGym);
            DataTable dtAncestry = new DataTable();
            dtAncestry = objEncuestaInicialBll.consultarAnamnesis(idGym, idBranch, idClient);

                // True when the client has at least one survey in the branch with at least one
                // answer row, active or not.
                if (dtAncestry != null && dtAncestry.Rows.Count > 0)
                {                    
                    return true;
                }
                else
                    return false;
            }
        }


        public bool ValidateRequiredSurveyApi(int idGym)
        {
            using (AbstractEntityDataContext cn = this.instanciaOBJCn())
            {
                gim_gimnasio objGim= cn.gim_gimnasio.FirstOrDefault(x => x.cdgimnasio == idGym);
                if(objGim!=null)
                {
                    // bitRequiredSurvey is nullable, and null counts as not required. A gym that
                    // is not found also returns false.
                    return objGim.bitRequiredSurvey.HasValue && Convert.ToBoolean(objGim.bitRequiredSurvey);                    
                }
                return false;
            }
        }

     }
}
