/*
 * Fills a linear layout with one inflated row per professional after removing any earlier rows, so
 * child i of the layout is always professional i. A click on a row's check box awaits the
 * favoritar callback with the professional's id, the box's new state and the row index. When that
 * callback throws, the box is flipped back and the generic message goes through exibirMensagem.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.HotSite.Profissional
{
    /// <summary>
    /// Rows of professionals, each with its photo, its name and its favourite check, as the
    /// establishment's page and the rating screen list them; a check the back end refuses goes
    /// back to what it was.
    /// </summary>
    internal static class LinhasDeProfissionais
    {
        public static void Preencher(Context context, LinearLayout lista, List<ProfissionalEstabelecimento> profissionais,
            Func<int, bool, int, Task> favoritar, Action<string> exibirMensagem)
        {
            lista.RemoveAllViews();
            for (var posicao = 0; posicao < profissionais.Count; posicao++)
            {
                var profissional = profissionais[posicao];
                var linha = LayoutInflater.From(context).Inflate(Resource.Layout.avaliacao_item_profissional, lista, false);
                linha.FindViewById<TextView>(Resource.Id.avaliacao_profissional_nome).Text = profissional.Nome;
                linha.FindViewById<ImageView>(Resource.Id.avaliacao_profissional_foto).CarregarImagemDeUrl(profissional.UrlFoto, context, Resource.Drawable.avatar_profissional);
                var favorito = linha.FindViewById<CheckBox>(Resource.Id.avaliacao_profissional_favorito);
                favorito.Checked = profissional.Favorito;
                // Copied on each pass so every handler keeps its own row index instead of the
                // loop's final value.
                var posicaoDaLinha = posicao;
                favorito.Click += async (s, e) =>
                {
                    try
                    {
                        await favoritar(profissional.idProfissionalEstabelecimento, favorito.Checked, posicaoDaLinha);
                    }
                    catch (Exception)
                    {
                        // The click has already toggled the box, so negating it restores the state
                        // shown before the tap.
                        favorito.Checked = !favorito.Checked;
                        exibirMensagem(Mensagens.ErroGenerico);
                    }
                };
                lista.AddView(linha);
            }
        }
    }
}
