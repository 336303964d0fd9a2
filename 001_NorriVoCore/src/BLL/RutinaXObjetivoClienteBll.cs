/*
 * Performs the same routine-to-objective link operations on tblRutinaXObjetivosClientes, and every
 * data context comes from instanciaOBJCn using the value set in the constructor. A zero value,
 * which the parameterless constructor sets, uses the parameterless data context. Any other value
 * is passed to the data context constructor. InsertarObjetivosDeRutina deletes all of a routine's
 * links through Eliminar and then adds one row per objective id through Insertar. Unlike
 * RutinaXObjetivoBll, it records no movement.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;


namespace NorriVo.Core.BLL
{
    public class RutinaXObjetivoClienteBll
    {

       /// <summary>
       /// This is fixed at construction, so every method of the instance connects through the same
       /// choice in instanciaOBJCn.
       /// </summary>
       private int _cdgimnasio = 0;

       public RutinaXObjetivoClienteBll()
        {
            _cdgimnasio = 0;
        }
       public RutinaXObjetivoClienteBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }


       public List<tblRutinaXObjetivosClientes> ConsultarRutinasXObjetivos(int idRutina)
       {
           using (AbstractEntityDataContext dc = instanciaOBJCn())
           {
               var query = from o in dc.tblRutinaXObjetivosClientes
                           where o.intFKRutina == idRutina
                           select o;
               // ToList materializes the rows before the context is disposed.
               return query.ToList();

           }

       }
       public List<int> ConsultarIdsRutinasXObjetivos(int idRutina)
       {
           using (AbstractEntityDataContext dc = instanciaOBJCn())
           {
               var query = from o in dc.tblRutinaXObjetivosClientes
                           where o.intFKRutina == idRutina
                           select o.intFKObjetivos;
               return query.ToList();
           }
       }

       public System.Data.DataTable consultarRutinasObjetivosEditar(int cdrutina)
       {
           using (AbstractEntityDataContext dc = instanciaOBJCn())
           {
               // This is an inner join, so links whose objective is missing from tblObjetivos are
               // dropped from the table.
               var c = (from RO in dc.tblRutinaXObjetivosClientes
                        join O in dc.tblObjetivos on RO.intFKObjetivos equals O.intPkObjetivo
                        where RO.intFKRutina == cdrutina
                        select new
                        {
                            intFKObjetivos = RO.intFKObjetivos,
                            strObjetivo = O.strDescripcion
                        }).AsEnumerable();
               System.Data.DataTable d = new System.Data.DataTable();
               FuncionesGenerales F = new FuncionesGenerales();
               d = F.LINQToDataTable(c);
               d.TableName = "RutinasObjetivos";
               return d;
           }
       }

        public void InsertarObjetivosDeRutina(List<int> objetivos, int idRutina, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Eliminar and each Insertar open and commit their own contexts. An insert that
                // throws therefore leaves the old links deleted and the new set only partly
                // written.
                Eliminar(idRutina);
                foreach (int o in objetivos)
                {
                    tblRutinaXObjetivosClientes rutinaobjetivo = new tblRutinaXObjetivosClientes();
                    // intEmpresa comes from the cdgimnasio argument, not from _cdgimnasio, so the
                    // two values can differ.
                    rutinaobjetivo.intEmpresa = cdgimnasio;
                    rutinaobjetivo.intFKRutina = idRutina;
                    rutinaobjetivo.intFKObjetivos = o;
                    Insertar(rutinaobjetivo);
                }
            }
        }
        public bool Insertar(tblRutinaXObjetivosClientes rutinaobjetivo)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                dc.tblRutinaXObjetivosClientes.InsertOnSubmit(rutinaobjetivo);
                // Each row commits on its own and failures throw, so the method only ever returns
                // true.
                dc.SubmitChanges();
                int cd = rutinaobjetivo.intPKRutinaXObjetivos;
                return true;
            }
        }
        public bool Eliminar(int idRutina)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                List<tblRutinaXObjetivosClientes> objetivos = (from o in dc.tblRutinaXObjetivosClientes
                                                               where o.intFKRutina == idRutina
                                                               select o).ToList();
                foreach (tblRutinaXObjetivosClientes o in objetivos)
                {
                    dc.tblRutinaXObjetivosClientes.DeleteOnSubmit(o);
                }
                // All queued deletes go out in one SubmitChanges. If the routine has no rows,
                // nothing is deleted and the method still returns true.
                dc.SubmitChanges();
                return true;
            }
        }


        //MÉTODOS PRIVADOS
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Example: new RutinaXObjetivoClienteBll(7) makes every query use new
            // AbstractEntityDataContext(7), while the parameterless constructor leaves 0 and gets
            // the default context.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
