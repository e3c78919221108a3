#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("Telbedex.Tellato.Droid.Resource", IsApplication=true)]

namespace Telbedex.Tellato.Droid
{

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{

		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::Xamarin.RangeSlider.Resource.Attribute.absoluteMaxValue = global::Telbedex.Tellato.Droid.Resource.Attribute.absoluteMaxValue;
			global::Xamarin.RangeSlider.Resource.Attribute.absoluteMinValue = global::Telbedex.Tellato.Droid.Resource.Attribute.absoluteMinValue;
			global::Xamarin.RangeSlider.Resource.Attribute.activateOnDefaultValues = global::Telbedex.Tellato.Droid.Resource.Attribute.activateOnDefaultValues;
			global::Xamarin.RangeSlider.Resource.Attribute.activeColor = global::Telbedex.Tellato.Droid.Resource.Attribute.activeColor;
			global::Xamarin.RangeSlider.Resource.Attribute.alwaysActive = global::Telbedex.Tellato.Droid.Resource.Attribute.alwaysActive;
			global::Xamarin.RangeSlider.Resource.Attribute.barHeight = global::Telbedex.Tellato.Droid.Resource.Attribute.barHeight;
			global::Xamarin.RangeSlider.Resource.Attribute.defaultColor = global::Telbedex.Tellato.Droid.Resource.Attribute.defaultColor;
			global::Xamarin.RangeSlider.Resource.Attribute.internalPadding = global::Telbedex.Tellato.Droid.Resource.Attribute.internalPadding;
			global::Xamarin.RangeSlider.Resource.Attribute.maxThumbHidden = global::Telbedex.Tellato.Droid.Resource.Attribute.maxThumbHidden;
			global::Xamarin.RangeSlider.Resource.Attribute.minThumbHidden = global::Telbedex.Tellato.Droid.Resource.Attribute.minThumbHidden;
			global::Xamarin.RangeSlider.Resource.Attribute.showRangeLabels = global::Telbedex.Tellato.Droid.Resource.Attribute.showRangeLabels;
			global::Xamarin.RangeSlider.Resource.Attribute.stepValue = global::Telbedex.Tellato.Droid.Resource.Attribute.stepValue;
			global::Xamarin.RangeSlider.Resource.Attribute.stepValueContinuously = global::Telbedex.Tellato.Droid.Resource.Attribute.stepValueContinuously;
			global::Xamarin.RangeSlider.Resource.Attribute.textAboveThumbsColor = global::Telbedex.Tellato.Droid.Resource.Attribute.textAboveThumbsColor;
			global::Xamarin.RangeSlider.Resource.Attribute.textSize = global::Telbedex.Tellato.Droid.Resource.Attribute.textSize;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbDisabled = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbDisabled;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbNormal = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbNormal;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbPressed = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbPressed;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbShadow = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbShadow;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbShadowBlur = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbShadowBlur;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbShadowColor = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbShadowColor;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbShadowXOffset = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbShadowXOffset;
			global::Xamarin.RangeSlider.Resource.Attribute.thumbShadowYOffset = global::Telbedex.Tellato.Droid.Resource.Attribute.thumbShadowYOffset;
			global::Xamarin.RangeSlider.Resource.Attribute.valuesAboveThumbs = global::Telbedex.Tellato.Droid.Resource.Attribute.valuesAboveThumbs;
			global::Xamarin.RangeSlider.Resource.String.app_name = global::Telbedex.Tellato.Droid.Resource.String.app_name;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_absoluteMaxValue = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_absoluteMaxValue;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_absoluteMinValue = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_absoluteMinValue;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_activateOnDefaultValues = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_activateOnDefaultValues;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_activeColor = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_activeColor;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_alwaysActive = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_alwaysActive;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_barHeight = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_barHeight;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_defaultColor = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_defaultColor;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_internalPadding = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_internalPadding;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_maxThumbHidden = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_maxThumbHidden;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_minThumbHidden = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_minThumbHidden;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_showRangeLabels = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_showRangeLabels;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_stepValue = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_stepValue;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_stepValueContinuously = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_stepValueContinuously;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_textAboveThumbsColor = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_textAboveThumbsColor;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_textSize = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_textSize;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbDisabled = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbDisabled;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbNormal = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbNormal;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbPressed = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbPressed;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbShadow = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbShadow;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbShadowBlur = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbShadowBlur;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbShadowColor = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbShadowColor;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbShadowXOffset = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbShadowXOffset;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_thumbShadowYOffset = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_thumbShadowYOffset;
			global::Xamarin.RangeSlider.Resource.Styleable.RangeSliderControl_valuesAboveThumbs = global::Telbedex.Tellato.Droid.Resource.Styleable.RangeSliderControl_valuesAboveThumbs;
		}

		public partial class Animation
		{

			// aapt resource value: 0x7f050000
			public const int quick_fade_in = 2131034112;

			// aapt resource value: 0x7f050001
			public const int quick_fade_in_with_left_ident = 2131034113;

			// aapt resource value: 0x7f050002
			public const int quick_fade_out = 2131034114;

			// aapt resource value: 0x7f050003
			public const int slide_in_left = 2131034115;

			// aapt resource value: 0x7f050004
			public const int slide_in_right = 2131034116;

			// aapt resource value: 0x7f050005
			public const int slide_out_right = 2131034117;

			private Animation()
			{
			}
		}

		public partial class Array
		{

			// aapt resource value: 0x7f060000
			public const int permission_facebook = 2131099648;

			// aapt resource value: 0x7f060001
			public const int permissionsFacebook = 2131099649;

			private Array()
			{
			}
		}

		public partial class Attribute
		{

			// aapt resource value: 0x7f010001
			public const int absoluteMaxValue = 2130771969;

			// aapt resource value: 0x7f010000
			public const int absoluteMinValue = 2130771968;

			// aapt resource value: 0x7f010014
			public const int activateOnDefaultValues = 2130771988;

			// aapt resource value: 0x7f01000a
			public const int activeColor = 2130771978;

			// aapt resource value: 0x7f010005
			public const int alwaysActive = 2130771973;

			// aapt resource value: 0x7f010008
			public const int barHeight = 2130771976;

			// aapt resource value: 0x7f010009
			public const int defaultColor = 2130771977;

			// aapt resource value: 0x7f010007
			public const int internalPadding = 2130771975;

			// aapt resource value: 0x7f010003
			public const int maxThumbHidden = 2130771971;

			// aapt resource value: 0x7f010002
			public const int minThumbHidden = 2130771970;

			// aapt resource value: 0x7f010004
			public const int showRangeLabels = 2130771972;

			// aapt resource value: 0x7f010015
			public const int stepValue = 2130771989;

			// aapt resource value: 0x7f010016
			public const int stepValueContinuously = 2130771990;

			// aapt resource value: 0x7f01000b
			public const int textAboveThumbsColor = 2130771979;

			// aapt resource value: 0x7f010017
			public const int textSize = 2130771991;

			// aapt resource value: 0x7f01000e
			public const int thumbDisabled = 2130771982;

			// aapt resource value: 0x7f01000c
			public const int thumbNormal = 2130771980;

			// aapt resource value: 0x7f01000d
			public const int thumbPressed = 2130771981;

			// aapt resource value: 0x7f01000f
			public const int thumbShadow = 2130771983;

			// aapt resource value: 0x7f010013
			public const int thumbShadowBlur = 2130771987;

			// aapt resource value: 0x7f010010
			public const int thumbShadowColor = 2130771984;

			// aapt resource value: 0x7f010011
			public const int thumbShadowXOffset = 2130771985;

			// aapt resource value: 0x7f010012
			public const int thumbShadowYOffset = 2130771986;

			// aapt resource value: 0x7f010006
			public const int valuesAboveThumbs = 2130771974;

			private Attribute()
			{
			}
		}

		public partial class Color
		{

			// aapt resource value: 0x7f070004
			public const int Azul_Escuro_Tellato = 2131165188;

			// aapt resource value: 0x7f070005
			public const int Cinza_Claro = 2131165189;

			// aapt resource value: 0x7f070006
			public const int Cinza_Escuro_Texto_Pontos = 2131165190;

			// aapt resource value: 0x7f070007
			public const int azul = 2131165191;

			// aapt resource value: 0x7f070008
			public const int bege = 2131165192;

			// aapt resource value: 0x7f070009
			public const int cinza_escuro = 2131165193;

			// aapt resource value: 0x7f07000a
			public const int cinza_medio = 2131165194;

			// aapt resource value: 0x7f070002
			public const int colorAccent = 2131165186;

			// aapt resource value: 0x7f070003
			public const int colorActionbarBuscandoEmBackArrow = 2131165187;

			// aapt resource value: 0x7f070000
			public const int colorPrimary = 2131165184;

			// aapt resource value: 0x7f070001
			public const int colorPrimaryDark = 2131165185;

			// aapt resource value: 0x7f07000b
			public const int corPrimariaTellato = 2131165195;

			// aapt resource value: 0x7f07000c
			public const int laranja = 2131165196;

			// aapt resource value: 0x7f07000d
			public const int preto = 2131165197;

			// aapt resource value: 0x7f07000e
			public const int verde = 2131165198;

			// aapt resource value: 0x7f07000f
			public const int vermelho_tres = 2131165199;

			private Color()
			{
			}
		}

		public partial class Dimension
		{

			// aapt resource value: 0x7f080000
			public const int height_button_chip = 2131230720;

			private Dimension()
			{
			}
		}

		public partial class Drawable
		{

