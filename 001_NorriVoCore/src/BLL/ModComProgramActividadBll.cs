using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Reads and writes scheduled activities, activity headers (gim_ModCom_Enc), their detail rows
    /// (gim_ModCom_Det) and the client view vw_ListaClientesModCom. Every method except InsertTable
    /// gets its data context from instanciaOBJCn, so the gym number given to the constructor
    /// decides which context constructor is used.
    /// </summary>
    public class ModComProgramActividadBll
{
        /// <summary>
        /// Read only by instanciaOBJCn, where 0 selects the parameterless context. The query
        /// methods still filter on their own cdgimnasio or gimid arguments, which are separate from
        /// this field.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// A nonzero value makes every context this instance opens use
        /// AbstractEntityDataContext(int). Passing 0 gives the same result as the parameterless
        /// constructor.
        /// </summary>
        public ModComProgramActividadBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }


        /// <summary>
        /// Leaves _cdgimnasio at 0, so instanciaOBJCn falls back to new
        /// AbstractEntityDataContext().
        /// </summary>
        public ModComProgramActividadBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// ToList runs inside the using block, so all rows are read before the context is disposed.
        /// Rows are sorted by cli_identifi, highest first.
        /// </summary>
        public List<gim_ModComProgramActividad> GetListaProgramAct(int cdgimnasio)
        { 
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return obj.gim_ModComProgramActividad.Where(z => z.cdgimnasio == cdgimnasio).OrderByDescending(x => x.cli_identifi).ToList();
            }
        }

        /// <summary>
        /// Returns every detail row of one header id, sorted by strCliIdentifi in descending order.
        /// An unknown id gives an empty list.
        /// </summary>
        public List<gim_ModCom_Det> GetListProgramActDet(int intIDActividad)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                var Result =
                    from DET in obj.gim_ModCom_Det
                    where DET.intIDActividad == intIDActividad
                    orderby DET.strCliIdentifi descending
                    select DET;

                return Result.ToList();
                
            }
        }

        /// <summary>
        /// Looks up a promotional code for one client in one gym by joining headers to details on
        /// E.intID = D.intIDActividad. The code is trimmed and upper-cased and the identification
        /// is trimmed before they are compared. Rows whose intEstado is 7 are skipped. If nothing
        /// matches, FirstOrDefault returns null.
        /// </summary>
        public eActividadDetalle Getgim_ModCom_Det_Code(int cdgimnasio, string codigo, string identificacion)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return ( from   E  in obj.gim_ModCom_Enc join 
                                D  in obj.gim_ModCom_Det on E.intID equals D.intIDActividad
                         where  E.cdgimnasio == cdgimnasio 
                             && D.CodigoPromocional_CodPro == codigo.Trim().ToUpper() 
                             && D.strCliIdentifi == identificacion.Trim()
                             && D.intEstado != 7
                         select new eActividadDetalle {
                             // Estado_CodPro is turned into a string, and a null state becomes an
                             // empty string.
                             codigopromocional = D.CodigoPromocional_CodPro,
                             PorcentajeDescuento_CodPro = D.PorcentajeDescuento_CodPro,
                             ValorDescuento_CodPro = D.ValorDescuento_CodPro,
                             fechacodigoini = D.FechaInicia_CodPro,
                             fechafincodigopromocional = D.FechaFinal_CodPro,
                             Estado_CodPro = D.Estado_CodPro == null ? "" : D.Estado_CodPro.ToString()
                         }
                        ).FirstOrDefault();
            }
        }

        /// <summary>
        /// Unlike Getgim_ModCom_Det_Code, this matches identification and code exactly as given. It
        /// does not trim, change case, or filter on gym or intEstado. It returns the whole entity,
        /// or null when no row matches.
        /// </summary>
        public gim_ModCom_Det Getgim_ModCom_Det_CodigoPromocion(string identificacion, string codigoPromocion)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                gim_ModCom_Det detalle = obj.gim_ModCom_Det.Where(z => z.strCliIdentifi == identificacion
                                                                  && z.CodigoPromocional_CodPro == codigoPromocion).FirstOrDefault();
                return detalle;
            }
        }

        /// <summary>
        /// Returns the headers of one gym, with the highest intID first.
        /// </summary>
        public List<gim_ModCom_Enc> GetListProgramActEnc(int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return obj.gim_ModCom_Enc.Where(z => z.cdgimnasio == cdgimnasio).OrderByDescending(x => x.intID).ToList();
            }
        }

        /// <summary>
        /// Holds client fields for one gym; cli_identifi is a double here.
        /// </summary>
        public class eModComProgramActividad
        {
            public int cdgimnasio { get; set; }
            public double cli_identifi { get; set; }
            public string strNombres { get; set; }
            public string cli_direccio { get; set; }
            public string cli_mail { get; set; }
            public string strTelefonos { get; set; }
            public bool cli_estado { get; set; }


        }

        /// <summary>
        /// Result shape of both Getgim_ModCom_Det_Code methods. The discount and date fields are
        /// nullable and are copied unchanged from the detail row. Only Getgim_ModCom_Det_Code sets
        /// Estado_CodPro; Getgim_ModCom_Det_Code2 leaves it null.
        /// </summary>
        public class eActividadDetalle
        {
            public string codigopromocional { get; set; }

            public double? PorcentajeDescuento_CodPro { get; set; }

            public double? ValorDescuento_CodPro { get; set; }

            public DateTime? fechacodigoini { get; set; }

            public DateTime? fechafincodigopromocional { get; set; }

            public string Estado_CodPro { get; set; }

        }

        /// <summary>
        /// Returns a query that has not run yet. The context is left open so the caller can
        /// enumerate the result after this method returns.
        /// </summary>
        public IQueryable<vw_ListaClientesModCom> GetByGym(int cdgimnasio)
        {
            AbstractEntityDataContext obj = instanciaOBJCn();
            {
                return obj.vw_ListaClientesModCom.Where(p => p.cdgimnasio == cdgimnasio);                
                
            }
        }

        /// <summary>
        /// Starts from GetByGym and adds one Where for each filter field that is set, then returns
        /// the query without running it. The query runs on the context that GetByGym opened, when
        /// the caller enumerates it.
        /// </summary>
        public IQueryable<vw_ListaClientesModCom> ApplyFilter(eFiltroModComProgramActividad filtro, int gimid)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                IQueryable<vw_ListaClientesModCom> query = GetByGym(gimid);

                // Client state is always applied and has no "not set" value, so callers must set
                // estado_cliente to the state they want.
                query = query.Where(x => x.cli_estado == filtro.estado_cliente);


                // Each numeric filter uses 0 to mean "not set", so a key value of 0 can never be
                // used as a filter.
                if (filtro.barrio != 0)
                {
                    query = query.Where(x => x.cli_barrio == filtro.barrio);
                }

                if (filtro.sexo != 0)
                {
                    query = query.Where(x => x.cli_sexo == filtro.sexo);
                }

                if (filtro.profesion != 0)
                {
                    query = query.Where(x => x.cli_profesion == filtro.profesion);
                }

                if (filtro.eps != 0)
                {
                    query = query.Where(x => x.cli_intepsc == filtro.eps);
                }

                if (filtro.grupo != 0)
                {
                    query = query.Where(x => x.cli_codigo_grupo == filtro.grupo);
                }

                if (filtro.subgrupo != 0)
                {
                    query = query.Where(x => x.cli_intcodigo_subgrupo == filtro.subgrupo);
                }

                if (filtro.hobbie != 0)
                {
                    query = query.Where(x => x.cli_hob_codigo == filtro.hobbie);
                }

                if (filtro.ingresos != 0)
                {
                    query = query.Where(x => x.cli_niving_codigo == filtro.ingresos);
                }

                // String filters treat null or "" as not set. These values are not trimmed, so a
                // value of only spaces is still applied as a filter.
                if (filtro.empresacliente != null && filtro.empresacliente != "") 
                {
                    query = query.Where(x => x.cli_empresasclientes == filtro.empresacliente);
                }

                if (filtro.universidad != "" && filtro.universidad != null)
                {
                    query = query.Where(x => x.cli_universidad  == filtro.universidad);
                }

                // The children range is applied only when both bounds are given, and both ends are
                // inclusive. For example, "1" and "3" keep clients with 1, 2 or 3 children.
                if (filtro.hijosdesde != "" && filtro.hijosdesde != null && filtro.hijoshasta != "" && filtro.hijoshasta != null)
                {
                    query = query.Where(x => x.cli_numero_hijos >= Convert.ToInt32(filtro.hijosdesde) && x.cli_numero_hijos <= Convert.ToInt32(filtro.hijoshasta));
                }

                // Matches the day and month of the registration date in any year. For example, day
                // 15 with month 3 keeps everyone registered on 15 March of any year. If either
                // part is 0, the filter is skipped.
                if (filtro.fechainscripciondia != 0 && filtro.fechainscripcionmes != 0)
                {
                    query = query.Where(x => x.cli_fecha_ingreso.Value.Day == filtro.fechainscripciondia && x.cli_fecha_ingreso.Value.Month == filtro.fechainscripcionmes);
                }

                // Applies the same day-and-month match to the birth date, ignoring the year.
                if (filtro.fechanacimientodia != 0 && filtro.fechanacimientomes != 0)
                {
                    query = query.Where(x => x.cli_fecha_nacimien.Value.Day == filtro.fechanacimientodia && x.cli_fecha_nacimien.Value.Month == filtro.fechanacimientomes);
                }

                if (filtro.planvigente != 0)
                {
                    query = query.Where(x => x.PlanVigente == filtro.planvigente);
                }

                // Keeps clients whose DiasFechaVcto is at or below the given number; for example,
                // "10" keeps rows with 10 or fewer days. Null text, empty text or text of only
                // spaces skips this filter.
                if (filtro.diasavencer != null)
                {
                    if (filtro.diasavencer.Trim() != "")
                    {
                        query = query.Where(x => x.DiasFechaVcto <= Convert.ToInt32(filtro.diasavencer));
                    }
                }

                // Applies the same at-or-below rule to DiasFechaUltActividad, with the same
                // handling of null or blank text.
                if (filtro.diasactividad != null)
                {
                    if (filtro.diasactividad.Trim() != "")
                    {
                        query = query.Where(x => x.DiasFechaUltActividad <= Convert.ToInt32(filtro.diasactividad));
                    }
                }

                return query;
               
            }
        }

        /// <summary>
        /// Same query as GetByGym. It also returns a query that has not run, and leaves its
        /// context open in the same way.
        /// </summary>
        public IQueryable<vw_ListaClientesModCom> GetAllList(int gimid)
        {
            AbstractEntityDataContext obj = instanciaOBJCn();
            {
                return obj.vw_ListaClientesModCom.Where(p => p.cdgimnasio == gimid);
            }
        }

        /// <summary>
        /// Returns the scheduled activity with this IntID, or null.
        /// </summary>
        public gim_ModComProgramActividad GetByintID(int intID) 
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return obj.gim_ModComProgramActividad.Where(z => z.IntID == intID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns all categories of one gym, with no ordering applied.
        /// </summary>
        public List<gim_ModCom_Categoria_Campanias_CRM> GetListaProgramActCategorias(int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                List<gim_ModCom_Categoria_Campanias_CRM> ModComProgram = new List<gim_ModCom_Categoria_Campanias_CRM>();

                ModComProgram = obj.gim_ModCom_Categoria_Campanias_CRM.Where(z => z.cdgimnasio == cdgimnasio).ToList();

                return ModComProgram;
            }
        }

        /// <summary>
        /// IntID is read after SubmitChanges, so the returned value is the key the entity holds
        /// after the insert has been written.
        /// </summary>
        public int Insert(gim_ModComProgramActividad entity)
        {            
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                obj.gim_ModComProgramActividad.InsertOnSubmit(entity);
                obj.SubmitChanges();
                int ntemp = entity.IntID;
                return ntemp;
            }
        }

        public bool InsertTable(DataTable dt)
        {
            using (AbstractEntityDataContext Gym = new AbstractEntityDataContext())
            {
                using (SqlConnection con = new SqlConnection(Gym.Connection.ConnectionString))
                {
                    using (SqlCommand com = new SqlCommand("spInsertgim_ModComProgramActividad", con))
                    {
                        // A CommandTimeout of 0 removes the time limit on the procedure call.
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.CommandTimeout = 0;
                        com.Parameters.AddWithValue("@tablaProgAct", dt);
                        con.Open();
                        com.ExecuteNonQuery();
                        con.Close();
                    }
                }
            }
            // Failures while opening the connection or running the procedure surface as
            // exceptions. When the call completes normally, the method returns true.
            return true;
        }

        /// <summary>
        /// Finds the stored row by IntID and copies only dtmfechaComprom from the argument; every
        /// other field of the argument is ignored. Returns false when no row has that IntID.
        /// </summary>
        public bool UpdateFechaComprom(gim_ModComProgramActividad entity)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                gim_ModComProgramActividad entitySelect = new gim_ModComProgramActividad(); 
                entitySelect = obj.gim_ModComProgramActividad.Where(z => z.IntID == entity.IntID).FirstOrDefault();
                if (entitySelect == null)
                {
                    return false;
                }
                else
                {
                    entitySelect.dtmfechaComprom = entity.dtmfechaComprom;
                    obj.SubmitChanges();
                    return true;
                }
            }
        }

        /// <summary>
        /// Uses only Det.intID to find the row, then writes the state "Usado".
        /// Getgim_ModCom_Det_Code later returns that string in Estado_CodPro. Returns false when no
        /// row has that intID.
        /// </summary>
        public bool UpdateActividadDet_CodigoPromociona(gim_ModCom_Det Det)
        {

            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                gim_ModCom_Det entitySelect = new gim_ModCom_Det();
                entitySelect = obj.gim_ModCom_Det.Where(z => z.intID == Det.intID).FirstOrDefault();
                if (entitySelect == null)
                {
                    return false;
                }
                else
                {
                    entitySelect.Estado_CodPro = "Usado";
                    obj.SubmitChanges();
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns one activity matching both the gym and the client identification, or null. No
        /// ordering is applied, so when several rows match, the store decides which one comes back.
        /// </summary>
        public gim_ModComProgramActividad validarActividadPendiente(int cdgimnasio, string cli_identifi)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return obj.gim_ModComProgramActividad.Where(z => z.cdgimnasio == cdgimnasio && z.cli_identifi == cli_identifi).FirstOrDefault();
            }
        }

        #region FUNCIONES

        /// <summary>
        /// Picks the context constructor from _cdgimnasio: 0 uses the default constructor, and any
        /// other value is passed to AbstractEntityDataContext(int).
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
        #endregion

        /// <summary>
        /// Uses the same join and matching as Getgim_ModCom_Det_Code, but has no intEstado filter,
        /// so rows with intEstado 7 can be returned. It also leaves Estado_CodPro unset.
        /// </summary>
        public eActividadDetalle Getgim_ModCom_Det_Code2(int cdgimnasio, string codigo, string identificacion)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return (from E in obj.gim_ModCom_Enc
                        join
                            D in obj.gim_ModCom_Det on E.intID equals D.intIDActividad
                        where E.cdgimnasio == cdgimnasio
                            && D.CodigoPromocional_CodPro == codigo.Trim().ToUpper()
                            && D.strCliIdentifi == identificacion.Trim()
                        select new eActividadDetalle
                        {
                            codigopromocional = D.CodigoPromocional_CodPro,
                            PorcentajeDescuento_CodPro = D.PorcentajeDescuento_CodPro,
                            ValorDescuento_CodPro = D.ValorDescuento_CodPro,
                            fechacodigoini = D.FechaInicia_CodPro,
                            fechafincodigopromocional = D.FechaFinal_CodPro
                        }
                        ).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the employees named as responsible (intIDResponsable = cdempleado) on at least
        /// one header of the gym; both the header and the employee must belong to that gym.
        /// Distinct makes an employee who is responsible for several headers appear only once.
        /// </summary>
        public List<gim_empleados> listComercialesConActividadesProgramadas(int cdgimnasio) 
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                List<gim_empleados> query = new List<gim_empleados>();
                query = (from Enc in obj.gim_ModCom_Enc
                             join
                                 empleados in obj.gim_empleados on Enc.intIDResponsable equals empleados.cdempleado
                         where empleados.cdgimnasio == cdgimnasio  && Enc.cdgimnasio == cdgimnasio
                         select empleados).Distinct().ToList();




                if (query == null)
                {
                    return null;
                }
                return query;

            }
        }
    }
}
