/*
 * Reads active dataphone providers, either as full entities or as description/value pairs for
 * drop-down lists. Each query opens its own data context, filters on the state flag and orders by
 * name. The list is materialized before the context is disposed.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class Dataphone_providersBll
    {
        private int _cdgimnasio = 0;

        public Dataphone_providersBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public Dataphone_providersBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// A gym code of 0 selects the parameterless context; any other value is passed to the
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

        public List<Dataphone_providers> GetDataphone_providers()
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                return Cn.Dataphone_providers.Where(b => b.state == true).OrderBy(b => b.Name).Distinct().ToList();
            }
        }

        public List<DropDownInfoEntityString3> GetDropDownListInfo(int cdgimnasio)
        {
            // Builds its context from the argument rather than from the field, and turns the
            // provider code into a string for Value.
            using (AbstractEntityDataContext Cn = new AbstractEntityDataContext(cdgimnasio))
            {
                return Cn.Dataphone_providers.Where(b => b.state == true).OrderBy(b => b.Name)
                    .Select(b => new DropDownInfoEntityString3()
                    {
                        Description = b.Name,
                        Value = b.Code.ToString()
                    }).Distinct().ToList();
            }
        }
    }
}
