/*
 * Read-only queries over two freeze tables. gim_con_fac is filtered by invoice number, gym and a
 * dian code, and gim_con_fac_esp by invoice, gym and sometimes a branch. Single lookups return the
 * first matching row or null, and some narrow the match to rows with des_con false whose end date
 * has not passed. History methods load the matching rows and turn them into a named DataTable
 * through FuncionesGenerales.LINQToDataTable. Each method opens and disposes its own data context
 * from instanciaOBJCn.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Web;


namespace NorriVo.Core.BLL
{
    public class CongelacionesBLL
    {
        /// <summary>
        /// Gym id used to build the data context; 0 selects the parameterless constructor.
        /// </summary>
        int _cdgimnasio = 0;


        public CongelacionesBLL(int cdgimnasio){
            _cdgimnasio = cdgimnasio;
        }

        public CongelacionesBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// A zero gym id gives the default data context, and any other value goes to the
        /// gym-specific constructor.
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
        /// Compares the invoice after converting num_fac_con to int. It applies no state or date
        /// filter and returns null when nothing matches.
        /// </summary>
        public gim_con_fac GetCongelaciones(int factura, int cdgimnasio, int coddian)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio && p.con_fkdia_codigo == coddian);
            }
        }

        /// <summary>
        /// Same filter as GetCongelaciones but returns every match, or an empty list.
        /// </summary>
        public List<gim_con_fac> ListaDeCongelaciones(int factura, int cdgimnasio, int coddian)
        {
            using (var dbSystem = instanciaOBJCn())
            {
               return dbSystem.gim_con_fac.Where(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio && p.con_fkdia_codigo == coddian).OrderBy(p => p.num_fac_con).ToList();
            }
        }

        /// <summary>
        /// Covers every dian code for the invoice. It uses the same table name as
        /// ConsultaHistoricoCongelacionDian, so callers get both results under one name.
        /// </summary>
        public DataTable ConsultaHistoricoCongelacion(int cdGimnasio, int factura)
        {

            using (var dbSystem = instanciaOBJCn())
            {
                DataTable data = new DataTable();

                List<gim_con_fac> empexit = dbSystem.gim_con_fac.Where(Hist => Hist.cdgimnasio == cdGimnasio && Hist.num_fac_con == factura).ToList();

                FuncionesGenerales fn = new FuncionesGenerales();

                data = fn.LINQToDataTable<gim_con_fac>(empexit);
                data.TableName = "dtHistoricoCong";

                return data;
            }
        }

        /// <summary>
        /// Keeps only rows with des_con false and applies no date check.
        /// </summary>
        public gim_con_fac GetCongelacionesEstado(int factura, int cdgimnasio, int coddian)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio && p.con_fkdia_codigo == coddian && p.des_con == false);
            }
        }

        /// <summary>
        /// Compares the end date with DateTime.Now, including the time. A freeze ending today at
        /// 00:00 is excluded at 10:00, while GetCongelacionesEstadoSuc, which compares with today's
        /// date, still returns it.
        /// </summary>
        public gim_con_fac GetCongelacionesFechaAct(int factura, int cdgimnasio, int coddian)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio && p.con_fkdia_codigo == coddian && p.des_con == false && p.fec_ter_con >= DateTime.Now);
            }
        }

        /// <summary>
        /// Adds the branch filter on con_sucursal. The end date only has to be on or after today's
        /// date.
        /// </summary>
        public gim_con_fac GetCongelacionesEstadoSuc(int factura, int cdgimnasio, int coddian,int suc)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio && p.con_fkdia_codigo == coddian && p.con_sucursal == suc && p.des_con == false && p.fec_ter_con >= DateTime.Now.Date);
            }
        }

        /// <summary>
        /// Same filter as GetCongelaciones, so it returns the row whatever its state or date.
        /// </summary>
        public gim_con_fac GetCongelacionesEstadoAll(int factura, int cdgimnasio, int coddian)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio && p.con_fkdia_codigo == coddian);
            }
        }


        /// <summary>
        /// Reads the special freeze table. Gym id and des_con pass through Convert before
        /// comparing, and the row must be active and must not end before today.
        /// </summary>
        public gim_con_fac_esp GetCongelacionesEstadoEsp(int factura, int cdgimnasio)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac_esp.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && Convert.ToInt32(p.cdgimnasio) == cdgimnasio && Convert.ToBoolean(p.des_con) == false && p.fec_ter_con >= DateTime.Now.Date);
            }
        }

        /// <summary>
        /// Same as GetCongelacionesEstadoEsp, restricted to the branch in con_intfkSucursal.
        /// </summary>
        public gim_con_fac_esp GetCongelacionesEstadoEspSuc(int factura, int cdgimnasio, int idsucursal)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac_esp.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && Convert.ToInt32(p.cdgimnasio) == cdgimnasio && Convert.ToBoolean(p.des_con) == false && p.fec_ter_con >= DateTime.Now.Date && p.con_intfkSucursal == idsucursal );
            }
        }

        /// <summary>
        /// Returns all special freezes for the invoice and gym, whatever their state or date.
        /// </summary>
        public List<gim_con_fac_esp> ListaDeCongelacionesEsp(int factura, int cdgimnasio)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac_esp.Where(p => Convert.ToInt32(p.num_fac_con) == factura && p.cdgimnasio == cdgimnasio).OrderBy(p => p.num_fac_con).ToList();
            }
        }

        /// <summary>
        /// Branch-specific history of special freezes, returned as table "dtHistoricoCongEsp".
        /// </summary>
        public DataTable ConsultaHistoricoCongelacionEsp(int cdGimnasio, int factura, int intsucursal)
        {

            using (var dbSystem = instanciaOBJCn())
            {
                DataTable data = new DataTable();

                List<gim_con_fac_esp> empexit = dbSystem.gim_con_fac_esp.Where(Hist => Hist.cdgimnasio == cdGimnasio && Hist.num_fac_con == factura && Hist.con_intfkSucursal == intsucursal   ).ToList();

                FuncionesGenerales fn = new FuncionesGenerales();

                data = fn.LINQToDataTable<gim_con_fac_esp>(empexit);
                data.TableName = "dtHistoricoCongEsp";

                return data;
            }
        }

        /// <summary>
        /// First special freeze for the invoice and gym, with no state, date or branch filter.
        /// </summary>
        public gim_con_fac_esp GetCongelacionesEstadoEspTodo(int factura, int cdgimnasio)
        {
            using (var dbSystem = instanciaOBJCn())
            {
                return dbSystem.gim_con_fac_esp.FirstOrDefault(p => Convert.ToInt32(p.num_fac_con) == factura && Convert.ToInt32(p.cdgimnasio) == cdgimnasio);
            }
        }


        /// <summary>
        /// Same as ConsultaHistoricoCongelacion but limited to a single dian code.
        /// </summary>
        public DataTable ConsultaHistoricoCongelacionDian(int cdGimnasio, int factura, int dian)
        {

            using (var dbSystem = instanciaOBJCn())
            {
                DataTable data = new DataTable();

                List<gim_con_fac> empexit = dbSystem.gim_con_fac.Where(Hist => Hist.cdgimnasio == cdGimnasio && Hist.num_fac_con == factura && Hist.con_fkdia_codigo  == dian).ToList();

                FuncionesGenerales fn = new FuncionesGenerales();

                data = fn.LINQToDataTable<gim_con_fac>(empexit);
                data.TableName = "dtHistoricoCong";

                return data;
            }
        }
    }
}
