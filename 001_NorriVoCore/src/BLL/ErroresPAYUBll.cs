/*
 * Finds the PayU error row whose Code equals the given code with surrounding whitespace removed,
 * or returns null when none matches.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ErroresPAYUBll
    {
        public ErroresPAYU get(string code)
        {
            using (var conexion= new AbstractEntityDataContext())
            {
                var errorPayU = new ErroresPAYU();
                errorPayU = conexion.ErroresPAYU.FirstOrDefault(x => x.Code == code.Trim());
                return errorPayU;
            }
        }

    }

}