			// aapt resource value: 0x7f020000
			public const int add_foto = 2130837504;

			// aapt resource value: 0x7f020001
			public const int avatar_profissional = 2130837505;

			// aapt resource value: 0x7f020002
			public const int avatar_profissional_erro = 2130837506;

			// aapt resource value: 0x7f020003
			public const int bg_padrao = 2130837507;

			// aapt resource value: 0x7f020004
			public const int bg_padrao_agendamento = 2130837508;

			// aapt resource value: 0x7f020005
			public const int botao_bottom_sheet_cartao = 2130837509;

			// aapt resource value: 0x7f020006
			public const int button_centralizada = 2130837510;

			// aapt resource value: 0x7f020007
			public const int button_centralizada_ativa = 2130837511;

			// aapt resource value: 0x7f020008
			public const int cabal = 2130837512;

			// aapt resource value: 0x7f020009
			public const int card = 2130837513;

			// aapt resource value: 0x7f02000a
			public const int carousel_image_1_group = 2130837514;

			// aapt resource value: 0x7f02000b
			public const int carousel_image_2_relogio = 2130837515;

			// aapt resource value: 0x7f02000c
			public const int carousel_image_3_tesoura = 2130837516;

			// aapt resource value: 0x7f02000d
			public const int default_no_image = 2130837517;

			// aapt resource value: 0x7f02000e
			public const int hipercard = 2130837518;

			// aapt resource value: 0x7f02000f
			public const int ic_arrow_back = 2130837519;

			// aapt resource value: 0x7f020010
			public const int ic_cartao_band_amex = 2130837520;

			// aapt resource value: 0x7f020011
			public const int ic_cartao_band_diners = 2130837521;

			// aapt resource value: 0x7f020012
			public const int ic_cartao_band_elo = 2130837522;

			// aapt resource value: 0x7f020013
			public const int ic_cartao_band_master = 2130837523;

			// aapt resource value: 0x7f020014
			public const int ic_cartao_band_visa = 2130837524;

			// aapt resource value: 0x7f020015
			public const int ic_tellato = 2130837525;

			// aapt resource value: 0x7f020016
			public const int ico_usuario = 2130837526;

			// aapt resource value: 0x7f020017
			public const int icon_cadeado = 2130837527;

			// aapt resource value: 0x7f020018
			public const int icone_casinha_perfil = 2130837528;

			// aapt resource value: 0x7f020019
			public const int img_balao = 2130837529;

			// aapt resource value: 0x7f02001a
			public const int img_balao_alegre = 2130837530;

			// aapt resource value: 0x7f02001b
			public const int img_balao_alegre_laranja = 2130837531;

			// aapt resource value: 0x7f02001c
			public const int img_balao_natal = 2130837532;

			// aapt resource value: 0x7f02001d
			public const int img_balao_triste = 2130837533;

			// aapt resource value: 0x7f02001e
			public const int img_balao_triste_verde = 2130837534;

			// aapt resource value: 0x7f02001f
			public const int img_balao_triste_whtie = 2130837535;

			// aapt resource value: 0x7f020020
			public const int img_balao_vzio = 2130837536;

			// aapt resource value: 0x7f020021
			public const int img_estabelecimento_place_holder = 2130837537;

			// aapt resource value: 0x7f020022
			public const int lojaPadrao = 2130837538;

			// aapt resource value: 0x7f020023
			public const int mastercard = 2130837539;

			// aapt resource value: 0x7f020024
			public const int style_campo_preenchido = 2130837540;

			// aapt resource value: 0x7f020025
			public const int visa = 2130837541;

			private Drawable()
			{
			}
		}

		public partial class Id
		{

			// aapt resource value: 0x7f0900d4
			public const int BtnBuscarEnderecoPorCep = 2131296468;

			// aapt resource value: 0x7f0900d2
			public const int BuscarEnderecoPorCepTextInputLayoutWidget41 = 2131296466;

			// aapt resource value: 0x7f09017c
			public const int ButtonAplicarFiltro = 2131296636;

			// aapt resource value: 0x7f09013e
			public const int CAA_BaseToolbar = 2131296574;

			// aapt resource value: 0x7f090175
			public const int EstabelecimentosRecyclerView = 2131296629;

			// aapt resource value: 0x7f090176
			public const int IconeFechar = 2131296630;

			// aapt resource value: 0x7f09008e
			public const int LoadingFooter_TextView = 2131296398;

			// aapt resource value: 0x7f0900b8
			public const int PosicaoDaFotoNoCarrousel = 2131296440;

			// aapt resource value: 0x7f090022
			public const int PrimeiroTelefone = 2131296290;

			// aapt resource value: 0x7f090177
			public const int RangeDePreco = 2131296631;

			// aapt resource value: 0x7f09003a
			public const int RelativeLayout_Estabelecimento = 2131296314;

			// aapt resource value: 0x7f09007b
			public const int ResultadoBuscaPorEstabelecimentoNomeEstabelecimento = 2131296379;

			// aapt resource value: 0x7f090178
			public const int SomenteComDesconto = 2131296632;

			// aapt resource value: 0x7f090179
			public const int SomenteComPagamentoOnLine = 2131296633;

			// aapt resource value: 0x7f09017a
			public const int SpinnerAreaDeBusca = 2131296634;

			// aapt resource value: 0x7f090038
			public const int TabLayoutBuscarEnderecoActivity = 2131296312;

			// aapt resource value: 0x7f090036
			public const int ToobarBuscaEnderecoViewId = 2131296310;

			// aapt resource value: 0x7f090037
			public const int ToolbarTitle = 2131296311;

			// aapt resource value: 0x7f090039
			public const int ViewPagerBuscarEnderecoActivity = 2131296313;

			// aapt resource value: 0x7f090196
			public const int acao_carteira = 2131296662;

			// aapt resource value: 0x7f090197
			public const int actionPesquisarCategoria = 2131296663;

			// aapt resource value: 0x7f090044
			public const int agendamento_comentarios = 2131296324;

			// aapt resource value: 0x7f090045
			public const int agendamento_confirmar = 2131296325;

			// aapt resource value: 0x7f090040
			public const int agendamento_data = 2131296320;

			// aapt resource value: 0x7f09003c
			public const int agendamento_estabelecimento = 2131296316;

			// aapt resource value: 0x7f090043
			public const int agendamento_horario_escolhido = 2131296323;

			// aapt resource value: 0x7f090042
			public const int agendamento_horarios = 2131296322;

			// aapt resource value: 0x7f090108
			public const int agendamento_opcao_texto = 2131296520;

			// aapt resource value: 0x7f09003d
			public const int agendamento_pagamento_online = 2131296317;

			// aapt resource value: 0x7f09003f
			public const int agendamento_servico = 2131296319;

			// aapt resource value: 0x7f09003e
			public const int agendamento_servicos = 2131296318;

			// aapt resource value: 0x7f09003b
			public const int agendamento_titulo = 2131296315;

			// aapt resource value: 0x7f090041
			public const int agendamento_ver_horarios = 2131296321;

			// aapt resource value: 0x7f09001e
			public const int aniversario = 2131296286;

			// aapt resource value: 0x7f09004b
			public const int avaliacao_comentario = 2131296331;

			// aapt resource value: 0x7f09004d
			public const int avaliacao_enviar = 2131296333;

			// aapt resource value: 0x7f09004a
			public const int avaliacao_estrelas = 2131296330;

			// aapt resource value: 0x7f09004c
			public const int avaliacao_profissionais = 2131296332;

			// aapt resource value: 0x7f090049
			public const int avaliacao_profissional_favorito = 2131296329;

			// aapt resource value: 0x7f090046
			public const int avaliacao_profissional_foto = 2131296326;

			// aapt resource value: 0x7f090047
			public const int avaliacao_profissional_nome = 2131296327;

			// aapt resource value: 0x7f090048
			public const int avaliacao_profissional_recomendacoes = 2131296328;

			// aapt resource value: 0x7f09009a
			public const int book_online_tag_container = 2131296410;

			// aapt resource value: 0x7f090189
			public const int botao_fechar = 2131296649;

			// aapt resource value: 0x7f090134
			public const int bt_login_facebook = 2131296564;

			// aapt resource value: 0x7f090011
			public const int bt_pagar = 2131296273;

			// aapt resource value: 0x7f090025
			public const int btnAlterarSenha = 2131296293;

			// aapt resource value: 0x7f0900bc
			public const int btnCameraFoto = 2131296444;

			// aapt resource value: 0x7f0900be
			public const int btnFotoFacebook = 2131296446;

			// aapt resource value: 0x7f0900bd
			public const int btnGaleriaFoto = 2131296445;

			// aapt resource value: 0x7f090070
			public const int btnRemoverTelefone = 2131296368;

			// aapt resource value: 0x7f090026
			public const int btnSalvar = 2131296294;

			// aapt resource value: 0x7f090023
			public const int btnTelefone = 2131296291;

			// aapt resource value: 0x7f090015
			public const int btnTrocarFoto = 2131296277;

			// aapt resource value: 0x7f0900ab
			public const int btn_cadastrar_nova_forma_de_pagamento = 2131296427;

			// aapt resource value: 0x7f090135
			public const int btn_cadastre_se = 2131296565;

			// aapt resource value: 0x7f090131
			public const int btn_entrar = 2131296561;

			// aapt resource value: 0x7f090167
			public const int btn_esqueceu_minha_senha = 2131296615;

			// aapt resource value: 0x7f090132
			public const int btn_esqueceu_senha = 2131296562;

