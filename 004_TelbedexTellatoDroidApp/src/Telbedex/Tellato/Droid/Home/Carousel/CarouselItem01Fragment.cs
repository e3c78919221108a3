/*
 * First page of the home carousel, which offers a logged-in user a way to book their last service
 * again. OnCreateView inflates the page and starts ConstruirConteudoDoUltimoServico without
 * waiting for it, so the view is returned at once and its texts and button are filled in when the
 * user-info request finishes. That method loads InformacoesDoUsuario through a UsuarioApiClient
 * created on first use. It then either labels the button and texts with the last service and
 * establishment, or hides and disables all three. A click builds establishment and professional
 * models from the stored last service and passes them as extras to AgendamentoActivity.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.App;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Usuario;
using Telbedex.Tellato.Usuario.Api;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using D = Android.Support.V7.App;

namespace Telbedex.Tellato.Droid.Home.Carousel
{
    public class CarouselItem01Fragment : Android.Support.V4.App.Fragment
    {
        private string nomeEstabelecimento;
        private string ultimoServico;
        /// <summary>
        /// Shared by the load, the content setup and the click handler; null for a guest or after a
        /// failed request.
        /// </summary>
        private InformacoesDoUsuario _informacoesDoUsuario;
        private IUsuarioApiClient _usuarioClient;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.carousel_item_01, container, false);
            TextView txtNomeUltimoServico = view.FindViewById<TextView>(Resource.Id.carousel_first_item_text_view);
            TextView txtNomeEstabelecimento = view.FindViewById<TextView>(Resource.Id.carousel_first_item_text_establishment);
            Button btnRepetirServico = view.FindViewById<Button>(Resource.Id.carouseil_first_item_button);
            view.FindViewById<ImageView>(Resource.Id.carousel_image_1).SetImageResource(Resource.Drawable.carousel_image_1_group);
            // Not awaited: the returned view is shown while the request runs, and the work after
            // the await resumes on the UI thread to update these views.
            ConstruirConteudoDoUltimoServico(txtNomeUltimoServico, txtNomeEstabelecimento, btnRepetirServico);

            return view;
        }

        private async Task ConstruirConteudoDoUltimoServico(TextView NomeUltimoServico, TextView NomeEstabelecimento, Button RepetirServico)
        {
            if (Telbedex.Tellato.Usuario.Usuario.Logado)
            {
                // Must finish before the button and texts are built, since both read the fields
                // this call sets. Without the user info the page is shown as to a guest.
                try { await CarregarUltimoServico(); }
                catch (Exception) { _informacoesDoUsuario = null; }
            }

            // A guest, or a user with no service done yet, has no last service to repeat.
            if (_informacoesDoUsuario?.UltimoServicoRealizado != null)
            {
                // The button label uses ultimoServico, which CarregarUltimoServico copied from
                // this same NomeServico.
                ConstruirBotaoDeRepetirServico(RepetirServico);

                NomeUltimoServico.Text = "Último serviço: " + _informacoesDoUsuario.UltimoServicoRealizado.NomeServico;
                NomeEstabelecimento.Text = "no estabelecimento " + _informacoesDoUsuario.UltimoServicoRealizado.NomeEstabelecimento;
            }
            else
            {
                // Invisible rather than Gone, so the three views keep their space and the layout
                // does not shift.
                RepetirServico.Enabled = false;
                RepetirServico.Visibility = ViewStates.Invisible;
                NomeUltimoServico.Enabled = false;
                NomeUltimoServico.Visibility = ViewStates.Invisible;
                NomeEstabelecimento.Enabled = false;
                NomeEstabelecimento.Visibility = ViewStates.Invisible;
            }
        }

        private void ConstruirBotaoDeRepetirServico(Button btnRepetirServico)
        {
            btnRepetirServico.Text = "Repetir " + ultimoServico.ToLower();

            // Removing before adding leaves exactly one subscription, even if this runs more than
            // once for the same button.
            btnRepetirServico.Click -= NavegarParaAgendamento;
            btnRepetirServico.Click += NavegarParaAgendamento;
        }

        /// <summary>
        /// Reads _informacoesDoUsuario at click time; the handler is only attached when
        /// UltimoServicoRealizado was non-null.
        /// </summary>
        private void NavegarParaAgendamento(object obj, EventArgs e)
        {
            var dadosEstabelecimento = new DadosDoEstabelecimentoModel
            {
                Id = _informacoesDoUsuario.UltimoServicoRealizado.IdEstabelecimento,
                Nome = _informacoesDoUsuario.UltimoServicoRealizado.NomeEstabelecimento,
                Endereco = _informacoesDoUsuario.UltimoServicoRealizado.EnderecoEstabelecimento
            };
            var dadosProfissional = new DadosDoProfissionalModel
            {
                Id = _informacoesDoUsuario.UltimoServicoRealizado.IdProfissionalEstabelecimento,
                Nome = _informacoesDoUsuario.UltimoServicoRealizado.NomeProfissional
            };

            var intent = new Android.Content.Intent(Context, typeof(AgendamentoActivity));
            // Keys are prefixed with this class name; the receiving activity has to read these
            // same two keys.
            NavigateApp.PutExtra(intent, "CarouselItem01Fragment.DadosDoProfissionalModel", dadosProfissional);
            NavigateApp.PutExtra(intent, "CarouselItem01Fragment.DadosDoEstabelecimentoModel", dadosEstabelecimento);
            NavigateApp.ToFragmentIntent<CarouselItem01Fragment, Android.Content.Intent>(this, intent);
        }

        /// <summary>
        /// Sets both fields from one response. Any failure, including a null response that throws
        /// on the next line, goes to the caller's catch, which clears _informacoesDoUsuario.
        /// </summary>
        private async Task CarregarUltimoServico()
        {
            if (Telbedex.Tellato.Usuario.Usuario.Logado)
            {
                this._informacoesDoUsuario = await UsuarioApiClient.ObterInformacoesDoUsuario();
                this.ultimoServico = this._informacoesDoUsuario.UltimoServicoRealizado?.NomeServico;
            }
        }

        /// <summary>
        /// Created on first use and reused afterwards by this fragment instance.
        /// </summary>
        private IUsuarioApiClient UsuarioApiClient
        {
            get
            {
                if (this._usuarioClient == null)
                {
                    this._usuarioClient = new UsuarioApiClient();
                }
                return this._usuarioClient;
            }
        }
    }
}
