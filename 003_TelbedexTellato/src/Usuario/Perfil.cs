/*
 * User profile as read from the API. Telefones starts as an empty list. AtualizarPerfil copies
 * every field except UrlFoto and FacebookAssociado into the update body.
 */
using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Usuario
{
    public class Perfil
    {
        public Perfil()
        {
            Telefones = new List<Telefone>();
        }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string UrlFoto { get; set; }
        public string Sexo { get; set; }
        public string Cpf { get; set; }
        public DateTime? DataNascimento { get; set; }
        public bool Newsletter { get; set; }
        public List<Telefone> Telefones { get; set; }
        public bool FacebookAssociado { get; set; }
    }
}
