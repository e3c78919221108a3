/*
 * Builds a BottomSheetDialog that lists the user's saved credit cards and reports taps through the
 * OnClickCartao event. Each card gets one clickable row, and one more row at the end is for adding
 * a card. The constructor stores the card list and activity and builds the whole layout at once.
 * It reads the screen size first, because every row is a tenth of the screen height, then fills
 * each card row with a brand image, masked dots and the last digits. Child views get Ids offset by
 * the row index, so RelativeLayout rules can chain them inside a row while the rows chain below
 * one another. Callers fetch the finished dialog with GetBottomSheetInstance.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Enums;
using Square.Picasso;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline {
    class BottomSheetCartao
    {
        /// <summary>
        /// Raised with the tapped row view as sender and the row index as argument. Card rows pass
        /// their index in cartoes, and the add-card row passes cartoes.Count, so a handler can tell
        /// the two apart.
        /// </summary>
        public event EventHandler<int> OnClickCartao;
        private List<CartaoDeCreditoDTO> cartoes;
        private Activity activity;
        BottomSheetDialog bottomSheetCartao;

        /// <summary>
        /// Number of rows, which is one more than the number of cards because of the trailing
        /// add-card row.
        /// </summary>
        int count;
        /// <summary>
        /// Width and Height hold the screen size in pixels; w and h hold the brand image size from
        /// the last call to GetAlturaEhLarguraImagen.
        /// </summary>
        int Width, w;
        int Height,h;

        /// <summary>
        /// Kept so that OnClickItemCartao can hand the clicked row view to event handlers by index.
        /// </summary>
        RelativeLayout[] relative_item;

        public BottomSheetCartao(List<CartaoDeCreditoDTO> cartoes, Activity activity)
        {
            this.cartoes = cartoes;
            this.activity = activity;
            // With 2 cards, count is 3: rows 0 and 1 show cards and row 2 is the add-card row.
            // With an empty list only the add-card row is built.
            count = cartoes.Count + 1;
            CriarBottomSheetLayout();
        }

        private void CriarBottomSheetLayout()
        {
            // Each call creates a new dialog and replaces the field, so the rows below belong to
            // this instance only.
            bottomSheetCartao = new BottomSheetDialog(activity);

            RelativeLayout relative_bottom_sheet = new RelativeLayout(activity);
            relative_item = new RelativeLayout[count];

            ScrollView scroll_bottom_sheet = new ScrollView(activity);
            var scroll_params = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
            scroll_bottom_sheet.LayoutParameters = scroll_params;
            // Must run before the loop, since ConstruirRelativeItem sizes each row from Height.
            GetAlturaEhLargura(out Width, out Height);

            for (int i = 0; i < count; i++)
            {
                    relative_item[i] = ConstruirRelativeItem(i);

                    // The last index has no entry in cartoes, so it gets only the add-card text
                    // and never indexes the card list.
                    if (i == count - 1)
                    {
                        relative_item[i].AddView(ConstruirTextViewAdicionarCartoaItem(i));
                    }
                    else
                    {
                        // These three are added in this order, and their RightOf rules line them
                        // up left to right as brand image, dots, then last digits.
                        relative_item[i].AddView(ConstruirImageViewItem(i));
                        relative_item[i].AddView(ConstruirTextViewPontos(i));
                        relative_item[i].AddView(ConstruirTextViewItem(i));
                    }
                    relative_bottom_sheet.AddView(relative_item[i]);
            }
            // The rows sit in one RelativeLayout inside a ScrollView, so a long card list scrolls
            // inside the sheet.
            scroll_bottom_sheet.AddView(relative_bottom_sheet);

            if (relative_bottom_sheet != null)
            {
                var parent = relative_bottom_sheet.Parent as ViewGroup;
                if (parent != null)
                    parent.RemoveView(parent);
            }

            bottomSheetCartao.SetContentView(scroll_bottom_sheet);
        }

        /// <summary>
        /// Has an empty body and is not attached to any view here.
        /// </summary>
        private void TouchEvent(object sender, MotionEvent e)
        {
            
        }

        /// <summary>
        /// Fills the out parameters with the display size in pixels. The caller passes the Width
        /// and Height fields, so the result lands there.
        /// </summary>
        private void GetAlturaEhLargura(out int Width, out int Height)
        {
            Display display = activity.WindowManager.DefaultDisplay;
            Android.Graphics.Point size = new Android.Graphics.Point();
            display.GetSize(size);
            Width = size.X;
            Height = size.Y;
        }


        /// <summary>
        /// Row i gets Id i + 1, so for i &gt; 0 the rule Below i anchors it under the previous row.
        /// For example, row 3 sits below Id 3, which is row 2.
        /// </summary>
        private RelativeLayout ConstruirRelativeItem(int i)
        {
            RelativeLayout persoalizadoItem = new RelativeLayout(activity);
            persoalizadoItem.Background = activity.GetDrawable(Resource.Drawable.botao_bottom_sheet_cartao);
            persoalizadoItem.SetPadding(16, 16, 16, 16);
            // Rows are a tenth of the screen height: a 1920 px tall display gives 192 px rows.
            var layoutbutao = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, Height / 10);

            if (i == 0)
            {
                layoutbutao.AddRule(LayoutRules.Below);
            }
            else
            {
                layoutbutao.AddRule(LayoutRules.Below, i);
            }

            persoalizadoItem.Id = i + 1;
            persoalizadoItem.Clickable = true;
            persoalizadoItem.LayoutParameters = layoutbutao;

            // i is a parameter of this method, so each handler keeps its own row index rather than
            // a shared loop variable.
            persoalizadoItem.Click += (sender, e) => OnClickItemCartao(i);

            return persoalizadoItem;
        }

        private void OnClickItemCartao(int position)
        {
            // Looks the row up by position, so relative_item must already be filled, which the
            // constructor ensures before the dialog can be shown.
            OnClickCartao?.Invoke(relative_item[position], position);
        }

        private TextView ConstruirTextViewAdicionarCartoaItem(int i)
        {
            TextView txt_itens = new TextView(activity);
            var layoutbutao = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            txt_itens.SetPadding(8, 8, 8, 8);
           
            layoutbutao.AddRule(LayoutRules.CenterVertical);
            layoutbutao.AddRule(LayoutRules.AlignParentLeft);
            // Uses the same offset as the last-digits text, but that text only ever appears in
            // card rows and this one only in the add-card row.
            txt_itens.Id = i + 55555;
            txt_itens.LayoutParameters = layoutbutao;
            txt_itens.Text = "Adicionar Cartão";
            txt_itens.TextSize = 14;
            txt_itens.SetTextColor(Android.Graphics.Color.Orange);
            return txt_itens;
        }

        private ImageView ConstruirImageViewItem(int i)
        {
            ImageView img_itens = new ImageView(activity);
            // Recomputed on each call and stored into the shared w and h fields, then read
            // straight away for this image's size.
            GetAlturaEhLarguraImagen(out w, out h);
            var layoutbutao = new RelativeLayout.LayoutParams(w, h);
            layoutbutao.AddRule(LayoutRules.AlignParentLeft);
            layoutbutao.AddRule(LayoutRules.CenterVertical);
            img_itens.SetScaleType(ImageView.ScaleType.CenterCrop);
            img_itens.SetPadding(5, 5, 5, 5);
            
            // The dots text refers to this Id in its RightOf rule, so this value and the offset in
            // ConstruirTextViewPontos must stay in step.
            img_itens.Id = i + 1111;
            img_itens.LayoutParameters = layoutbutao;
                AtribuirBaindeira(cartoes[i].Bandeira, img_itens);

            return img_itens;
        }

        /// <summary>
        /// Picks a fixed pixel size for the brand image from the screen density bucket. For
        /// example, Xxhigh gives 155 by 140. High and every bucket not listed, such as Medium, fall
        /// to 75 by 60.
        /// </summary>
        private void GetAlturaEhLarguraImagen(out int w, out int h)
        {
            DisplayMetrics outMetrics = new DisplayMetrics();
            activity.WindowManager.DefaultDisplay.GetMetrics(outMetrics);

            var density = outMetrics.DensityDpi;
            switch (density)
            {
                case DisplayMetricsDensity.Xhigh:
                    w = 95;
                    h = 80;
                    break;
                case DisplayMetricsDensity.Xxhigh:
                    w = 155;
                    h = 140;
                    break;
                case DisplayMetricsDensity.Xxxhigh:
                    w = 175;
                    h = 160;
                    break;
                case DisplayMetricsDensity.High:
                default:
                    w = 75;
                    h = 60;
                    break;
            }
        }

        private TextView ConstruirTextViewItem(int i)
        {
            TextView txt_itens = new TextView(activity);
            var layoutbutao = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            
            layoutbutao.AddRule(LayoutRules.CenterVertical);
            // Sits to the right of the dots view of the same row, whose Id is i + 44444.
            layoutbutao.AddRule(LayoutRules.RightOf, i + 44444);
            txt_itens.Id = i + 55555;
            txt_itens.SetPadding(5, 5, 5, 5);
            txt_itens.LayoutParameters = layoutbutao;
            txt_itens.Text = cartoes[i].UltimosDigitos;
            txt_itens.TextSize = 14;
            txt_itens.SetTextColor(Android.Graphics.Color.Black);

            return txt_itens;
        }

        private TextView ConstruirTextViewPontos(int i)
        {
            TextView txt_itens_pontos = new TextView(activity);
          
            RelativeLayout.LayoutParams pontosLayour = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            pontosLayour.AddRule(LayoutRules.CenterVertical);
            // Sits to the right of the brand image of the same row, whose Id is i + 1111.
            pontosLayour.AddRule(LayoutRules.RightOf, i + 1111);

            txt_itens_pontos.Id = i + 44444;
            txt_itens_pontos.SetPadding(15, 5, 5, 5);
            txt_itens_pontos.LayoutParameters = pontosLayour;
            txt_itens_pontos.Text = "●●●●";
            txt_itens_pontos.TextSize = 10;
            txt_itens_pontos.SetTextColor(Android.Graphics.Color.Black);

            return txt_itens_pontos;
        }

        /// <summary>
        /// Maps the card brand to a drawable: VISA, MASTERCARD, HIPERCARD and CABAL have their own
        /// images, and the other listed brands share the generic card drawable.
        /// </summary>
        public void AtribuirBaindeira(BandeiraDoCartaoEnum operadora, ImageView imageView)
        {
                // A brand not matched by any case leaves this at 0 when it is passed to Picasso.
                var resourceId = 0;
                switch (operadora)
                {
                    case BandeiraDoCartaoEnum.VISA:
                        {
                            resourceId = Resource.Drawable.visa;
                            break;
                        }
                    case BandeiraDoCartaoEnum.MASTERCARD:
                        {
                            resourceId = Resource.Drawable.mastercard;
                            break;
                        }
                    case BandeiraDoCartaoEnum.DINERS:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                    case BandeiraDoCartaoEnum.ELO:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                    case BandeiraDoCartaoEnum.AMEX:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                    case BandeiraDoCartaoEnum.HIPER:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                    case BandeiraDoCartaoEnum.HIPERCARD:
                        {
                            resourceId = Resource.Drawable.hipercard;
                            break;
                        }
                    case BandeiraDoCartaoEnum.CABAL:
                        {
                            resourceId = Resource.Drawable.cabal;
                            break;
                        }
                    case BandeiraDoCartaoEnum.MAIS:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                    case BandeiraDoCartaoEnum.BANESCARD:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                    case BandeiraDoCartaoEnum.CIELO_PROPRIO:
                        {
                            resourceId = Resource.Drawable.card;
                            break;
                        }
                }
                Picasso.With(activity).Load(resourceId).Into(imageView);
        }

        /// <summary>
        /// The constructor already builds the dialog, so this returns that same instance; the null
        /// branch builds one only if the field is empty.
        /// </summary>
        public BottomSheetDialog GetBottomSheetInstance()
        {
            if (bottomSheetCartao == null)
                CriarBottomSheetLayout();

            return bottomSheetCartao;
        }
    }

}