			// aapt resource value: 0x7f0900b1
			public const int btn_exluir = 2131296433;

			// aapt resource value: 0x7f0900b5
			public const int busca_endereco_buscar = 2131296437;

			// aapt resource value: 0x7f0900b3
			public const int busca_endereco_cidade = 2131296435;

			// aapt resource value: 0x7f0900b6
			public const int busca_endereco_loading = 2131296438;

			// aapt resource value: 0x7f0900b4
			public const int busca_endereco_logradouro = 2131296436;

			// aapt resource value: 0x7f0900b2
			public const int busca_endereco_uf = 2131296434;

			// aapt resource value: 0x7f090064
			public const int buttonCadastrar = 2131296356;

			// aapt resource value: 0x7f090067
			public const int buttonLogin = 2131296359;

			// aapt resource value: 0x7f090066
			public const int buttonLoginFacebook = 2131296358;

			// aapt resource value: 0x7f09008d
			public const int buttonVerMaisServicos = 2131296397;

			// aapt resource value: 0x7f09002a
			public const int button_navegar_para_agendamento = 2131296298;

			// aapt resource value: 0x7f0900c3
			public const int button_tutorial_calendario_continuar = 2131296451;

			// aapt resource value: 0x7f0900ca
			public const int button_tutorial_continuar = 2131296458;

			// aapt resource value: 0x7f0900d1
			public const int button_tutorial_pagamento_online_seguranca_direita = 2131296465;

			// aapt resource value: 0x7f0900d0
			public const int button_tutorial_pagamento_online_seguranca_esquerda = 2131296464;

			// aapt resource value: 0x7f0900c1
			public const int button_tutorial_proximo = 2131296449;

			// aapt resource value: 0x7f0900c9
			public const int button_tutorial_pular = 2131296457;

			// aapt resource value: 0x7f0900c0
			public const int button_tutorial_voltar = 2131296448;

			// aapt resource value: 0x7f090003
			public const int cadastro_cartao_cvv = 2131296259;

			// aapt resource value: 0x7f09006b
			public const int cadastro_cartao_cvv_exibido = 2131296363;

			// aapt resource value: 0x7f090000
			public const int cadastro_cartao_numero = 2131296256;

			// aapt resource value: 0x7f090068
			public const int cadastro_cartao_numero_exibido = 2131296360;

			// aapt resource value: 0x7f09006d
			public const int cadastro_cartao_paginas = 2131296365;

			// aapt resource value: 0x7f09006c
			public const int cadastro_cartao_progresso = 2131296364;

			// aapt resource value: 0x7f09006e
			public const int cadastro_cartao_proximo = 2131296366;

			// aapt resource value: 0x7f090002
			public const int cadastro_cartao_titular = 2131296258;

			// aapt resource value: 0x7f09006a
			public const int cadastro_cartao_titular_exibido = 2131296362;

			// aapt resource value: 0x7f090001
			public const int cadastro_cartao_validade = 2131296257;

			// aapt resource value: 0x7f090069
			public const int cadastro_cartao_validade_exibida = 2131296361;

			// aapt resource value: 0x7f090050
			public const int cadastro_formulario = 2131296336;

			// aapt resource value: 0x7f090065
			public const int cadastro_texto_ou = 2131296357;

			// aapt resource value: 0x7f09004e
			public const int cadastro_toolbar = 2131296334;

			// aapt resource value: 0x7f090073
			public const int cancelamento_confirmar = 2131296371;

			// aapt resource value: 0x7f090072
			public const int cancelamento_motivo = 2131296370;

			// aapt resource value: 0x7f090071
			public const int cancelamento_servico = 2131296369;

			// aapt resource value: 0x7f090077
			public const int carouseil_first_item_button = 2131296375;

			// aapt resource value: 0x7f090076
			public const int carousel_first_item_text_establishment = 2131296374;

			// aapt resource value: 0x7f090075
			public const int carousel_first_item_text_view = 2131296373;

			// aapt resource value: 0x7f090074
			public const int carousel_image_1 = 2131296372;

			// aapt resource value: 0x7f090078
			public const int carousel_image_2 = 2131296376;

			// aapt resource value: 0x7f090079
			public const int carousel_image_3 = 2131296377;

			// aapt resource value: 0x7f0900d3
			public const int cepBuscaEndereco = 2131296467;

			// aapt resource value: 0x7f090063
			public const int checkBoxNewsletter = 2131296355;

			// aapt resource value: 0x7f09007e
			public const int checkbox_favoritar_estabelecimento = 2131296382;

			// aapt resource value: 0x7f09010f
			public const int compromisso_data = 2131296527;

			// aapt resource value: 0x7f090111
			public const int compromisso_estabelecimento = 2131296529;

			// aapt resource value: 0x7f090114
			public const int compromisso_pagar = 2131296532;

			// aapt resource value: 0x7f090113
			public const int compromisso_profissional_favorito = 2131296531;

			// aapt resource value: 0x7f090110
			public const int compromisso_servico = 2131296528;

			// aapt resource value: 0x7f090112
			public const int compromisso_status = 2131296530;

			// aapt resource value: 0x7f090156
			public const int compromissos_agendamento_cancelado = 2131296598;

			// aapt resource value: 0x7f0900bb
			public const int compromissos_lista = 2131296443;

			// aapt resource value: 0x7f0900ba
			public const int compromissos_marcar_novo = 2131296442;

			// aapt resource value: 0x7f0900b9
			public const int compromissos_vazio = 2131296441;

			// aapt resource value: 0x7f090174
			public const int contadorDoFiltro = 2131296628;

			// aapt resource value: 0x7f090028
			public const int container = 2131296296;

			// aapt resource value: 0x7f09001f
			public const int containerTelefones = 2131296287;

			// aapt resource value: 0x7f090035
			public const int containerTrocarPontos = 2131296309;

			// aapt resource value: 0x7f090115
			public const int container_programa_fidelidade_nova_secao = 2131296533;

			// aapt resource value: 0x7f090118
			public const int container_servico_item = 2131296536;

			// aapt resource value: 0x7f09011a
			public const int container_servico_pontos = 2131296538;

			// aapt resource value: 0x7f090126
			public const int container_trocar = 2131296550;

			// aapt resource value: 0x7f09001c
			public const int cpf = 2131296284;

			// aapt resource value: 0x7f09013d
			public const int descricaoServico = 2131296573;

			// aapt resource value: 0x7f090171
			public const int drawer_layout = 2131296625;

			// aapt resource value: 0x7f09001b
			public const int email = 2131296283;

			// aapt resource value: 0x7f09008f
			public const int erro_pagamento_mensagem = 2131296399;

			// aapt resource value: 0x7f090090
			public const int erro_pagamento_voltar = 2131296400;

			// aapt resource value: 0x7f0900a0
			public const int favorito_lugares_barraFinal = 2131296416;

			// aapt resource value: 0x7f090091
			public const int favoritos_abas = 2131296401;

			// aapt resource value: 0x7f09009b
			public const int favoritos_lugares_botao_ver_servico = 2131296411;

			// aapt resource value: 0x7f090096
			public const int favoritos_lugares_distancia = 2131296406;

			// aapt resource value: 0x7f09009c
			public const int favoritos_lugares_divisor_minimo = 2131296412;

			// aapt resource value: 0x7f090095
			public const int favoritos_lugares_endereco_estabelecimento = 2131296405;

			// aapt resource value: 0x7f090097
			public const int favoritos_lugares_estrelas = 2131296407;

			// aapt resource value: 0x7f090099
			public const int favoritos_lugares_favoritar_estabelecimento = 2131296409;

			// aapt resource value: 0x7f090093
			public const int favoritos_lugares_imagem_estabelecimento = 2131296403;

			// aapt resource value: 0x7f090094
			public const int favoritos_lugares_nome_estabelecimento = 2131296404;

			// aapt resource value: 0x7f090098
			public const int favoritos_lugares_qtde_avaliacoes = 2131296408;

			// aapt resource value: 0x7f0900a1
			public const int favoritos_lugares_recycler_view = 2131296417;

			// aapt resource value: 0x7f09009d
			public const int favoritos_lugares_repetir_agendamento = 2131296413;

			// aapt resource value: 0x7f09009f
			public const int favoritos_lugares_repetir_agendamento_tempo = 2131296415;

			// aapt resource value: 0x7f09009e
			public const int favoritos_lugares_repetir_agendamento_ultimo_servico = 2131296414;

			// aapt resource value: 0x7f0900a2
			public const int favoritos_lugares_textview_loading = 2131296418;

			// aapt resource value: 0x7f090092
			public const int favoritos_paginas = 2131296402;

			// aapt resource value: 0x7f0900a4
			public const int favoritos_profissionais_recycler_view = 2131296420;

			// aapt resource value: 0x7f0900a3
			public const int favoritos_profissionais_vazio = 2131296419;

			// aapt resource value: 0x7f0900a7
			public const int favoritos_profissional_estabelecimento = 2131296423;

			// aapt resource value: 0x7f0900a8
			public const int favoritos_profissional_favorito = 2131296424;

			// aapt resource value: 0x7f0900a5
			public const int favoritos_profissional_foto = 2131296421;

			// aapt resource value: 0x7f0900a6
			public const int favoritos_profissional_nome = 2131296422;

			// aapt resource value: 0x7f09013a
			public const int fechar_servico = 2131296570;

			// aapt resource value: 0x7f090018
			public const int femininoOpcao = 2131296280;

			// aapt resource value: 0x7f090166
			public const int field_email_recuperar_senha = 2131296614;

