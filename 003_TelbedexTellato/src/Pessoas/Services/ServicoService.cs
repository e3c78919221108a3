/*
 * Returns the fixed set of search categories shown to users. The list is built in memory on every
 * call, with no API or database access, so it has nine entries with ids 1 to 9 in display order.
 * Each entry pairs a display name with a string icon key that the UI uses to look up its image.
 */
using Telbedex.Tellato.Pessoas.DTO;
using Telbedex.Tellato.Pessoas.Models;
using System.Collections.Generic;

namespace Telbedex.Tellato.Pessoas.Services
{
    public class ServicoService : IServicoService
    {
        public ObterTodosOsServicosResponse ObterTodosOsServicos()
        {
            // A new list is created on each call, so callers can change their copy without
            // affecting later calls.
            var servicos = new List<ServicoParaBuscaModel>();

            // Ids are assigned by hand and must stay unique. The Icone value is a key name, not an
            // image path.
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 1,
                Nome = "Perto de mim",
                Icone = "IconePertoDeMim"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 2,
                Nome = "Unhas",
                Icone = "IconeUnhas"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 3,
                Nome = "Cabelos",
                Icone = "IconeCabelos"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 4,
                Nome = "Estética",
                Icone = "IconeEstetica"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 5,
                Nome = "Depilação",
                Icone = "IconeDepilacao"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 6,
                Nome = "Maquiagem",
                Icone = "IconeMaquiagem"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 7,
                Nome = "Sobrancelhas",
                Icone = "IconeSobrancelhas"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 8,
                Nome = "Barbearia",
                Icone = "IconeBarbearia"
            });
            servicos.Add(new ServicoParaBuscaModel()
            {
                Id = 9,
                Nome = "Massagem",
                Icone = "IconeMassagem"
            });

            // The concrete List is exposed as an IEnumerable, so callers can enumerate it as many
            // times as they need.
            return new ObterTodosOsServicosResponse
            {
                Servicos = servicos
            };
        }
    }
}
