#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("Lanvevio.Resource", IsApplication=true)]

namespace Lanvevio
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::ModernHttpClient.Resource.String.library_name = global::Lanvevio.Resource.String.library_name;
			global::SQLite.Resource.String.ApplicationName = global::Lanvevio.Resource.String.ApplicationName;
			global::SQLite.Resource.String.Hello = global::Lanvevio.Resource.String.Hello;
		}
		
		public class Animation
		{
			
			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_slide_in_bottom = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_slide_in_top = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_slide_out_bottom = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_slide_out_top = 2130968581;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Array
		{
			
			// aapt resource value: 0x7f0c0000
			public const int countarray = 2131492864;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f010010
			public const int actionBarDivider = 2130771984;
			
			// aapt resource value: 0x7f010011
			public const int actionBarItemBackground = 2130771985;
			
			// aapt resource value: 0x7f01000f
			public const int actionBarSize = 2130771983;
			
			// aapt resource value: 0x7f01000d
			public const int actionBarSplitStyle = 2130771981;
			
			// aapt resource value: 0x7f01000c
			public const int actionBarStyle = 2130771980;
			
			// aapt resource value: 0x7f010009
			public const int actionBarTabBarStyle = 2130771977;
			
			// aapt resource value: 0x7f010008
			public const int actionBarTabStyle = 2130771976;
			
			// aapt resource value: 0x7f01000a
			public const int actionBarTabTextStyle = 2130771978;
			
			// aapt resource value: 0x7f01000e
			public const int actionBarWidgetTheme = 2130771982;
			
			// aapt resource value: 0x7f010017
			public const int actionButtonStyle = 2130771991;
			
			// aapt resource value: 0x7f010048
			public const int actionDropDownStyle = 2130772040;
			
			// aapt resource value: 0x7f01004f
			public const int actionLayout = 2130772047;
			
			// aapt resource value: 0x7f010012
			public const int actionMenuTextAppearance = 2130771986;
			
			// aapt resource value: 0x7f010013
			public const int actionMenuTextColor = 2130771987;
			
			// aapt resource value: 0x7f01003d
			public const int actionModeBackground = 2130772029;
			
			// aapt resource value: 0x7f01003c
			public const int actionModeCloseButtonStyle = 2130772028;
			
			// aapt resource value: 0x7f01003f
			public const int actionModeCloseDrawable = 2130772031;
			
			// aapt resource value: 0x7f010041
			public const int actionModeCopyDrawable = 2130772033;
			
			// aapt resource value: 0x7f010040
			public const int actionModeCutDrawable = 2130772032;
			
			// aapt resource value: 0x7f010045
			public const int actionModeFindDrawable = 2130772037;
			
			// aapt resource value: 0x7f010042
			public const int actionModePasteDrawable = 2130772034;
			
			// aapt resource value: 0x7f010047
			public const int actionModePopupWindowStyle = 2130772039;
			
			// aapt resource value: 0x7f010043
			public const int actionModeSelectAllDrawable = 2130772035;
			
			// aapt resource value: 0x7f010044
			public const int actionModeShareDrawable = 2130772036;
			
			// aapt resource value: 0x7f01003e
			public const int actionModeSplitBackground = 2130772030;
			
			// aapt resource value: 0x7f01003b
			public const int actionModeStyle = 2130772027;
			
			// aapt resource value: 0x7f010046
			public const int actionModeWebSearchDrawable = 2130772038;
			
			// aapt resource value: 0x7f01000b
			public const int actionOverflowButtonStyle = 2130771979;
			
			// aapt resource value: 0x7f010051
			public const int actionProviderClass = 2130772049;
			
			// aapt resource value: 0x7f010050
			public const int actionViewClass = 2130772048;
			
			// aapt resource value: 0x7f01006d
			public const int activityChooserViewStyle = 2130772077;
			
			// aapt resource value: 0x7f01006f
			public const int adSize = 2130772079;
			
			// aapt resource value: 0x7f010070
			public const int adUnitId = 2130772080;
			
			// aapt resource value: 0x7f010030
			public const int background = 2130772016;
			
			// aapt resource value: 0x7f010032
			public const int backgroundSplit = 2130772018;
			
			// aapt resource value: 0x7f010031
			public const int backgroundStacked = 2130772017;
			
			// aapt resource value: 0x7f010019
			public const int buttonBarButtonStyle = 2130771993;
			
			// aapt resource value: 0x7f010018
			public const int buttonBarStyle = 2130771992;
			
			// aapt resource value: 0x7f010072
			public const int cameraBearing = 2130772082;
			
			// aapt resource value: 0x7f010073
			public const int cameraTargetLat = 2130772083;
			
			// aapt resource value: 0x7f010074
			public const int cameraTargetLng = 2130772084;
			
			// aapt resource value: 0x7f010075
			public const int cameraTilt = 2130772085;
			
			// aapt resource value: 0x7f010076
			public const int cameraZoom = 2130772086;
			
			// aapt resource value: 0x7f010033
			public const int customNavigationLayout = 2130772019;
			
			// aapt resource value: 0x7f010055
			public const int disableChildrenWhenDisabled = 2130772053;
			
			// aapt resource value: 0x7f010029
			public const int displayOptions = 2130772009;
			
			// aapt resource value: 0x7f01002f
			public const int divider = 2130772015;
			
			// aapt resource value: 0x7f01001c
			public const int dividerHorizontal = 2130771996;
			
			// aapt resource value: 0x7f010057
			public const int dividerPadding = 2130772055;
			
			// aapt resource value: 0x7f01001b
			public const int dividerVertical = 2130771995;
			
			// aapt resource value: 0x7f010022
			public const int dropDownListViewStyle = 2130772002;
			
			// aapt resource value: 0x7f010049
			public const int dropdownListPreferredItemHeight = 2130772041;
			
			// aapt resource value: 0x7f01006c
			public const int expandActivityOverflowButtonDrawable = 2130772076;
			
			// aapt resource value: 0x7f010000
			public const int externalRouteEnabledDrawable = 2130771968;
			
			// aapt resource value: 0x7f010027
			public const int height = 2130772007;
			
			// aapt resource value: 0x7f010014
			public const int homeAsUpIndicator = 2130771988;
			
			// aapt resource value: 0x7f010034
			public const int homeLayout = 2130772020;
			
			// aapt resource value: 0x7f01002d
			public const int icon = 2130772013;
			
			// aapt resource value: 0x7f01005b
			public const int iconifiedByDefault = 2130772059;
			
			// aapt resource value: 0x7f010036
			public const int indeterminateProgressStyle = 2130772022;
			
			// aapt resource value: 0x7f01006b
			public const int initialActivityCount = 2130772075;
			
			// aapt resource value: 0x7f01005a
			public const int isLightTheme = 2130772058;
			
			// aapt resource value: 0x7f010038
			public const int itemPadding = 2130772024;
			
			// aapt resource value: 0x7f01004d
			public const int listChoiceBackgroundIndicator = 2130772045;
			
			// aapt resource value: 0x7f010023
			public const int listPopupWindowStyle = 2130772003;
			
			// aapt resource value: 0x7f01001d
			public const int listPreferredItemHeight = 2130771997;
			
			// aapt resource value: 0x7f01001f
			public const int listPreferredItemHeightLarge = 2130771999;
			
			// aapt resource value: 0x7f01001e
			public const int listPreferredItemHeightSmall = 2130771998;
			
			// aapt resource value: 0x7f010020
			public const int listPreferredItemPaddingLeft = 2130772000;
			
			// aapt resource value: 0x7f010021
			public const int listPreferredItemPaddingRight = 2130772001;
			
			// aapt resource value: 0x7f01002e
			public const int logo = 2130772014;
			
			// aapt resource value: 0x7f010071
			public const int mapType = 2130772081;
			
			// aapt resource value: 0x7f010001
			public const int mediaRouteButtonStyle = 2130771969;
			
			// aapt resource value: 0x7f010003
			public const int mediaRouteConnectingDrawable = 2130771971;
			
			// aapt resource value: 0x7f010002
			public const int mediaRouteOffDrawable = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int mediaRouteOnDrawable = 2130771972;
			
			// aapt resource value: 0x7f010028
			public const int navigationMode = 2130772008;
			
			// aapt resource value: 0x7f01003a
			public const int paddingEnd = 2130772026;
			
			// aapt resource value: 0x7f010039
			public const int paddingStart = 2130772025;
			
			// aapt resource value: 0x7f01004c
			public const int panelMenuListTheme = 2130772044;
			
			// aapt resource value: 0x7f01004b
			public const int panelMenuListWidth = 2130772043;
			
			// aapt resource value: 0x7f01004a
			public const int popupMenuStyle = 2130772042;
			
			// aapt resource value: 0x7f010054
			public const int popupPromptView = 2130772052;
			
			// aapt resource value: 0x7f010037
			public const int progressBarPadding = 2130772023;
			
			// aapt resource value: 0x7f010035
			public const int progressBarStyle = 2130772021;
			
			// aapt resource value: 0x7f010052
			public const int prompt = 2130772050;
			
			// aapt resource value: 0x7f01005c
			public const int queryHint = 2130772060;
			
			// aapt resource value: 0x7f01005d
			public const int searchDropdownBackground = 2130772061;
			
			// aapt resource value: 0x7f010066
			public const int searchResultListItemHeight = 2130772070;
			
			// aapt resource value: 0x7f01006a
			public const int searchViewAutoCompleteTextView = 2130772074;
			
			// aapt resource value: 0x7f01005e
			public const int searchViewCloseIcon = 2130772062;
			
			// aapt resource value: 0x7f010062
			public const int searchViewEditQuery = 2130772066;
			
			// aapt resource value: 0x7f010063
			public const int searchViewEditQueryBackground = 2130772067;
			
			// aapt resource value: 0x7f01005f
			public const int searchViewGoIcon = 2130772063;
			
			// aapt resource value: 0x7f010060
			public const int searchViewSearchIcon = 2130772064;
			
			// aapt resource value: 0x7f010064
			public const int searchViewTextField = 2130772068;
			
			// aapt resource value: 0x7f010065
			public const int searchViewTextFieldRight = 2130772069;
			
			// aapt resource value: 0x7f010061
			public const int searchViewVoiceIcon = 2130772065;
			
			// aapt resource value: 0x7f01001a
			public const int selectableItemBackground = 2130771994;
			
			// aapt resource value: 0x7f01004e
			public const int showAsAction = 2130772046;
			
			// aapt resource value: 0x7f010056
			public const int showDividers = 2130772054;
			
			// aapt resource value: 0x7f010059
			public const int spinnerDropDownItemStyle = 2130772057;
			
			// aapt resource value: 0x7f010053
			public const int spinnerMode = 2130772051;
			
			// aapt resource value: 0x7f010058
			public const int spinnerStyle = 2130772056;
			
			// aapt resource value: 0x7f01002a
			public const int subtitle = 2130772010;
			
			// aapt resource value: 0x7f01002c
			public const int subtitleTextStyle = 2130772012;
			
			// aapt resource value: 0x7f01006e
			public const int textAllCaps = 2130772078;
			
			// aapt resource value: 0x7f010015
			public const int textAppearanceLargePopupMenu = 2130771989;
			
			// aapt resource value: 0x7f010024
			public const int textAppearanceListItem = 2130772004;
			
			// aapt resource value: 0x7f010025
			public const int textAppearanceListItemSmall = 2130772005;
			
			// aapt resource value: 0x7f010068
			public const int textAppearanceSearchResultSubtitle = 2130772072;
			
			// aapt resource value: 0x7f010067
			public const int textAppearanceSearchResultTitle = 2130772071;
			
			// aapt resource value: 0x7f010016
			public const int textAppearanceSmallPopupMenu = 2130771990;
			
			// aapt resource value: 0x7f010069
			public const int textColorSearchUrl = 2130772073;
			
			// aapt resource value: 0x7f010026
			public const int title = 2130772006;
			
			// aapt resource value: 0x7f01002b
			public const int titleTextStyle = 2130772011;
			
			// aapt resource value: 0x7f010077
			public const int uiCompass = 2130772087;
			
			// aapt resource value: 0x7f010078
			public const int uiRotateGestures = 2130772088;
			
			// aapt resource value: 0x7f010079
			public const int uiScrollGestures = 2130772089;
			
			// aapt resource value: 0x7f01007a
			public const int uiTiltGestures = 2130772090;
			
			// aapt resource value: 0x7f01007b
			public const int uiZoomControls = 2130772091;
			
			// aapt resource value: 0x7f01007c
			public const int uiZoomGestures = 2130772092;
			
			// aapt resource value: 0x7f01007d
			public const int useViewLifecycle = 2130772093;
			
			// aapt resource value: 0x7f010005
			public const int windowActionBar = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int windowActionBarOverlay = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int windowSplitActionBar = 2130771975;
			
			// aapt resource value: 0x7f01007e
			public const int zOrderOnTop = 2130772094;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Boolean
		{
			
			// aapt resource value: 0x7f070000
			public const int abc_action_bar_embed_tabs_pre_jb = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int abc_action_bar_expanded_action_views_exclusive = 2131165185;
			
			// aapt resource value: 0x7f070005
			public const int abc_config_actionMenuItemAllCaps = 2131165189;
			
			// aapt resource value: 0x7f070004
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131165188;
			
			// aapt resource value: 0x7f070003
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131165187;
			
			// aapt resource value: 0x7f070002
			public const int abc_split_action_bar_is_narrow = 2131165186;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f08001b
			public const int abc_search_url_text_holo = 2131230747;
			
			// aapt resource value: 0x7f080000
			public const int abc_search_url_text_normal = 2131230720;
			
			// aapt resource value: 0x7f080002
			public const int abc_search_url_text_pressed = 2131230722;
			
			// aapt resource value: 0x7f080001
			public const int abc_search_url_text_selected = 2131230721;
			
			// aapt resource value: 0x7f08001a
			public const int black = 2131230746;
			
			// aapt resource value: 0x7f080019
			public const int brightblue = 2131230745;
			
			// aapt resource value: 0x7f08000c
			public const int common_action_bar_splitter = 2131230732;
			
			// aapt resource value: 0x7f080003
			public const int common_signin_btn_dark_text_default = 2131230723;
			
			// aapt resource value: 0x7f080005
			public const int common_signin_btn_dark_text_disabled = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int common_signin_btn_dark_text_focused = 2131230726;
			
			// aapt resource value: 0x7f080004
			public const int common_signin_btn_dark_text_pressed = 2131230724;
			
			// aapt resource value: 0x7f08000b
			public const int common_signin_btn_default_background = 2131230731;
			
			// aapt resource value: 0x7f080007
			public const int common_signin_btn_light_text_default = 2131230727;
			
			// aapt resource value: 0x7f080009
			public const int common_signin_btn_light_text_disabled = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int common_signin_btn_light_text_focused = 2131230730;
			
			// aapt resource value: 0x7f080008
			public const int common_signin_btn_light_text_pressed = 2131230728;
			
			// aapt resource value: 0x7f08001c
			public const int common_signin_btn_text_dark = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int common_signin_btn_text_light = 2131230749;
			
			// aapt resource value: 0x7f08000f
			public const int deepivory = 2131230735;
			
			// aapt resource value: 0x7f08000e
			public const int ivory = 2131230734;
			
			// aapt resource value: 0x7f080015
			public const int limegreen = 2131230741;
			
			// aapt resource value: 0x7f080013
			public const int mailred = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int midlandred = 2131230740;
			
			// aapt resource value: 0x7f080017
			public const int navyblue = 2131230743;
			
			// aapt resource value: 0x7f080012
			public const int paleyellow = 2131230738;
			
			// aapt resource value: 0x7f080018
			public const int royalblue = 2131230744;
			
			// aapt resource value: 0x7f080010
			public const int strongyellow = 2131230736;
			
			// aapt resource value: 0x7f080016
			public const int veggreen = 2131230742;
			
			// aapt resource value: 0x7f08000d
			public const int white = 2131230733;
			
			// aapt resource value: 0x7f080011
			public const int yellow = 2131230737;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			
			// aapt resource value: 0x7f090002
			public const int abc_action_bar_default_height = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int abc_action_bar_icon_vertical_padding = 2131296259;
			
			// aapt resource value: 0x7f090009
			public const int abc_action_bar_stacked_max_height = 2131296265;
			
			// aapt resource value: 0x7f090001
			public const int abc_action_bar_stacked_tab_max_width = 2131296257;
			
			// aapt resource value: 0x7f090007
			public const int abc_action_bar_subtitle_bottom_margin = 2131296263;
			
			// aapt resource value: 0x7f090005
			public const int abc_action_bar_subtitle_text_size = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int abc_action_bar_subtitle_top_margin = 2131296262;
			
			// aapt resource value: 0x7f090004
			public const int abc_action_bar_title_text_size = 2131296260;
			
			// aapt resource value: 0x7f090008
			public const int abc_action_button_min_width = 2131296264;
			
			// aapt resource value: 0x7f090000
			public const int abc_config_prefDialogWidth = 2131296256;
			
			// aapt resource value: 0x7f09000f
			public const int abc_dropdownitem_icon_width = 2131296271;
			
			// aapt resource value: 0x7f09000d
			public const int abc_dropdownitem_text_padding_left = 2131296269;
			
			// aapt resource value: 0x7f09000e
			public const int abc_dropdownitem_text_padding_right = 2131296270;
			
			// aapt resource value: 0x7f09000a
			public const int abc_panel_menu_list_width = 2131296266;
			
			// aapt resource value: 0x7f09000c
			public const int abc_search_view_preferred_width = 2131296268;
			
			// aapt resource value: 0x7f09000b
			public const int abc_search_view_text_min_width = 2131296267;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_bottom_solid_dark_holo = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_ab_bottom_solid_light_holo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_ab_bottom_transparent_dark_holo = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_ab_bottom_transparent_light_holo = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_ab_share_pack_holo_dark = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_ab_share_pack_holo_light = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_ab_solid_dark_holo = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_ab_solid_light_holo = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_ab_stacked_solid_dark_holo = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_ab_stacked_solid_light_holo = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_ab_stacked_transparent_dark_holo = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_ab_stacked_transparent_light_holo = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_ab_transparent_dark_holo = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_ab_transparent_light_holo = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_bottom_holo_dark = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_bottom_holo_light = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_holo_dark = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_holo_light = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_ic_ab_back_holo_dark = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_holo_light = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_ic_cab_done_holo_dark = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_cab_done_holo_light = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_clear = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_disabled = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_clear_holo_light = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_clear_normal = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_clear_search_api_disabled_holo_light = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_clear_search_api_holo_light = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_commit_search_api_holo_dark = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_commit_search_api_holo_light = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_go = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_go_search_api_holo_light = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_menu_moreoverflow_normal_holo_light = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_menu_share_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_menu_share_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_search = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_search_api_holo_light = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_ic_voice_search = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_ic_voice_search_api_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_item_background_holo_dark = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_item_background_holo_light = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_divider_holo_dark = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_divider_holo_light = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_focused_holo = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_longpressed_holo = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_pressed_holo_dark = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_pressed_holo_light = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_background_transition_holo_dark = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_background_transition_holo_light = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_disabled_holo_dark = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_list_selector_disabled_holo_light = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_list_selector_holo_dark = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_list_selector_holo_light = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_menu_dropdown_panel_holo_dark = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_menu_dropdown_panel_holo_light = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_menu_hardkey_panel_holo_dark = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_menu_hardkey_panel_holo_light = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_search_dropdown_dark = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_search_dropdown_light = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_spinner_ab_default_holo_dark = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_spinner_ab_default_holo_light = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_spinner_ab_disabled_holo_dark = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_spinner_ab_disabled_holo_light = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_spinner_ab_focused_holo_dark = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_spinner_ab_focused_holo_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_spinner_ab_holo_dark = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_spinner_ab_holo_light = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_spinner_ab_pressed_holo_dark = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_spinner_ab_pressed_holo_light = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_tab_indicator_ab_holo = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_tab_selected_focused_holo = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_tab_selected_holo = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_tab_selected_pressed_holo = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_tab_unselected_pressed_holo = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_textfield_search_default_holo_dark = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_textfield_search_default_holo_light = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_textfield_search_right_default_holo_dark = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_textfield_search_right_default_holo_light = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_right_selected_holo_dark = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_right_selected_holo_light = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_selected_holo_dark = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_textfield_search_selected_holo_light = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int abc_textfield_searchview_holo_dark = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int abc_textfield_searchview_holo_light = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int abc_textfield_searchview_right_holo_dark = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int abc_textfield_searchview_right_holo_light = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int apassport = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int @base = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int BFicon72 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int bficon72b = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int bluearrbacktpt = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int bluearrfwdtpt = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int bluebackarr = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int bluebackfwd = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int bluefwdarr = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int BrRoundel = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int button1 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int buttonblue = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int buttonblueA = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int buttonredyellow2 = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int common_signin_btn_icon_dark = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int common_signin_btn_icon_disabled_dark = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int common_signin_btn_icon_disabled_focus_light = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int common_signin_btn_icon_disabled_light = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int common_signin_btn_icon_focus_dark = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int common_signin_btn_icon_focus_light = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int common_signin_btn_icon_light = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int common_signin_btn_icon_normal_dark = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int common_signin_btn_icon_normal_light = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int common_signin_btn_icon_pressed_dark = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int common_signin_btn_icon_pressed_light = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int common_signin_btn_text_dark = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int common_signin_btn_text_disabled_dark = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int common_signin_btn_text_disabled_focus_dark = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int common_signin_btn_text_disabled_focus_light = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int common_signin_btn_text_disabled_light = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int common_signin_btn_text_focus_dark = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int common_signin_btn_text_focus_light = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int common_signin_btn_text_light = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int common_signin_btn_text_normal_dark = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int common_signin_btn_text_normal_light = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int common_signin_btn_text_pressed_dark = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int common_signin_btn_text_pressed_light = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int config4 = 2130837629;
			
			// aapt resource value: 0x7f0200b2
			public const int cpoint = 2130837682;
			
			// aapt resource value: 0x7f02007e
			public const int deletebin = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int ic_plusone_medium_off_client = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int ic_plusone_small_off_client = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int ic_plusone_standard_off_client = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int ic_plusone_tall_off_client = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int Icon = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int IjnyIcon = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int Image1 = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int Image2 = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int Image3 = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int iops = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int ipax = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int IwaxIcon = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int JnyIcon = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int JnyFourIcon = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int lefthand = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int Metsample = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int mr_ic_audio_vol = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int mr_ic_media_route_connecting_holo_dark = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int mr_ic_media_route_connecting_holo_light = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int mr_ic_media_route_disabled_holo_dark = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int mr_ic_media_route_disabled_holo_light = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int mr_ic_media_route_holo_dark = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int mr_ic_media_route_holo_light = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int mr_ic_media_route_off_holo_dark = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int mr_ic_media_route_off_holo_light = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int mr_ic_media_route_on_0_holo_dark = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int mr_ic_media_route_on_0_holo_light = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int mr_ic_media_route_on_1_holo_dark = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int mr_ic_media_route_on_1_holo_light = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int mr_ic_media_route_on_2_holo_dark = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int mr_ic_media_route_on_2_holo_light = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int mr_ic_media_route_on_holo_dark = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int mr_ic_media_route_on_holo_light = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int nextpageleft = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int nextpageright = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int OGicon72 = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int OGlogo120 = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int OpsIcon = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int PaxFiveIcon = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int paxairport = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int pspbrwse = 2130837671;
			
			// aapt resource value: 0x7f0200b3
			public const int red32 = 2130837683;
			
			// aapt resource value: 0x7f0200a8
			public const int thumb = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int totheleftswipe = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int totherightswipe = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int ukbasplash1 = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int ukbasplash2 = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int ukbasplash4 = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int ukbasplash5 = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int WeatherIcon = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int xsectkey = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int xsectkey2 = 2130837681;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f0b01ef
			public const int addcontacts = 2131427823;
			
			// aapt resource value: 0x7f0b018e
			public const int Airfsel = 2131427726;
			
			// aapt resource value: 0x7f0b01f0
			public const int allsigmetbutton = 2131427824;
			
			// aapt resource value: 0x7f0b01f1
			public const int aurcompany = 2131427825;
			
			// aapt resource value: 0x7f0b01f2
			public const int aurdat = 2131427826;
			
			// aapt resource value: 0x7f0b01f3
			public const int auricao = 2131427827;
			
			// aapt resource value: 0x7f0b01f4
			public const int auropm = 2131427828;
			
			// aapt resource value: 0x7f0b01f5
			public const int aururen = 2131427829;
			
			// aapt resource value: 0x7f0b0128
			public const int Autologtxt = 2131427624;
			
			// aapt resource value: 0x7f0b01f6
			public const int backupetv = 2131427830;
			
			// aapt resource value: 0x7f0b01f7
			public const int Bback = 2131427831;
			
			// aapt resource value: 0x7f0b0148
			public const int Bdepfield = 2131427656;
			
			// aapt resource value: 0x7f0b0149
			public const int Bdestfield = 2131427657;
			
			// aapt resource value: 0x7f0b0077
			public const int Bdob = 2131427447;
			
			// aapt resource value: 0x7f0b0060
			public const int Bfullppno = 2131427424;
			
			// aapt resource value: 0x7f0b01f8
			public const int bgetmetars = 2131427832;
			
			// aapt resource value: 0x7f0b0151
			public const int Bindepfield = 2131427665;
			
			// aapt resource value: 0x7f0b014e
			public const int Bindestfield = 2131427662;
			
			// aapt resource value: 0x7f0b0068
			public const int Bpportexpirydate = 2131427432;
			
			// aapt resource value: 0x7f0b01f9
			public const int btnDown = 2131427833;
			
			// aapt resource value: 0x7f0b01fa
			public const int btnGARcanceNosub = 2131427834;
			
			// aapt resource value: 0x7f0b01fb
			public const int btnGARsubmit = 2131427835;
			
			// aapt resource value: 0x7f0b01fc
			public const int btnMvdown = 2131427836;
			
			// aapt resource value: 0x7f0b01fd
			public const int btnMvup = 2131427837;
			
			// aapt resource value: 0x7f0b01fe
			public const int btnQuit = 2131427838;
			
			// aapt resource value: 0x7f0b01ff
			public const int btnQuit2 = 2131427839;
			
			// aapt resource value: 0x7f0b0200
			public const int btnUp = 2131427840;
			
			// aapt resource value: 0x7f0b0201
			public const int btnxsec = 2131427841;
			
			// aapt resource value: 0x7f0b0202
			public const int button2 = 2131427842;
			
			// aapt resource value: 0x7f0b0203
			public const int button3 = 2131427843;
			
			// aapt resource value: 0x7f0b0204
			public const int button4 = 2131427844;
			
			// aapt resource value: 0x7f0b0205
			public const int button5 = 2131427845;
			
			// aapt resource value: 0x7f0b0206
			public const int button6 = 2131427846;
			
			// aapt resource value: 0x7f0b0207
			public const int button7 = 2131427847;
			
			// aapt resource value: 0x7f0b0208
			public const int buttonnewlog = 2131427848;
			
			// aapt resource value: 0x7f0b0209
			public const int buttonnextlog = 2131427849;
			
			// aapt resource value: 0x7f0b020a
			public const int buttonprevlog = 2131427850;
			
			// aapt resource value: 0x7f0b0157
			public const int Clearinjny = 2131427671;
			
			// aapt resource value: 0x7f0b0156
			public const int Clearoutjny = 2131427670;
			
			// aapt resource value: 0x7f0b020b
			public const int desttime = 2131427851;
			
			// aapt resource value: 0x7f0b020c
			public const int dgo = 2131427852;
			
			// aapt resource value: 0x7f0b020d
			public const int dinghycover = 2131427853;
			
			// aapt resource value: 0x7f0b020e
			public const int dobbtn = 2131427854;
			
			// aapt resource value: 0x7f0b020f
			public const int dprogressbar1 = 2131427855;
			
			// aapt resource value: 0x7f0b0210
			public const int edeptime = 2131427856;
			
			// aapt resource value: 0x7f0b0211
			public const int edesttime = 2131427857;
			
			// aapt resource value: 0x7f0b0212
			public const int editapps = 2131427858;
			
			// aapt resource value: 0x7f0b0213
			public const int editareg = 2131427859;
			
			// aapt resource value: 0x7f0b0214
			public const int editatype = 2131427860;
			
			// aapt resource value: 0x7f0b0215
			public const int editcomments = 2131427861;
			
			// aapt resource value: 0x7f0b0216
			public const int editfrom = 2131427862;
			
			// aapt resource value: 0x7f0b0217
			public const int editftime = 2131427863;
			
			// aapt resource value: 0x7f0b0218
			public const int editiftime = 2131427864;
			
			// aapt resource value: 0x7f0b0219
			public const int editlandoffs = 2131427865;
			
			// aapt resource value: 0x7f0b021a
			public const int editMETAR = 2131427866;
			
			// aapt resource value: 0x7f0b021b
			public const int editntime = 2131427867;
			
			// aapt resource value: 0x7f0b021c
			public const int editoffbt = 2131427868;
			
			// aapt resource value: 0x7f0b021d
			public const int editonbt = 2131427869;
			
			// aapt resource value: 0x7f0b021e
			public const int editp1time = 2131427870;
			
			// aapt resource value: 0x7f0b021f
			public const int editpercentp1 = 2131427871;
			
			// aapt resource value: 0x7f0b0220
			public const int editpic = 2131427872;
			
			// aapt resource value: 0x7f0b0221
			public const int editputtime = 2131427873;
			
			// aapt resource value: 0x7f0b0222
			public const int editsimin = 2131427874;
			
			// aapt resource value: 0x7f0b0223
			public const int EditText1 = 2131427875;
			
			// aapt resource value: 0x7f0b0224
			public const int editto = 2131427876;
			
			// aapt resource value: 0x7f0b0225
			public const int editvftime = 2131427877;
			
			// aapt resource value: 0x7f0b0226
			public const int etapps = 2131427878;
			
			// aapt resource value: 0x7f0b0227
			public const int etareg = 2131427879;
			
			// aapt resource value: 0x7f0b0228
			public const int etatype = 2131427880;
			
			// aapt resource value: 0x7f0b0229
			public const int etcomments = 2131427881;
			
			// aapt resource value: 0x7f0b022a
			public const int etcost1 = 2131427882;
			
			// aapt resource value: 0x7f0b022b
			public const int etcost2 = 2131427883;
			
			// aapt resource value: 0x7f0b022c
			public const int etcost3 = 2131427884;
			
			// aapt resource value: 0x7f0b022d
			public const int etdepdate = 2131427885;
			
			// aapt resource value: 0x7f0b022e
			public const int etdepfield = 2131427886;
			
			// aapt resource value: 0x7f0b022f
			public const int etdestfield = 2131427887;
			
			// aapt resource value: 0x7f0b0230
			public const int etiftime = 2131427888;
			
			// aapt resource value: 0x7f0b0231
			public const int etlandoffs = 2131427889;
			
			// aapt resource value: 0x7f0b0232
			public const int etmetar = 2131427890;
			
			// aapt resource value: 0x7f0b0233
			public const int etnighttime = 2131427891;
			
			// aapt resource value: 0x7f0b0234
			public const int etofbt = 2131427892;
			
			// aapt resource value: 0x7f0b0235
			public const int etonbt = 2131427893;
			
			// aapt resource value: 0x7f0b0236
			public const int etp1perc = 2131427894;
			
			// aapt resource value: 0x7f0b0237
			public const int etpic = 2131427895;
			
			// aapt resource value: 0x7f0b0238
			public const int etsimtime = 2131427896;
			
			// aapt resource value: 0x7f0b0239
			public const int etvftime = 2131427897;
			
			// aapt resource value: 0x7f0b023a
			public const int exit = 2131427898;
			
			// aapt resource value: 0x7f0b023b
			public const int exit1 = 2131427899;
			
			// aapt resource value: 0x7f0b023c
			public const int fbriefroutebutton = 2131427900;
			
			// aapt resource value: 0x7f0b023d
			public const int flightbriefbyroutebutton = 2131427901;
			
			// aapt resource value: 0x7f0b023e
			public const int flightbriefingbutton = 2131427902;
			
			// aapt resource value: 0x7f0b023f
			public const int flightbriefradarroutebutton = 2131427903;
			
			// aapt resource value: 0x7f0b0240
			public const int fpacolour = 2131427904;
			
			// aapt resource value: 0x7f0b0241
			public const int fpaendure = 2131427905;
			
			// aapt resource value: 0x7f0b0242
			public const int fpaequip = 2131427906;
			
			// aapt resource value: 0x7f0b0243
			public const int fpareg = 2131427907;
			
			// aapt resource value: 0x7f0b0244
			public const int fpatype = 2131427908;
			
			// aapt resource value: 0x7f0b0245
			public const int fpawake = 2131427909;
			
			// aapt resource value: 0x7f0b0246
			public const int fpdcapacity = 2131427910;
			
			// aapt resource value: 0x7f0b0247
			public const int fpdcolour = 2131427911;
			
			// aapt resource value: 0x7f0b0248
			public const int fpdcover = 2131427912;
			
			// aapt resource value: 0x7f0b0249
			public const int fpdesert = 2131427913;
			
			// aapt resource value: 0x7f0b024a
			public const int fpdinghyno = 2131427914;
			
			// aapt resource value: 0x7f0b024b
			public const int fpelba = 2131427915;
			
			// aapt resource value: 0x7f0b024c
			public const int fpfltalt = 2131427916;
			
			// aapt resource value: 0x7f0b024d
			public const int fpfltete = 2131427917;
			
			// aapt resource value: 0x7f0b024e
			public const int fpfltother = 2131427918;
			
			// aapt resource value: 0x7f0b024f
			public const int fpfltrules = 2131427919;
			
			// aapt resource value: 0x7f0b0250
			public const int fpfltspeed = 2131427920;
			
			// aapt resource value: 0x7f0b0251
			public const int fpflttype = 2131427921;
			
			// aapt resource value: 0x7f0b0252
			public const int fpjflour = 2131427922;
			
			// aapt resource value: 0x7f0b0253
			public const int fpjlights = 2131427923;
			
			// aapt resource value: 0x7f0b0254
			public const int fpjuhf = 2131427924;
			
			// aapt resource value: 0x7f0b0255
			public const int fpjungle = 2131427925;
			
			// aapt resource value: 0x7f0b0256
			public const int fpjvhf = 2131427926;
			
			// aapt resource value: 0x7f0b0257
			public const int fpmaritime = 2131427927;
			
			// aapt resource value: 0x7f0b016b
			public const int FPoptions = 2131427691;
			
			// aapt resource value: 0x7f0b0258
			public const int fppic = 2131427928;
			
			// aapt resource value: 0x7f0b0259
			public const int fppob = 2131427929;
			
			// aapt resource value: 0x7f0b025a
			public const int fppolar = 2131427930;
			
			// aapt resource value: 0x7f0b025b
			public const int fproute = 2131427931;
			
			// aapt resource value: 0x7f0b025c
			public const int fpuhf = 2131427932;
			
			// aapt resource value: 0x7f0b025d
			public const int fpvhf = 2131427933;
			
			// aapt resource value: 0x7f0b00c9
			public const int FT = 2131427529;
			
			// aapt resource value: 0x7f0b0120
			public const int garoverlapmessage = 2131427616;
			
			// aapt resource value: 0x7f0b011e
			public const int garoverlaptitle = 2131427614;
			
			// aapt resource value: 0x7f0b025e
			public const int garprogbar = 2131427934;
			
			// aapt resource value: 0x7f0b00cf
			public const int IFR = 2131427535;
			
			// aapt resource value: 0x7f0b025f
			public const int imgV2 = 2131427935;
			
			// aapt resource value: 0x7f0b0260
			public const int Issuingpedit = 2131427936;
			
			// aapt resource value: 0x7f0b0261
			public const int jetbutton = 2131427937;
			
			// aapt resource value: 0x7f0b0262
			public const int killinstall = 2131427938;
			
			// aapt resource value: 0x7f0b0263
			public const int l60 = 2131427939;
			
			// aapt resource value: 0x7f0b0264
			public const int LayoutContainer2 = 2131427940;
			
			// aapt resource value: 0x7f0b0265
			public const int libairf = 2131427941;
			
			// aapt resource value: 0x7f0b0266
			public const int libicao = 2131427942;
			
			// aapt resource value: 0x7f0b0267
			public const int listgars = 2131427943;
			
			// aapt resource value: 0x7f0b0268
			public const int listView21 = 2131427944;
			
			// aapt resource value: 0x7f0b0269
			public const int listViewlog = 2131427945;
			
			// aapt resource value: 0x7f0b026a
			public const int loadcloud = 2131427946;
			
			// aapt resource value: 0x7f0b026b
			public const int loadcloudr = 2131427947;
			
			// aapt resource value: 0x7f0b0158
			public const int LoadPFMSjny = 2131427672;
			
			// aapt resource value: 0x7f0b026c
			public const int location_map = 2131427948;
			
			// aapt resource value: 0x7f0b026d
			public const int logcancel = 2131427949;
			
			// aapt resource value: 0x7f0b026e
			public const int logdepdate = 2131427950;
			
			// aapt resource value: 0x7f0b026f
			public const int logmonthyear = 2131427951;
			
			// aapt resource value: 0x7f0b0270
			public const int myairfField1 = 2131427952;
			
			// aapt resource value: 0x7f0b01ca
			public const int MyButton = 2131427786;
			
			// aapt resource value: 0x7f0b0271
			public const int Nationalitypedit = 2131427953;
			
			// aapt resource value: 0x7f0b0272
			public const int PART1but1 = 2131427954;
			
			// aapt resource value: 0x7f0b0273
			public const int PART1but2 = 2131427955;
			
			// aapt resource value: 0x7f0b0274
			public const int PART1but3 = 2131427956;
			
			// aapt resource value: 0x7f0b0275
			public const int PART1butcalcxsection = 2131427957;
			
			// aapt resource value: 0x7f0b0276
			public const int PART1imageView = 2131427958;
			
			// aapt resource value: 0x7f0b0277
			public const int PART1imageView1 = 2131427959;
			
			// aapt resource value: 0x7f0b0278
			public const int PART1progress = 2131427960;
			
			// aapt resource value: 0x7f0b0279
			public const int PART1spin1 = 2131427961;
			
			// aapt resource value: 0x7f0b027a
			public const int paxadd = 2131427962;
			
			// aapt resource value: 0x7f0b027b
			public const int paxdoexpirybtn = 2131427963;
			
			// aapt resource value: 0x7f0b027c
			public const int paxpportnedit = 2131427964;
			
			// aapt resource value: 0x7f0b027d
			public const int pB1 = 2131427965;
			
			// aapt resource value: 0x7f0b027e
			public const int pcancel = 2131427966;
			
			// aapt resource value: 0x7f0b027f
			public const int pmobile = 2131427967;
			
			// aapt resource value: 0x7f0b0280
			public const int ProgressBar1 = 2131427968;
			
			// aapt resource value: 0x7f0b0281
			public const int psave = 2131427969;
			
			// aapt resource value: 0x7f0b0282
			public const int recovcompleteexit = 2131427970;
			
			// aapt resource value: 0x7f0b0283
			public const int recoverbutton = 2131427971;
			
			// aapt resource value: 0x7f0b0284
			public const int returntohome = 2131427972;
			
			// aapt resource value: 0x7f0b0285
			public const int saveloge = 2131427973;
			
			// aapt resource value: 0x7f0b0293
			public const int sigmetlist = 2131427987;
			
			// aapt resource value: 0x7f0b0118
			public const int SMSbt = 2131427608;
			
			// aapt resource value: 0x7f0b018d
			public const int Selairf = 2131427725;
			
			// aapt resource value: 0x7f0b0286
			public const int spinner5 = 2131427974;
			
			// aapt resource value: 0x7f0b0287
			public const int srecoverbutton = 2131427975;
			
			// aapt resource value: 0x7f0b0288
			public const int TextView1 = 2131427976;
			
			// aapt resource value: 0x7f0b0289
			public const int textViewlogbook = 2131427977;
			
			// aapt resource value: 0x7f0b028a
			public const int totalflightsta = 2131427978;
			
			// aapt resource value: 0x7f0b028b
			public const int tv1 = 2131427979;
			
			// aapt resource value: 0x7f0b028c
			public const int tv2 = 2131427980;
			
			// aapt resource value: 0x7f0b00d0
			public const int VFR = 2131427536;
			
			// aapt resource value: 0x7f0b028d
			public const int webView1 = 2131427981;
			
			// aapt resource value: 0x7f0b028e
			public const int webViewhelp = 2131427982;
			
			// aapt resource value: 0x7f0b028f
			public const int wgo = 2131427983;
			
			// aapt resource value: 0x7f0b0290
			public const int WV20 = 2131427984;
			
			// aapt resource value: 0x7f0b0291
			public const int WV21 = 2131427985;
			
			// aapt resource value: 0x7f0b0292
			public const int WV25 = 2131427986;
			
			// aapt resource value: 0x7f0b0184
			public const int WXairfs = 2131427716;
			
			// aapt resource value: 0x7f0b01b6
			public const int abase = 2131427766;
			
			// aapt resource value: 0x7f0b013b
			public const int abasetv = 2131427643;
			
			// aapt resource value: 0x7f0b0110
			public const int acolour = 2131427600;
			
			// aapt resource value: 0x7f0b001d
			public const int action_bar = 2131427357;
			
			// aapt resource value: 0x7f0b0001
			public const int action_bar_activity_content = 2131427329;
			
			// aapt resource value: 0x7f0b001c
			public const int action_bar_container = 2131427356;
			
			// aapt resource value: 0x7f0b0020
			public const int action_bar_overlay_layout = 2131427360;
			
			// aapt resource value: 0x7f0b001b
			public const int action_bar_root = 2131427355;
			
			// aapt resource value: 0x7f0b0024
			public const int action_bar_subtitle = 2131427364;
			
			// aapt resource value: 0x7f0b0023
			public const int action_bar_title = 2131427363;
			
			// aapt resource value: 0x7f0b001e
			public const int action_context_bar = 2131427358;
			
			// aapt resource value: 0x7f0b0002
			public const int action_menu_divider = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int action_menu_presenter = 2131427331;
			
			// aapt resource value: 0x7f0b0032
			public const int action_mode_bar = 2131427378;
			
			// aapt resource value: 0x7f0b0031
			public const int action_mode_bar_stub = 2131427377;
			
			// aapt resource value: 0x7f0b0025
			public const int action_mode_close_button = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int activity_chooser_view_content = 2131427366;
			
			// aapt resource value: 0x7f0b007c
			public const int add1pedit = 2131427452;
			
			// aapt resource value: 0x7f0b0080
			public const int add2pedit = 2131427456;
			
			// aapt resource value: 0x7f0b015c
			public const int addpax1 = 2131427676;
			
			// aapt resource value: 0x7f0b00f1
			public const int aendure = 2131427569;
			
			// aapt resource value: 0x7f0b00e5
			public const int aequip = 2131427557;
			
			// aapt resource value: 0x7f0b013c
			public const int aircraftbase = 2131427644;
			
			// aapt resource value: 0x7f0b0138
			public const int aircraftreg = 2131427640;
			
			// aapt resource value: 0x7f0b013a
			public const int aircrafttype = 2131427642;
			
			// aapt resource value: 0x7f0b01d7
			public const int airfG = 2131427799;
			
			// aapt resource value: 0x7f0b000d
			public const int always = 2131427341;
			
			// aapt resource value: 0x7f0b01b7
			public const int aowner = 2131427767;
			
			// aapt resource value: 0x7f0b01b8
			public const int aowneroptel = 2131427768;
			
			// aapt resource value: 0x7f0b0111
			public const int apic = 2131427601;
			
			// aapt resource value: 0x7f0b00d4
			public const int approaches = 2131427540;
			
			// aapt resource value: 0x7f0b00c2
			public const int areg = 2131427522;
			
			// aapt resource value: 0x7f0b0137
			public const int aregtv = 2131427639;
			
			// aapt resource value: 0x7f0b00be
			public const int arrtime = 2131427518;
			
			// aapt resource value: 0x7f0b00e3
			public const int atype = 2131427555;
			
			// aapt resource value: 0x7f0b0139
			public const int atypetv = 2131427641;
			
			// aapt resource value: 0x7f0b0126
			public const int autologentry = 2131427622;
			
			// aapt resource value: 0x7f0b00e4
			public const int awake = 2131427556;
			
			// aapt resource value: 0x7f0b01dd
			public const int BarButtonOne = 2131427805;
			
			// aapt resource value: 0x7f0b01de
			public const int BarButtonTwo = 2131427806;
			
			// aapt resource value: 0x7f0b01e9
			public const int BarButtonTwentyTwo = 2131427817;
			
			// aapt resource value: 0x7f0b01dc
			public const int BarButtonThree = 2131427804;
			
			// aapt resource value: 0x7f0b01e8
			public const int BarButtonThirtyThree = 2131427816;
			
			// aapt resource value: 0x7f0b01df
			public const int BarButtonA = 2131427807;
			
			// aapt resource value: 0x7f0b011a
			public const int back1 = 2131427610;
			
			// aapt resource value: 0x7f0b0170
			public const int backup = 2131427696;
			
			// aapt resource value: 0x7f0b00b0
			public const int backupcancel = 2131427504;
			
			// aapt resource value: 0x7f0b01db
			public const int backw = 2131427803;
			
			// aapt resource value: 0x7f0b01e0
			public const int BarButtonB = 2131427808;
			
			// aapt resource value: 0x7f0b01ea
			public const int BarButtonBA = 2131427818;
			
			// aapt resource value: 0x7f0b01ec
			public const int BarButtonBBB = 2131427820;
			
			// aapt resource value: 0x7f0b01a9
			public const int bdown = 2131427753;
			
			// aapt resource value: 0x7f0b0014
			public const int beginning = 2131427348;
			
			// aapt resource value: 0x7f0b00ac
			public const int BackupToSdButton = 2131427500;
			
			// aapt resource value: 0x7f0b00a8
			public const int BackupToTempButton = 2131427496;
			
			// aapt resource value: 0x7f0b01a6
			public const int bminus = 2131427750;
			
			// aapt resource value: 0x7f0b01a7
			public const int bplus = 2131427751;
			
			// aapt resource value: 0x7f0b0114
			public const int ToolButtonOne = 2131427604;
			
			// aapt resource value: 0x7f0b0115
			public const int ToolButtonOneOne = 2131427605;
			
			// aapt resource value: 0x7f0b0116
			public const int ToolButtonTwo = 2131427606;
			
			// aapt resource value: 0x7f0b0117
			public const int ToolButtonThree = 2131427607;
			
			// aapt resource value: 0x7f0b0119
			public const int ToolButtonFour = 2131427609;
			
			// aapt resource value: 0x7f0b01a8
			public const int ButtonUp = 2131427752;
			
			// aapt resource value: 0x7f0b0188
			public const int button1 = 2131427720;
			
			// aapt resource value: 0x7f0b018a
			public const int cancelbutton = 2131427722;
			
			// aapt resource value: 0x7f0b0130
			public const int cancellog = 2131427632;
			
			// aapt resource value: 0x7f0b0054
			public const int cancelpedit = 2131427412;
			
			// aapt resource value: 0x7f0b01bc
			public const int cancelprefs = 2131427772;
			
			// aapt resource value: 0x7f0b011c
			public const int cancelsubmit = 2131427612;
			
			// aapt resource value: 0x7f0b01d9
			public const int cancelutil = 2131427801;
			
			// aapt resource value: 0x7f0b002e
			public const int checkbox = 2131427374;
			
			// aapt resource value: 0x7f0b0144
			public const int clearops = 2131427652;
			
			// aapt resource value: 0x7f0b000e
			public const int collapseActionView = 2131427342;
			
			// aapt resource value: 0x7f0b00d6
			public const int comments = 2131427542;
			
			// aapt resource value: 0x7f0b00b1
			public const int contactingPB = 2131427505;
			
			// aapt resource value: 0x7f0b00b2
			public const int contactinglabel = 2131427506;
			
			// aapt resource value: 0x7f0b008f
			public const int countrypedit = 2131427471;
			
			// aapt resource value: 0x7f0b0088
			public const int countypedit = 2131427464;
			
			// aapt resource value: 0x7f0b010e
			public const int cover = 2131427598;
			
			// aapt resource value: 0x7f0b01be
			public const int credit = 2131427774;
			
			// aapt resource value: 0x7f0b0029
			public const int default_activity_button = 2131427369;
			
			// aapt resource value: 0x7f0b00af
			public const int deldb = 2131427503;
			
			// aapt resource value: 0x7f0b00bc
			public const int depdate = 2131427516;
			
			// aapt resource value: 0x7f0b00bf
			public const int depfield = 2131427519;
			
			// aapt resource value: 0x7f0b00bd
			public const int deptime = 2131427517;
			
			// aapt resource value: 0x7f0b00fd
			public const int desert = 2131427581;
			
			// aapt resource value: 0x7f0b00c0
			public const int destfield = 2131427520;
			
			// aapt resource value: 0x7f0b0012
			public const int dialog = 2131427346;
			
			// aapt resource value: 0x7f0b010d
			public const int dinghycap = 2131427597;
			
			// aapt resource value: 0x7f0b010f
			public const int dinghycolour = 2131427599;
			
			// aapt resource value: 0x7f0b010c
			public const int dinghyno = 2131427596;
			
			// aapt resource value: 0x7f0b0007
			public const int disableHome = 2131427335;
			
			// aapt resource value: 0x7f0b0078
			public const int dobpedit = 2131427448;
			
			// aapt resource value: 0x7f0b0013
			public const int dropdown = 2131427347;
			
			// aapt resource value: 0x7f0b00ba
			public const int edbox = 2131427514;
			
			// aapt resource value: 0x7f0b00bb
			public const int edboxsave = 2131427515;
			
			// aapt resource value: 0x7f0b0039
			public const int edit_query = 2131427385;
			
			// aapt resource value: 0x7f0b00f8
			public const int elba = 2131427576;
			
			// aapt resource value: 0x7f0b0193
			public const int elev = 2131427731;
			
			// aapt resource value: 0x7f0b019d
			public const int elev_t = 2131427741;
			
			// aapt resource value: 0x7f0b0015
			public const int end = 2131427349;
			
			// aapt resource value: 0x7f0b0027
			public const int expand_activities_button = 2131427367;
			
			// aapt resource value: 0x7f0b002d
			public const int expanded_menu = 2131427373;
			
			// aapt resource value: 0x7f0b00eb
			public const int fltalt = 2131427563;
			
			// aapt resource value: 0x7f0b00e1
			public const int fltrules = 2131427553;
			
			// aapt resource value: 0x7f0b00ea
			public const int fltspeed = 2131427562;
			
			// aapt resource value: 0x7f0b00e2
			public const int flttype = 2131427554;
			
			// aapt resource value: 0x7f0b0059
			public const int Fnamepedit = 2131427417;
			
			// aapt resource value: 0x7f0b00ee
			public const int fpaltdest1 = 2131427566;
			
			// aapt resource value: 0x7f0b00ef
			public const int fpaltdest2 = 2131427567;
			
			// aapt resource value: 0x7f0b016d
			public const int fpbutton = 2131427693;
			
			// aapt resource value: 0x7f0b00dd
			public const int fpcancel = 2131427549;
			
			// aapt resource value: 0x7f0b00e6
			public const int fpdepfield = 2131427558;
			
			// aapt resource value: 0x7f0b00e7
			public const int fpdeptime = 2131427559;
			
			// aapt resource value: 0x7f0b00ed
			public const int fpdestfield = 2131427565;
			
			// aapt resource value: 0x7f0b00e8
			public const int fpete = 2131427560;
			
			// aapt resource value: 0x7f0b00f0
			public const int fpother = 2131427568;
			
			// aapt resource value: 0x7f0b00dc
			public const int fpsave = 2131427548;
			
			// aapt resource value: 0x7f0b0141
			public const int freecirc = 2131427649;
			
			// aapt resource value: 0x7f0b0112
			public const int fullP = 2131427602;
			
			// aapt resource value: 0x7f0b0061
			public const int fullppnopedit = 2131427425;
			
			// aapt resource value: 0x7f0b0073
			public const int gendercbpedit = 2131427443;
			
			// aapt resource value: 0x7f0b0093
			public const int gettaf = 2131427475;
			
			// aapt resource value: 0x7f0b00d7
			public const int getWX = 2131427543;
			
			// aapt resource value: 0x7f0b004b
			public const int gorder2 = 2131427403;
			
			// aapt resource value: 0x7f0b0167
			public const int helpdocs = 2131427687;
			
			// aapt resource value: 0x7f0b0000
			public const int home = 2131427328;
			
			// aapt resource value: 0x7f0b0008
			public const int homeAsUp = 2131427336;
			
			// aapt resource value: 0x7f0b0018
			public const int hybrid = 2131427352;
			
			// aapt resource value: 0x7f0b01e2
			public const int InfoLabelOne = 2131427810;
			
			// aapt resource value: 0x7f0b01ee
			public const int InfoLabelOneOne = 2131427822;
			
			// aapt resource value: 0x7f0b017e
			public const int icing = 2131427710;
			
			// aapt resource value: 0x7f0b002b
			public const int icon = 2131427371;
			
			// aapt resource value: 0x7f0b000f
			public const int ifRoom = 2131427343;
			
			// aapt resource value: 0x7f0b01d6
			public const int ignore = 2131427798;
			
			// aapt resource value: 0x7f0b0028
			public const int image = 2131427368;
			
			// aapt resource value: 0x7f0b005e
			public const int inCB = 2131427422;
			
			// aapt resource value: 0x7f0b0153
			public const int indepdate = 2131427667;
			
			// aapt resource value: 0x7f0b0152
			public const int indepfield = 2131427666;
			
			// aapt resource value: 0x7f0b0154
			public const int indeptime = 2131427668;
			
			// aapt resource value: 0x7f0b014f
			public const int indestfield = 2131427663;
			
			// aapt resource value: 0x7f0b0155
			public const int inete = 2131427669;
			
			// aapt resource value: 0x7f0b01e4
			public const int infra = 2131427812;
			
			// aapt resource value: 0x7f0b0075
			public const int IsCrew = 2131427445;
			
			// aapt resource value: 0x7f0b0195
			public const int issued = 2131427733;
			
			// aapt resource value: 0x7f0b0070
			public const int issuing = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int issuingpeditacb = 2131427441;
			
			// aapt resource value: 0x7f0b0105
			public const int jflour = 2131427589;
			
			// aapt resource value: 0x7f0b0104
			public const int jlights = 2131427588;
			
			// aapt resource value: 0x7f0b0107
			public const int juhf = 2131427591;
			
			// aapt resource value: 0x7f0b0101
			public const int jungle = 2131427585;
			
			// aapt resource value: 0x7f0b0109
			public const int jvhf = 2131427593;
			
			// aapt resource value: 0x7f0b01ed
			public const int key = 2131427821;
			
			// aapt resource value: 0x7f0b0034
			public const int left_icon = 2131427380;
			
			// aapt resource value: 0x7f0b00b3
			public const int line1 = 2131427507;
			
			// aapt resource value: 0x7f0b00b5
			public const int line1col0 = 2131427509;
			
			// aapt resource value: 0x7f0b00b6
			public const int line1col1 = 2131427510;
			
			// aapt resource value: 0x7f0b00b7
			public const int line1col2 = 2131427511;
			
			// aapt resource value: 0x7f0b00b4
			public const int line2 = 2131427508;
			
			// aapt resource value: 0x7f0b00b8
			public const int line3 = 2131427512;
			
			// aapt resource value: 0x7f0b0045
			public const int linearLayout1 = 2131427397;
			
			// aapt resource value: 0x7f0b0004
			public const int listMode = 2131427332;
			
			// aapt resource value: 0x7f0b002a
			public const int list_item = 2131427370;
			
			// aapt resource value: 0x7f0b0186
			public const int LinearLayoutOne = 2131427718;
			
			// aapt resource value: 0x7f0b0123
			public const int logback = 2131427619;
			
			// aapt resource value: 0x7f0b016e
			public const int logbookbutton = 2131427694;
			
			// aapt resource value: 0x7f0b012a
			public const int logcountmonth = 2131427626;
			
			// aapt resource value: 0x7f0b0129
			public const int logcounttotal = 2131427625;
			
			// aapt resource value: 0x7f0b0127
			public const int logfwd = 2131427623;
			
			// aapt resource value: 0x7f0b012c
			public const int loghoursmonth = 2131427628;
			
			// aapt resource value: 0x7f0b012b
			public const int loghourstotal = 2131427627;
			
			// aapt resource value: 0x7f0b0134
			public const int logkml = 2131427636;
			
			// aapt resource value: 0x7f0b012f
			public const int loglist = 2131427631;
			
			// aapt resource value: 0x7f0b012d
			public const int logmonth = 2131427629;
			
			// aapt resource value: 0x7f0b0145
			public const int logoview = 2131427653;
			
			// aapt resource value: 0x7f0b016c
			public const int logoview1232 = 2131427692;
			
			// aapt resource value: 0x7f0b015a
			public const int logoview2 = 2131427674;
			
			// aapt resource value: 0x7f0b011b
			public const int ListViewOne = 2131427611;
			
			// aapt resource value: 0x7f0b0121
			public const int ListViewTwo = 2131427617;
			
			// aapt resource value: 0x7f0b01b5
			public const int mailpword = 2131427765;
			
			// aapt resource value: 0x7f0b01b4
			public const int mailuser = 2131427764;
			
			// aapt resource value: 0x7f0b0185
			public const int MapViewOneOne = 2131427717;
			
			// aapt resource value: 0x7f0b0189
			public const int MapViewTwo = 2131427721;
			
			// aapt resource value: 0x7f0b0187
			public const int mapWithOverlay = 2131427719;
			
			// aapt resource value: 0x7f0b0183
			public const int mapback = 2131427715;
			
			// aapt resource value: 0x7f0b0132
			public const int mapit = 2131427634;
			
			// aapt resource value: 0x7f0b00ff
			public const int maritime = 2131427583;
			
			// aapt resource value: 0x7f0b01ad
			public const int media_route_control_frame = 2131427757;
			
			// aapt resource value: 0x7f0b01ae
			public const int media_route_disconnect_button = 2131427758;
			
			// aapt resource value: 0x7f0b01aa
			public const int media_route_list = 2131427754;
			
			// aapt resource value: 0x7f0b01ab
			public const int media_route_volume_layout = 2131427755;
			
			// aapt resource value: 0x7f0b01ac
			public const int media_route_volume_slider = 2131427756;
			
			// aapt resource value: 0x7f0b0113
			public const int mess = 2131427603;
			
			// aapt resource value: 0x7f0b01d2
			public const int message = 2131427794;
			
			// aapt resource value: 0x7f0b0178
			public const int metarbutton = 2131427704;
			
			// aapt resource value: 0x7f0b0016
			public const int middle = 2131427350;
			
			// aapt resource value: 0x7f0b01ba
			public const int mob2 = 2131427770;
			
			// aapt resource value: 0x7f0b01b9
			public const int moblabel = 2131427769;
			
			// aapt resource value: 0x7f0b006c
			public const int nationality = 2131427436;
			
			// aapt resource value: 0x7f0b006d
			public const int nationalitypeditacb = 2131427437;
			
			// aapt resource value: 0x7f0b018c
			public const int nearest = 2131427724;
			
			// aapt resource value: 0x7f0b0010
			public const int never = 2131427344;
			
			// aapt resource value: 0x7f0b0125
			public const int newlogentry = 2131427621;
			
			// aapt resource value: 0x7f0b00ce
			public const int night = 2131427534;
			
			// aapt resource value: 0x7f0b0017
			public const int none = 2131427351;
			
			// aapt resource value: 0x7f0b0005
			public const int normal = 2131427333;
			
			// aapt resource value: 0x7f0b004d
			public const int note_content = 2131427405;
			
			// aapt resource value: 0x7f0b004c
			public const int note_title = 2131427404;
			
			// aapt resource value: 0x7f0b00ca
			public const int offbt = 2131427530;
			
			// aapt resource value: 0x7f0b00cb
			public const int onbt = 2131427531;
			
			// aapt resource value: 0x7f0b013d
			public const int opnametv = 2131427645;
			
			// aapt resource value: 0x7f0b013f
			public const int opteltv = 2131427647;
			
			// aapt resource value: 0x7f0b01d8
			public const int other = 2131427800;
			
			// aapt resource value: 0x7f0b005f
			public const int outCB = 2131427423;
			
			// aapt resource value: 0x7f0b014c
			public const int outete = 2131427660;
			
			// aapt resource value: 0x7f0b013e
			public const int owneropname = 2131427646;
			
			// aapt resource value: 0x7f0b0140
			public const int owneroptel = 2131427648;
			
			// aapt resource value: 0x7f0b00c4
			public const int p1time = 2131427524;
			
			// aapt resource value: 0x7f0b011f
			public const int ProgressBarMain = 2131427615;
			
			// aapt resource value: 0x7f0b012e
			public const int progressBar1 = 2131427630;
			
			// aapt resource value: 0x7f0b008b
			public const int pcodepedit = 2131427467;
			
			// aapt resource value: 0x7f0b0052
			public const int peoplepedit = 2131427410;
			
			// aapt resource value: 0x7f0b00c5
			public const int percentp1 = 2131427525;
			
			// aapt resource value: 0x7f0b00c1
			public const int pic = 2131427521;
			
			// aapt resource value: 0x7f0b00f2
			public const int pob = 2131427570;
			
			// aapt resource value: 0x7f0b00fb
			public const int polar = 2131427579;
			
			// aapt resource value: 0x7f0b0171
			public const int policemail = 2131427697;
			
			// aapt resource value: 0x7f0b0065
			public const int ppnopedit = 2131427429;
			
			// aapt resource value: 0x7f0b0069
			public const int pportexpirypedit = 2131427433;
			
			// aapt resource value: 0x7f0b0092
			public const int ppr = 2131427474;
			
			// aapt resource value: 0x7f0b01b0
			public const int prefscroll = 2131427760;
			
			// aapt resource value: 0x7f0b011d
			public const int proceed = 2131427613;
			
			// aapt resource value: 0x7f0b0037
			public const int progress_circular = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int progress_horizontal = 2131427384;
			
			// aapt resource value: 0x7f0b00c6
			public const int puttime = 2131427526;
			
			// aapt resource value: 0x7f0b01d4
			public const int pwTB = 2131427796;
			
			// aapt resource value: 0x7f0b0124
			public const int quitlog = 2131427620;
			
			// aapt resource value: 0x7f0b009b
			public const int r16cont = 2131427483;
			
			// aapt resource value: 0x7f0b0096
			public const int RowOneWidget = 2131427478;
			
			// aapt resource value: 0x7f0b0098
			public const int RowTwoWidget = 2131427480;
			
			// aapt resource value: 0x7f0b0099
			public const int RowThreeWidget = 2131427481;
			
			// aapt resource value: 0x7f0b017c
			public const int radarbutton = 2131427708;
			
			// aapt resource value: 0x7f0b0030
			public const int radio = 2131427376;
			
			// aapt resource value: 0x7f0b0194
			public const int rawmet = 2131427732;
			
			// aapt resource value: 0x7f0b019e
			public const int rawtaf = 2131427742;
			
			// aapt resource value: 0x7f0b0160
			public const int recallbutton = 2131427680;
			
			// aapt resource value: 0x7f0b0142
			public const int recallops = 2131427650;
			
			// aapt resource value: 0x7f0b00ae
			public const int restorefromSD = 2131427502;
			
			// aapt resource value: 0x7f0b00aa
			public const int restorefromtmp = 2131427498;
			
			// aapt resource value: 0x7f0b0161
			public const int resumebutton = 2131427681;
			
			// aapt resource value: 0x7f0b01bf
			public const int reviewOK = 2131427775;
			
			// aapt resource value: 0x7f0b0162
			public const int reviewbutton = 2131427682;
			
			// aapt resource value: 0x7f0b0035
			public const int right_container = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int right_icon = 2131427382;
			
			// aapt resource value: 0x7f0b00ec
			public const int route = 2131427564;
			
			// aapt resource value: 0x7f0b01c0
			public const int rvwv = 2131427776;
			
			// aapt resource value: 0x7f0b0019
			public const int satellite = 2131427353;
			
			// aapt resource value: 0x7f0b01d5
			public const int saveUN = 2131427797;
			
			// aapt resource value: 0x7f0b004e
			public const int save_note = 2131427406;
			
			// aapt resource value: 0x7f0b0131
			public const int savelog = 2131427633;
			
			// aapt resource value: 0x7f0b0143
			public const int saveops = 2131427651;
			
			// aapt resource value: 0x7f0b0053
			public const int savepedit = 2131427411;
			
			// aapt resource value: 0x7f0b01bd
			public const int saveprefs = 2131427773;
			
			// aapt resource value: 0x7f0b016f
			public const int savesmtp = 2131427695;
			
			// aapt resource value: 0x7f0b0055
			public const int scrollView1 = 2131427413;
			
			// aapt resource value: 0x7f0b0135
			public const int scrollb = 2131427637;
			
			// aapt resource value: 0x7f0b003b
			public const int search_badge = 2131427387;
			
			// aapt resource value: 0x7f0b003a
			public const int search_bar = 2131427386;
			
			// aapt resource value: 0x7f0b003c
			public const int search_button = 2131427388;
			
			// aapt resource value: 0x7f0b0041
			public const int search_close_btn = 2131427393;
			
			// aapt resource value: 0x7f0b003d
			public const int search_edit_frame = 2131427389;
			
			// aapt resource value: 0x7f0b0043
			public const int search_go_btn = 2131427395;
			
			// aapt resource value: 0x7f0b003e
			public const int search_mag_icon = 2131427390;
			
			// aapt resource value: 0x7f0b003f
			public const int search_plate = 2131427391;
			
			// aapt resource value: 0x7f0b0040
			public const int search_src_text = 2131427392;
			
			// aapt resource value: 0x7f0b0044
			public const int search_voice_btn = 2131427396;
			
			// aapt resource value: 0x7f0b002f
			public const int shortcut = 2131427375;
			
			// aapt resource value: 0x7f0b0009
			public const int showCustom = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int showHome = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int showTitle = 2131427339;
			
			// aapt resource value: 0x7f0b00d3
			public const int simtime = 2131427539;
			
			// aapt resource value: 0x7f0b0199
			public const int skycon1 = 2131427737;
			
			// aapt resource value: 0x7f0b019a
			public const int skycon2 = 2131427738;
			
			// aapt resource value: 0x7f0b005c
			public const int Snamepedit = 2131427420;
			
			// aapt resource value: 0x7f0b009f
			public const int spinner1 = 2131427487;
			
			// aapt resource value: 0x7f0b01eb
			public const int SpinnerOneOne = 2131427819;
			
			// aapt resource value: 0x7f0b00a1
			public const int spinner2 = 2131427489;
			
			// aapt resource value: 0x7f0b00a3
			public const int spinner3 = 2131427491;
			
			// aapt resource value: 0x7f0b00a4
			public const int spinner4 = 2131427492;
			
			// aapt resource value: 0x7f0b01c8
			public const int spinnerTarget = 2131427784;
			
			// aapt resource value: 0x7f0b01c9
			public const int spinnerTarget2 = 2131427785;
			
			// aapt resource value: 0x7f0b001f
			public const int split_action_bar = 2131427359;
			
			// aapt resource value: 0x7f0b0192
			public const int station = 2131427730;
			
			// aapt resource value: 0x7f0b019c
			public const int station_t = 2131427740;
			
			// aapt resource value: 0x7f0b0042
			public const int submit_area = 2131427394;
			
			// aapt resource value: 0x7f0b018f
			public const int synopsimage = 2131427727;
			
			// aapt resource value: 0x7f0b017a
			public const int synopsisbutton = 2131427706;
			
			// aapt resource value: 0x7f0b01da
			public const int TextLabelOne = 2131427802;
			
			// aapt resource value: 0x7f0b01e7
			public const int TextLabelOneOne = 2131427815;
			
			// aapt resource value: 0x7f0b01e1
			public const int TextLabelTwo = 2131427809;
			
			// aapt resource value: 0x7f0b0006
			public const int tabMode = 2131427334;
			
			// aapt resource value: 0x7f0b0046
			public const int tableLayout1 = 2131427398;
			
			// aapt resource value: 0x7f0b0091
			public const int tableRow0 = 2131427473;
			
			// aapt resource value: 0x7f0b0095
			public const int tableRow1 = 2131427477;
			
			// aapt resource value: 0x7f0b016a
			public const int tableRow111 = 2131427690;
			
			// aapt resource value: 0x7f0b009a
			public const int tableRow16 = 2131427482;
			
			// aapt resource value: 0x7f0b015f
			public const int tableRow1a = 2131427679;
			
			// aapt resource value: 0x7f0b0097
			public const int tableRow2 = 2131427479;
			
			// aapt resource value: 0x7f0b0049
			public const int tableRow3 = 2131427401;
			
			// aapt resource value: 0x7f0b00a9
			public const int tableRow4 = 2131427497;
			
			// aapt resource value: 0x7f0b00ad
			public const int tableRow4a = 2131427501;
			
			// aapt resource value: 0x7f0b0047
			public const int tableRow5 = 2131427399;
			
			// aapt resource value: 0x7f0b00c3
			public const int tableRow5a = 2131427523;
			
			// aapt resource value: 0x7f0b00c8
			public const int tableRow6 = 2131427528;
			
			// aapt resource value: 0x7f0b0164
			public const int tableRow6ab = 2131427684;
			
			// aapt resource value: 0x7f0b00cd
			public const int tableRow7 = 2131427533;
			
			// aapt resource value: 0x7f0b00d2
			public const int tableRow7a = 2131427538;
			
			// aapt resource value: 0x7f0b0133
			public const int tableRow7b = 2131427635;
			
			// aapt resource value: 0x7f0b0172
			public const int tableRow8 = 2131427698;
			
			// aapt resource value: 0x7f0b0173
			public const int tableRow9 = 2131427699;
			
			// aapt resource value: 0x7f0b00c7
			public const int tableRowa6 = 2131427527;
			
			// aapt resource value: 0x7f0b00cc
			public const int tableRowa7 = 2131427532;
			
			// aapt resource value: 0x7f0b00d1
			public const int tableRowaa7 = 2131427537;
			
			// aapt resource value: 0x7f0b0136
			public const int tabview1 = 2131427638;
			
			// aapt resource value: 0x7f0b0146
			public const int tabview2 = 2131427654;
			
			// aapt resource value: 0x7f0b015b
			public const int tabview3 = 2131427675;
			
			// aapt resource value: 0x7f0b015d
			public const int tabview4 = 2131427677;
			
			// aapt resource value: 0x7f0b0174
			public const int tabview5 = 2131427700;
			
			// aapt resource value: 0x7f0b01a0
			public const int taffromto = 2131427744;
			
			// aapt resource value: 0x7f0b019f
			public const int tafissued = 2131427743;
			
			// aapt resource value: 0x7f0b01a3
			public const int tafskycon1 = 2131427747;
			
			// aapt resource value: 0x7f0b01a4
			public const int tafskycon2 = 2131427748;
			
			// aapt resource value: 0x7f0b01a2
			public const int tafvis = 2131427746;
			
			// aapt resource value: 0x7f0b01a1
			public const int tafwindv = 2131427745;
			
			// aapt resource value: 0x7f0b01a5
			public const int tafwx = 2131427749;
			
			// aapt resource value: 0x7f0b015e
			public const int tbv4table = 2131427678;
			
			// aapt resource value: 0x7f0b0175
			public const int tbv5table = 2131427701;
			
			// aapt resource value: 0x7f0b0176
			public const int tbv5tablerow1 = 2131427702;
			
			// aapt resource value: 0x7f0b0177
			public const int tbv5tablerow2 = 2131427703;
			
			// aapt resource value: 0x7f0b0179
			public const int tbv5tablerow3 = 2131427705;
			
			// aapt resource value: 0x7f0b017b
			public const int tbv5tablerow4 = 2131427707;
			
			// aapt resource value: 0x7f0b017d
			public const int tbv5tablerow5 = 2131427709;
			
			// aapt resource value: 0x7f0b01e3
			public const int tbv5tablerow5a = 2131427811;
			
			// aapt resource value: 0x7f0b017f
			public const int tbv5tablerow6 = 2131427711;
			
			// aapt resource value: 0x7f0b0181
			public const int tbv5tablerow7 = 2131427713;
			
			// aapt resource value: 0x7f0b0182
			public const int tbv5tablerow8 = 2131427714;
			
			// aapt resource value: 0x7f0b0196
			public const int temp = 2131427734;
			
			// aapt resource value: 0x7f0b001a
			public const int terrain = 2131427354;
			
			// aapt resource value: 0x7f0b01cf
			public const int textID = 2131427791;
			
			// aapt resource value: 0x7f0b0048
			public const int textView1 = 2131427400;
			
			// aapt resource value: 0x7f0b0081
			public const int textView10 = 2131427457;
			
			// aapt resource value: 0x7f0b0108
			public const int textView101 = 2131427592;
			
			// aapt resource value: 0x7f0b0106
			public const int textView102 = 2131427590;
			
			// aapt resource value: 0x7f0b0085
			public const int textView11 = 2131427461;
			
			// aapt resource value: 0x7f0b0100
			public const int textView110 = 2131427584;
			
			// aapt resource value: 0x7f0b00fe
			public const int textView111 = 2131427582;
			
			// aapt resource value: 0x7f0b00fc
			public const int textView112 = 2131427580;
			
			// aapt resource value: 0x7f0b00fa
			public const int textView114 = 2131427578;
			
			// aapt resource value: 0x7f0b00f9
			public const int textView115 = 2131427577;
			
			// aapt resource value: 0x7f0b00f7
			public const int textView116 = 2131427575;
			
			// aapt resource value: 0x7f0b00f5
			public const int textView117 = 2131427573;
			
			// aapt resource value: 0x7f0b00f3
			public const int textView118 = 2131427571;
			
			// aapt resource value: 0x7f0b0089
			public const int textView12 = 2131427465;
			
			// aapt resource value: 0x7f0b008c
			public const int textView13 = 2131427468;
			
			// aapt resource value: 0x7f0b0090
			public const int textView14 = 2131427472;
			
			// aapt resource value: 0x7f0b004a
			public const int textView2 = 2131427402;
			
			// aapt resource value: 0x7f0b0102
			public const int textView21 = 2131427586;
			
			// aapt resource value: 0x7f0b00a5
			public const int textView210 = 2131427493;
			
			// aapt resource value: 0x7f0b010b
			public const int textView220 = 2131427595;
			
			// aapt resource value: 0x7f0b010a
			public const int textView222 = 2131427594;
			
			// aapt resource value: 0x7f0b0103
			public const int textView224 = 2131427587;
			
			// aapt resource value: 0x7f0b0062
			public const int textView3 = 2131427426;
			
			// aapt resource value: 0x7f0b0066
			public const int textView4 = 2131427430;
			
			// aapt resource value: 0x7f0b006a
			public const int textView5 = 2131427434;
			
			// aapt resource value: 0x7f0b006e
			public const int textView6 = 2131427438;
			
			// aapt resource value: 0x7f0b0072
			public const int textView7 = 2131427442;
			
			// aapt resource value: 0x7f0b0079
			public const int textView8 = 2131427449;
			
			// aapt resource value: 0x7f0b007d
			public const int textView9 = 2131427453;
			
			// aapt resource value: 0x7f0b002c
			public const int title = 2131427372;
			
			// aapt resource value: 0x7f0b0094
			public const int titleV = 2131427476;
			
			// aapt resource value: 0x7f0b0033
			public const int title_container = 2131427379;
			
			// aapt resource value: 0x7f0b00d5
			public const int tolands = 2131427541;
			
			// aapt resource value: 0x7f0b0021
			public const int top_action_bar = 2131427361;
			
			// aapt resource value: 0x7f0b0084
			public const int townpedit = 2131427460;
			
			// aapt resource value: 0x7f0b01d0
			public const int TextSpinnerOne = 2131427792;
			
			// aapt resource value: 0x7f0b01d1
			public const int TextSpinnerTwo = 2131427793;
			
			// aapt resource value: 0x7f0b00a6
			public const int TextViewTwoFifteen = 2131427494;
			
			// aapt resource value: 0x7f0b00a7
			public const int TextViewSevenSevenSeven = 2131427495;
			
			// aapt resource value: 0x7f0b00ab
			public const int TextViewSevenSevenEightEight = 2131427499;
			
			// aapt resource value: 0x7f0b00f4
			public const int uhf = 2131427572;
			
			// aapt resource value: 0x7f0b01d3
			public const int unTB = 2131427795;
			
			// aapt resource value: 0x7f0b0022
			public const int up = 2131427362;
			
			// aapt resource value: 0x7f0b000c
			public const int useLogo = 2131427340;
			
			// aapt resource value: 0x7f0b018b
			public const int usegarfield = 2131427723;
			
			// aapt resource value: 0x7f0b0166
			public const int utilbutton = 2131427686;
			
			// aapt resource value: 0x7f0b0163
			public const int validatebutton = 2131427683;
			
			// aapt resource value: 0x7f0b00f6
			public const int vhf = 2131427574;
			
			// aapt resource value: 0x7f0b0198
			public const int vis = 2131427736;
			
			// aapt resource value: 0x7f0b0074
			public const int w99 = 2131427444;
			
			// aapt resource value: 0x7f0b01b3
			public const int widget100 = 2131427763;
			
			// aapt resource value: 0x7f0b01c6
			public const int widget122 = 2131427782;
			
			// aapt resource value: 0x7f0b0147
			public const int widget135 = 2131427655;
			
			// aapt resource value: 0x7f0b014b
			public const int widget136 = 2131427659;
			
			// aapt resource value: 0x7f0b0168
			public const int widget137 = 2131427688;
			
			// aapt resource value: 0x7f0b00d9
			public const int widget138 = 2131427545;
			
			// aapt resource value: 0x7f0b0159
			public const int widget138b = 2131427673;
			
			// aapt resource value: 0x7f0b00da
			public const int widget139 = 2131427546;
			
			// aapt resource value: 0x7f0b014a
			public const int widget140 = 2131427658;
			
			// aapt resource value: 0x7f0b0169
			public const int widget141 = 2131427689;
			
			// aapt resource value: 0x7f0b014d
			public const int widget142 = 2131427661;
			
			// aapt resource value: 0x7f0b0150
			public const int widget143 = 2131427664;
			
			// aapt resource value: 0x7f0b00db
			public const int widget144 = 2131427547;
			
			// aapt resource value: 0x7f0b00de
			public const int widget145 = 2131427550;
			
			// aapt resource value: 0x7f0b00df
			public const int widget146 = 2131427551;
			
			// aapt resource value: 0x7f0b01c3
			public const int widget166 = 2131427779;
			
			// aapt resource value: 0x7f0b01c4
			public const int widget167 = 2131427780;
			
			// aapt resource value: 0x7f0b01bb
			public const int widget202 = 2131427771;
			
			// aapt resource value: 0x7f0b01c7
			public const int widget204 = 2131427783;
			
			// aapt resource value: 0x7f0b004f
			public const int widget30 = 2131427407;
			
			// aapt resource value: 0x7f0b00a2
			public const int widget32 = 2131427490;
			
			// aapt resource value: 0x7f0b0190
			public const int widget3283 = 2131427728;
			
			// aapt resource value: 0x7f0b0191
			public const int widget3284 = 2131427729;
			
			// aapt resource value: 0x7f0b00b9
			public const int widget35 = 2131427513;
			
			// aapt resource value: 0x7f0b009c
			public const int widget36 = 2131427484;
			
			// aapt resource value: 0x7f0b0050
			public const int widget37 = 2131427408;
			
			// aapt resource value: 0x7f0b0051
			public const int widget38 = 2131427409;
			
			// aapt resource value: 0x7f0b01cb
			public const int widget465 = 2131427787;
			
			// aapt resource value: 0x7f0b01cc
			public const int widget466 = 2131427788;
			
			// aapt resource value: 0x7f0b01cd
			public const int widget467 = 2131427789;
			
			// aapt resource value: 0x7f0b01ce
			public const int widget468 = 2131427790;
			
			// aapt resource value: 0x7f0b0056
			public const int widget58 = 2131427414;
			
			// aapt resource value: 0x7f0b0057
			public const int widget59 = 2131427415;
			
			// aapt resource value: 0x7f0b005d
			public const int widget60 = 2131427421;
			
			// aapt resource value: 0x7f0b0063
			public const int widget601 = 2131427427;
			
			// aapt resource value: 0x7f0b0086
			public const int widget61 = 2131427462;
			
			// aapt resource value: 0x7f0b008d
			public const int widget611 = 2131427469;
			
			// aapt resource value: 0x7f0b0082
			public const int widget612 = 2131427458;
			
			// aapt resource value: 0x7f0b007e
			public const int widget613 = 2131427454;
			
			// aapt resource value: 0x7f0b007a
			public const int widget614 = 2131427450;
			
			// aapt resource value: 0x7f0b0076
			public const int widget615 = 2131427446;
			
			// aapt resource value: 0x7f0b006f
			public const int widget616 = 2131427439;
			
			// aapt resource value: 0x7f0b006b
			public const int widget617 = 2131427435;
			
			// aapt resource value: 0x7f0b0067
			public const int widget621 = 2131427431;
			
			// aapt resource value: 0x7f0b005a
			public const int widget631 = 2131427418;
			
			// aapt resource value: 0x7f0b009d
			public const int widget71 = 2131427485;
			
			// aapt resource value: 0x7f0b009e
			public const int widget72 = 2131427486;
			
			// aapt resource value: 0x7f0b00a0
			public const int widget73 = 2131427488;
			
			// aapt resource value: 0x7f0b0083
			public const int widget78 = 2131427459;
			
			// aapt resource value: 0x7f0b008a
			public const int widget781 = 2131427466;
			
			// aapt resource value: 0x7f0b0064
			public const int widget7814 = 2131427428;
			
			// aapt resource value: 0x7f0b005b
			public const int widget7816 = 2131427419;
			
			// aapt resource value: 0x7f0b0058
			public const int widget7817 = 2131427416;
			
			// aapt resource value: 0x7f0b008e
			public const int widget782 = 2131427470;
			
			// aapt resource value: 0x7f0b007f
			public const int widget783 = 2131427455;
			
			// aapt resource value: 0x7f0b007b
			public const int widget784 = 2131427451;
			
			// aapt resource value: 0x7f0b0087
			public const int widget79 = 2131427463;
			
			// aapt resource value: 0x7f0b01af
			public const int widget85 = 2131427759;
			
			// aapt resource value: 0x7f0b01b1
			public const int widget86 = 2131427761;
			
			// aapt resource value: 0x7f0b01c1
			public const int widget87 = 2131427777;
			
			// aapt resource value: 0x7f0b00e9
			public const int widget88 = 2131427561;
			
			// aapt resource value: 0x7f0b01c5
			public const int widget89 = 2131427781;
			
			// aapt resource value: 0x7f0b01b2
			public const int widget90 = 2131427762;
			
			// aapt resource value: 0x7f0b01c2
			public const int widget97 = 2131427778;
			
			// aapt resource value: 0x7f0b00e0
			public const int widget98 = 2131427552;
			
			// aapt resource value: 0x7f0b0180
			public const int winds = 2131427712;
			
			// aapt resource value: 0x7f0b0011
			public const int withText = 2131427345;
			
			// aapt resource value: 0x7f0b0122
			public const int wtv2 = 2131427618;
			
			// aapt resource value: 0x7f0b0197
			public const int wv = 2131427735;
			
			// aapt resource value: 0x7f0b019b
			public const int wx = 2131427739;
			
			// aapt resource value: 0x7f0b01e6
			public const int wxback2 = 2131427814;
			
			// aapt resource value: 0x7f0b0165
			public const int wxbutton = 2131427685;
			
			// aapt resource value: 0x7f0b00d8
			public const int wxdetail = 2131427544;
			
			// aapt resource value: 0x7f0b01e5
			public const int xsec = 2131427813;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f0a0000
			public const int abc_max_action_buttons = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int google_play_services_version = 2131361793;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_decor = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_decor_include = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_decor_overlay = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_bar_home = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_bar_tab = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_bar_tabbar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_bar_title_item = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_action_bar_view_list_nav_layout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_action_menu_item_layout = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_action_menu_layout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_action_mode_bar = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_action_mode_close_item = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_activity_chooser_view = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_activity_chooser_view_include = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_activity_chooser_view_list_item = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_expanded_menu_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_checkbox = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_icon = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_list_menu_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_list_menu_item_radio = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_popup_menu_item_layout = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_dropdown_item_icons_2line = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_search_view = 2130903063;
			
			// aapt resource value: 0x7f030050
			public const int acspinner1 = 2130903120;
			
			// aapt resource value: 0x7f030018
			public const int actilayout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int add_note = 2130903065;
			
			// aapt resource value: 0x7f030051
			public const int addgarline = 2130903121;
			
			// aapt resource value: 0x7f03001a
			public const int addpaxpage = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int AirfieldGroupLayout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int airfpicker = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int airfpicker2 = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int alertitems = 2130903070;
			
			// aapt resource value: 0x7f030052
			public const int alerttextdacentry = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int aurow = 2130903123;
			
			// aapt resource value: 0x7f03001f
			public const int backuplayout = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int contactingalert = 2130903072;
			
			// aapt resource value: 0x7f030054
			public const int CountryAirf = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int countryairfields2 = 2130903125;
			
			// aapt resource value: 0x7f030021
			public const int crosssection = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int crview3 = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int custom_row_view = 2130903075;
			
			// aapt resource value: 0x7f030056
			public const int dialog_with_edittext = 2130903126;
			
			// aapt resource value: 0x7f030024
			public const int edboxdialog = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int fpEntry = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int fpentry2 = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int fullppnopedit = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int gardialog = 2130903080;
			
			// aapt resource value: 0x7f030057
			public const int garitems = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int garwarning = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int help = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int loglineview = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int lstrow = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int lvl1 = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int Main2 = 2130903133;
			
			// aapt resource value: 0x7f030029
			public const int manageGAR = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int garoverlapalert = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int garsamedayalert = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int layout11 = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int list_item = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int list_item2 = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int list_item3 = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int listitem4 = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int logbooklist = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int logentry = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int main = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int mainerror = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int MapLayoutOne = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int maplayout = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int metar = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int metar2 = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int metar3 = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int metar4 = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int metar5 = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int mr_media_route_chooser_dialog = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int mr_media_route_controller_dialog = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int mr_media_route_list_item = 2130903102;
			
			// aapt resource value: 0x7f03005e
			public const int mytabmypreviousG = 2130903134;
			
			// aapt resource value: 0x7f03003f
			public const int pref2 = 2130903103;
			
			// aapt resource value: 0x7f03005f
			public const int progress = 2130903135;
			
			// aapt resource value: 0x7f030040
			public const int review2 = 2130903104;
			
			// aapt resource value: 0x7f030060
			public const int row = 2130903136;
			
			// aapt resource value: 0x7f030041
			public const int satellite = 2130903105;
			
			// aapt resource value: 0x7f030061
			public const int select_dialog_item = 2130903137;
			
			// aapt resource value: 0x7f030042
			public const int setprefs2 = 2130903106;
			
			// aapt resource value: 0x7f030067
			public const int sigmets = 2130903143;
			
			// aapt resource value: 0x7f030062
			public const int spin1 = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int spinner_dropdown_item = 2130903139;
			
			// aapt resource value: 0x7f030043
			public const int spinner_layout = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int spinner_layout2 = 2130903108;
			
			// aapt resource value: 0x7f030064
			public const int SpinnerItem = 2130903140;
			
			// aapt resource value: 0x7f030045
			public const int starter = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int Strings = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int support_simple_spinner_dropdown_item = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int synopsis = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int textview = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int timespanpicker = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int unpw = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int utilities = 2130903116;
			
			// aapt resource value: 0x7f030065
			public const int wx23 = 2130903141;
			
			// aapt resource value: 0x7f03004d
			public const int wx4 = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int wxmainmenu = 2130903118;
			
			// aapt resource value: 0x7f030066
			public const int WXV2 = 2130903142;
			
			// aapt resource value: 0x7f03004f
			public const int xsection = 2130903119;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f05002e
			public const int ApplicationName = 2131034158;
			
			// aapt resource value: 0x7f050033
			public const int GARdayoverlap = 2131034163;
			
			// aapt resource value: 0x7f050032
			public const int GARtimeoverlap = 2131034162;
			
			// aapt resource value: 0x7f05002d
			public const int Hello = 2131034157;
			
			// aapt resource value: 0x7f050007
			public const int abc_action_bar_home_description = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int abc_action_bar_up_description = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int abc_action_menu_overflow_description = 2131034121;
			
			// aapt resource value: 0x7f050006
			public const int abc_action_mode_done = 2131034118;
			
			// aapt resource value: 0x7f050010
			public const int abc_activity_chooser_view_see_all = 2131034128;
			
			// aapt resource value: 0x7f05000f
			public const int abc_activitychooserview_choose_application = 2131034127;
			
			// aapt resource value: 0x7f05000c
			public const int abc_searchview_description_clear = 2131034124;
			
			// aapt resource value: 0x7f05000b
			public const int abc_searchview_description_query = 2131034123;
			
			// aapt resource value: 0x7f05000a
			public const int abc_searchview_description_search = 2131034122;
			
			// aapt resource value: 0x7f05000d
			public const int abc_searchview_description_submit = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int abc_searchview_description_voice = 2131034126;
			
			// aapt resource value: 0x7f050012
			public const int abc_shareactionprovider_share_with = 2131034130;
			
			// aapt resource value: 0x7f050011
			public const int abc_shareactionprovider_share_with_application = 2131034129;
			
			// aapt resource value: 0x7f050028
			public const int auth_client_needs_enabling_title = 2131034152;
			
			// aapt resource value: 0x7f050029
			public const int auth_client_needs_installation_title = 2131034153;
			
			// aapt resource value: 0x7f05002a
			public const int auth_client_needs_update_title = 2131034154;
			
			// aapt resource value: 0x7f05002b
			public const int auth_client_play_services_err_notification_msg = 2131034155;
			
			// aapt resource value: 0x7f05002c
			public const int auth_client_requested_by_msg = 2131034156;
			
			// aapt resource value: 0x7f050027
			public const int auth_client_using_bad_version_title = 2131034151;
			
			// aapt resource value: 0x7f050019
			public const int common_google_play_services_enable_button = 2131034137;
			
			// aapt resource value: 0x7f050018
			public const int common_google_play_services_enable_text = 2131034136;
			
			// aapt resource value: 0x7f050017
			public const int common_google_play_services_enable_title = 2131034135;
			
			// aapt resource value: 0x7f050016
			public const int common_google_play_services_install_button = 2131034134;
			
			// aapt resource value: 0x7f050014
			public const int common_google_play_services_install_text_phone = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int common_google_play_services_install_text_tablet = 2131034133;
			
			// aapt resource value: 0x7f050013
			public const int common_google_play_services_install_title = 2131034131;
			
			// aapt resource value: 0x7f05001f
			public const int common_google_play_services_invalid_account_text = 2131034143;
			
			// aapt resource value: 0x7f05001e
			public const int common_google_play_services_invalid_account_title = 2131034142;
			
			// aapt resource value: 0x7f05001d
			public const int common_google_play_services_network_error_text = 2131034141;
			
			// aapt resource value: 0x7f05001c
			public const int common_google_play_services_network_error_title = 2131034140;
			
			// aapt resource value: 0x7f050020
			public const int common_google_play_services_unknown_issue = 2131034144;
			
			// aapt resource value: 0x7f050023
			public const int common_google_play_services_unsupported_date_text = 2131034147;
			
			// aapt resource value: 0x7f050022
			public const int common_google_play_services_unsupported_text = 2131034146;
			
			// aapt resource value: 0x7f050021
			public const int common_google_play_services_unsupported_title = 2131034145;
			
			// aapt resource value: 0x7f050024
			public const int common_google_play_services_update_button = 2131034148;
			
			// aapt resource value: 0x7f05001b
			public const int common_google_play_services_update_text = 2131034139;
			
			// aapt resource value: 0x7f05001a
			public const int common_google_play_services_update_title = 2131034138;
			
			// aapt resource value: 0x7f050025
			public const int common_signin_button_text = 2131034149;
			
			// aapt resource value: 0x7f050026
			public const int common_signin_button_text_long = 2131034150;
			
			// aapt resource value: 0x7f05002f
			public const int library_name = 2131034159;
			
			// aapt resource value: 0x7f050002
			public const int mr_media_route_button_content_description = 2131034114;
			
			// aapt resource value: 0x7f050004
			public const int mr_media_route_chooser_searching = 2131034116;
			
			// aapt resource value: 0x7f050003
			public const int mr_media_route_chooser_title = 2131034115;
			
			// aapt resource value: 0x7f050005
			public const int mr_media_route_controller_disconnect = 2131034117;
			
			// aapt resource value: 0x7f050000
			public const int mr_system_route_name = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int mr_user_route_category_name = 2131034113;
			
			// aapt resource value: 0x7f050030
			public const int subs = 2131034160;
			
			// aapt resource value: 0x7f050031
			public const int subs2 = 2131034161;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f060065
			public const int TextAppearance_AppCompat_Base_CompactMenu_Dialog = 2131099749;
			
			// aapt resource value: 0x7f06006d
			public const int TextAppearance_AppCompat_Base_SearchResult = 2131099757;
			
			// aapt resource value: 0x7f06006f
			public const int TextAppearance_AppCompat_Base_SearchResult_Subtitle = 2131099759;
			
			// aapt resource value: 0x7f06006e
			public const int TextAppearance_AppCompat_Base_SearchResult_Title = 2131099758;
			
			// aapt resource value: 0x7f060069
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Large = 2131099753;
			
			// aapt resource value: 0x7f06006a
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Small = 2131099754;
			
			// aapt resource value: 0x7f060070
			public const int TextAppearance_AppCompat_Light_Base_SearchResult = 2131099760;
			
			// aapt resource value: 0x7f060072
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Subtitle = 2131099762;
			
			// aapt resource value: 0x7f060071
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Title = 2131099761;
			
			// aapt resource value: 0x7f06006b
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Large = 2131099755;
			
			// aapt resource value: 0x7f06006c
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Small = 2131099756;
			
			// aapt resource value: 0x7f060037
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131099703;
			
			// aapt resource value: 0x7f060036
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131099702;
			
			// aapt resource value: 0x7f060032
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131099699;
			
			// aapt resource value: 0x7f060035
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131099701;
			
			// aapt resource value: 0x7f060034
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131099700;
			
			// aapt resource value: 0x7f06001e
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131099678;
			
			// aapt resource value: 0x7f06000a
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131099658;
			
			// aapt resource value: 0x7f06000c
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131099660;
			
			// aapt resource value: 0x7f060009
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131099657;
			
			// aapt resource value: 0x7f06000b
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131099659;
			
			// aapt resource value: 0x7f060022
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131099682;
			
			// aapt resource value: 0x7f060024
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131099684;
			
			// aapt resource value: 0x7f060021
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131099681;
			
			// aapt resource value: 0x7f060023
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131099683;
			
			// aapt resource value: 0x7f060056
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Menu = 2131099734;
			
			// aapt resource value: 0x7f060058
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle = 2131099736;
			
			// aapt resource value: 0x7f06005a
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle_Inverse = 2131099738;
			
			// aapt resource value: 0x7f060057
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title = 2131099735;
			
			// aapt resource value: 0x7f060059
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title_Inverse = 2131099737;
			
			// aapt resource value: 0x7f060053
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle = 2131099731;
			
			// aapt resource value: 0x7f060055
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle_Inverse = 2131099733;
			
			// aapt resource value: 0x7f060052
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title = 2131099730;
			
			// aapt resource value: 0x7f060054
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title_Inverse = 2131099732;
			
			// aapt resource value: 0x7f060063
			public const int TextAppearance_AppCompat_Widget_Base_DropDownItem = 2131099747;
			
			// aapt resource value: 0x7f060025
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131099685;
			
			// aapt resource value: 0x7f060030
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131099697;
			
			// aapt resource value: 0x7f060064
			public const int TextAppearance_Widget_AppCompat_Base_ExpandedMenu_Item = 2131099748;
			
			// aapt resource value: 0x7f06002c
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131099692;
			
			// aapt resource value: 0x7f060077
			public const int Theme_AppCompat = 2131099767;
			
			// aapt resource value: 0x7f060081
			public const int Theme_AppCompat_Base_CompactMenu = 2131099777;
			
			// aapt resource value: 0x7f060082
			public const int Theme_AppCompat_Base_CompactMenu_Dialog = 2131099778;
			
			// aapt resource value: 0x7f06007a
			public const int Theme_AppCompat_CompactMenu = 2131099770;
			
			// aapt resource value: 0x7f06007b
			public const int Theme_AppCompat_CompactMenu_Dialog = 2131099771;
			
			// aapt resource value: 0x7f060078
			public const int Theme_AppCompat_Light = 2131099768;
			
			// aapt resource value: 0x7f060079
			public const int Theme_AppCompat_Light_DarkActionBar = 2131099769;
			
			// aapt resource value: 0x7f06007c
			public const int Theme_Base = 2131099772;
			
			// aapt resource value: 0x7f06007e
			public const int Theme_Base_AppCompat = 2131099774;
			
			// aapt resource value: 0x7f06007f
			public const int Theme_Base_AppCompat_Light = 2131099775;
			
			// aapt resource value: 0x7f060080
			public const int Theme_Base_AppCompat_Light_DarkActionBar = 2131099776;
			
			// aapt resource value: 0x7f06007d
			public const int Theme_Base_Light = 2131099773;
			
			// aapt resource value: 0x7f060002
			public const int Theme_MediaRouter = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int Theme_MediaRouter_Light = 2131099651;
			
			// aapt resource value: 0x7f060083
			public const int Theme_Splash = 2131099779;
			
			// aapt resource value: 0x7f060004
			public const int Widget_AppCompat_ActionBar = 2131099652;
			
			// aapt resource value: 0x7f060006
			public const int Widget_AppCompat_ActionBar_Solid = 2131099654;
			
			// aapt resource value: 0x7f060015
			public const int Widget_AppCompat_ActionBar_TabBar = 2131099669;
			
			// aapt resource value: 0x7f06001b
			public const int Widget_AppCompat_ActionBar_TabText = 2131099675;
			
			// aapt resource value: 0x7f060018
			public const int Widget_AppCompat_ActionBar_TabView = 2131099672;
			
			// aapt resource value: 0x7f06000f
			public const int Widget_AppCompat_ActionButton = 2131099663;
			
			// aapt resource value: 0x7f060011
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131099665;
			
			// aapt resource value: 0x7f060013
			public const int Widget_AppCompat_ActionButton_Overflow = 2131099667;
			
			// aapt resource value: 0x7f06001f
			public const int Widget_AppCompat_ActionMode = 2131099679;
			
			// aapt resource value: 0x7f06003a
			public const int Widget_AppCompat_ActivityChooserView = 2131099706;
			
			// aapt resource value: 0x7f060038
			public const int Widget_AppCompat_AutoCompleteTextView = 2131099704;
			
			// aapt resource value: 0x7f06003c
			public const int Widget_AppCompat_Base_ActionBar = 2131099708;
			
			// aapt resource value: 0x7f06003e
			public const int Widget_AppCompat_Base_ActionBar_Solid = 2131099710;
			
			// aapt resource value: 0x7f060047
			public const int Widget_AppCompat_Base_ActionBar_TabBar = 2131099719;
			
			// aapt resource value: 0x7f06004d
			public const int Widget_AppCompat_Base_ActionBar_TabText = 2131099725;
			
			// aapt resource value: 0x7f06004a
			public const int Widget_AppCompat_Base_ActionBar_TabView = 2131099722;
			
			// aapt resource value: 0x7f060041
			public const int Widget_AppCompat_Base_ActionButton = 2131099713;
			
			// aapt resource value: 0x7f060043
			public const int Widget_AppCompat_Base_ActionButton_CloseMode = 2131099715;
			
			// aapt resource value: 0x7f060045
			public const int Widget_AppCompat_Base_ActionButton_Overflow = 2131099717;
			
			// aapt resource value: 0x7f060050
			public const int Widget_AppCompat_Base_ActionMode = 2131099728;
			
			// aapt resource value: 0x7f060075
			public const int Widget_AppCompat_Base_ActivityChooserView = 2131099765;
			
			// aapt resource value: 0x7f060073
			public const int Widget_AppCompat_Base_AutoCompleteTextView = 2131099763;
			
			// aapt resource value: 0x7f06005f
			public const int Widget_AppCompat_Base_DropDownItem_Spinner = 2131099743;
			
			// aapt resource value: 0x7f060061
			public const int Widget_AppCompat_Base_ListView_DropDown = 2131099745;
			
			// aapt resource value: 0x7f060066
			public const int Widget_AppCompat_Base_ListView_Menu = 2131099750;
			
			// aapt resource value: 0x7f060067
			public const int Widget_AppCompat_Base_PopupMenu = 2131099751;
			
			// aapt resource value: 0x7f06005c
			public const int Widget_AppCompat_Base_ProgressBar = 2131099740;
			
			// aapt resource value: 0x7f06005b
			public const int Widget_AppCompat_Base_ProgressBar_Horizontal = 2131099739;
			
			// aapt resource value: 0x7f06005d
			public const int Widget_AppCompat_Base_Spinner = 2131099741;
			
			// aapt resource value: 0x7f060028
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131099688;
			
			// aapt resource value: 0x7f060005
			public const int Widget_AppCompat_Light_ActionBar = 2131099653;
			
			// aapt resource value: 0x7f060007
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131099656;
			
			// aapt resource value: 0x7f060016
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131099671;
			
			// aapt resource value: 0x7f06001c
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131099677;
			
			// aapt resource value: 0x7f060019
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131099674;
			
			// aapt resource value: 0x7f060010
			public const int Widget_AppCompat_Light_ActionButton = 2131099664;
			
			// aapt resource value: 0x7f060012
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131099666;
			
			// aapt resource value: 0x7f060014
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131099668;
			
			// aapt resource value: 0x7f060020
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131099680;
			
			// aapt resource value: 0x7f06003b
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131099707;
			
			// aapt resource value: 0x7f060039
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131099705;
			
			// aapt resource value: 0x7f06003d
			public const int Widget_AppCompat_Light_Base_ActionBar = 2131099709;
			
			// aapt resource value: 0x7f06003f
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid_Inverse = 2131099712;
			
			// aapt resource value: 0x7f060048
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar_Inverse = 2131099721;
			
			// aapt resource value: 0x7f06004e
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText_Inverse = 2131099727;
			
			// aapt resource value: 0x7f06004b
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView_Inverse = 2131099724;
			
			// aapt resource value: 0x7f060042
			public const int Widget_AppCompat_Light_Base_ActionButton = 2131099714;
			
			// aapt resource value: 0x7f060044
			public const int Widget_AppCompat_Light_Base_ActionButton_CloseMode = 2131099716;
			
			// aapt resource value: 0x7f060046
			public const int Widget_AppCompat_Light_Base_ActionButton_Overflow = 2131099718;
			
			// aapt resource value: 0x7f060051
			public const int Widget_AppCompat_Light_Base_ActionMode_Inverse = 2131099729;
			
			// aapt resource value: 0x7f060076
			public const int Widget_AppCompat_Light_Base_ActivityChooserView = 2131099766;
			
			// aapt resource value: 0x7f060074
			public const int Widget_AppCompat_Light_Base_AutoCompleteTextView = 2131099764;
			
			// aapt resource value: 0x7f060060
			public const int Widget_AppCompat_Light_Base_DropDownItem_Spinner = 2131099744;
			
			// aapt resource value: 0x7f060062
			public const int Widget_AppCompat_Light_Base_ListView_DropDown = 2131099746;
			
			// aapt resource value: 0x7f060068
			public const int Widget_AppCompat_Light_Base_PopupMenu = 2131099752;
			
			// aapt resource value: 0x7f06005e
			public const int Widget_AppCompat_Light_Base_Spinner = 2131099742;
			
			// aapt resource value: 0x7f060029
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131099689;
			
			// aapt resource value: 0x7f06002b
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131099691;
			
			// aapt resource value: 0x7f06002e
			public const int Widget_AppCompat_Light_PopupMenu = 2131099694;
			
			// aapt resource value: 0x7f060027
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131099687;
			
			// aapt resource value: 0x7f06002a
			public const int Widget_AppCompat_ListView_DropDown = 2131099690;
			
			// aapt resource value: 0x7f06002f
			public const int Widget_AppCompat_ListView_Menu = 2131099695;
			
			// aapt resource value: 0x7f06002d
			public const int Widget_AppCompat_PopupMenu = 2131099693;
			
			// aapt resource value: 0x7f06000e
			public const int Widget_AppCompat_ProgressBar = 2131099662;
			
			// aapt resource value: 0x7f06000d
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131099661;
			
			// aapt resource value: 0x7f060026
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131099686;
			
			// aapt resource value: 0x7f060001
			public const int Widget_MediaRouter_Light_MediaRouteButton = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int Widget_MediaRouter_MediaRouteButton = 2131099648;
			
			// aapt resource value: 0x7f060084
			public const int hd1 = 2131099780;
			
			// aapt resource value: 0x7f060085
			public const int hd2 = 2131099781;
			
			// aapt resource value: 0x7f060086
			public const int hd3 = 2131099782;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Styleable
		{
			
			public static int[] ActionBar = new int[] {
					2130772006,
					2130772007,
					2130772008,
					2130772009,
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019,
					2130772020,
					2130772021,
					2130772022,
					2130772023,
					2130772024};
			
			// aapt resource value: 0xA
			public const int ActionBar_background = 10;
			
			// aapt resource value: 0xC
			public const int ActionBar_backgroundSplit = 12;
			
			// aapt resource value: 0xB
			public const int ActionBar_backgroundStacked = 11;
			
			// aapt resource value: 0xD
			public const int ActionBar_customNavigationLayout = 13;
			
			// aapt resource value: 0x3
			public const int ActionBar_displayOptions = 3;
			
			// aapt resource value: 0x9
			public const int ActionBar_divider = 9;
			
			// aapt resource value: 0x1
			public const int ActionBar_height = 1;
			
			// aapt resource value: 0xE
			public const int ActionBar_homeLayout = 14;
			
			// aapt resource value: 0x7
			public const int ActionBar_icon = 7;
			
			// aapt resource value: 0x10
			public const int ActionBar_indeterminateProgressStyle = 16;
			
			// aapt resource value: 0x12
			public const int ActionBar_itemPadding = 18;
			
			// aapt resource value: 0x8
			public const int ActionBar_logo = 8;
			
			// aapt resource value: 0x2
			public const int ActionBar_navigationMode = 2;
			
			// aapt resource value: 0x11
			public const int ActionBar_progressBarPadding = 17;
			
			// aapt resource value: 0xF
			public const int ActionBar_progressBarStyle = 15;
			
			// aapt resource value: 0x4
			public const int ActionBar_subtitle = 4;
			
			// aapt resource value: 0x6
			public const int ActionBar_subtitleTextStyle = 6;
			
			// aapt resource value: 0x0
			public const int ActionBar_title = 0;
			
			// aapt resource value: 0x5
			public const int ActionBar_titleTextStyle = 5;
			
			public static int[] ActionBarLayout = new int[] {
					16842931};
			
			// aapt resource value: 0x0
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			public static int[] ActionBarWindow = new int[] {
					2130771973,
					2130771974,
					2130771975};
			
			// aapt resource value: 0x0
			public const int ActionBarWindow_windowActionBar = 0;
			
			// aapt resource value: 0x1
			public const int ActionBarWindow_windowActionBarOverlay = 1;
			
			// aapt resource value: 0x2
			public const int ActionBarWindow_windowSplitActionBar = 2;
			
			public static int[] ActionMenuItemView = new int[] {
					16843071};
			
			// aapt resource value: 0x0
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			public static int[] ActionMode = new int[] {
					2130772007,
					2130772011,
					2130772012,
					2130772016,
					2130772018};
			
			// aapt resource value: 0x3
			public const int ActionMode_background = 3;
			
			// aapt resource value: 0x4
			public const int ActionMode_backgroundSplit = 4;
			
			// aapt resource value: 0x0
			public const int ActionMode_height = 0;
			
			// aapt resource value: 0x2
			public const int ActionMode_subtitleTextStyle = 2;
			
			// aapt resource value: 0x1
			public const int ActionMode_titleTextStyle = 1;
			
			public static int[] ActivityChooserView = new int[] {
					2130772075,
					2130772076};
			
			// aapt resource value: 0x1
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			
			// aapt resource value: 0x0
			public const int ActivityChooserView_initialActivityCount = 0;
			
			public static int[] AdsAttrs = new int[] {
					2130772079,
					2130772080};
			
			// aapt resource value: 0x0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 0x1
			public const int AdsAttrs_adUnitId = 1;
			
			public static int[] CompatTextView = new int[] {
					2130772078};
			
			// aapt resource value: 0x0
			public const int CompatTextView_textAllCaps = 0;
			
			public static int[] LinearLayoutICS = new int[] {
					2130772015,
					2130772054,
					2130772055};
			
			// aapt resource value: 0x0
			public const int LinearLayoutICS_divider = 0;
			
			// aapt resource value: 0x2
			public const int LinearLayoutICS_dividerPadding = 2;
			
			// aapt resource value: 0x1
			public const int LinearLayoutICS_showDividers = 1;
			
			public static int[] MapAttrs = new int[] {
					2130772081,
					2130772082,
					2130772083,
					2130772084,
					2130772085,
					2130772086,
					2130772087,
					2130772088,
					2130772089,
					2130772090,
					2130772091,
					2130772092,
					2130772093,
					2130772094};
			
			// aapt resource value: 0x1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 0x2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 0x3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 0x4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 0x5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 0x0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 0x6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 0x7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 0x8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 0x9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 0xA
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 0xB
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 0xC
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 0xD
			public const int MapAttrs_zOrderOnTop = 13;
			
			public static int[] MediaRouteButton = new int[] {
					16843071,
					16843072,
					2130771968};
			
			// aapt resource value: 0x1
			public const int MediaRouteButton_android_minHeight = 1;
			
			// aapt resource value: 0x0
			public const int MediaRouteButton_android_minWidth = 0;
			
			// aapt resource value: 0x2
			public const int MediaRouteButton_externalRouteEnabledDrawable = 2;
			
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
			
			// aapt resource value: 0x5
			public const int MenuGroup_android_checkableBehavior = 5;
			
			// aapt resource value: 0x0
			public const int MenuGroup_android_enabled = 0;
			
			// aapt resource value: 0x1
			public const int MenuGroup_android_id = 1;
			
			// aapt resource value: 0x3
			public const int MenuGroup_android_menuCategory = 3;
			
			// aapt resource value: 0x4
			public const int MenuGroup_android_orderInCategory = 4;
			
			// aapt resource value: 0x2
			public const int MenuGroup_android_visible = 2;
			
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772046,
					2130772047,
					2130772048,
					2130772049};
			
			// aapt resource value: 0xE
			public const int MenuItem_actionLayout = 14;
			
			// aapt resource value: 0x10
			public const int MenuItem_actionProviderClass = 16;
			
			// aapt resource value: 0xF
			public const int MenuItem_actionViewClass = 15;
			
			// aapt resource value: 0x9
			public const int MenuItem_android_alphabeticShortcut = 9;
			
			// aapt resource value: 0xB
			public const int MenuItem_android_checkable = 11;
			
			// aapt resource value: 0x3
			public const int MenuItem_android_checked = 3;
			
			// aapt resource value: 0x1
			public const int MenuItem_android_enabled = 1;
			
			// aapt resource value: 0x0
			public const int MenuItem_android_icon = 0;
			
			// aapt resource value: 0x2
			public const int MenuItem_android_id = 2;
			
			// aapt resource value: 0x5
			public const int MenuItem_android_menuCategory = 5;
			
			// aapt resource value: 0xA
			public const int MenuItem_android_numericShortcut = 10;
			
			// aapt resource value: 0xC
			public const int MenuItem_android_onClick = 12;
			
			// aapt resource value: 0x6
			public const int MenuItem_android_orderInCategory = 6;
			
			// aapt resource value: 0x7
			public const int MenuItem_android_title = 7;
			
			// aapt resource value: 0x8
			public const int MenuItem_android_titleCondensed = 8;
			
			// aapt resource value: 0x4
			public const int MenuItem_android_visible = 4;
			
			// aapt resource value: 0xD
			public const int MenuItem_showAsAction = 13;
			
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					16843829};
			
			// aapt resource value: 0x4
			public const int MenuView_android_headerBackground = 4;
			
			// aapt resource value: 0x2
			public const int MenuView_android_horizontalDivider = 2;
			
			// aapt resource value: 0x5
			public const int MenuView_android_itemBackground = 5;
			
			// aapt resource value: 0x6
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			
			// aapt resource value: 0x1
			public const int MenuView_android_itemTextAppearance = 1;
			
			// aapt resource value: 0x7
			public const int MenuView_android_preserveIconSpacing = 7;
			
			// aapt resource value: 0x3
			public const int MenuView_android_verticalDivider = 3;
			
			// aapt resource value: 0x0
			public const int MenuView_android_windowAnimationStyle = 0;
			
			public static int[] SearchView = new int[] {
					16843039,
					16843296,
					16843364,
					2130772059,
					2130772060};
			
			// aapt resource value: 0x2
			public const int SearchView_android_imeOptions = 2;
			
			// aapt resource value: 0x1
			public const int SearchView_android_inputType = 1;
			
			// aapt resource value: 0x0
			public const int SearchView_android_maxWidth = 0;
			
			// aapt resource value: 0x3
			public const int SearchView_iconifiedByDefault = 3;
			
			// aapt resource value: 0x4
			public const int SearchView_queryHint = 4;
			
			public static int[] Spinner = new int[] {
					16842927,
					16843125,
					16843126,
					16843362,
					16843436,
					16843437,
					2130772050,
					2130772051,
					2130772052,
					2130772053};
			
			// aapt resource value: 0x4
			public const int Spinner_android_dropDownHorizontalOffset = 4;
			
			// aapt resource value: 0x1
			public const int Spinner_android_dropDownSelector = 1;
			
			// aapt resource value: 0x5
			public const int Spinner_android_dropDownVerticalOffset = 5;
			
			// aapt resource value: 0x3
			public const int Spinner_android_dropDownWidth = 3;
			
			// aapt resource value: 0x0
			public const int Spinner_android_gravity = 0;
			
			// aapt resource value: 0x2
			public const int Spinner_android_popupBackground = 2;
			
			// aapt resource value: 0x9
			public const int Spinner_disableChildrenWhenDisabled = 9;
			
			// aapt resource value: 0x8
			public const int Spinner_popupPromptView = 8;
			
			// aapt resource value: 0x6
			public const int Spinner_prompt = 6;
			
			// aapt resource value: 0x7
			public const int Spinner_spinnerMode = 7;
			
			public static int[] Theme = new int[] {
					2130772040,
					2130772041,
					2130772042,
					2130772043,
					2130772044,
					2130772045};
			
			// aapt resource value: 0x0
			public const int Theme_actionDropDownStyle = 0;
			
			// aapt resource value: 0x1
			public const int Theme_dropdownListPreferredItemHeight = 1;
			
			// aapt resource value: 0x5
			public const int Theme_listChoiceBackgroundIndicator = 5;
			
			// aapt resource value: 0x4
			public const int Theme_panelMenuListTheme = 4;
			
			// aapt resource value: 0x3
			public const int Theme_panelMenuListWidth = 3;
			
			// aapt resource value: 0x2
			public const int Theme_popupMenuStyle = 2;
			
			public static int[] View = new int[] {
					16842970,
					2130772025,
					2130772026};
			
			// aapt resource value: 0x0
			public const int View_android_focusable = 0;
			
			// aapt resource value: 0x2
			public const int View_paddingEnd = 2;
			
			// aapt resource value: 0x1
			public const int View_paddingStart = 1;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
