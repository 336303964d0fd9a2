/*
 * Declares an empty commerce-data logic class with no members.
 */
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class PEL_DatosComercioBll
    {
    }
}
