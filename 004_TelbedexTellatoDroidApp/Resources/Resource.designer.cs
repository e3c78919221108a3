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

		public partial class Attribute
		{

			private Attribute()
			{
			}
		}

		public partial class Color
		{

			// aapt resource value: 0x7f060002
			public const int colorAccent = 2131099650;

			// aapt resource value: 0x7f060003
			public const int colorActionbarBuscandoEmBackArrow = 2131099651;

			// aapt resource value: 0x7f060000
			public const int colorPrimary = 2131099648;

			// aapt resource value: 0x7f060001
			public const int colorPrimaryDark = 2131099649;

			private Color()
			{
			}
		}

		public partial class Drawable
		{

			// aapt resource value: 0x7f020000
			public const int ic_arrow_back = 2130837504;

			// aapt resource value: 0x7f020001
			public const int ic_tellato = 2130837505;

			// aapt resource value: 0x7f020002
			public const int icon_cadeado = 2130837506;

			private Drawable()
			{
			}
		}

		public partial class Id
		{

			// aapt resource value: 0x7f090017
			public const int botao_fechar = 2131296279;

			// aapt resource value: 0x7f090004
			public const int button_tutorial_calendario_continuar = 2131296260;

			// aapt resource value: 0x7f09000b
			public const int button_tutorial_continuar = 2131296267;

			// aapt resource value: 0x7f090012
			public const int button_tutorial_pagamento_online_seguranca_direita = 2131296274;

			// aapt resource value: 0x7f090011
			public const int button_tutorial_pagamento_online_seguranca_esquerda = 2131296273;

			// aapt resource value: 0x7f090002
			public const int button_tutorial_proximo = 2131296258;

			// aapt resource value: 0x7f09000a
			public const int button_tutorial_pular = 2131296266;

			// aapt resource value: 0x7f090001
			public const int button_tutorial_voltar = 2131296257;

			// aapt resource value: 0x7f09000e
			public const int imageview_tutorial_pagamento_online_seguranca_icone = 2131296270;

			// aapt resource value: 0x7f090000
			public const int layout_tutorial_agendamento = 2131296256;

			// aapt resource value: 0x7f090003
			public const int layout_tutorial_calendario = 2131296259;

			// aapt resource value: 0x7f090005
			public const int layout_tutorial_favoritos = 2131296261;

			// aapt resource value: 0x7f090008
			public const int layout_tutorial_localizacao = 2131296264;

			// aapt resource value: 0x7f09000c
			public const int layout_tutorial_notificacao = 2131296268;

			// aapt resource value: 0x7f09000d
			public const int layout_tutorial_pagamento_online_seguranca = 2131296269;

			// aapt resource value: 0x7f090016
			public const int leiam_se_o_estabelecimento_opera_online = 2131296278;

			// aapt resource value: 0x7f09001b
			public const int proximo = 2131296283;

			// aapt resource value: 0x7f090013
			public const int splash_activity_background_layout = 2131296275;

			// aapt resource value: 0x7f090007
			public const int textview_tutorial_favoritos_descricao = 2131296263;

			// aapt resource value: 0x7f090006
			public const int textview_tutorial_favoritos_subtitulo = 2131296262;

			// aapt resource value: 0x7f090009
			public const int textview_tutorial_localizacao_descricao = 2131296265;

			// aapt resource value: 0x7f090010
			public const int textview_tutorial_pagamento_online_seguranca_descricao = 2131296272;

			// aapt resource value: 0x7f09000f
			public const int textview_tutorial_pagamento_online_seguranca_titulo = 2131296271;

			// aapt resource value: 0x7f090014
			public const int toolbar = 2131296276;

			// aapt resource value: 0x7f090015
			public const int toolbarTitle = 2131296277;

			// aapt resource value: 0x7f09001a
			public const int tutorial_pular = 2131296282;

			// aapt resource value: 0x7f090019
			public const int tutorial_texto = 2131296281;

			// aapt resource value: 0x7f090018
			public const int tutorial_titulo = 2131296280;

			private Id()
			{
			}
		}

		public partial class Layout
		{

			// aapt resource value: 0x7f040000
			public const int fragment_tutorial_agendamento = 2130968576;

			// aapt resource value: 0x7f040001
			public const int fragment_tutorial_calendario = 2130968577;

			// aapt resource value: 0x7f040002
			public const int fragment_tutorial_favoritos = 2130968578;

			// aapt resource value: 0x7f040003
			public const int fragment_tutorial_localizacao = 2130968579;

			// aapt resource value: 0x7f040004
			public const int fragment_tutorial_notificacao = 2130968580;

			// aapt resource value: 0x7f040005
			public const int fragment_tutorial_pagamento_online_seguranca = 2130968581;

			// aapt resource value: 0x7f040006
			public const int home_activity = 2130968582;

			// aapt resource value: 0x7f040007
			public const int splash_screen_activity = 2130968583;

			// aapt resource value: 0x7f040008
			public const int toolbar = 2130968584;

			// aapt resource value: 0x7f040009
			public const int tutorial = 2130968585;

			private Layout()
			{
			}
		}

		public partial class Mipmap
		{

			// aapt resource value: 0x7f030000
			public const int titulo_cancelamento = 2130903040;

			// aapt resource value: 0x7f030001
			public const int titulo_cancelamento_apos_24_horas = 2130903041;

			private Mipmap()
			{
			}
		}

		public partial class String
		{

			// aapt resource value: 0x7f070000
			public const int app_name = 2131165184;

			// aapt resource value: 0x7f070016
			public const int cancelamento_apos_24_horas = 2131165206;

			// aapt resource value: 0x7f070015
			public const int cancelamento_ate_24_horas = 2131165205;

			// aapt resource value: 0x7f070001
			public const int selecione_o_local = 2131165185;

			// aapt resource value: 0x7f070018
			public const int tutorialCancelamentoApos24Horas = 2131165208;

			// aapt resource value: 0x7f070017
			public const int tutorialCancelamentoAte24Horas = 2131165207;

			// aapt resource value: 0x7f07001b
			public const int tutorialPagamentoConcluir = 2131165211;

			// aapt resource value: 0x7f07001a
			public const int tutorialPagamentoProximo = 2131165210;

			// aapt resource value: 0x7f070019
			public const int tutorialPagamentoVoltar = 2131165209;

			// aapt resource value: 0x7f070009
			public const int tutorial_agendamento_descricao = 2131165193;

			// aapt resource value: 0x7f07000f
			public const int tutorial_calendario_continuar = 2131165199;

			// aapt resource value: 0x7f07000e
			public const int tutorial_calendario_descricao = 2131165198;

			// aapt resource value: 0x7f070003
			public const int tutorial_continuar = 2131165187;

			// aapt resource value: 0x7f07000b
			public const int tutorial_favoritos_descricao = 2131165195;

			// aapt resource value: 0x7f07000d
			public const int tutorial_favoritos_descricao_alt = 2131165197;

			// aapt resource value: 0x7f07000a
			public const int tutorial_favoritos_titulo = 2131165194;

			// aapt resource value: 0x7f07000c
			public const int tutorial_favoritos_titulo_alt = 2131165196;

			// aapt resource value: 0x7f070008
			public const int tutorial_local_localizacao_descricao = 2131165192;

			// aapt resource value: 0x7f070007
			public const int tutorial_localizacao_descricao = 2131165191;

			// aapt resource value: 0x7f070006
			public const int tutorial_localizacao_titulo = 2131165190;

			// aapt resource value: 0x7f070010
			public const int tutorial_notificacao_descricao = 2131165200;

			// aapt resource value: 0x7f070014
			public const int tutorial_pagamento_online_cancelamento_politica = 2131165204;

			// aapt resource value: 0x7f070012
			public const int tutorial_pagamento_online_seguranca_descricao = 2131165202;

			// aapt resource value: 0x7f070011
			public const int tutorial_pagamento_online_seguranca_titulo = 2131165201;

			// aapt resource value: 0x7f070013
			public const int tutorial_pagamento_online_seguranca_voltar_agendamento = 2131165203;

			// aapt resource value: 0x7f070005
			public const int tutorial_proximo = 2131165189;

			// aapt resource value: 0x7f070002
			public const int tutorial_pular = 2131165186;

			// aapt resource value: 0x7f070004
			public const int tutorial_voltar = 2131165188;

			private String()
			{
			}
		}

		public partial class Style
		{

			// aapt resource value: 0x7f080000
			public const int AppTheme = 2131230720;

			// aapt resource value: 0x7f080001
			public const int Theme_Transparent = 2131230721;

			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
