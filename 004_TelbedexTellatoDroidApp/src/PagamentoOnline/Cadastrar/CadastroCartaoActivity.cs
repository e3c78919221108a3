/*
 * Runs a four-page card form whose pages are the inputs of PagerAdapterHelper, and mirrors each
 * field on a picture of the card. The Next button validates the page in view and either advances
 * or, on the last page, submits. Submitting re-checks every page, opens the loading dialog and
 * hands a new-card DTO to the presenter. The presenter calls back through the view methods to
 * close the dialog, show messages, reset the form or report the registered card.
 */
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Enums;
using Telbedex.Tellato.PagamentoOnline.Helpers;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar
{
    /// <summary>
    /// Registers a credit card a field at a time: number, expiry, holder and security code, with
    /// the card's picture filled in as the user types. The new card is broadcast to the screens
    /// that wait for it.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CadastroCartaoActivity : BaseActivity, ICadastroCartaoActivity, Communicator
    {
        private ICadastroCartaoPresenter presenter;
        /// <summary>
        /// Owns the four inputs; validation and the submitted DTO both read their text through it.
        /// </summary>
        private PagerAdapterHelper adapter;
        private ViewPager paginas;
        private ProgressDialog progressDialog;

        protected override int LayoutResource => Resource.Layout.cadastro_cartao_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            presenter = new CadastroCartaoPresenter(this);
            paginas = FindViewById<ViewPager>(Resource.Id.cadastro_cartao_paginas);
            adapter = new PagerAdapterHelper(this, this);
            paginas.Adapter = adapter;
            paginas.AddOnPageChangeListener(new PageChangeListenerHelper(this, adapter));
            FindViewById<Button>(Resource.Id.cadastro_cartao_proximo).Click += (s, e) =>
            {
                // Only the page in view is checked here; on the last page (index 3 of 4) a pass
                // submits, otherwise it moves one page on.
                if (ValidateEditText(paginas.CurrentItem))
                {
                    if (paginas.CurrentItem == adapter.Count - 1)
                        Submit();
                    else
                        UpdateViewPager();
                }
            };
            UpdateProgressBar(25);
        }

        /// <summary>
        /// Every menu item closes the form, and nothing typed is kept.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        public void FlipToCardView(bool mostrarVerso)
        {
            FindViewById<TextView>(Resource.Id.cadastro_cartao_cvv_exibido).Visibility = mostrarVerso ? ViewStates.Visible : ViewStates.Gone;
        }

        public void UpdateProgressBar(int progress)
        {
            FindViewById<ProgressBar>(Resource.Id.cadastro_cartao_progresso).Progress = progress;
        }

        public void UpdateViewPager()
        {
            paginas.CurrentItem++;
            // The security code on the card picture shows only once the code page, index 3, is
            // reached.
            FlipToCardView(paginas.CurrentItem == 3);
        }

        public void Submit()
        {
            // All four pages are checked in order before sending. The first one that fails is
            // brought back into view, and ValidateEditText toasts its message, so a field cleared
            // after leaving its page still blocks the send.
            for (var posicao = 0; posicao < adapter.Count; posicao++)
                if (!ValidateEditText(posicao))
                {
                    paginas.CurrentItem = posicao;
                    return;
                }

            // FecharLoad is the matching call that dismisses this dialog.
            AbrirLoad();
            presenter.CadastrarCartao(new NovoCartaoDeCreditoDTO
            {
                Numero = ValidarNumeroCartao.NormalizeCardNumber(adapter.InputEditCardNumber.Text),
                Expiracao = adapter.InputEditExpiredDate.Text,
                Titular = adapter.InputEditCardHolder.Text,
                CVV = adapter.InputEditCvvCode.Text
            });
        }

        public void UpdateText(string s, int position)
        {
            // The position maps to the picture's fields in page order: 0 number, 1 expiry, 2
            // holder, 3 code. Any other position is outside the array.
            var ids = new[] { Resource.Id.cadastro_cartao_numero_exibido, Resource.Id.cadastro_cartao_validade_exibida, Resource.Id.cadastro_cartao_titular_exibido, Resource.Id.cadastro_cartao_cvv_exibido };
            FindViewById<TextView>(ids[position]).Text = s;
        }

        /// <summary>
        /// The number must pass the card check and name a known brand; the expiry is MM/AA; the
        /// holder is required; the code has 3 or 4 digits.
        /// </summary>
        public bool ValidateEditText(int position)
        {
            // A null error means the page is valid; at most one message is shown per call.
            string erro = null;
            switch (position)
            {
                case 0:
                    var numero = ValidarNumeroCartao.NormalizeCardNumber(adapter.InputEditCardNumber.Text);
                    // A number under 13 digits fails before the card check. A number that passes
                    // the check but whose brand GetCardType cannot tell is also refused.
                    if (numero.Length < 13 || !ValidarNumeroCartao.IsCardNumberValid(numero) || ValidarNumeroCartao.GetCardType(numero) == BandeiraDoCartaoEnum.Desconhecido)
                        erro = GetString(Resource.String.cadastro_cartao_numero_invalido);
                    break;
                case 1:
                    // A null text counts as empty and fails. "07/25" passes, while "7/25" and
                    // "13/25" fail, because the month must be two digits from 01 to 12 and the
                    // year two digits.
                    if (!Regex.IsMatch(adapter.InputEditExpiredDate.Text ?? "", @"^(0[1-9]|1[0-2])/\d{2}$"))
                        erro = GetString(Resource.String.cadastro_cartao_validade_invalida);
                    break;
                case 2:
                    if (string.IsNullOrWhiteSpace(adapter.InputEditCardHolder.Text))
                        erro = GetString(Resource.String.cadastro_cartao_titular_obrigatorio);
                    break;
                case 3:
                    // "123" and "1234" pass; "12", "12345" and "12a" fail.
                    if (!Regex.IsMatch(adapter.InputEditCvvCode.Text ?? "", @"^\d{3,4}$"))
                        erro = GetString(Resource.String.cadastro_cartao_cvv_invalido);
                    break;
            }

            if (erro != null)
                MostrarMensagem(erro);
            return erro == null;
        }

        public void AbrirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharLoad()
        {
            progressDialog.Dismiss();
        }

        public void Reset()
        {
            // The chained assignment empties all four inputs. Their TextChanged handlers pass the
            // empty text on to UpdateText, so the card picture clears as well.
            adapter.InputEditCardNumber.Text = adapter.InputEditExpiredDate.Text = adapter.InputEditCardHolder.Text = adapter.InputEditCvvCode.Text = string.Empty;
            paginas.CurrentItem = 0;
        }

        public void MostrarMensagem(string msg)
        {
            msg.ToastShow(ToastLength.Long);
        }

        public void CadastroRealizado(CartaoDeCreditoCadastradoDTO cartaoDeCredito)
        {
            // The card goes out as JSON under the "CartaoNovo" extra in a local broadcast.
            // BroadcastReceiverCadastroCartao hands this intent to its subscribers, and then the
            // form closes.
            var intent = new Intent(EventosGlobais.CadastroCartaoRealizado);
            intent.PutExtra("CartaoNovo", JsonConvert.SerializeObject(cartaoDeCredito));
            LocalBroadcastManager.GetInstance(Application.Context).SendBroadcast(intent);
            FecharActivity();
        }

        public void FecharActivity()
        {
            Finish();
        }
    }
}
