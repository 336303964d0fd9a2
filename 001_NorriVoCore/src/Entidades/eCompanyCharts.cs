/*
 * Per-company chart settings stored in public fields: ids, an active flag, four bar colour
 * strings, a description and an optional order.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eCompanyCharts
    {
        public int intPKGraficaEmpresa;
        public int intFKGrafica;
        public int intEmpresa;
        public bool bitActivo;
        public string strColorBarraIdeal;
        public string strColorBarraActual;
        public string strColorBarraAnterior1;
        public string strColorBarraAnterior2;
        public string strDescripcion;
        public Nullable<int> intOrden;
    }
}
