/*
 * Declares an empty business class for branch images; it has no members.
 */
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Transactions;
namespace NorriVo.Core.BLL
{
    public class ImagenesSucursalBll
    {
    }
}
