/*
 * PATCH body for a profile update: the Perfil fields without UrlFoto or FacebookAssociado.
 * AtualizarPerfil always sets Telefones from the profile, replacing the empty list made by the
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Usuario
{
    public class PerfilParaAtualizacao
    {
        public PerfilParaAtualizacao()
        {
            Telefones = new List<Telefone>();
        }
		public string Nome { get; set; }
		public string Email { get; set; }
		public string Sexo { get; set; }
        public string Cpf { get; set; }
		public DateTime? DataNascimento { get; set; }
		public bool Newsletter { get; set; }
        public List<Telefone> Telefones { get; set; }
    }
}
