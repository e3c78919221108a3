/*
 * Shared types and helpers: a paged request and an abstract paged reply, the user-facing
 * Portuguese texts grouped by screen in nested static classes, and string helpers that capitalise
 * a first letter, test an email address and join a list into prose. The message fields are public
 * static and not readonly, so any code can reassign them at runtime. LinkerPreserve and
 * PreserveAttribute hold no logic of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Akavache.Sqlite3;

namespace Telbedex.Tellato
{
    public static class LinkerPreserve
    {
        /// <summary>
        /// Any first access to this class throws: the static constructor raises an exception whose
        /// message is the full name of SQLitePersistentBlobCache, and the runtime surfaces it as a
        /// TypeInitializationException. The typeof keeps a compile-time reference to that Akavache
        /// type.
        /// </summary>
        static LinkerPreserve() => throw new Exception(typeof (SQLitePersistentBlobCache).FullName);
    }

    /// <summary>
    /// Attribute with no properties or arguments; it has an effect only through code that looks for
    /// it by type.
    /// </summary>
    public class PreserveAttribute : Attribute
    {
        public PreserveAttribute()
        {
        }
    }

    /// <summary>
    /// Parameters for requesting one page of a list, plus an optional filter by IdEstabelecimento
    /// and DataEspecifica.
    /// </summary>
    public class RequisicaoPaginada
    {
        public RequisicaoPaginada()
        {
            // Explicitly false, the same as the bool default; the id and the date below are
            // nullable, so each can stay unset.
            DeveFiltrarIdEstabelecimentoComDataEspecifica = false;
        }
        public int Pagina { get; set; }
        public int QuantidadeDeRegistros { get; set; }
        public bool DeveFiltrarIdEstabelecimentoComDataEspecifica { get; set; }
        public int? IdEstabelecimento { get; set; }
        public DateTime? DataEspecifica { get; set; }
    }

    /// <summary>
    /// Abstract, so each paged reply needs a concrete subclass that fixes T; TotalRegistros is a
    /// separate count and is not derived from how many items Registros holds.
    /// </summary>
    public abstract class RespostaPaginada<T>
    {
        public int TotalRegistros { get; set; }
        public IEnumerable<T> Registros { get; set; }
    }

    /// <summary>
    /// Field names repeat across groups, with texts that differ (EmailInvalido in Perfil and in
    /// RecuperarSenha) or match (NenhumServicoEncontrado in Agendamentos, ProgramaFidelidade and
    /// PagamentoOnline), so callers must use the group-qualified name, and editing one copy leaves
    /// the others unchanged.
    /// </summary>
    public static class Mensagens
    {
        public static string ErroGenerico = "Ops! Encontramos um problema ao realizar a operação. Por favor tente novamente.";
        public static string ErroGenericoPagamentoAntecipado = "Não foi possível processar o pagamento. Por favor, tente novamente mais tarde.";
        public static string PorFavorAguarde = "Por favor, aguarde...";
        public static string Processando = "Processando";
        public static string SelecionouMidiaInvalidaParaFotoDePerfil = "Vídeos não são suportados para foto do perfil";
        public static string BuscandoLocalizacao = "Buscando localização";
        public static string NaoPossuiLocalSelecionado = "Por favor, selecione um local na barra superior";
        public static string NaoFoiPossivelIdentificarALocalizacao = "Ops! Não conseguimos identificar sua localização.";
        public static string EfetueLoginParaMarcarComoFavorito = "Efetue login para marcar como favorito!";
        public static string EstabelecimentoNaoEncontrado = "Estabelecimento não encontrado.";
        public static string EfetueLoginParaVisualizarOCompromisso = "Efetue login para visualizar seu agendamento.";
        public static string SugestaoAposAvaliacao = "Obrigado por nos enviar sua sugestão! Fique nos Tellato =)";
        public static string ErroAoEnviarAvaliacao = "Ops! Encontramos um problema ao enviar sua avaliação.";
        public static string SessaoExpirada = "Sua sessão expirou.Por favor, realize o login novamente.";

        public static class HomeTab
        {
            public static string NenhumTextoDigitadoNaBusca = "Digite pelo menos 3 caracteres.";
        }

        public static class Agendamentos
        {
            public static string NenhumProfissionalParaODiaSelecionado = "Nenhum profissional realiza este serviço neste dia.";
            public static string NenhumServicoEncontrado = "Nenhum serviço encontrado.";
            public static string ProfissionalNaoAtendeNaDataSelecionada = "O profissional não realiza este serviço na data selecionada.";
            public static string ProfissionalNaoAtendeServico = "O profissional não realiza mais este serviço.";
            public static string TituloAgendamentoPorEstabelecimento = "Agendamento";
            /// <summary>
            /// {0} is a composite format slot: string.Format with the professional's name yields
            /// "Agendando com " followed by that name.
            /// </summary>
            public static string TituloAgendamentoPorProfissional = "Agendando com {0}";
            public static string TituloReagendamento = "Reagendamento";
            public static string TextoPadraoDosComentariosDoAgendamento = "Escreva algo que gostaria de informar.";
            public static string MotivoCancelamentoObrigatoria = "É obrigatório informar o motivo do cancelamento";
            public static string CancelamentoRealizadoComSucesso = "O cancelamento foi realizado com sucesso.";
            public static string MensagemStatusIncorretoDuranteCancelamento = "Apenas agendamentos confirmados ou aguardando confirmação podem ser cancelados.";
            public static string DataInvalida = "Por favor, selecione uma data a partir de hoje.";
        }

        public static class Perfil
        {
            public static string PerfilAtualizadoComSucesso = "Perfil atualizado com sucesso.";
            public static string SenhaAtualizadaComSucesso = "Senha atualizada com sucesso.";
            public static string SolicitacaoDeExclusaoEnviadaComSucesso = "Solicitação enviada com sucesso.";
            public static string AtualizandoFoto = "Atualizando sua foto";
            public static string AtualizandoPerfil = "Atualizando seu perfil";
            public static string CriandoConta = "Criando sua conta";
            public static string InformeNomeESobrenome = "É obrigatório que seja informado o nome e o sobrenome com no mínimo 3 caracteres.";
            public static string NomeDeveTerNoMinimo3Caracteres = "O nome deve ter ao menos 3 caracteres.";
            public static string SobrenomeDeveTerNoMinimo3Caracteres = "O sobrenome deve ter ao menos 3 caracteres.";
            public static string EmailInvalido = "O e-mail informado não é válido.";
            public static string EmailObrigatorio = "É obrigatório informar o seu e-mail.";
            public static string SenhaObrigatoria = "É obrigatório informar a sua senha.";
            public static string AniversarioInvalido = "A data de aniversário informada não é válida.";
            public static string TelefoneInvalido = "Informe o telefone com DDD e número.";
            public static string SenhaDeveTerNoMinimo6Caracteres = "A senha deve ter no mínimo 6 caracteres.";
            public static string NovaSenhaDeveTerNoMinimo6Caracteres = "Sua nova senha deve ter no mínimo 6 caracteres.";
            public static string InformeASenhaAtual = "Para alterar sua senha, informe a senha atual.";
            public static string InformeANovaSenha = "Para alterar sua senha, informe a nova senha.";
            public static string InformeAConfirmacaoDaNovaSenha = "Para alterar sua senha, confirme a nova senha.";
            public static string NovaSenhaDeveSerIgualAConfirmacao = "A nova senha e a confirmação devem ser iguais.";
            public static string SelecionePngOuJpg = "Selecione uma imagem PNG ou JPG.";
            public static string TamanhoDaFotoInvalido = "Selecione uma imagem com tamanho máximo de 4MB.";
            public static string NaoFoiPossivelEnviarSuaFoto = "Não foi possível enviar sua foto. Certifique-se de que seja uma imagem de até 4 MB.";
        }

        public static class BuscaDeEnderecos
        {
            public static string SelecioneUmEstado = "Selecione um estado";
            public static string CepNaoInformaco = "Informe o CEP a ser pesquisado.";
            public static string CepInvalido = "O CEP informado não é válido.";
        }

        public static class Hotsite
        {
            public static string NenhumProfissionalEncontrado = "Nenhum profissional encontrado.";
            public static string NenhumPacoteEncontrado = "Nenhum pacote encontrado.";
            public static string EstabelecimentoNaoPermiteAvaliacoes = "Este estabelecimento não permite avaliações.";
            public static string TextoPadraoDosComentariosDaAvaliacao = "Deixe um comentário...";
            public static string AvaliacaoEnviadaComSucesso = "Sua avaliação foi enviada com sucesso.";
            public static string SemAvaliacoesSuficientes = "Sem avaliações suficientes";
            public static string DispositivoNaoSuporteAberturaDoLink = "Este dispositivo não suporta a abertura deste link.";
        }

        public static class Main
        {
            public static string UltimoServicoNaoDefinido = "Ops! Não conseguimos identificar o serviço. Por favor, tente novamente mais tarde.";
            public static string NenhumaPromocaoEncontrada = "Nenhuma promoção encontrada.";
            public static string NenhumEstabelecimentoEncontrado = "Nenhum estabelecimento ou serviço foi encontrado.";
            public static string NenhumEstabelecimentoFavoritoEncontrado = "Nenhum estabelecimento favorito foi encontrado.";
            public static string NenhumProfissionalFavoritoEncontrado = "Nenhum profissional favorito encontrado.";
            public static string EfetueLoginParaVisualizarOsFavoritos = "Efetue login para visualizar os favoritos.";
            public static string UsuarioCadastradoComSucesso = "Usuário cadastrado com sucesso.";
            public static string LoginRealizadoComSucesso = "Login realizado com sucesso.";
            public static string LogoutRealizadoComSucesso = "Logout realizado com sucesso.";
        }
        public static class MeusCompromissos
        {
            public static string NotificacaoDeAtrasoCriadaComSucesso = "Notificação de atraso enviada com sucesso.";
            public static string NenhumCompromissoPassadoEncontrado = "Você não tem nenhum agendamento passado!";
            public static string NenhumCompromissoAtualEncontrado = "Ah não! Você ainda não tem nenhum compromisso futuro marcado. Que tal agendar agora?";
            public static string MarcarUmNovoServicoEmCompromissoAtual = "Marcar um novo serviço";
            public static string MarcarUmNovoServicoEmCompromissoPassado = "Marque aqui um novo serviço";
            public static string AgendamentoNaoEstaMaisDisponivel = "Este agendamento não está mais disponível";
            /// <summary>
            /// Environment.NewLine is not a constant, so this field is built at type
            /// initialization, and the break is "\r\n" or "\n" depending on the platform.
            /// </summary>
            public static string TextoTutorialBotaoDeAcoesDoAgendamento = "Toque neste botão para acessar" + Environment.NewLine +"as opções de seu agendamento.";
        }
        public static class RecuperarSenha
        {
            public static string EmailInvalido = "Informe um e-mail válido!";
            public static string SolicitandoSenha = "Solicitando senha";
            public static string SenhaEnviadaComSucesso = "Um link para reativação da senha foi enviado para o e-mail informado.";
        }
        public static class Notificacoes
        {
            public static string NenhumaNotificacaoEncontrada = "Você ainda não possui notificações!";

        }
        public static class Calendario
        {
            public static string CalendarioAdicionado = "Seu agendamento foi salvo na agenda =)";
            public static string CalendarioCancelado = "O agendamento foi removido de sua agenda";
        }

        public static class ProgramaFidelidade
        {
            public static string NenhumServicoEncontrado = "Nenhum serviço encontrado.";
            public static string NenhumProdutoEncontrado = "Nenhum produto encontrado.";
            public static string NenhumHistoricoEncontrado = "Nenhuma historia encontrada.";
        }
        public static class PagamentoOnline
        {
            public static string NenhumServicoEncontrado = "Nenhum serviço encontrado.";
            public static string AgendamentoPagoPeloApp = "PAGO PELO APP";
        }
    }

    /// <summary>
    /// String helpers: first-letter capitalisation and email pattern matching.
    /// </summary>
    public static class StringExtensions
    {
        private const string EMAIL_PATTERN = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";

        /// <summary>
        /// Uppercases only the first character using the current culture and keeps the rest as is,
        /// e.g. "casa" becomes "Casa" and "cASA" becomes "CASA".
        /// </summary>
        public static string PrimeiraLetraMaiuscula(this string source)
        {
            // Null in gives null out, so the call is harmless on a missing value.
            if (source == null)
                return null;

            if (source.Length > 1)
                return char.ToUpper(source[0]) + source.Substring(1);

            // Reached for "" and for one-character strings: "" stays "" and "a" becomes "A".
            return source.ToUpper();
        }

        public static bool IsValidEmail(this string source)
        {
            // Regex.IsMatch throws ArgumentNullException for a null source, unlike
            // PrimeiraLetraMaiuscula, which returns null.
            return System.Text.RegularExpressions.Regex.IsMatch(source, EMAIL_PATTERN, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }

    /// <summary>
    /// Joins a sequence of strings into a single readable phrase.
    /// </summary>
    public static class EnumerableStringExtensions
    {
        /// <summary>
        /// Puts commas between items and " e " before the last one: ["a","b","c"] gives "a, b e c",
        /// ["a","b"] gives "a e b", and a single item comes back alone. An empty sequence gives "",
        /// because Aggregate returns the empty seed builder untouched.
        /// </summary>
        public static string TransformarEmStringUnica(this IEnumerable<string> source)
        {
            // Materialized once, so Count is known for the last-item test and the source is
            // enumerated only here.
            var itens = source.ToList();
            // The lambda captures this counter and advances it once per item, so each item's
            // position depends on Aggregate walking itens in order.
            var posicao = 0;
            return itens.Aggregate(new System.Text.StringBuilder(), (sb, str) =>
            {
                // Only the item in the last position gets " e ", whatever its value.
                var ehOUltimo = posicao++ == itens.Count - 1;
                // The separator depends on text already written, not on the position: an empty
                // first item leaves the builder empty, so ["", "b", "c"] gives "b e c" with no
                // leading separator.
                if (sb.Length > 0)
                {
                    if (ehOUltimo)
                        sb.Append(" e ");
                    else
                        sb.Append(", ");
                }

                sb.Append(str);
                return sb;
            }).ToString();
        }
    }
}
