/*
 * Loads the establishments with loyalty points and tells the screen behind
 * IPontosDeFidelidadeActivity which state to show. ObterEstabelecimentosAsync opens the loading
 * indicator and awaits the API client. It then builds either the list or the empty state and
 * closes the indicator. Any exception shows a generic message, closes the indicator and finishes
 * the screen. The API client is created on first use and reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using Java.Lang;
using Android.Util;
using System.Linq;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade
{
    public class PontosDeFidelidadePresenter : IPontosDeFidelidadePresenter
    {
        IPontosDeFidelidadeActivity _ipontosDeFidelidadeActivity;
        IProgramaDeFidelidadeApiClient _iProgramaDeFidelidadeApiClient;
        public IProgramaDeFidelidadeApiClient ProgramaDeFidelidadeApiClient {
            get {
                if (_iProgramaDeFidelidadeApiClient is null)
                {
                    _iProgramaDeFidelidadeApiClient = new ProgramaDeFidelidadeApiClient();
                }
                return _iProgramaDeFidelidadeApiClient;
            }
        }
        public PontosDeFidelidadePresenter(IPontosDeFidelidadeActivity ipontosDeFidelidadeActivity)
        {
            _ipontosDeFidelidadeActivity = ipontosDeFidelidadeActivity;
        }
        public async Task ObterEstabelecimentosAsync()
        {
            try
            {
                _ipontosDeFidelidadeActivity.AbrirLoad();
                IEnumerable<EstabelecimentoComPontosFidelidade> estabelecimentos = await ProgramaDeFidelidadeApiClient.ObterEstabelecimentosComPontosGanhosDeFidelidade();
                // ToList enumerates the result once only to count it; a null result throws here
                // and goes to the catch below.
                if (estabelecimentos.ToList().Count > 0)
                {
                    _ipontosDeFidelidadeActivity.MontarListaDeEstabelecimentosComPontos(estabelecimentos);
                    _ipontosDeFidelidadeActivity.FecharLoad();
                }
                else {
                    _ipontosDeFidelidadeActivity.ConstruirSemPontos();
                    _ipontosDeFidelidadeActivity.FecharLoad();
                }
            }
            catch (System.Exception e)
            {
                Log.Error("InformacoesDoHotSitePresenter", "Error ao obter informações do estabelecimento {0}", e.StackTrace);
                _ipontosDeFidelidadeActivity.ExibirMensagem(Mensagens.ErroGenerico);
                _ipontosDeFidelidadeActivity.FecharLoad();
                // The dialog is dismissed before the screen finishes, so it is not left attached
                // to a closing activity.
                _ipontosDeFidelidadeActivity.FecharActivity();
            }
        }
    }
}