			// aapt resource value: 0x7f090173
			public const int filtroDaToolbar = 2131296627;

			// aapt resource value: 0x7f09017b
			public const int flexboxLayoutFacilidades = 2131296635;

			// aapt resource value: 0x7f0900ad
			public const int formas_de_pagamento_item_container = 2131296429;

			// aapt resource value: 0x7f090013
			public const int formularioPerfil = 2131296275;

			// aapt resource value: 0x7f090014
			public const int foto = 2131296276;

			// aapt resource value: 0x7f09007a
			public const int fotoFachadaEstabelecimento = 2131296378;

			// aapt resource value: 0x7f0900b7
			public const int foto_do_carousel_de_fotos_do_estabelecimento = 2131296439;

			// aapt resource value: 0x7f0900d5
			public const int fragmento_conteudo_programa_de_fidelidade = 2131296469;

			// aapt resource value: 0x7f0900e0
			public const int home_botao_perto_de_mim = 2131296480;

			// aapt resource value: 0x7f0900df
			public const int home_botao_pesquisar = 2131296479;

			// aapt resource value: 0x7f0900e1
			public const int home_carousel = 2131296481;

			// aapt resource value: 0x7f0900e4
			public const int home_categoria_nome = 2131296484;

			// aapt resource value: 0x7f0900e3
			public const int home_lista_categorias = 2131296483;

			// aapt resource value: 0x7f0900e2
			public const int home_load_categorias = 2131296482;

			// aapt resource value: 0x7f0900de
			public const int home_texto_pesquisa = 2131296478;

			// aapt resource value: 0x7f0900ea
			public const int hotsite_abas = 2131296490;

			// aapt resource value: 0x7f0900e8
			public const int hotsite_avaliacoes = 2131296488;

			// aapt resource value: 0x7f0900e5
			public const int hotsite_carousel = 2131296485;

			// aapt resource value: 0x7f0900f9
			public const int hotsite_categoria_descricao = 2131296505;

			// aapt resource value: 0x7f0900fa
			public const int hotsite_categoria_servicos = 2131296506;

			// aapt resource value: 0x7f090103
			public const int hotsite_como_chegar_uber = 2131296515;

			// aapt resource value: 0x7f0900e9
			public const int hotsite_compartilhar = 2131296489;

			// aapt resource value: 0x7f0900e6
			public const int hotsite_estrelas = 2131296486;

			// aapt resource value: 0x7f0900ed
			public const int hotsite_favorito = 2131296493;

			// aapt resource value: 0x7f0900ec
			public const int hotsite_fotos = 2131296492;

			// aapt resource value: 0x7f0900f4
			public const int hotsite_info_ecommerce = 2131296500;

			// aapt resource value: 0x7f0900f2
			public const int hotsite_info_facilidades = 2131296498;

			// aapt resource value: 0x7f0900f3
			public const int hotsite_info_formas_pagamento = 2131296499;

			// aapt resource value: 0x7f0900f5
			public const int hotsite_info_horarios = 2131296501;

			// aapt resource value: 0x7f0900f6
			public const int hotsite_info_idiomas = 2131296502;

			// aapt resource value: 0x7f0900f0
			public const int hotsite_info_instrucoes = 2131296496;

			// aapt resource value: 0x7f0900f1
			public const int hotsite_info_politica = 2131296497;

			// aapt resource value: 0x7f0900ef
			public const int hotsite_info_quem_somos = 2131296495;

			// aapt resource value: 0x7f0900f8
			public const int hotsite_info_site = 2131296504;

			// aapt resource value: 0x7f0900f7
			public const int hotsite_info_telefones = 2131296503;

			// aapt resource value: 0x7f0900ee
			public const int hotsite_informacoes_conteudo = 2131296494;

			// aapt resource value: 0x7f090100
			public const int hotsite_localizacao_conteudo = 2131296512;

			// aapt resource value: 0x7f090102
			public const int hotsite_localizacao_endereco = 2131296514;

			// aapt resource value: 0x7f090101
			public const int hotsite_mapa = 2131296513;

			// aapt resource value: 0x7f0900fc
			public const int hotsite_pacote_descricao = 2131296508;

			// aapt resource value: 0x7f0900fe
			public const int hotsite_pacote_itens = 2131296510;

			// aapt resource value: 0x7f0900fb
			public const int hotsite_pacote_nome = 2131296507;

			// aapt resource value: 0x7f0900fd
			public const int hotsite_pacote_valor = 2131296509;

			// aapt resource value: 0x7f090105
			public const int hotsite_pacotes_lista = 2131296517;

			// aapt resource value: 0x7f090104
			public const int hotsite_pacotes_vazio = 2131296516;

			// aapt resource value: 0x7f0900eb
			public const int hotsite_paginas = 2131296491;

			// aapt resource value: 0x7f090106
			public const int hotsite_profissionais_lista = 2131296518;

			// aapt resource value: 0x7f0900e7
			public const int hotsite_qtde_avaliacoes = 2131296487;

			// aapt resource value: 0x7f0900ff
			public const int hotsite_servico_nome = 2131296511;

			// aapt resource value: 0x7f090107
			public const int hotsite_servicos_lista = 2131296519;

			// aapt resource value: 0x7f090084
			public const int idBotaoRepetirServico = 2131296388;

			// aapt resource value: 0x7f09007f
			public const int idConteinerDeAvaliacoesDoEstabalecimento = 2131296383;

			// aapt resource value: 0x7f090082
			public const int idTagSemAgendamentoOnline = 2131296386;

			// aapt resource value: 0x7f09002c
			public const int imageView_Profissional = 2131296300;

			// aapt resource value: 0x7f09013c
			public const int imagemServico = 2131296572;

			// aapt resource value: 0x7f0900cd
			public const int imageview_tutorial_pagamento_online_seguranca_icone = 2131296461;

			// aapt resource value: 0x7f09016e
			public const int img_item_resultado_endereco = 2131296622;

			// aapt resource value: 0x7f0900ae
			public const int img_logo = 2131296430;

			// aapt resource value: 0x7f090123
			public const int img_vw_tipo_evento = 2131296547;

			// aapt resource value: 0x7f090128
			public const int img_vw_trocar = 2131296552;

			// aapt resource value: 0x7f090089
			public const int item_botao_duracao_do_servico = 2131296393;

			// aapt resource value: 0x7f090088
			public const int item_botao_nome_do_servico = 2131296392;

			// aapt resource value: 0x7f09008c
			public const int item_botao_percentual_de_desconto = 2131296396;

			// aapt resource value: 0x7f09008b
			public const int item_botao_preco_bruto = 2131296395;

			// aapt resource value: 0x7f09008a
			public const int item_botao_preco_liquido = 2131296394;

			// aapt resource value: 0x7f09000c
			public const int iv_cartao = 2131296268;

			// aapt resource value: 0x7f09001d
			public const int labelAniversario = 2131296285;

			// aapt resource value: 0x7f09001a
			public const int labelEmail = 2131296282;

			// aapt resource value: 0x7f090016
			public const int labelNome = 2131296278;

			// aapt resource value: 0x7f090021
			public const int labelPrimeiroTelefone = 2131296289;

			// aapt resource value: 0x7f090165
			public const int label_email_recuperar_senha = 2131296613;

			// aapt resource value: 0x7f09012d
			public const int label_login_email = 2131296557;

			// aapt resource value: 0x7f09012f
			public const int label_login_senha = 2131296559;

			// aapt resource value: 0x7f09017e
			public const int layout_load_recyclerview_empty = 2131296638;

			// aapt resource value: 0x7f09017d
			public const int layout_sem_resgates_disponiveis = 2131296637;

			// aapt resource value: 0x7f0900bf
			public const int layout_tutorial_agendamento = 2131296447;

			// aapt resource value: 0x7f0900c2
			public const int layout_tutorial_calendario = 2131296450;

			// aapt resource value: 0x7f0900c4
			public const int layout_tutorial_favoritos = 2131296452;

			// aapt resource value: 0x7f0900c7
			public const int layout_tutorial_localizacao = 2131296455;

			// aapt resource value: 0x7f0900cb
			public const int layout_tutorial_notificacao = 2131296459;

			// aapt resource value: 0x7f0900cc
			public const int layout_tutorial_pagamento_online_seguranca = 2131296460;

			// aapt resource value: 0x7f090133
			public const int lbl_login_com_facebook = 2131296563;

			// aapt resource value: 0x7f090188
			public const int leiam_se_o_estabelecimento_opera_online = 2131296648;

			// aapt resource value: 0x7f0900d9
			public const int linear_nova_secao_produtos = 2131296473;

			// aapt resource value: 0x7f090032
			public const int linearlayout_localizacao = 2131296306;

			// aapt resource value: 0x7f09000b
			public const int ll_alterar_cartao = 2131296267;

			// aapt resource value: 0x7f090006
			public const int ll_conteiner = 2131296262;

			// aapt resource value: 0x7f090007
			public const int ll_subConteiner = 2131296263;

			// aapt resource value: 0x7f090019
			public const int masculinoOpcao = 2131296281;

			// aapt resource value: 0x7f090192
			public const int menu_carteira = 2131296658;

			// aapt resource value: 0x7f090190
			public const int menu_compromissos = 2131296656;

			// aapt resource value: 0x7f09018e
			public const int menu_entrar = 2131296654;

			// aapt resource value: 0x7f090191
			public const int menu_favoritos = 2131296657;

