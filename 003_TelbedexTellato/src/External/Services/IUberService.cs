/*
 * Builds a link to an app for a named destination; the coordinates are optional and universalLink
 * defaults to false.
 */
using System;

namespace Telbedex.Tellato.External.Services
{
    public interface IUberService
    {
        String GerarLinkParaAplicativo(String nomeDestino, double? latitudeDestino, double? longitudeDestino, bool universalLink = false);
    }
}
