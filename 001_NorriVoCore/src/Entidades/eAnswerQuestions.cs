/*
 * One answer: a question's text with its Boolean answer and an integer key.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAnswerQuestions
    {
        public int intPkRespuestaAnamnesis { get; set; }
        public string strPregunta { get; set; }
        public Boolean bitRespuesta { get; set; }
    }
}