			// aapt resource value: 0x7f090194
			public const int menu_notificacoes = 2131296660;

			// aapt resource value: 0x7f09018f
			public const int menu_perfil = 2131296655;

			// aapt resource value: 0x7f090193
			public const int menu_pontos = 2131296659;

			// aapt resource value: 0x7f090195
			public const int menu_sair = 2131296661;

			// aapt resource value: 0x7f090144
			public const int meus_compromissos_agendamento_content = 2131296580;

			// aapt resource value: 0x7f090150
			public const int meus_compromissos_barra_status = 2131296592;

			// aapt resource value: 0x7f090157
			public const int meus_compromissos_btn_avaliar = 2131296599;

			// aapt resource value: 0x7f090159
			public const int meus_compromissos_btn_mais_opcoes_vou_atrasar_10 = 2131296601;

			// aapt resource value: 0x7f090152
			public const int meus_compromissos_comentario_agendamento = 2131296594;

			// aapt resource value: 0x7f090154
			public const int meus_compromissos_comentario_agendamento_txt = 2131296596;

			// aapt resource value: 0x7f090148
			public const int meus_compromissos_compromisso_duracao = 2131296584;

			// aapt resource value: 0x7f090146
			public const int meus_compromissos_compromisso_horario_txt = 2131296582;

			// aapt resource value: 0x7f090147
			public const int meus_compromissos_compromisso_nome_servico_txt = 2131296583;

			// aapt resource value: 0x7f090145
			public const int meus_compromissos_data_agendamento = 2131296581;

			// aapt resource value: 0x7f090155
			public const int meus_compromissos_data_comentario_agendamento = 2131296597;

			// aapt resource value: 0x7f090140
			public const int meus_compromissos_estabelecimento_endereco_txt = 2131296576;

			// aapt resource value: 0x7f09014a
			public const int meus_compromissos_estabelecimento_imagem_layout = 2131296586;

			// aapt resource value: 0x7f09013f
			public const int meus_compromissos_estabelecimento_nome_txt = 2131296575;

			// aapt resource value: 0x7f09014d
			public const int meus_compromissos_estabelecimento_profissional_favorito = 2131296589;

			// aapt resource value: 0x7f09014c
			public const int meus_compromissos_estabelecimento_profissional_nome = 2131296588;

			// aapt resource value: 0x7f09014b
			public const int meus_compromissos_estabelecimento_profissional_view = 2131296587;

			// aapt resource value: 0x7f09015f
			public const int meus_compromissos_fab_btn_comochegar = 2131296607;

			// aapt resource value: 0x7f09015d
			public const int meus_compromissos_fab_btn_comochegarcom_uber = 2131296605;

			// aapt resource value: 0x7f09015a
			public const int meus_compromissos_fab_btn_farei_novamente = 2131296602;

			// aapt resource value: 0x7f09015e
			public const int meus_compromissos_fab_btn_ligar = 2131296606;

			// aapt resource value: 0x7f09015c
			public const int meus_compromissos_fab_btn_nao_vou_poder_ir = 2131296604;

			// aapt resource value: 0x7f09015b
			public const int meus_compromissos_fab_btn_quero_reagendar = 2131296603;

			// aapt resource value: 0x7f090158
			public const int meus_compromissos_menu_mais_opcoes_btn_principal = 2131296600;

			// aapt resource value: 0x7f090160
			public const int meus_compromissos_menu_mais_opcoes_btn_principal_2 = 2131296608;

			// aapt resource value: 0x7f090151
			public const int meus_compromissos_pagamento_antecipado_texto = 2131296593;

			// aapt resource value: 0x7f090149
			public const int meus_compromissos_servico_saiba_mais_content = 2131296585;

			// aapt resource value: 0x7f090138
			public const int meus_compromissos_tab_layout = 2131296568;

			// aapt resource value: 0x7f090142
			public const int meus_compromissos_text_dia_ag = 2131296578;

			// aapt resource value: 0x7f090143
			public const int meus_compromissos_text_mes_ag = 2131296579;

			// aapt resource value: 0x7f090141
			public const int meus_compromissos_text_nome_dia_semana = 2131296577;

			// aapt resource value: 0x7f09014f
			public const int meus_compromissos_text_status = 2131296591;

			// aapt resource value: 0x7f09014e
			public const int meus_compromissos_texto_de_recomendacoes = 2131296590;

			// aapt resource value: 0x7f090153
			public const int meus_compromissos_titulo_comentario_agendamento = 2131296595;

			// aapt resource value: 0x7f090136
			public const int meus_compromissos_toolbar = 2131296566;

			// aapt resource value: 0x7f090137
			public const int meus_compromissos_toolbar_title = 2131296567;

			// aapt resource value: 0x7f090139
			public const int meus_compromissos_view_pager = 2131296569;

			// aapt resource value: 0x7f090017
			public const int nome = 2131296279;

			// aapt resource value: 0x7f09013b
			public const int nomeServico = 2131296571;

			// aapt resource value: 0x7f090164
			public const int notificacao_data = 2131296612;

			// aapt resource value: 0x7f090163
			public const int notificacao_estabelecimento = 2131296611;

			// aapt resource value: 0x7f090162
			public const int notificacao_texto = 2131296610;

			// aapt resource value: 0x7f090161
			public const int notificacao_titulo = 2131296609;

			// aapt resource value: 0x7f09012b
			public const int notificacoes_lista = 2131296555;

			// aapt resource value: 0x7f09012a
			public const int notificacoes_vazio = 2131296554;

			// aapt resource value: 0x7f0900d7
			public const int pontos_de_fidelidade_view_sem_pontos = 2131296471;

			// aapt resource value: 0x7f09018d
			public const int proximo = 2131296653;

			// aapt resource value: 0x7f090024
			public const int queroReceberNoticias = 2131296292;

			// aapt resource value: 0x7f09005d
			public const int radioButtonFeminino = 2131296349;

			// aapt resource value: 0x7f09005e
			public const int radioButtonMasculino = 2131296350;

			// aapt resource value: 0x7f09005c
			public const int radioGroupGenero = 2131296348;

			// aapt resource value: 0x7f0900d6
			public const int rcView_historico = 2131296470;

			// aapt resource value: 0x7f0900d8
			public const int rcView_produtos = 2131296472;

			// aapt resource value: 0x7f09002b
			public const int recyclerView1 = 2131296299;

			// aapt resource value: 0x7f0900ac
			public const int recycler_historico_pontos = 2131296428;

			// aapt resource value: 0x7f09017f
			public const int recyclerview_produtos = 2131296639;

			// aapt resource value: 0x7f09011f
			public const int relative_historico_item = 2131296543;

			// aapt resource value: 0x7f09016d
			public const int resultado_endereco_lista = 2131296621;

			// aapt resource value: 0x7f09016a
			public const int resultado_pagamento_cartao = 2131296618;

			// aapt resource value: 0x7f09016c
			public const int resultado_pagamento_concluir = 2131296620;

			// aapt resource value: 0x7f09016b
			public const int resultado_pagamento_data = 2131296619;

			// aapt resource value: 0x7f090168
			public const int resultado_pagamento_estabelecimento = 2131296616;

			// aapt resource value: 0x7f090169
			public const int resultado_pagamento_valor = 2131296617;

			// aapt resource value: 0x7f090109
			public const int rl_conteiner = 2131296521;

			// aapt resource value: 0x7f090010
			public const int rl_sem_cartao = 2131296272;

			// aapt resource value: 0x7f090008
			public const int rv_agendamento_realizado = 2131296264;

			// aapt resource value: 0x7f090180
			public const int splash_activity_background_layout = 2131296640;

			// aapt resource value: 0x7f090080
			public const int starAvaliacaoDoEstabalecimento = 2131296384;

			// aapt resource value: 0x7f0900a9
			public const int sub_conteiner = 2131296425;

			// aapt resource value: 0x7f090034
			public const int tabLayout = 2131296308;

			// aapt resource value: 0x7f09006f
			public const int telefone = 2131296367;

			// aapt resource value: 0x7f090062
			public const int textFieldConfirmarSenha = 2131296354;

			// aapt resource value: 0x7f090056
			public const int textFieldEmail = 2131296342;

			// aapt resource value: 0x7f090058
			public const int textFieldNascimento = 2131296344;

			// aapt resource value: 0x7f090052
			public const int textFieldNome = 2131296338;

			// aapt resource value: 0x7f090060
			public const int textFieldSenha = 2131296352;

			// aapt resource value: 0x7f090054
			public const int textFieldSobrenome = 2131296340;

			// aapt resource value: 0x7f09005a
			public const int textFieldTelefone = 2131296346;

			// aapt resource value: 0x7f090061
			public const int textInputLayoutConfirmarSenha = 2131296353;

			// aapt resource value: 0x7f090055
			public const int textInputLayoutEmail = 2131296341;

			// aapt resource value: 0x7f09005b
			public const int textInputLayoutGenero = 2131296347;

			// aapt resource value: 0x7f090057
			public const int textInputLayoutNascimento = 2131296343;

			// aapt resource value: 0x7f090051
			public const int textInputLayoutNome = 2131296337;

			// aapt resource value: 0x7f09005f
			public const int textInputLayoutSenha = 2131296351;

			// aapt resource value: 0x7f090053
			public const int textInputLayoutSobrenome = 2131296339;

			// aapt resource value: 0x7f090059
			public const int textInputLayoutTelefone = 2131296345;

			// aapt resource value: 0x7f09012c
			public const int textTxtLoading = 2131296556;

