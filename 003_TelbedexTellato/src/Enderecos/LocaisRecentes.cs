/*
 * Keeps a most-recent-first history of searched places in a settings store under one key, with
 * LocalPesquisado as the stored entry. SetRepository must be called before any read or write,
 * because every operation goes through the injected storage. Each call reloads the whole list.
 * Adicionar and Selecionar move an entry to the front, trim the list to the configured size and
 * save it back. A stored value that cannot be read is treated as an empty history.
 */
namespace Telbedex.Tellato.Enderecos
{
    using Telbedex.Tellato.Core;
    using Telbedex.Tellato.Core.Interfaces;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class LocaisRecentes
    {
        /// <summary>
        /// Shared instance. The storage is injected afterward through SetRepository.
        /// </summary>
        public static readonly LocaisRecentes Current = new LocaisRecentes();

        private const string repositoryKey = "locaisRecentes";
        private ISettingsStorage repository;

        private LocaisRecentes() { }

        public void SetRepository(ISettingsStorage settingsRepository)
        {
            this.repository = settingsRepository;
        }

        /// <summary>
        /// Index 0 is the most recent entry, so this returns the last place added or selected, or
        /// null when the history is empty.
        /// </summary>
        public LocalPesquisado UltimoLocalPesquisado()
        {
            var locais = Pesquisar();
            if (locais == null)
                return null;

            return locais.FirstOrDefault();
        }

        /// <summary>
        /// indice must point into the current list. Moving the chosen entry to index 0 and saving
        /// makes it the newest. Selecting index 3 of items 0,1,2,3,4, for example, gives the order
        /// 3,0,1,2,4.
        /// </summary>
        public LocalPesquisado Selecionar(int indice)
        {
            var itens = Pesquisar();
            LocalPesquisado local = itens[indice];
            itens.RemoveAt(indice);
            itens.Insert(0, local);
            if (itens.Count > Configuracoes.QuantidadeDeItensNoHistoricoDeLocaisPesquisados)
                itens = itens.GetRange(0, Configuracoes.QuantidadeDeItensNoHistoricoDeLocaisPesquisados);
            repository.Save(repositoryKey, itens);
            return local;
        }

        public void Adicionar(LocalPesquisado local)
        {
            var itens = Pesquisar();

            // Duplicates are matched by display text, ignoring case. The new entry therefore
            // replaces an old one with the same text even if the coordinates differ.
            var itemRepetido = itens.FirstOrDefault(x => x.TextoParaExibicao.Equals(local.TextoParaExibicao, System.StringComparison.CurrentCultureIgnoreCase));
            if (itemRepetido == null)
            {
                itens.Insert(0, local);
            }
            else if (itens != null)
            {
                int indexParaRemocao = itens.IndexOf(itemRepetido);
                itens.RemoveAt(indexParaRemocao);
                itens.Insert(0, local);
            }

            // Trimming keeps the newest entries: with a limit of 5 and 6 items, the sixth and
            // oldest is dropped.
            if (itens.Count > Configuracoes.QuantidadeDeItensNoHistoricoDeLocaisPesquisados)
                itens = itens.GetRange(0, Configuracoes.QuantidadeDeItensNoHistoricoDeLocaisPesquisados);

            repository.Save(repositoryKey, itens);
        }

        /// <summary>
        /// Returns an empty list, never null, when nothing is stored or when reading or
        /// deserializing the stored value throws.
        /// </summary>
        public List<LocalPesquisado> Pesquisar()
        {
            var locais = new List<LocalPesquisado>();
            try
            {
                locais = repository.Get<List<LocalPesquisado>>(repositoryKey);
                if (locais == null)
                    locais = new List<LocalPesquisado>();
            }
            catch
            {
                //Quando o formato do local salvo alterou, o objeto salvo não é mais compatível + o desserializador joga uma exception.
                //Por isso estamos capturando e ignorando.
            }
            return locais;
        }        
    }

    public class LocalPesquisado
    {
        private string textoParaExibicao;

        public LocalPesquisado(
            double? latitude,
            double? longitude,
            string textoParaExibicao,
            TipoLocalizacao tipo = TipoLocalizacao.Indeterminado
        )
        {
            this.Tipo = tipo;
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.TextoParaExibicao = textoParaExibicao;
        }
        public TipoLocalizacao Tipo { get; private set; }
        public double? Latitude { get; private set; }
        public double? Longitude { get; private set; }
        /// <summary>
        /// Empty or null text displays as "Selecione o local". Adicionar uses this displayed text
        /// to detect duplicates, so two entries without text match each other.
        /// </summary>
        public string TextoParaExibicao
        {
            get
            {
                if (!string.IsNullOrEmpty(this.textoParaExibicao))
                    return this.textoParaExibicao;

                return "Selecione o local";
            }
            private set { this.textoParaExibicao = value; }
        }
    }
}
