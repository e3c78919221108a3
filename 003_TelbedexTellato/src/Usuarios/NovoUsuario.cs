/*
 * Sign-up payload. Unlike Perfil, its constructor leaves Telefones null, and ProvedorExterno
 * carries an optional Codigo, IdExterno and Token.
 */
using System;
using System.Collections.Generic;

namespace Telbedex.Tellato.Usuarios
{
    public class NovoUsuario
	{
        public NovoUsuario()
        {
        }
		public string Nome { get; set; }
		public string Email { get; set; }
		public string Sexo { get; set; }
		public DateTime? DataNascimento { get; set; }
		public string Senha { get; set; }
		public bool Newsletter { get; set; }
        public List<NovoTelefone> Telefones { get; set; }
        public ProvedorExterno ProvedorExterno { get; set; }
	}
}
