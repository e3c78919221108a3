/*
 * UI tests of the address search opened from Home's toolbar title, by state and city, by street
 * and by postal code. Each search ends either on the establishment results screen or on a list of
 * matching addresses. The chosen place is checked through Localizacao.Current.
 */
using Android.StandIn;
using Telbedex.Tellato.Droid.App.BuscarEndereco;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco;
using Telbedex.Tellato.Enderecos;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    /// <summary>
    /// Takes the server fixture only as an IClassFixture; no test here reads its data.
    /// </summary>
    public class EnderecoTests : IClassFixture<ServidorFixture>
    {
        private static void AbrirBusca()
        {
            Aparelho.IniciarNaHome();
            Dispositivo.Tocar("toolbarTitle");
            Assert.IsType<BuscarEnderecoActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void PorEstadoECidade_SelecionaACidade()
        {
            AbrirBusca();
            // State and city alone select the city itself, so the location type is Cidade with the
            // city's latitude.
            Dispositivo.Digitar("busca_endereco_uf", "SP - São Paulo");
            Dispositivo.Digitar("busca_endereco_cidade", "Campinas");
            Dispositivo.Tocar("busca_endereco_buscar");

            Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
            Assert.Equal(TipoLocalizacao.Cidade, Localizacao.Current.Tipo);
            Assert.Equal(-22.9099, Localizacao.Current.Latitude);
        }

        [Fact]
        public void PorRua_ListaOsEnderecosEEscolheUm()
        {
            AbrirBusca();
            Dispositivo.Digitar("busca_endereco_uf", "SP - São Paulo");
            Dispositivo.Digitar("busca_endereco_cidade", "São Paulo");
            Dispositivo.Digitar("busca_endereco_logradouro", "Rua Augusta");
            // Adding a street gives a list of matching addresses rather than results. Picking one
            // moves the location to that address, and the results list then starts with the
            // expected establishment.
            Dispositivo.Tocar("busca_endereco_buscar");
            Assert.IsType<ResultadoPesquisaPorEnderecoActivity>(Dispositivo.Atual);
            Assert.StartsWith("Rua Augusta, 500", Aparelho.Texto("txt_item_resultado_endereco"));

            Dispositivo.Tocar("txt_item_resultado_endereco");
            Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
            Assert.Equal(-23.5540, Localizacao.Current.Latitude);
            Assert.Equal("Barbearia Central", Aparelho.Texto("ResultadoBuscaPorEstabelecimentoNomeEstabelecimento#1"));
        }

        [Fact]
        public void PorCep_AchaOEnderecoOuAvisa()
        {
            AbrirBusca();
            // Switches to the postal-code tab. Searching with the code field empty keeps the
            // search screen open; a filled code leads to the address list.
            Dispositivo.Digitar("TabLayoutBuscarEnderecoActivity", "CEP");
            Dispositivo.Tocar("BtnBuscarEnderecoPorCep");
            Assert.IsType<BuscarEnderecoActivity>(Dispositivo.Atual);

            Dispositivo.Digitar("cepBuscaEndereco", "30130151");
            Dispositivo.Tocar("BtnBuscarEnderecoPorCep");
            Assert.IsType<ResultadoPesquisaPorEnderecoActivity>(Dispositivo.Atual);
            Assert.StartsWith("Rua Pernambuco, 800", Aparelho.Texto("txt_item_resultado_endereco"));
        }
    }
}
