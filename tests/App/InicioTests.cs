/*
 * Covers the first-run flow: which tutorial screen the app opens on, depending on location
 * permission, and how a saved completion flag sends later launches straight to the home screen.
 * Passing manterDados to Dispositivo.Iniciar keeps the settings written in an earlier launch, so
 * the flag can be seen across launches. A last test builds a flexbox line from a map of getter
 * names to values and checks that the bound properties read those values.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.StandIn;
using Com.Google.Android.Flexbox;
using Telbedex.Tellato.Droid.App;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.Tutorial.Agendamento;
using Telbedex.Tellato.Droid.App.Tutorial.Localizacao;
using Telbedex.Tellato.Droid.Code.Core.Repositories;
using Xunit;
using Permissao = Android.Manifest.Permission;

namespace Tellato.Tests.App
{
    public class InicioTests
    {
        [Fact]
        public void PrimeiraExecucao_SemPermissao_PercorreOTourEChegaAHome()
        {
            // Setting the location to undetermined with no name is why the home screen ends with
            // the no-location toast.
            Telbedex.Tellato.Enderecos.Localizacao.Current.Selecionar(0, 0, null, Telbedex.Tellato.Enderecos.TipoLocalizacao.Indeterminado);
            // With both location permissions denied, the tour starts on the location page.
            Dispositivo.PermissoesNegadas.UnionWith(new[] { Permissao.AccessCoarseLocation, Permissao.AccessFineLocation });
            Dispositivo.Iniciar(typeof(MainApplication).Assembly);
            Assert.IsType<TutorialLocalizacaoActivity>(Dispositivo.Atual);

            // Back is ignored here; the location page stays open until Continuar is pressed.
            Dispositivo.Voltar();
            Assert.IsType<TutorialLocalizacaoActivity>(Dispositivo.Atual);
            Dispositivo.Tocar("button_tutorial_continuar");
            // After Continuar the denied set is empty, so both permissions were granted before the
            // tour moved on.
            Assert.Empty(Dispositivo.PermissoesNegadas);
            Assert.IsType<TutorialAgendamentoActivity>(Dispositivo.Atual);
            Dispositivo.Voltar();
            Dispositivo.Tocar("button_tutorial_proximo");
            Dispositivo.Tocar("button_tutorial_proximo");
            Dispositivo.Tocar("button_tutorial_calendario_continuar");

            Assert.IsType<HomeActivity>(Dispositivo.Atual);
            Assert.True(new SettingsStorage().Get<bool>(AppDefaults.TutorialConcluido));
            Assert.Equal(Telbedex.Tellato.Mensagens.NaoPossuiLocalSelecionado, Dispositivo.UltimoToast);
        }

        [Fact]
        public void PrimeiraExecucao_ComPermissao_ComecaPeloAgendamento_EDepoisVaiDiretoParaHome()
        {
            Dispositivo.Iniciar(typeof(MainApplication).Assembly);
            Assert.IsType<TutorialAgendamentoActivity>(Dispositivo.Atual);
            // With no location page before it, the scheduling page has no back button.
            Assert.Null(Dispositivo.Encontrar("button_tutorial_voltar"));

            // A relaunch that keeps its data still opens the tour until the completion flag has
            // been saved.
            Dispositivo.Iniciar(typeof(MainApplication).Assembly, manterDados: true);
            Assert.IsType<TutorialAgendamentoActivity>(Dispositivo.Atual);
            new SettingsStorage().Save(AppDefaults.TutorialConcluido, true);
            Dispositivo.Iniciar(typeof(MainApplication).Assembly, manterDados: true);
            Assert.IsType<HomeActivity>(Dispositivo.Atual);
            // Reaching home this way leaves the redirect-to-search flag false.
            Assert.False(new SettingsStorage().Get<bool>(AppDefaults.RedirecionarParaPesquisa));
        }

        [Fact]
        public void FlexLine_LeOsValoresDaLinha()
        {
            // The object is backed by a map from Java getter names to their return values, and
            // each wrapper property must read its own getter.
            var handle = JNIEnv.NewObject("com/google/android/flexbox/FlexLine", new Dictionary<string, object> { ["getBottom"] = 120, ["getItemCount"] = 3, ["getTotalFlexGrow"] = 1.5f });
            var linha = Java.Lang.Object.GetObject<FlexLine>(handle, JniHandleOwnership.DoNotTransfer);

            Assert.Equal(120, linha.Bottom);
            Assert.Equal(3, linha.ItemCount);
            Assert.Equal(1.5f, linha.TotalFlexGrow);
        }
    }
}