			// aapt resource value: 0x7f09002d
			public const int textView_nome_estabelecimento = 2131296301;

			// aapt resource value: 0x7f09012e
			public const int textfield_login_email = 2131296558;

			// aapt resource value: 0x7f090130
			public const int textfield_login_senha = 2131296560;

			// aapt resource value: 0x7f090085
			public const int textview_BotaoRepetirServico = 2131296389;

			// aapt resource value: 0x7f09002e
			public const int textview_Pontuacao = 2131296302;

			// aapt resource value: 0x7f0900af
			public const int textview_data_validaode_cartao = 2131296431;

			// aapt resource value: 0x7f090033
			public const int textview_distancia = 2131296307;

			// aapt resource value: 0x7f09007c
			public const int textview_idEnderecoResultadoPorEstabelecimentos = 2131296380;

			// aapt resource value: 0x7f090081
			public const int textview_idTextViewQuantidadeDeAvaliacoes = 2131296385;

			// aapt resource value: 0x7f09007d
			public const int textview_idTextoDestanciaDoEstabalecimento = 2131296381;

			// aapt resource value: 0x7f090086
			public const int textview_idTextoDuracaoDoServico = 2131296390;

			// aapt resource value: 0x7f09011e
			public const int textview_loadingFooter = 2131296542;

			// aapt resource value: 0x7f0900b0
			public const int textview_pontos = 2131296432;

			// aapt resource value: 0x7f09002f
			public const int textview_pontos_a_vencer = 2131296303;

			// aapt resource value: 0x7f090031
			public const int textview_troca_disponivel = 2131296305;

			// aapt resource value: 0x7f0900c6
			public const int textview_tutorial_favoritos_descricao = 2131296454;

			// aapt resource value: 0x7f0900c5
			public const int textview_tutorial_favoritos_subtitulo = 2131296453;

			// aapt resource value: 0x7f0900c8
			public const int textview_tutorial_localizacao_descricao = 2131296456;

			// aapt resource value: 0x7f0900cf
			public const int textview_tutorial_pagamento_online_seguranca_descricao = 2131296463;

			// aapt resource value: 0x7f0900ce
			public const int textview_tutorial_pagamento_online_seguranca_titulo = 2131296462;

			// aapt resource value: 0x7f090004
			public const int toolbar = 2131296260;

			// aapt resource value: 0x7f090027
			public const int toolbarTitle = 2131296295;

			// aapt resource value: 0x7f090012
			public const int toolbarTitulo = 2131296274;

			// aapt resource value: 0x7f090172
			public const int toolbar_pesquisa = 2131296626;

			// aapt resource value: 0x7f09004f
			public const int toolbar_title = 2131296335;

			// aapt resource value: 0x7f090030
			public const int trocaDisponivel_Linear = 2131296304;

			// aapt resource value: 0x7f090182
			public const int trocar_senha_atual = 2131296642;

			// aapt resource value: 0x7f090186
			public const int trocar_senha_confirmacao = 2131296646;

			// aapt resource value: 0x7f090187
			public const int trocar_senha_confirmar = 2131296647;

			// aapt resource value: 0x7f090181
			public const int trocar_senha_label_atual = 2131296641;

			// aapt resource value: 0x7f090185
			public const int trocar_senha_label_confirmacao = 2131296645;

			// aapt resource value: 0x7f090183
			public const int trocar_senha_label_nova = 2131296643;

			// aapt resource value: 0x7f090184
			public const int trocar_senha_nova = 2131296644;

			// aapt resource value: 0x7f09018c
			public const int tutorial_pular = 2131296652;

			// aapt resource value: 0x7f09018b
			public const int tutorial_texto = 2131296651;

			// aapt resource value: 0x7f09018a
			public const int tutorial_titulo = 2131296650;

			// aapt resource value: 0x7f09000e
			public const int tv_cartao = 2131296270;

			// aapt resource value: 0x7f090121
			public const int tv_dia = 2131296545;

			// aapt resource value: 0x7f090005
			public const int tv_header_title = 2131296261;

			// aapt resource value: 0x7f09000f
			public const int tv_info = 2131296271;

			// aapt resource value: 0x7f090122
			public const int tv_mes = 2131296546;

			// aapt resource value: 0x7f090125
			public const int tv_msg_complementar = 2131296549;

			// aapt resource value: 0x7f090124
			public const int tv_msg_principal = 2131296548;

			// aapt resource value: 0x7f09010d
			public const int tv_pagamento_item_desconto_percentual = 2131296525;

			// aapt resource value: 0x7f09010a
			public const int tv_pagamento_item_servico = 2131296522;

			// aapt resource value: 0x7f09010b
			public const int tv_pagamento_item_servico_date = 2131296523;

			// aapt resource value: 0x7f09010e
			public const int tv_pagamento_item_valor = 2131296526;

			// aapt resource value: 0x7f09010c
			public const int tv_pagamento_item_valor_anterior = 2131296524;

			// aapt resource value: 0x7f09000a
			public const int tv_pagamento_monto_pagar = 2131296266;

			// aapt resource value: 0x7f090009
			public const int tv_pagamento_monto_pagar_anterior = 2131296265;

			// aapt resource value: 0x7f09000d
			public const int tv_pontos = 2131296269;

			// aapt resource value: 0x7f090127
			public const int tv_trocar = 2131296551;

			// aapt resource value: 0x7f090170
			public const int txtLoadingFooter = 2131296624;

			// aapt resource value: 0x7f09016f
			public const int txt_item_resultado_endereco = 2131296623;

			// aapt resource value: 0x7f0900db
			public const int txt_view_produtospontosdefidelidade_descricao = 2131296475;

			// aapt resource value: 0x7f0900dd
			public const int txt_view_produtospontosdefidelidade_pontos_texto = 2131296477;

			// aapt resource value: 0x7f0900dc
			public const int txt_view_produtospontosdefidelidade_pontos_valor = 2131296476;

			// aapt resource value: 0x7f0900da
			public const int txtview_header_nova_secao_produtos = 2131296474;

			// aapt resource value: 0x7f090116
			public const int txtview_nova_secao = 2131296534;

			// aapt resource value: 0x7f09011d
			public const int txtview_recycler_item_agendar = 2131296541;

			// aapt resource value: 0x7f090119
			public const int txtview_recycler_item_descricao = 2131296537;

			// aapt resource value: 0x7f09011c
			public const int txtview_recycler_item_quantidade_de_pontos_label = 2131296540;

			// aapt resource value: 0x7f09011b
			public const int txtview_recycler_item_quantidade_pontos = 2131296539;

			// aapt resource value: 0x7f090083
			public const int viewDivisoraRepetirServico = 2131296387;

			// aapt resource value: 0x7f090087
			public const int viewDivisoraRepetirServicoFinal = 2131296391;

			// aapt resource value: 0x7f090029
			public const int viewSemPontos = 2131296297;

			// aapt resource value: 0x7f090020
			public const int viewTelefone = 2131296288;

			// aapt resource value: 0x7f090117
			public const int view_divisor_nova_secao = 2131296535;

			// aapt resource value: 0x7f090129
			public const int view_linea_inf = 2131296553;

			// aapt resource value: 0x7f090120
			public const int view_linea_sup = 2131296544;

			// aapt resource value: 0x7f0900aa
			public const int view_sem_formas_de_pagamento = 2131296426;

			private Id()
			{
			}
		}

		public partial class Layout
		{

			// aapt resource value: 0x7f040004
			public const int ActivityBuscarEndereco = 2130968580;

			// aapt resource value: 0x7f040009
			public const int Cadastro = 2130968585;

			// aapt resource value: 0x7f040011
			public const int CartaoResultadoBuscaLayoutSecundario_new = 2130968593;

			// aapt resource value: 0x7f040010
			public const int CartaoResultadoBuscaLayout_new = 2130968592;

			// aapt resource value: 0x7f040026
			public const int FragmentBuscarEnderecoPorCep = 2130968614;

			// aapt resource value: 0x7f04003e
			public const int LoginLayout = 2130968638;

			// aapt resource value: 0x7f040041
			public const int MeusCompromissosDetalhes = 2130968641;

			// aapt resource value: 0x7f040043
			public const int RecuperarSenhaLayout = 2130968643;

			// aapt resource value: 0x7f040046
			public const int ResultadoPesquisaEndereco = 2130968646;

			// aapt resource value: 0x7f040047
			public const int ResultadoPesquisaLoadingFooter = 2130968647;

			// aapt resource value: 0x7f040048
			public const int ResultadosPesquisaActivity = 2130968648;

			// aapt resource value: 0x7f040000
			public const int activity_pagamento_online = 2130968576;

			// aapt resource value: 0x7f040001
			public const int activity_perfil_simples = 2130968577;

			// aapt resource value: 0x7f040002
			public const int activity_pontos_de_fidelidade = 2130968578;

			// aapt resource value: 0x7f040003
			public const int activity_trocarpontos = 2130968579;

			// aapt resource value: 0x7f040005
			public const int adapter_pontos = 2130968581;

			// aapt resource value: 0x7f040006
			public const int agendamento_activity = 2130968582;

			// aapt resource value: 0x7f040007
			public const int avaliacao_item_profissional = 2130968583;

			// aapt resource value: 0x7f040008
			public const int avaliacoes_activity = 2130968584;

			// aapt resource value: 0x7f04000a
			public const int cadastro_cartao_activity = 2130968586;

			// aapt resource value: 0x7f04000b
			public const int campos_do_formulario_perfil = 2130968587;

