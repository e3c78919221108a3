using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Api
{
    /// <summary>
    /// The server refused the input; Erros holds its messages.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(List<ErroDeValidacao> erros) : base(erros.Count > 0 ? erros[0].Mensagem : null)
        {
            Erros = erros;
        }

        public ValidationException(string mensagem) : base(mensagem)
        {
            Erros = new List<ErroDeValidacao> { new ErroDeValidacao { Mensagem = mensagem } };
        }

        public List<ErroDeValidacao> Erros { get; }
    }

    /// <summary>
    /// One validation error as the API sends it.
    /// </summary>
    public class ErroDeValidacao
    {
        public string Mensagem { get; set; }
        public int? Codigo { get; set; }
    }
}
