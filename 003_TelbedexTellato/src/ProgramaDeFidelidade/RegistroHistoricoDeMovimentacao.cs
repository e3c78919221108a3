/*
 * One entry of a movement history: its date, main text, highlighted text, detail text and entry
 * type.
 */
using System;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.ProgramaDeFidelidade
{
    public class RegistroHistoricoDeMovimentacao
    {
        public DateTime Data { get; set; }
        public string Texto { get; set; }
        public string Destaque { get; set; }
        public string Detalhe { get; set; }
        public TipoRegistroHistoricoDeMovimentacaoDTOEnum TipoDoRegistro { get; set; }

    }
}
