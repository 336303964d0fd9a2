/*
 * Inside Aparte.Correr, configures an anamnesis question on its page, answers it for a client with
 * a plan, and reads it back through the survey page's static methods. The same staff session
 * enters each page before that page's methods are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.Medisoft.Anamnesis;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Medical module (job 4 of issue 14): an anamnesis question configured by staff and answered in a client's survey.</summary>
    public class AnamnesisTests
    {
        [Fact]
        public void AConfiguredQuestionIsAnsweredInTheClientsSurvey()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                // The question text ends with the client's identification, so it is unique to this
                // run.
                string cedula = Datos.ClienteConPlan(out cdplusu), pregunta = "¿Fuma? " + cedula;
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Medisoft/Anamnesis/ConfigurarAnamnesis.aspx?id=1");
                // registrarPregunta returns the configured questions, and the new one is found by
                // its text to get its id.
                int id = ConfigurarAnamnesis.registrarPregunta("[{pregunta:'" + pregunta + "',alert:'false'}]").Single(p => p.strDescripcion == pregunta).idAnamnesis;

                SesionEmpleado.Entrar(sesion, "/Medisoft/Anamnesis/RealizarEncuesta.aspx?id=1");
                Assert.Contains(RealizarEncuesta.selectOnlyQuestions(), q => q.intIdAnamnesis == id);
                // The answer is sent as the text "true" and must read back as bitRespuesta true.
                Assert.True(RealizarEncuesta.saveAnswers(cedula, new List<eListaEncuestaPost> { new eListaEncuestaPost { codigopregunta = id.ToString(), bitAlerta = false, respuesta = "true" } }));
                // The new client has only this survey, so Single gives its key.
                int encuesta = Convert.ToInt32(RealizarEncuesta.selectAllSurveys(cedula).Single().key);
                var respuesta = RealizarEncuesta.selectAnwersAndQuestionsByIdSurvey(cedula, encuesta).Single(r => r.strPregunta == pregunta);
                Assert.True(respuesta.bitRespuesta);
            });
        }
    }
}
