/*
 * Holds a send result as a status string and a boolean data flag that reads false when unset.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eSendMailResult
    {
        public string status { get; set; }
        public Boolean data { get; set; }
    }
}
