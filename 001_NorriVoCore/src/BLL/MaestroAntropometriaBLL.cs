/*
 * Reads the anthropometry reference table, either in full or filtered to the rows for one sex and
 * age.
 */
using NorriVo.Core.DAL;


using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
  public  class MaestroAntropometriaBLL
    {
        public List<tblMaestroAntropometria>listaAntropometria()
        {
           using( var Contex=new AbstractEntityDataContext())
            {
                return Contex.tblMaestroAntropometria.Select(ANT=>ANT).ToList();

            }
        
        }
        public List<tblMaestroAntropometria> Antropometria(int Edad, int Sexo)
        {
            using (var Contex = new AbstractEntityDataContext())
            {

                // Both age bounds are inclusive. Age 30 matches a row whose range is 25–30 and
                // also one starting at 30, and every overlapping row is returned.
                return Contex.tblMaestroAntropometria.Where(ANT => ANT.ant_intSexo == Sexo  && (ANT.ant_intEdadInicial <= Edad  && ANT.ant_intEdadFinal >= Edad)).ToList();


            }

        }
    }
}