			// aapt resource value: 0x7f04000c
			public const int cancelamento_activity = 2130968588;

			// aapt resource value: 0x7f04000d
			public const int carousel_item_01 = 2130968589;

			// aapt resource value: 0x7f04000e
			public const int carousel_item_02 = 2130968590;

			// aapt resource value: 0x7f04000f
			public const int carousel_item_03 = 2130968591;

			// aapt resource value: 0x7f040012
			public const int endless_foot_loading_footer = 2130968594;

			// aapt resource value: 0x7f040013
			public const int erro_no_processamento_do_pagamento_activity = 2130968595;

			// aapt resource value: 0x7f040014
			public const int favoritos_activity = 2130968596;

			// aapt resource value: 0x7f040015
			public const int favoritos_lugares_card = 2130968597;

			// aapt resource value: 0x7f040016
			public const int favoritos_lugares_content_layout = 2130968598;

			// aapt resource value: 0x7f040017
			public const int favoritos_lugares_paginador = 2130968599;

			// aapt resource value: 0x7f040018
			public const int favoritos_profissionais_content_layout = 2130968600;

			// aapt resource value: 0x7f040019
			public const int favoritos_profissional_card = 2130968601;

			// aapt resource value: 0x7f04001a
			public const int formas_de_pagamento = 2130968602;

			// aapt resource value: 0x7f04001b
			public const int formas_de_pagamento_item = 2130968603;

			// aapt resource value: 0x7f04001c
			public const int fragment_busca_de_endereco = 2130968604;

			// aapt resource value: 0x7f04001d
			public const int fragment_carousel_fotos_estabelecimento = 2130968605;

			// aapt resource value: 0x7f04001e
			public const int fragment_meus_compromissos = 2130968606;

			// aapt resource value: 0x7f04001f
			public const int fragment_photo_options = 2130968607;

			// aapt resource value: 0x7f040020
			public const int fragment_tutorial_agendamento = 2130968608;

			// aapt resource value: 0x7f040021
			public const int fragment_tutorial_calendario = 2130968609;

			// aapt resource value: 0x7f040022
			public const int fragment_tutorial_favoritos = 2130968610;

			// aapt resource value: 0x7f040023
			public const int fragment_tutorial_localizacao = 2130968611;

			// aapt resource value: 0x7f040024
			public const int fragment_tutorial_notificacao = 2130968612;

			// aapt resource value: 0x7f040025
			public const int fragment_tutorial_pagamento_online_seguranca = 2130968613;

			// aapt resource value: 0x7f040027
			public const int fragmento_meus_descontos_pontos_de_fidelidade_historico = 2130968615;

			// aapt resource value: 0x7f040028
			public const int fragmento_meus_descontos_pontos_de_fidelidade_produtoscatalogo = 2130968616;

			// aapt resource value: 0x7f040029
			public const int fragmento_meus_descontos_produtoscatalogo_row = 2130968617;

			// aapt resource value: 0x7f04002a
			public const int home_activity = 2130968618;

			// aapt resource value: 0x7f04002b
			public const int home_item_categoria = 2130968619;

			// aapt resource value: 0x7f04002c
			public const int hotsite_activity = 2130968620;

			// aapt resource value: 0x7f04002d
			public const int hotsite_carousel_fotos = 2130968621;

			// aapt resource value: 0x7f04002e
			public const int hotsite_informacoes = 2130968622;

			// aapt resource value: 0x7f04002f
			public const int hotsite_item_categoria = 2130968623;

			// aapt resource value: 0x7f040030
			public const int hotsite_item_pacote = 2130968624;

			// aapt resource value: 0x7f040031
			public const int hotsite_item_servico = 2130968625;

			// aapt resource value: 0x7f040032
			public const int hotsite_localizacao = 2130968626;

			// aapt resource value: 0x7f040033
			public const int hotsite_pacotes = 2130968627;

			// aapt resource value: 0x7f040034
			public const int hotsite_profissionais = 2130968628;

			// aapt resource value: 0x7f040035
			public const int hotsite_servicos = 2130968629;

			// aapt resource value: 0x7f040036
			public const int item_agendamento_opcao = 2130968630;

			// aapt resource value: 0x7f040037
			public const int item_list_pagamento_online = 2130968631;

			// aapt resource value: 0x7f040038
			public const int item_meus_compromissos = 2130968632;

			// aapt resource value: 0x7f040039
			public const int item_servico_recyclerview = 2130968633;

			// aapt resource value: 0x7f04003a
			public const int itemview_footer = 2130968634;

			// aapt resource value: 0x7f04003b
			public const int itemview_mensagem_historico = 2130968635;

			// aapt resource value: 0x7f04003c
			public const int listar_notificacoes_activity = 2130968636;

			// aapt resource value: 0x7f04003d
			public const int load_data = 2130968637;

			// aapt resource value: 0x7f04003f
			public const int meus_compromissos = 2130968639;

			// aapt resource value: 0x7f040040
			public const int meus_compromissos_tela_pequena = 2130968640;

			// aapt resource value: 0x7f040042
			public const int notificacao_item = 2130968642;

			// aapt resource value: 0x7f040044
			public const int resultado_pagamento_online_activity = 2130968644;

			// aapt resource value: 0x7f040045
			public const int resultado_pesquisa_por_endereco_activity = 2130968645;

			// aapt resource value: 0x7f040049
			public const int servicos_layout = 2130968649;

			// aapt resource value: 0x7f04004a
			public const int splash_screen_activity = 2130968650;

			// aapt resource value: 0x7f04004b
			public const int toolbar = 2130968651;

			// aapt resource value: 0x7f04004c
			public const int trocar_senha_activity = 2130968652;

			// aapt resource value: 0x7f04004d
			public const int tutorial = 2130968653;

			private Layout()
			{
			}
		}

		public partial class Menu
		{

			// aapt resource value: 0x7f0c0001
			public const int MenuExtratoPontos = 2131492865;

			// aapt resource value: 0x7f0c0000
			public const int home_menu = 2131492864;

			// aapt resource value: 0x7f0c0002
			public const int search_menu = 2131492866;

			private Menu()
			{
			}
		}

		public partial class Mipmap
		{

			// aapt resource value: 0x7f030000
			public const int estabelecimentos_avatar_generico = 2130903040;

			// aapt resource value: 0x7f030001
			public const int titulo_cancelamento = 2130903041;

			// aapt resource value: 0x7f030002
			public const int titulo_cancelamento_apos_24_horas = 2130903042;

			private Mipmap()
			{
			}
		}

		public partial class String
		{

			// aapt resource value: 0x7f0a001c
			public const int BuscarOuCategoria = 2131361820;

			// aapt resource value: 0x7f0a001d
			public const int Entrar = 2131361821;

			// aapt resource value: 0x7f0a001e
			public const int TextoSecaoRecuperarSenha = 2131361822;

			// aapt resource value: 0x7f0a001f
			public const int TituloBuscarEnderecoActivity = 2131361823;

			// aapt resource value: 0x7f0a0024
			public const int agendamento_confirmar = 2131361828;

			// aapt resource value: 0x7f0a0020
			public const int agendamento_escolha_um_horario = 2131361824;

			// aapt resource value: 0x7f0a0021
			public const int agendamento_reagendado = 2131361825;

			// aapt resource value: 0x7f0a0022
			public const int agendamento_realizado = 2131361826;

			// aapt resource value: 0x7f0a0023
			public const int agendamento_ver_horarios = 2131361827;

			// aapt resource value: 0x7f0a0000
			public const int app_name = 2131361792;

			// aapt resource value: 0x7f0a0048
			public const int avaliacao_enviar = 2131361864;

			// aapt resource value: 0x7f0a0025
			public const int aviso = 2131361829;

			// aapt resource value: 0x7f0a004e
			public const int busca_endereco_buscar = 2131361870;

			// aapt resource value: 0x7f0a004d
			public const int busca_endereco_logradouro = 2131361869;

			// aapt resource value: 0x7f0a0026
			public const int cadastro_cartao_cvv = 2131361830;

			// aapt resource value: 0x7f0a0027
			public const int cadastro_cartao_cvv_invalido = 2131361831;

			// aapt resource value: 0x7f0a0028
			public const int cadastro_cartao_numero = 2131361832;

			// aapt resource value: 0x7f0a0029
			public const int cadastro_cartao_numero_invalido = 2131361833;

			// aapt resource value: 0x7f0a002e
			public const int cadastro_cartao_proximo = 2131361838;

			// aapt resource value: 0x7f0a002a
			public const int cadastro_cartao_titular = 2131361834;

			// aapt resource value: 0x7f0a002b
			public const int cadastro_cartao_titular_obrigatorio = 2131361835;

			// aapt resource value: 0x7f0a002c
			public const int cadastro_cartao_validade = 2131361836;

			// aapt resource value: 0x7f0a002d
			public const int cadastro_cartao_validade_invalida = 2131361837;

			// aapt resource value: 0x7f0a0016
			public const int cancelamento_apos_24_horas = 2131361814;

			// aapt resource value: 0x7f0a0015
			public const int cancelamento_ate_24_horas = 2131361813;

			// aapt resource value: 0x7f0a0046
			public const int cancelamento_confirmar = 2131361862;

			// aapt resource value: 0x7f0a0047
			public const int cancelamento_motivo = 2131361863;

			// aapt resource value: 0x7f0a004f
			public const int compromisso_pagar = 2131361871;

			// aapt resource value: 0x7f0a002f
			public const int confirmarExclusao = 2131361839;

