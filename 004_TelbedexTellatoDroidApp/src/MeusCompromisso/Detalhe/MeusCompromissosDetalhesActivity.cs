/*
 * Shows the details of one booked service and the actions a client can take on it. The data
 * arrives in one of two ways. A notification passes only an id to the presenter, and the screen is
 * filled once AtribuirPaginaDeAgendamentosPorId receives the page. Otherwise the booking, the
 * place and the service are read from intent extras and filled at once. Both paths end in
 * ConstruirComponentes, which fills the views from the shared fields _agendamento,
 * _agendamentoEstabelecimento and _servico and sets which floating-menu options are visible. A
 * cancel result comes back through OnActivityResult, which updates _servico and refreshes the
 * status, the comment and the menu.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.Net;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Newtonsoft.Json;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.Agendamento.Cancelamento;
using Telbedex.Tellato.Droid.App.Avaliacoes;
using Telbedex.Tellato.Droid.App.MeusCompromisso.InformacoesServico;
using Telbedex.Tellato.Agendamentos;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Core.Helpers;
using PCLStorage;
using Telbedex.Tellato.Droid.Extensions;
using Clans.Fab;
using RU.Dimorinny.ShowCaseCard;
using RU.Dimorinny.ShowCaseCard.Position;
using Android.Support.V4.Content;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe
{
    /// <summary>
    /// Portrait only, with standard launch mode, so each launch creates a new instance of this
    /// detail screen.
    /// </summary>
    [Activity(Label = "", LaunchMode = Android.Content.PM.LaunchMode.Standard, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MeusCompromissosDetalhesActivity : BaseActivity, IMeusCompromissosDetalhesActivity
    {
        /// <summary>
        /// Presenter built in OnCreate with this activity as its view; it handles lookup by id, the
        /// late notice, favouriting and the ride URL.
        /// </summary>
        IMeusCompromissosDetalhesPresenter _iMeusCompromissosDetalhesPresenter;
        /// <summary>
        /// The booking; only its date and its place name and address are shown, by
        /// PopularDataEhEstabelecimento.
        /// </summary>
        Telbedex.Tellato.Agendamentos.Agendamento _agendamento;
        /// <summary>
        /// The place used by every action handler (id, name, address, phone, coordinates); the
        /// handlers read it without a null check.
        /// </summary>
        AgendamentoEstabelecimento _agendamentoEstabelecimento;
        /// <summary>
        /// The single service of the booking that this screen shows; its status, time and payment
        /// flags decide which options appear.
        /// </summary>
        AgendamentoServico _servico;
        /// <summary>
        /// Main floating menu, assigned by ContruirMenuDeBotoes; FecharMenuFlutuante and
        /// ShowCaseView read it, so they depend on that method having run first.
        /// </summary>
        FloatingActionMenu viewBotaoMenuFlutuante;
        /// <summary>
        /// Second menu view used only as the anchor for the position and radius of the one-time
        /// showcase card.
        /// </summary>
        FloatingActionMenu meus_compromissos_menu_mais_opcoes_btn_principal_2;
        TextView TextViewRecomendacoes;
        /// <summary>
        /// Raw extra passed in by the caller and handed back unchanged when navigating up to the
        /// list.
        /// </summary>
        string isActual;
        TextView TextViewDataAgendamento;
        LinearLayout LinearLayoutDataAgendamento;
        /// <summary>
        /// Default shared-preferences key; once it is saved as true, OnCreate skips the showcase on
        /// later launches.
        /// </summary>
        private static string SHARED_SHOW_CASE = "shared_show_case";
        /// <summary>
        /// Holds the "do it again" button that ConstruirOpcaoDeAgendarOutroServico shows or hides,
        /// not the reschedule button.
        /// </summary>
        FloatingActionButton viewOpcaoDeReagendarServico;
        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.MeusCompromissosDetalhes;
            }
        }

        /// <summary>
        /// Order matters: the presenter must exist before the data load, which may call it, and the
        /// showcase check comes last because it needs the menu already built.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _iMeusCompromissosDetalhesPresenter = new MeusCompromissosDetalhesPresenter(this);
            ObterAgendamentoVindoViaPutExtraNotificacao();            
            CriarToolbar();
            if (!ObterSharedShowCase())
            {
                ShowCaseView();
            }
        }

        void ObterAgendamentoVindoViaPutExtraNotificacao()
        {
            try
            {
                var idAgendamento = 0;
                // A non-empty value under this key means the screen was opened from the
                // notification list and carries only the booking id.
                var value = NavigateApp.GetExtra<string>(Intent, "ListarNotificaoesActivity.MeusCompromissosDetalhesActivity");
                if (!string.IsNullOrEmpty(value))
                {
                    // If the text does not parse, TryParse leaves idAgendamento at 0 and that 0 is
                    // passed to the presenter.
                    int.TryParse(value, out idAgendamento);
                    // No views are filled on this path; ConstruirComponentes runs later, from
                    // AtribuirPaginaDeAgendamentosPorId.
                    _iMeusCompromissosDetalhesPresenter.ObterAgendamentoPorId(idAgendamento);
                }
                else
                {
                    ObterAgendamentoVindoViaPutExtra();
                    ConstruirComponentes();
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("MeusCompromissosDetalhesActivity", $"Ocorreu erro ao obter os dados que tiveram origem do ListarNotificaoesActivity", e.StackTrace);
                DeviceApp.ToastShow("Ocorreu um erro ao abrir o detalhe deste agendamento. Por favor tente novamente.", ToastLength.Short);
                Finish();
            }
        }

        /// <summary>
        /// Fills date and place, then the service details, then the floating menu, then the rate
        /// button; every step reads the three data fields, so they must be set first.
        /// </summary>
        void ConstruirComponentes()
        {
            PopularDataEhEstabelecimento();
            PopularAgendamento();
            ConstruirMenuDeBotoesFlutuantes();
            ValidaBotaoAvalidar();
        }

        /// <summary>
        /// The rate button is shown only when the status is Finalizado, the service was paid, and
        /// the place allows ratings. When _servico is null, the visibility is left as the layout
        /// sets it.
        /// </summary>
        void ValidaBotaoAvalidar()
        {
            var validar = FindViewById<Button>(Resource.Id.meus_compromissos_btn_avaliar);
            // Removing the handler before adding it keeps a single subscription if this method
            // runs again for the same view.
            validar.Click -= NavegarParaValidacaoEstabelecimento;
            validar.Click += NavegarParaValidacaoEstabelecimento;
            if (_servico != null)
            {
                if (_servico.Status.Id == (int)AgendamentoStatusEnum.Finalizado && _servico.FoiPago && _servico.EstabelecimentoPermiteAvaliacao)
                {
                    validar.Visibility = ViewStates.Visible;
                }
                else
                {
                    validar.Visibility = ViewStates.Gone;

                }
            }
        }

        /// <summary>
        /// Passes both ids as strings, the place id and the booking id of the service, to the
        /// ratings screen.
        /// </summary>
        void NavegarParaValidacaoEstabelecimento(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(AvaliacoesActivity));
            NavigateApp.PutExtra(intent, "MeusCompromissosDetallesActivity.IdDoEstabelecimento", _agendamentoEstabelecimento.Id.ToString());
            NavigateApp.PutExtra(intent, "MeusCompromissosDetallesActivity.IdDoHorario", _servico.IdAgendamento.ToString());
            NavigateApp.ToIntent(this, intent);
        }

        /// <summary>
        /// Past dates hide the whole menu. For today or later, each option depends on the place
        /// data and on the status (awaiting the place's confirmation, or confirmed). Reschedule and
        /// cancel also need the exact time to be still ahead, not just the date. When _servico is
        /// null, nothing is changed.
        /// </summary>
        void ConstruirMenuDeBotoesFlutuantes()
        {
            if (_servico != null)
            {
                
				// Only the calendar dates are compared here, so a service earlier today still
				// counts as current: at 14:00, a 10:00 service today shows the menu.
				if (_servico.Data.Date >=  DateTime.Now.Date)
				{
					ContruirMenuDeBotoes(true);
					if (_agendamentoEstabelecimento != null)
					{
						ConstruirOpcaoDeComoChegar(_agendamentoEstabelecimento.Latitude != null && _agendamentoEstabelecimento.Longitude != null);
						ConstruirOpcaoDeLigar(!string.IsNullOrEmpty(_agendamentoEstabelecimento.Telefone));

						if (_servico.Status.Id == (int)AgendamentoStatusEnum.AguardandoConfirmacaoEstabelecimento || _servico.Status.Id == (int)AgendamentoStatusEnum.Confirmado)
						{
							ConstruirOpcapDeIrDeUber(_agendamentoEstabelecimento.Latitude != null && _agendamentoEstabelecimento.Longitude != null);
							// Uses the full time: with the same 10:00 service at 14:00, Data > Now
							// is false, so reschedule and cancel are hidden even though the menu
							// is shown.
							ConstruirOpcaoDeQueroReagendar(_servico.Data > DateTime.Now);
							ConstruirOpcaoDeNaoVouPoderIr(_servico.Data > DateTime.Now);
						}
						else
						{
							ConstruirOpcapDeIrDeUber(false);
							ConstruirOpcaoDeQueroReagendar(false);
							ConstruirOpcaoDeNaoVouPoderIr(false);
						}
					}
					else
					{
						ConstruirOpcaoDeComoChegar(false);
						ConstruirOpcaoDeLigar(false);
						ConstruirOpcapDeIrDeUber(false);
						ConstruirOpcaoDeQueroReagendar(false);
						ConstruirOpcaoDeNaoVouPoderIr(false);
					}

					// Shown for every status once the date is today or later, whether or not the
					// place data is present.
					ConstruirOpcaoDeAgendarOutroServico(true);

					if (_servico.Status.Id == (int)AgendamentoStatusEnum.AguardandoConfirmacaoEstabelecimento || _servico.Status.Id == (int)AgendamentoStatusEnum.Confirmado)
					{
						// Allowed only on the day itself and before the start time: a service at
						// 18:00 today shows it at 17:30, but a service tomorrow at 09:00 does not.
						if (_servico.Data.Date == DateTime.Today && _servico.Data > DateTime.Now)
						{
							ConstruirOpcaoDeVouAtrasarPorDezMinutos(true);
						}
						else
						{
							ConstruirOpcaoDeVouAtrasarPorDezMinutos(false);
						}                        
					}
					else
					{
						ConstruirOpcaoDeVouAtrasarPorDezMinutos(false);
					}
				}
				else
				{
					// For a past date the menu is hidden as a whole, so the option methods are not
					// called and keep whatever state they last had.
					ContruirMenuDeBotoes(false);
					ConstruirOpcaoDeAgendarOutroServico(false);
				}
            }
        }

		/// <summary>
		/// Each ConstruirOpcao* method follows the same pattern: find the button, skip it if
		/// absent, then either show it with one click handler or set it to Gone.
		/// </summary>
		void ConstruirOpcaoDeVouAtrasarPorDezMinutos(bool exibir)
		{
			var btnVouAtrasarXMinutos = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_btn_mais_opcoes_vou_atrasar_10);

			if (btnVouAtrasarXMinutos != null)
			{
				if (exibir)
				{
					btnVouAtrasarXMinutos.Visibility = ViewStates.Visible;
					btnVouAtrasarXMinutos.Click -= ExibirAvisoDeNotificacaoDeAtrasoDoCliente;
					btnVouAtrasarXMinutos.Click += ExibirAvisoDeNotificacaoDeAtrasoDoCliente;
				}
				else
				{
					btnVouAtrasarXMinutos.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// The dialog cannot be dismissed by back or by tapping outside, and its only button sends
		/// the notice, so seeing it always ends in a notification.
		/// </summary>
		void ExibirAvisoDeNotificacaoDeAtrasoDoCliente(object sender, EventArgs e)
		{
			var builder = new Android.App.AlertDialog.Builder(this);
			builder.SetTitle("Aviso");
			builder.SetMessage("Avisaremos ao " + _agendamentoEstabelecimento.Nome + " que você vai se atrasar, mas em caso de atraso, " +
							   "não há garantia de atendimento. Corre para chegar a tempo :)");
			builder.SetPositiveButton("Entendi ", NotificarOhEstabelecimentoSobreOhAtrasoDoCliente);
			builder.SetCancelable(false);
			builder.Show();
		}

		void NotificarOhEstabelecimentoSobreOhAtrasoDoCliente(object sender, DialogClickEventArgs e)
		{
            // Sends the service start time and the place id; the menu is then re-shown collapsed,
            // because ContruirMenuDeBotoes(true) calls Close(true).
            _iMeusCompromissosDetalhesPresenter.NotificarOhEstabelecimentoSobreOhAtrasoDoCliente(_servico.Data, _agendamentoEstabelecimento.Id);
            ContruirMenuDeBotoes(true);
        }

		void ConstruirOpcaoDeAgendarOutroServico(bool exibir)
		{
            viewOpcaoDeReagendarServico = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_fab_btn_farei_novamente);

			if (viewOpcaoDeReagendarServico != null)
			{
				if (exibir)
				{
                    viewOpcaoDeReagendarServico.Visibility = ViewStates.Visible;
                    viewOpcaoDeReagendarServico.Click -= NavegarParaAgendarOutroServico;
                    viewOpcaoDeReagendarServico.Click += NavegarParaAgendarOutroServico;
				}
				else
				{
                    viewOpcaoDeReagendarServico.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Only id, name and address of the place are passed, so the booking screen starts a new
		/// booking at the same place.
		/// </summary>
		void NavegarParaAgendarOutroServico(object sender, EventArgs e)
		{
			var estabelecimento = new DadosDoEstabelecimentoModel()
			{
				Id = _agendamentoEstabelecimento.Id,
				Nome = _agendamentoEstabelecimento.Nome,
				Endereco = _agendamentoEstabelecimento.Endereco
			};

			var intent = new Intent(this, typeof(AgendamentoActivity));
			// With ClearTop, if a booking screen is already in the task, the activities above it
			// are finished and it is brought forward.
			intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.DadosDoEstabelecimentoModel", estabelecimento);
			NavigateApp.ToIntent(this, intent);
			FecharMenuFlutuante();
		}

		void ConstruirOpcaoDeQueroReagendar(bool exibir)
		{
			var btnOpcaoQueroReagendar = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_fab_btn_quero_reagendar);
			if (btnOpcaoQueroReagendar != null)
			{
				if (exibir)
				{
					btnOpcaoQueroReagendar.Visibility = ViewStates.Visible;
					btnOpcaoQueroReagendar.Click -= NavegarParaReagendamento;
					btnOpcaoQueroReagendar.Click += NavegarParaReagendamento;
				}
				else
				{
					btnOpcaoQueroReagendar.Visibility = ViewStates.Gone;
				}
			}
		}

		void NavegarParaReagendamento(object sender, EventArgs e)
		{

            // Prepaid services cannot be rescheduled here; a dialog is shown instead and no
            // navigation happens.
            if (_servico.FoiPagoAntecipadamente)
            {
                ExibirDialogo(Resource.String.str_erro_a8_callcenter, Resource.String.str_erro_a8_callcenter_texto);
                return;
            }

		    var intent = new Intent(this, typeof(AgendamentoActivity));
			// The ids travel as strings; the professional id sent in the next two models is
			// IdProfissionalEstabelecimento, not a global professional id.
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.IdAgendamento", _servico.IdAgendamento.ToString());
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.IdServicoEstabelecimento", _servico.IdServicoEstabelecimento.ToString());
			var estabelecimento = new DadosDoEstabelecimentoModel()
			{
				Id = _agendamentoEstabelecimento.Id,
				Nome = _agendamentoEstabelecimento.Nome,
				Endereco = _agendamentoEstabelecimento.Endereco
			};

			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.DadosDoEstabelecimentoModel", estabelecimento);

            var profissional = new DadosDoProfissionalModel()
            {
                Id = _servico.Profissional.IdProfissionalEstabelecimento,
                Nome = _servico.Profissional.Nome
            };

            NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.DadosDoProfissionalModel", profissional);

            // Carries the current start time, the professional and the comments so the booking
            // screen can start from the existing booking.
            var reagendamento = new DadosDoReagendamentoModel()
            {
                Hora = _servico.Data,
                IdProfissional = _servico.Profissional.IdProfissionalEstabelecimento,
                Comentarios = _servico.Comentarios
            };

            NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.DadosDoReagendamentoModel", reagendamento);

			intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
			NavigateApp.ToIntent(this, intent);
			FecharMenuFlutuante();
		}

		private void ExibirDialogo(int resIdTitulo, int resIdTexto)
		{
			// Builds a dialog from two string resources with a single button that closes it.
			DeviceApp.SimpleAlertDialog(
					this,
					Resources.GetString(resIdTitulo),
					Resources.GetString(resIdTexto)
			).SetPositiveButton("Entendi ", FecharDialogo)
			 .Show();
		}

		/// <summary>
		/// The sender of a dialog button event is the dialog itself, so casting it is how the
		/// handler reaches the dialog to close it.
		/// </summary>
		private void FecharDialogo(object sender, DialogClickEventArgs e)
		{
			((AlertDialog)sender).Cancel();
		}

		/// <summary>
		/// Animated close; it needs viewBotaoMenuFlutuante already assigned by
		/// ContruirMenuDeBotoes.
		/// </summary>
		void FecharMenuFlutuante()
		{
			viewBotaoMenuFlutuante.Close(true);
		}

		void ConstruirOpcaoDeNaoVouPoderIr(bool exibir)
		{
			var btnOpcaoNaoVouPoderIr = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_fab_btn_nao_vou_poder_ir);
			if (btnOpcaoNaoVouPoderIr != null)
			{
				if (exibir)
				{
					btnOpcaoNaoVouPoderIr.Visibility = ViewStates.Visible;
					btnOpcaoNaoVouPoderIr.Click -= NavegarParaCancelarOhAgendamento;
					btnOpcaoNaoVouPoderIr.Click += NavegarParaCancelarOhAgendamento;
				}
				else
				{
					btnOpcaoNaoVouPoderIr.Visibility = ViewStates.Gone;
				}
			}
		}

		void NavegarParaCancelarOhAgendamento(object sender, EventArgs e)
		{
            // As with rescheduling, prepaid services show a dialog instead of opening the cancel
            // screen.
            if (_servico.FoiPagoAntecipadamente)
            {
                ExibirDialogo(Resource.String.str_erro_a8_callcenter_cancelar, Resource.String.str_erro_a8_callcenter_cancelar_texto);
                return;
            }
			var intent = new Intent(this, typeof(CancelamentoActivity));
			// The whole place and service objects are sent, and the screen is started for a result
			// so OnActivityResult can apply the new status.
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.AgendamentoEstabelecimento", _agendamentoEstabelecimento);
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.AgendamentoServico", _servico);
			NavigateApp.ToIntentForResult(this, intent);
			FecharMenuFlutuante();
		}

		/// <summary>
		/// Any Ok result is treated as a cancellation, including the one from the ride URL intent.
		/// Status and reason are applied locally, then status, comments and menu are rebuilt. The
		/// menu rebuild turns off the options that need an unconfirmed or confirmed status.
		/// </summary>
		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			if (Result.Ok.Equals(resultCode))
			{
				var statusDeCancelamento = NavigateApp.GetExtra<AgendamentoStatus>(data, "MeusCompromissosDetalhesActivity.AgendamentoStatus");
				var textoDeCancelamento = NavigateApp.GetExtra<string>(data, "MeusCompromissosDetalhesActivity.MotivoDoCancelamento");

				// Overwrites only the in-memory service; the status color, text and menu are
				// refreshed from it by the three calls that follow.
				_servico.Status = statusDeCancelamento;
				_servico.DetalheCancelamento = textoDeCancelamento;
				ConstruirStatusDoAgendamento();
				ConstruirComentarioDoAgendamento();
				ConstruirMenuDeBotoesFlutuantes();
			}
		}

		void ConstruirOpcapDeIrDeUber(bool exibir)
		{
			var btnComoChegarComOhUber = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_fab_btn_comochegarcom_uber);
			if (btnComoChegarComOhUber != null)
			{
				if (exibir)
				{
					btnComoChegarComOhUber.Visibility = ViewStates.Visible;
					btnComoChegarComOhUber.Click -= ComoChegarComOhUber;
					btnComoChegarComOhUber.Click += ComoChegarComOhUber;
				}
				else
				{
					btnComoChegarComOhUber.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Passes the place name, the coordinates and whether the ride app is missing; the
		/// presenter answers through AbrirUrlDoUber.
		/// </summary>
		void ComoChegarComOhUber(object sender, EventArgs e)
		{
            _iMeusCompromissosDetalhesPresenter.ObterUrlDoUber(_agendamentoEstabelecimento.Nome, _agendamentoEstabelecimento.Latitude, _agendamentoEstabelecimento.Longitude, UberNaoInstalado(this));
		}

		/// <summary>
		/// Returns true when the app is not installed. GetPackageInfo throws NameNotFoundException
		/// for an unknown package, so the flag is cleared only when the lookup succeeds.
		/// </summary>
		internal static bool UberNaoInstalado(Android.Content.Context context)
		{
			var packageManager = context.PackageManager;

			var naoInstalado = true;
			try
			{
				packageManager.GetPackageInfo("com.ubercab", Android.Content.PM.PackageInfoFlags.Activities);
				naoInstalado = false;
			}
			catch (Android.Content.PM.PackageManager.NameNotFoundException)
			{
			}
			return naoInstalado;
		}

        void ConstruirOpcaoDeLigar(bool exibir)
		{
			var btnOpcaoLigar = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_fab_btn_ligar);
			if (btnOpcaoLigar != null)
			{
				if (exibir)
				{
					btnOpcaoLigar.Visibility = ViewStates.Visible;
					btnOpcaoLigar.Click -= LigarParaOhEstabelecimento;
					btnOpcaoLigar.Click += LigarParaOhEstabelecimento;
				}
				else
				{
					btnOpcaoLigar.Visibility = ViewStates.Gone;
				}
			}
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			// Request code 0 is the one used by LigarParaOhEstabelecimento; if the permission is
			// denied, nothing happens.
			switch (requestCode)
			{
				case 0:
					{
						// If request is granted, show call phone screen
						if (grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
						{
							ShowCallPhoneScreen();
						}
						return;
					}
			}
		}

		private void ShowCallPhoneScreen()
		{
			// ActionDial opens the dialer with the number filled in; the user still has to start
			// the call.
			var callDialer = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + _agendamentoEstabelecimento.Telefone));
			StartActivity(callDialer);
			FecharMenuFlutuante();
		}

		void LigarParaOhEstabelecimento(object sender, EventArgs e)
		{
			// Runtime permissions exist only from Android 6.0 (API 23, M); on older versions, or
			// when already granted, the dialer opens at once.
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M &&
				ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.CallPhone) != Android.Content.PM.Permission.Granted)
			{
				String[] permissions = { Android.Manifest.Permission.CallPhone };
				// The answer arrives asynchronously in OnRequestPermissionsResult with this same
				// code 0.
				RequestPermissions(permissions, 0);
			}
			else
			{
				ShowCallPhoneScreen();
			}
		}

		void ConstruirOpcaoDeComoChegar(bool exibir)
		{
			var btnOpcaoComoChegar = FindViewById<FloatingActionButton>(Resource.Id.meus_compromissos_fab_btn_comochegar);
			if (btnOpcaoComoChegar != null)
			{
				if (exibir)
				{
					btnOpcaoComoChegar.Visibility = ViewStates.Visible;
					btnOpcaoComoChegar.Click -= ApresentarMapaDeComoChegar;
					btnOpcaoComoChegar.Click += ApresentarMapaDeComoChegar;
				}
				else
				{
					btnOpcaoComoChegar.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Nothing happens unless both coordinates are present.
		/// </summary>
		void ApresentarMapaDeComoChegar(object sender, EventArgs e)
		{
			if (_agendamentoEstabelecimento.Latitude != null)
			{
				if (_agendamentoEstabelecimento.Longitude != null)
				{
					// ToString uses the current culture, which may use a comma as decimal
					// separator; the URL needs a dot, so -23,55 becomes -23.55.
					var latitude = _agendamentoEstabelecimento.Latitude.Value.ToString().Replace(",", ".");
					var longitude = _agendamentoEstabelecimento.Longitude.Value.ToString().Replace(",", ".");
					var prefixo = "http://";
					// The coordinates form the query, and the escaped place name in parentheses is
					// the label of the marker.
					var uri = Android.Net.Uri.Parse(prefixo + "maps.google.com/maps?q=" + latitude + "," + longitude + "(" + System.Uri.EscapeDataString(_agendamentoEstabelecimento.Nome) + ")&iwloc=A&hl=es");
					var intent = new Intent(Intent.ActionView, uri);
					StartActivity(intent);
				}
			}
		}

		/// <summary>
		/// Stores the menu in the field used elsewhere; when shown, it is also collapsed so it
		/// never stays open after a rebuild.
		/// </summary>
		void ContruirMenuDeBotoes(bool exibir)
		{
			viewBotaoMenuFlutuante = FindViewById<FloatingActionMenu>(Resource.Id.meus_compromissos_menu_mais_opcoes_btn_principal);
			if (viewBotaoMenuFlutuante != null)
			{
				if (exibir)
				{
					viewBotaoMenuFlutuante.Visibility = ViewStates.Visible;
					viewBotaoMenuFlutuante.Close(true);
				}
				else
				{
					viewBotaoMenuFlutuante.Visibility = ViewStates.Gone;
				}
			}
		}

		private void ShowCaseView()
		{
			// Runs only when the menu was already built and is visible; the flag is saved only
			// after the card is actually shown.
			if (viewBotaoMenuFlutuante != null && viewBotaoMenuFlutuante.Visibility == ViewStates.Visible)
			{
				meus_compromissos_menu_mais_opcoes_btn_principal_2 = FindViewById<FloatingActionMenu>(Resource.Id.meus_compromissos_menu_mais_opcoes_btn_principal_2);
				var mShowCaseView = new RU.Dimorinny.ShowCaseCard.ShowCaseView.Builder(this)
					.WithContent(Resources.GetString(Resource.String.str_meus_compromissos_detalhe_mais_opcoes))
					.WithTypedPosition(new ViewPosition(meus_compromissos_menu_mais_opcoes_btn_principal_2))
					.WithTypedRadius(new RU.Dimorinny.ShowCaseCard.Radius.ViewRadius(meus_compromissos_menu_mais_opcoes_btn_principal_2))
					.Build();
				mShowCaseView.Show(this);
				AtualizarSharedShowCase();
			}
		}

		bool ObterSharedShowCase()
		{
			var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
			// A missing key reads as false, so on a first run the showcase is attempted.
			return prefs.GetBoolean(SHARED_SHOW_CASE, false);
		}

		/// <summary>
		/// Apply writes the preference asynchronously; the in-memory value is updated at once.
		/// </summary>
		void AtualizarSharedShowCase()
		{
			var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
			var editor = prefs.Edit();
			editor.PutBoolean(SHARED_SHOW_CASE, true);
			editor.Apply();
		}

		/// <summary>
		/// The whole "learn more" container is clickable and leads to the service information
		/// screen.
		/// </summary>
		void ContruirBtnDeInformacoesDoServico()
		{
			var viewContentBtnDescricaoServico = FindViewById<LinearLayout>(Resource.Id.meus_compromissos_servico_saiba_mais_content);
			if (viewContentBtnDescricaoServico != null)
			{
				viewContentBtnDescricaoServico.Click -= NavegarParaInformacoesDoServico;
				viewContentBtnDescricaoServico.Click += NavegarParaInformacoesDoServico;
			}
		}

		void NavegarParaInformacoesDoServico(object sender, EventArgs e)
		{
			var intent = new Intent(this, typeof(InformacoesServicoActivity));
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.IdDoServicoEstabelecimento", _servico.IdServicoEstabelecimento.ToString());
			NavigateApp.ToIntent(this, intent);
		}

		/// <summary>
		/// Uses _agendamento for the date block and the place texts, formatted with pt-BR culture
		/// whatever the device locale.
		/// </summary>
		void PopularDataEhEstabelecimento()
		{
			var viewNomeEstabelecimento = (TextView)FindViewById(Resource.Id.meus_compromissos_estabelecimento_nome_txt);
			var viewEnderecCompletoEstabelecimento = (TextView)FindViewById(Resource.Id.meus_compromissos_estabelecimento_endereco_txt);
			var viewNomeDiaSemanaAgendamento = (TextView)FindViewById(Resource.Id.meus_compromissos_text_nome_dia_semana);
			var viewMesAgendamento = (TextView)FindViewById(Resource.Id.meus_compromissos_text_mes_ag);
			var viewMontaAgendamento = (TextView)FindViewById(Resource.Id.meus_compromissos_text_dia_ag);
			var cultureInfo = new CultureInfo("pt-BR");

			// Two-digit day of month: day 5 shows as "05".
			viewMontaAgendamento.Text = _agendamento.Data.Day.ToString("00");
			var nomeDiaSemana = cultureInfo.DateTimeFormat.GetDayName(_agendamento.Data.DayOfWeek);
			// Capitalizes only the first letter of the pt-BR day name and keeps the rest as the
			// culture returns it.
			viewNomeDiaSemanaAgendamento.Text = nomeDiaSemana.Substring(0, 1).ToUpper() + nomeDiaSemana.Substring(1);
			viewMesAgendamento.Text = cultureInfo.DateTimeFormat.GetAbbreviatedMonthName(_agendamento.Data.Month);

			viewNomeEstabelecimento.Text = _agendamento.Estabelecimento.Nome;
			viewEnderecCompletoEstabelecimento.Text = _agendamento.Estabelecimento.Endereco;
		}

		/// <summary>
		/// Besides filling views, this caches three views in fields that later handlers rely on:
		/// the recommendations text, the date block and the booked-at line.
		/// </summary>
		void PopularAgendamento()
		{
			var viewHoraAgendamento = (TextView)FindViewById(Resource.Id.meus_compromissos_compromisso_horario_txt);
			var viewNomeServicoAgendamento = (TextView)FindViewById(Resource.Id.meus_compromissos_compromisso_nome_servico_txt);
			var viewDuracaoServicoAgendamento = (TextView)FindViewById(Resource.Id.meus_compromissos_compromisso_duracao);
			var viewNomeServicoProfissional = (TextView)FindViewById(Resource.Id.meus_compromissos_estabelecimento_profissional_nome);
			var viewQuadradoDaFotoDoProfissional = (ImageView)FindViewById(Resource.Id.meus_compromissos_estabelecimento_imagem_layout);
			var viewFotoDoProfissional = (ImageView)FindViewById(Resource.Id.meus_compromissos_estabelecimento_profissional_view);
			var viewCheckFavoritarProfissional = FindViewById<CheckBox>(Resource.Id.meus_compromissos_estabelecimento_profissional_favorito);
			LinearLayoutDataAgendamento = FindViewById<LinearLayout>(Resource.Id.meus_compromissos_agendamento_content);
			TextViewRecomendacoes = FindViewById<TextView>(Resource.Id.meus_compromissos_texto_de_recomendacoes);
			TextViewDataAgendamento = FindViewById<TextView>(Resource.Id.meus_compromissos_data_agendamento);

            // 24-hour time of the service, for example 09:05 or 18:30.
            viewHoraAgendamento.Text = _servico.Data.ToString("HH:mm");
			viewNomeServicoAgendamento.Text = _servico.Nome;
			viewDuracaoServicoAgendamento.Text = string.Format("{0}min", _servico.DuracaoEmMinutos);

			// Status must be drawn before the comment and cancellation blocks, which are filled
			// further down.
			ConstruirStatusDoAgendamento();

			viewNomeServicoProfissional.Text = _servico.Profissional.Nome;
			viewCheckFavoritarProfissional.Checked = _servico.Profissional.Favorito;
			DefineImagemVindaDaUrl(viewFotoDoProfissional, _servico.Profissional.UrlFoto);

			viewQuadradoDaFotoDoProfissional.Visibility = ViewStates.Gone;
			// Recommendations appear only when the service allows professional ratings and the
			// professional id is positive.
			ConstruirNumeroDeRecomendacoes(TextViewRecomendacoes, _servico.Profissional.Recomendacoes, _servico.Profissional.IdProfissionalEstabelecimento, _servico.ExibeAvaliacoesDosProfissionais);

			// Comment first, then cancellation, so a cancellation note replaces the comment texts
			// in the shared views.
			ConstruirComentarioDoAgendamento();
			ConstruirCancelamentoDoAgendamento();
			var agendadoPor = _servico.AgendadoPeloCliente ? "por você" : "pelo estabelecimento";
			// The same booking timestamp is formatted twice, once as date and once as time.
			TextViewDataAgendamento.Text = string.Format("Agendado {0} em {1:dd/MM/yyyy} às {1:HH:mm}", agendadoPor, _servico.DataHoraAgendamento);
			ContruirBtnDeInformacoesDoServico();
			// Subscribed after Checked is set, so filling the checkbox the first time does not
			// fire the favourite handler.
			viewCheckFavoritarProfissional.CheckedChange -= MarcarProfissionalComoFavotiro;
			viewCheckFavoritarProfissional.CheckedChange += MarcarProfissionalComoFavotiro;

			//Pagamento Antecipado AppMobile
			var viewTextoPagamentoAntecipado = FindViewById<TextView>(Resource.Id.meus_compromissos_pagamento_antecipado_texto);
			if (viewTextoPagamentoAntecipado != null) 
			{
				// The prepaid note follows the FoiPagoAntecipadamente flag, the same flag that
				// blocks rescheduling and cancelling.
				viewTextoPagamentoAntecipado.Visibility = _servico.FoiPagoAntecipadamente ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		/// <summary>
		/// Reads the favourite flag from the model, not from the checkbox, toggles the model, and
		/// sends the presenter the value from before the toggle.
		/// </summary>
		void MarcarProfissionalComoFavotiro(object sender, EventArgs e)
		{
			var check = _servico.Profissional.Favorito;
			var recomendacoes = _servico.Profissional.Recomendacoes;
			AtualizarItem(check, recomendacoes);
            _iMeusCompromissosDetalhesPresenter.FavoritarProfissional(_servico.Profissional.IdProfissionalEstabelecimento, check);
			ConstruirNumeroDeRecomendacoes(TextViewRecomendacoes, _servico.Profissional.Recomendacoes, _servico.Profissional.IdProfissionalEstabelecimento, _servico.ExibeAvaliacoesDosProfissionais);
		}

		private void AtualizarItem(bool check, int recomendacoes)
		{
			_servico.Profissional.Favorito = (!check);
			// Example: not a favourite with 3 recommendations becomes a favourite with 4;
			// unmarking a favourite with 4 gives 3.
			_servico.Profissional.Recomendacoes = check ? (recomendacoes - 1) : (recomendacoes + 1);
		}

		void ConstruirStatusDoAgendamento()
		{
			var viewTextoStatus = (TextView)FindViewById(Resource.Id.meus_compromissos_text_status);
			var viewBordaStatus = FindViewById<View>(Resource.Id.meus_compromissos_barra_status);
			viewTextoStatus.Text = _servico.Status.Descricao;
			// ParseColor accepts "#RRGGBB" or "#AARRGGBB" and throws for text it cannot parse, so
			// Status.Cor must hold a valid color string.
			viewBordaStatus.SetBackgroundColor(Android.Graphics.Color.ParseColor(_servico.Status.Cor));
		}

		void ConstruirCancelamentoDoAgendamento()
		{
			// Reuses the comment views for the cancellation note (see below); when there is no
			// note, only the cancellation marker view is hidden.
			var viewComentarioCancelamento = FindViewById(Resource.Id.compromissos_agendamento_cancelado);
			// A cancellation note hides the booking-date line and reuses the comment title, text
			// and date views, showing their container. Because ConstruirCancelamentoDoAgendamento
			// runs after ConstruirComentarioDoAgendamento, its text replaces the comment text.
			if (!string.IsNullOrEmpty(_servico.DetalheCancelamento))
			{
				viewComentarioCancelamento.Visibility = ViewStates.Visible;
				FindViewById(Resource.Id.meus_compromissos_comentario_agendamento).Visibility = ViewStates.Visible;
				FindViewById<TextView>(Resource.Id.meus_compromissos_titulo_comentario_agendamento).Text = "Comentário sobre cancelamento";
				FindViewById<TextView>(Resource.Id.meus_compromissos_comentario_agendamento_txt).Text = _servico.DetalheCancelamento;
				// The cancellation time is passed twice so that it is formatted once as date and
				// once as time after the name of who cancelled.
				FindViewById<TextView>(Resource.Id.meus_compromissos_data_comentario_agendamento).Text = string.Format("{0} em {1:dd/MM/yyyy} às {2:HH:mm}", _servico.QuemEfetuouCancelamento, _servico.DataHoraCancelamento, _servico.DataHoraCancelamento);
				LinearLayoutDataAgendamento.Visibility = ViewStates.Gone;
			}
			else
			{
				viewComentarioCancelamento.Visibility = ViewStates.Gone;
			}
		}

		void ConstruirComentarioDoAgendamento()
		{
			// With a comment present, the comment block shows the same booked-at line, so the
			// separate date block is hidden to avoid showing it twice.
			var viewComentarioAgendamento = FindViewById<LinearLayout>(Resource.Id.meus_compromissos_comentario_agendamento);
			if (!string.IsNullOrEmpty(_servico.Comentarios))
			{
				viewComentarioAgendamento.Visibility = ViewStates.Visible;
				FindViewById<TextView>(Resource.Id.meus_compromissos_comentario_agendamento_txt).Text = _servico.Comentarios;
				var agendadoPor = _servico.AgendadoPeloCliente ? "por você" : "pelo estabelecimento";
				FindViewById<TextView>(Resource.Id.meus_compromissos_data_comentario_agendamento).Text = string.Format("Agendado {0} em {1:dd/MM/yyyy} às {1:HH:mm}", agendadoPor, _servico.DataHoraAgendamento);
				LinearLayoutDataAgendamento.Visibility = ViewStates.Gone;
			}
			else
			{
				viewComentarioAgendamento.Visibility = ViewStates.Gone;
			}
		}

		void DefineImagemVindaDaUrl(ImageView fotoDoProfissional, string urlFoto)
        {
		    // Loads the photo through an extension method with one placeholder drawable and one
		    // error drawable.
		    fotoDoProfissional.CarregarImagemDeUrl(urlFoto, this, Resource.Drawable.avatar_profissional, Resource.Drawable.avatar_profissional_erro, false);
		}

		/// <summary>
		/// Static so other screens can reuse it; when hidden, the text is also cleared so no old
		/// count remains.
		/// </summary>
		internal static void ConstruirNumeroDeRecomendacoes(TextView recomendacoes, int numeroDeRecomendacoes, int idDoProfissional, bool exibirRecomendacoes)
		{
			if (exibirRecomendacoes && idDoProfissional > 0)
			{
				recomendacoes.Visibility = ViewStates.Visible;
				recomendacoes.Text = StringHelper.TextoDeRecomendacoes(numeroDeRecomendacoes);
			}
			else
			{
				recomendacoes.Visibility = ViewStates.Gone;
				recomendacoes.Text = string.Empty;
			}
		}

		void CriarToolbar()
		{
			// Assigns the toolbar and toolbarTitle fields, which are not declared in this class;
			// when the toolbar is missing, the title is left unset.
			toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.CAA_BaseToolbar);
			if (toolbar != null)
			{
				toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
				toolbarTitle.SetText(Resource.String.str_meus_compromissos_tela_agendamento);
			}
		}

		void ObterAgendamentoVindoViaPutExtra()
		{
            try
            {
                // The three models are read from intent extras under these keys; on any failure
                // the error is logged, a toast is shown and the activity finishes.
                _agendamento = NavigateApp.GetExtra<Telbedex.Tellato.Agendamentos.Agendamento>(Intent, "MeusCompromissosDetalhesActivity.agendamento");
                _agendamentoEstabelecimento = NavigateApp.GetExtra<AgendamentoEstabelecimento>(Intent, "MeusCompromissosDetalhesActivity.agendamentoEstabelecimento");
                _servico = NavigateApp.GetExtra<AgendamentoServico>(Intent, "MeusCompromissosDetalhesActivity.servico");
                isActual = NavigateApp.GetExtra<string>(Intent, "MeusCompromissosDetalhesActivity.isActual");
            }
			catch (Exception e)
            {
                Android.Util.Log.Error("EscolherServicoActivity", $"Ocorreu erro ao obter os dados que tiveram origem do AgendamentoActivity", e.StackTrace);
                DeviceApp.ToastShow("Ocorreu um erro ao abrir o detalhe deste agendamento. Por favor tente novamente.", ToastLength.Short);
                Finish();
            }
		}

		/// <summary>
		/// Presenter callback: shows a toast and closes the screen when isFinish is true.
		/// </summary>
		public void ExibirMensagem(string message, bool isFinish)
        {
            DeviceApp.ToastShow(message);
            if (isFinish)
            {
                Finish();
            }

		}

		/// <summary>
		/// Any menu item, including the up arrow, goes back to the list with isActual, finishes
		/// this screen and reports the item as handled.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			var intent = new Intent(this, typeof(MeusCompromissosActivity));
			NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.isActual", isActual);
			NavigateApp.ToIntent(this, intent);
			Finish();

			return true;
		}

		/// <summary>
		/// Opens the URL with ACTION_VIEW for a result; an Ok result then reaches OnActivityResult
		/// like a cancellation.
		/// </summary>
		public void AbrirUrlDoUber(string urlString)
		{
			var url = Android.Net.Uri.Parse(urlString);
			var intent = new Intent(Intent.ActionView, url);
			NavigateApp.ToIntentForResult(this, intent);
		}

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Takes only the first booking of the page and its first service; First throws
        /// InvalidOperationException if either list is empty.
        /// </summary>
        public void AtribuirPaginaDeAgendamentosPorId(PaginaDeAgendamentos paginaDeAgendamentos)
        {
            _agendamento = paginaDeAgendamentos.Registros.First();
            // On this path the place comes from the booking itself rather than from a separate
            // extra.
            _agendamentoEstabelecimento = _agendamento.Estabelecimento;
            _servico = _agendamento.Servicos.First();
            ConstruirComponentes();
        }
    }
}