			// aapt resource value: 0x7f0a0030
			public const int confirmarExclusaoCartaoMsg = 2131361840;

			// aapt resource value: 0x7f0a0051
			public const int erro_pagamento_voltar = 2131361873;

			// aapt resource value: 0x7f0a0031
			public const int home_minha_localizacao = 2131361841;

			// aapt resource value: 0x7f0a0034
			public const int home_perto_de_mim = 2131361844;

			// aapt resource value: 0x7f0a0032
			public const int home_pesquisa_hint = 2131361842;

			// aapt resource value: 0x7f0a0033
			public const int home_pesquisar = 2131361843;

			// aapt resource value: 0x7f0a0036
			public const int hotsite_avaliar = 2131361846;

			// aapt resource value: 0x7f0a0035
			public const int hotsite_compartilhar = 2131361845;

			// aapt resource value: 0x7f0a0037
			public const int informacoes_servico_page_title = 2131361847;

			// aapt resource value: 0x7f0a0057
			public const int menu_carteira = 2131361879;

			// aapt resource value: 0x7f0a0055
			public const int menu_compromissos = 2131361877;

			// aapt resource value: 0x7f0a0052
			public const int menu_entrar = 2131361874;

			// aapt resource value: 0x7f0a005a
			public const int menu_extrato = 2131361882;

			// aapt resource value: 0x7f0a0056
			public const int menu_favoritos = 2131361878;

			// aapt resource value: 0x7f0a0059
			public const int menu_notificacoes = 2131361881;

			// aapt resource value: 0x7f0a0053
			public const int menu_perfil = 2131361875;

			// aapt resource value: 0x7f0a0058
			public const int menu_pontos = 2131361880;

			// aapt resource value: 0x7f0a0054
			public const int menu_sair = 2131361876;

			// aapt resource value: 0x7f0a0038
			public const int message_servico_expirado = 2131361848;

			// aapt resource value: 0x7f0a0039
			public const int meus_agendamentos_page_title = 2131361849;

			// aapt resource value: 0x7f0a003a
			public const int nav_chave_todos_beneficios = 2131361850;

			// aapt resource value: 0x7f0a003b
			public const int pontos_de_fidelidade_toolbar_titulo = 2131361851;

			// aapt resource value: 0x7f0a003c
			public const int precoGratuito = 2131361852;

			// aapt resource value: 0x7f0a003d
			public const int precoOculto = 2131361853;

			// aapt resource value: 0x7f0a003e
			public const int programaDeFidelidade_toolbar_titulo = 2131361854;

			// aapt resource value: 0x7f0a0050
			public const int resultado_pagamento_concluir = 2131361872;

			// aapt resource value: 0x7f0a0001
			public const int selecione_o_local = 2131361793;

			// aapt resource value: 0x7f0a003f
			public const int signup = 2131361855;

			// aapt resource value: 0x7f0a0040
			public const int str_erro_a8_callcenter = 2131361856;

			// aapt resource value: 0x7f0a0042
			public const int str_erro_a8_callcenter_cancelar = 2131361858;

			// aapt resource value: 0x7f0a0043
			public const int str_erro_a8_callcenter_cancelar_texto = 2131361859;

			// aapt resource value: 0x7f0a0041
			public const int str_erro_a8_callcenter_texto = 2131361857;

			// aapt resource value: 0x7f0a0044
			public const int str_meus_compromissos_detalhe_mais_opcoes = 2131361860;

			// aapt resource value: 0x7f0a0045
			public const int str_meus_compromissos_tela_agendamento = 2131361861;

			// aapt resource value: 0x7f0a0049
			public const int trocar_senha_atual = 2131361865;

			// aapt resource value: 0x7f0a004b
			public const int trocar_senha_confirmacao = 2131361867;

			// aapt resource value: 0x7f0a004c
			public const int trocar_senha_confirmar = 2131361868;

			// aapt resource value: 0x7f0a004a
			public const int trocar_senha_nova = 2131361866;

			// aapt resource value: 0x7f0a0018
			public const int tutorialCancelamentoApos24Horas = 2131361816;

			// aapt resource value: 0x7f0a0017
			public const int tutorialCancelamentoAte24Horas = 2131361815;

			// aapt resource value: 0x7f0a001b
			public const int tutorialPagamentoConcluir = 2131361819;

			// aapt resource value: 0x7f0a001a
			public const int tutorialPagamentoProximo = 2131361818;

			// aapt resource value: 0x7f0a0019
			public const int tutorialPagamentoVoltar = 2131361817;

			// aapt resource value: 0x7f0a0009
			public const int tutorial_agendamento_descricao = 2131361801;

			// aapt resource value: 0x7f0a000f
			public const int tutorial_calendario_continuar = 2131361807;

			// aapt resource value: 0x7f0a000e
			public const int tutorial_calendario_descricao = 2131361806;

			// aapt resource value: 0x7f0a0003
			public const int tutorial_continuar = 2131361795;

			// aapt resource value: 0x7f0a000b
			public const int tutorial_favoritos_descricao = 2131361803;

			// aapt resource value: 0x7f0a000d
			public const int tutorial_favoritos_descricao_alt = 2131361805;

			// aapt resource value: 0x7f0a000a
			public const int tutorial_favoritos_titulo = 2131361802;

			// aapt resource value: 0x7f0a000c
			public const int tutorial_favoritos_titulo_alt = 2131361804;

			// aapt resource value: 0x7f0a0008
			public const int tutorial_local_localizacao_descricao = 2131361800;

			// aapt resource value: 0x7f0a0007
			public const int tutorial_localizacao_descricao = 2131361799;

			// aapt resource value: 0x7f0a0006
			public const int tutorial_localizacao_titulo = 2131361798;

			// aapt resource value: 0x7f0a0010
			public const int tutorial_notificacao_descricao = 2131361808;

			// aapt resource value: 0x7f0a0014
			public const int tutorial_pagamento_online_cancelamento_politica = 2131361812;

			// aapt resource value: 0x7f0a0012
			public const int tutorial_pagamento_online_seguranca_descricao = 2131361810;

			// aapt resource value: 0x7f0a0011
			public const int tutorial_pagamento_online_seguranca_titulo = 2131361809;

			// aapt resource value: 0x7f0a0013
			public const int tutorial_pagamento_online_seguranca_voltar_agendamento = 2131361811;

			// aapt resource value: 0x7f0a0005
			public const int tutorial_proximo = 2131361797;

			// aapt resource value: 0x7f0a0002
			public const int tutorial_pular = 2131361794;

			// aapt resource value: 0x7f0a0004
			public const int tutorial_voltar = 2131361796;

			private String()
			{
			}
		}

		public partial class Style
		{

			// aapt resource value: 0x7f0b0000
			public const int AppTheme = 2131427328;

			// aapt resource value: 0x7f0b0001
			public const int Theme_Transparent = 2131427329;

			private Style()
			{
			}
		}

		public partial class Styleable
		{

			public static int[] RangeSliderControl = new int[] { 2130771968, 2130771969, 2130771970, 2130771971, 2130771972, 2130771973, 2130771974, 2130771975, 2130771976, 2130771977, 2130771978, 2130771979, 2130771980, 2130771981, 2130771982, 2130771983, 2130771984, 2130771985, 2130771986, 2130771987, 2130771988, 2130771989, 2130771990, 2130771991 };

			// aapt resource value: 1
			public const int RangeSliderControl_absoluteMaxValue = 1;

			// aapt resource value: 0
			public const int RangeSliderControl_absoluteMinValue = 0;

			// aapt resource value: 20
			public const int RangeSliderControl_activateOnDefaultValues = 20;

			// aapt resource value: 10
			public const int RangeSliderControl_activeColor = 10;

			// aapt resource value: 5
			public const int RangeSliderControl_alwaysActive = 5;

			// aapt resource value: 8
			public const int RangeSliderControl_barHeight = 8;

			// aapt resource value: 9
			public const int RangeSliderControl_defaultColor = 9;

			// aapt resource value: 7
			public const int RangeSliderControl_internalPadding = 7;

			// aapt resource value: 3
			public const int RangeSliderControl_maxThumbHidden = 3;

			// aapt resource value: 2
			public const int RangeSliderControl_minThumbHidden = 2;

			// aapt resource value: 4
			public const int RangeSliderControl_showRangeLabels = 4;

			// aapt resource value: 21
			public const int RangeSliderControl_stepValue = 21;

			// aapt resource value: 22
			public const int RangeSliderControl_stepValueContinuously = 22;

			// aapt resource value: 11
			public const int RangeSliderControl_textAboveThumbsColor = 11;

			// aapt resource value: 23
			public const int RangeSliderControl_textSize = 23;

			// aapt resource value: 14
			public const int RangeSliderControl_thumbDisabled = 14;

			// aapt resource value: 12
			public const int RangeSliderControl_thumbNormal = 12;

			// aapt resource value: 13
			public const int RangeSliderControl_thumbPressed = 13;

			// aapt resource value: 15
			public const int RangeSliderControl_thumbShadow = 15;

			// aapt resource value: 19
			public const int RangeSliderControl_thumbShadowBlur = 19;

			// aapt resource value: 16
			public const int RangeSliderControl_thumbShadowColor = 16;

			// aapt resource value: 17
			public const int RangeSliderControl_thumbShadowXOffset = 17;

			// aapt resource value: 18
			public const int RangeSliderControl_thumbShadowYOffset = 18;

			// aapt resource value: 6
			public const int RangeSliderControl_valuesAboveThumbs = 6;

			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
