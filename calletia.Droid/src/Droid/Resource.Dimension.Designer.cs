namespace calletia.Droid
{
    public partial class Resource
    {
        
        public partial class Dimension
        {
            
            // aapt resource value: 0x7f080096
            public const int BrarivanArticleBannerImageHeight_100 = 2131230870;
            
            // aapt resource value: 0x7f0800c7
            public const int BrarivanArticleBannerImageHeight_105 = 2131230919;
            
            // aapt resource value: 0x7f0800f8
            public const int BrarivanArticleBannerImageHeight_110 = 2131230968;
            
            // aapt resource value: 0x7f080129
            public const int BrarivanArticleBannerImageHeight_115 = 2131231017;
            
            // aapt resource value: 0x7f08015a
            public const int BrarivanArticleBannerImageHeight_120 = 2131231066;
            
            // aapt resource value: 0x7f08018b
            public const int BrarivanArticleBannerImageHeight_125 = 2131231115;
            
            // aapt resource value: 0x7f0801bc
            public const int BrarivanArticleBannerImageHeight_130 = 2131231164;
            
            // aapt resource value: 0x7f0801ed
            public const int BrarivanArticleBannerImageHeight_135 = 2131231213;
            
            // aapt resource value: 0x7f08021e
            public const int BrarivanArticleBannerImageHeight_140 = 2131231262;
            
            // aapt resource value: 0x7f08024f
            public const int BrarivanArticleBannerImageHeight_145 = 2131231311;
            
            // aapt resource value: 0x7f080280
            public const int BrarivanArticleBannerImageHeight_150 = 2131231360;
            
            // aapt resource value: 0x7f080095
            public const int BrarivanArticleBannerImageWidth_100 = 2131230869;
            
            // aapt resource value: 0x7f0800c6
            public const int BrarivanArticleBannerImageWidth_105 = 2131230918;
            
            // aapt resource value: 0x7f0800f7
            public const int BrarivanArticleBannerImageWidth_110 = 2131230967;
            
            // aapt resource value: 0x7f080128
            public const int BrarivanArticleBannerImageWidth_115 = 2131231016;
            
            // aapt resource value: 0x7f080159
            public const int BrarivanArticleBannerImageWidth_120 = 2131231065;
            
            // aapt resource value: 0x7f08018a
            public const int BrarivanArticleBannerImageWidth_125 = 2131231114;
            
            // aapt resource value: 0x7f0801bb
            public const int BrarivanArticleBannerImageWidth_130 = 2131231163;
            
            // aapt resource value: 0x7f0801ec
            public const int BrarivanArticleBannerImageWidth_135 = 2131231212;
            
            // aapt resource value: 0x7f08021d
            public const int BrarivanArticleBannerImageWidth_140 = 2131231261;
            
            // aapt resource value: 0x7f08024e
            public const int BrarivanArticleBannerImageWidth_145 = 2131231310;
            
            // aapt resource value: 0x7f08027f
            public const int BrarivanArticleBannerImageWidth_150 = 2131231359;
            
            // aapt resource value: 0x7f080094
            public const int BrarivanArticleBannerTileHeight_100 = 2131230868;
            
            // aapt resource value: 0x7f0800c5
            public const int BrarivanArticleBannerTileHeight_105 = 2131230917;
            
            // aapt resource value: 0x7f0800f6
            public const int BrarivanArticleBannerTileHeight_110 = 2131230966;
            
            // aapt resource value: 0x7f080127
            public const int BrarivanArticleBannerTileHeight_115 = 2131231015;
            
            // aapt resource value: 0x7f080158
            public const int BrarivanArticleBannerTileHeight_120 = 2131231064;
            
            // aapt resource value: 0x7f080189
            public const int BrarivanArticleBannerTileHeight_125 = 2131231113;
            
            // aapt resource value: 0x7f0801ba
            public const int BrarivanArticleBannerTileHeight_130 = 2131231162;
            
            // aapt resource value: 0x7f0801eb
            public const int BrarivanArticleBannerTileHeight_135 = 2131231211;
            
            // aapt resource value: 0x7f08021c
            public const int BrarivanArticleBannerTileHeight_140 = 2131231260;
            
            // aapt resource value: 0x7f08024d
            public const int BrarivanArticleBannerTileHeight_145 = 2131231309;
            
            // aapt resource value: 0x7f08027e
            public const int BrarivanArticleBannerTileHeight_150 = 2131231358;
            
            // aapt resource value: 0x7f080093
            public const int BrarivanArticleBannerTileWidth_100 = 2131230867;
            
            // aapt resource value: 0x7f0800c4
            public const int BrarivanArticleBannerTileWidth_105 = 2131230916;
            
            // aapt resource value: 0x7f0800f5
            public const int BrarivanArticleBannerTileWidth_110 = 2131230965;
            
            // aapt resource value: 0x7f080126
            public const int BrarivanArticleBannerTileWidth_115 = 2131231014;
            
            // aapt resource value: 0x7f080157
            public const int BrarivanArticleBannerTileWidth_120 = 2131231063;
            
            // aapt resource value: 0x7f080188
            public const int BrarivanArticleBannerTileWidth_125 = 2131231112;
            
            // aapt resource value: 0x7f0801b9
            public const int BrarivanArticleBannerTileWidth_130 = 2131231161;
            
            // aapt resource value: 0x7f0801ea
            public const int BrarivanArticleBannerTileWidth_135 = 2131231210;
            
            // aapt resource value: 0x7f08021b
            public const int BrarivanArticleBannerTileWidth_140 = 2131231259;
            
            // aapt resource value: 0x7f08024c
            public const int BrarivanArticleBannerTileWidth_145 = 2131231308;
            
            // aapt resource value: 0x7f08027d
            public const int BrarivanArticleBannerTileWidth_150 = 2131231357;
            
            // aapt resource value: 0x7f08008f
            public const int BrarivanArticleBigImageBorderHeight_100 = 2131230863;
            
            // aapt resource value: 0x7f0800c0
            public const int BrarivanArticleBigImageBorderHeight_105 = 2131230912;
            
            // aapt resource value: 0x7f0800f1
            public const int BrarivanArticleBigImageBorderHeight_110 = 2131230961;
            
            // aapt resource value: 0x7f080122
            public const int BrarivanArticleBigImageBorderHeight_115 = 2131231010;
            
            // aapt resource value: 0x7f080153
            public const int BrarivanArticleBigImageBorderHeight_120 = 2131231059;
            
            // aapt resource value: 0x7f080184
            public const int BrarivanArticleBigImageBorderHeight_125 = 2131231108;
            
            // aapt resource value: 0x7f0801b5
            public const int BrarivanArticleBigImageBorderHeight_130 = 2131231157;
            
            // aapt resource value: 0x7f0801e6
            public const int BrarivanArticleBigImageBorderHeight_135 = 2131231206;
            
            // aapt resource value: 0x7f080217
            public const int BrarivanArticleBigImageBorderHeight_140 = 2131231255;
            
            // aapt resource value: 0x7f080248
            public const int BrarivanArticleBigImageBorderHeight_145 = 2131231304;
            
            // aapt resource value: 0x7f080279
            public const int BrarivanArticleBigImageBorderHeight_150 = 2131231353;
            
            // aapt resource value: 0x7f08008e
            public const int BrarivanArticleBigImageBorderWidth_100 = 2131230862;
            
            // aapt resource value: 0x7f0800bf
            public const int BrarivanArticleBigImageBorderWidth_105 = 2131230911;
            
            // aapt resource value: 0x7f0800f0
            public const int BrarivanArticleBigImageBorderWidth_110 = 2131230960;
            
            // aapt resource value: 0x7f080121
            public const int BrarivanArticleBigImageBorderWidth_115 = 2131231009;
            
            // aapt resource value: 0x7f080152
            public const int BrarivanArticleBigImageBorderWidth_120 = 2131231058;
            
            // aapt resource value: 0x7f080183
            public const int BrarivanArticleBigImageBorderWidth_125 = 2131231107;
            
            // aapt resource value: 0x7f0801b4
            public const int BrarivanArticleBigImageBorderWidth_130 = 2131231156;
            
            // aapt resource value: 0x7f0801e5
            public const int BrarivanArticleBigImageBorderWidth_135 = 2131231205;
            
            // aapt resource value: 0x7f080216
            public const int BrarivanArticleBigImageBorderWidth_140 = 2131231254;
            
            // aapt resource value: 0x7f080247
            public const int BrarivanArticleBigImageBorderWidth_145 = 2131231303;
            
            // aapt resource value: 0x7f080278
            public const int BrarivanArticleBigImageBorderWidth_150 = 2131231352;
            
            // aapt resource value: 0x7f080092
            public const int BrarivanArticleBigImageCornerRadius_100 = 2131230866;
            
            // aapt resource value: 0x7f0800c3
            public const int BrarivanArticleBigImageCornerRadius_105 = 2131230915;
            
            // aapt resource value: 0x7f0800f4
            public const int BrarivanArticleBigImageCornerRadius_110 = 2131230964;
            
            // aapt resource value: 0x7f080125
            public const int BrarivanArticleBigImageCornerRadius_115 = 2131231013;
            
            // aapt resource value: 0x7f080156
            public const int BrarivanArticleBigImageCornerRadius_120 = 2131231062;
            
            // aapt resource value: 0x7f080187
            public const int BrarivanArticleBigImageCornerRadius_125 = 2131231111;
            
            // aapt resource value: 0x7f0801b8
            public const int BrarivanArticleBigImageCornerRadius_130 = 2131231160;
            
            // aapt resource value: 0x7f0801e9
            public const int BrarivanArticleBigImageCornerRadius_135 = 2131231209;
            
            // aapt resource value: 0x7f08021a
            public const int BrarivanArticleBigImageCornerRadius_140 = 2131231258;
            
            // aapt resource value: 0x7f08024b
            public const int BrarivanArticleBigImageCornerRadius_145 = 2131231307;
            
            // aapt resource value: 0x7f08027c
            public const int BrarivanArticleBigImageCornerRadius_150 = 2131231356;
            
            // aapt resource value: 0x7f080091
            public const int BrarivanArticleBigImageHeight_100 = 2131230865;
            
            // aapt resource value: 0x7f0800c2
            public const int BrarivanArticleBigImageHeight_105 = 2131230914;
            
            // aapt resource value: 0x7f0800f3
            public const int BrarivanArticleBigImageHeight_110 = 2131230963;
            
            // aapt resource value: 0x7f080124
            public const int BrarivanArticleBigImageHeight_115 = 2131231012;
            
            // aapt resource value: 0x7f080155
            public const int BrarivanArticleBigImageHeight_120 = 2131231061;
            
            // aapt resource value: 0x7f080186
            public const int BrarivanArticleBigImageHeight_125 = 2131231110;
            
            // aapt resource value: 0x7f0801b7
            public const int BrarivanArticleBigImageHeight_130 = 2131231159;
            
            // aapt resource value: 0x7f0801e8
            public const int BrarivanArticleBigImageHeight_135 = 2131231208;
            
            // aapt resource value: 0x7f080219
            public const int BrarivanArticleBigImageHeight_140 = 2131231257;
            
            // aapt resource value: 0x7f08024a
            public const int BrarivanArticleBigImageHeight_145 = 2131231306;
            
            // aapt resource value: 0x7f08027b
            public const int BrarivanArticleBigImageHeight_150 = 2131231355;
            
            // aapt resource value: 0x7f080090
            public const int BrarivanArticleBigImageWidth_100 = 2131230864;
            
            // aapt resource value: 0x7f0800c1
            public const int BrarivanArticleBigImageWidth_105 = 2131230913;
            
            // aapt resource value: 0x7f0800f2
            public const int BrarivanArticleBigImageWidth_110 = 2131230962;
            
            // aapt resource value: 0x7f080123
            public const int BrarivanArticleBigImageWidth_115 = 2131231011;
            
            // aapt resource value: 0x7f080154
            public const int BrarivanArticleBigImageWidth_120 = 2131231060;
            
            // aapt resource value: 0x7f080185
            public const int BrarivanArticleBigImageWidth_125 = 2131231109;
            
            // aapt resource value: 0x7f0801b6
            public const int BrarivanArticleBigImageWidth_130 = 2131231158;
            
            // aapt resource value: 0x7f0801e7
            public const int BrarivanArticleBigImageWidth_135 = 2131231207;
            
            // aapt resource value: 0x7f080218
            public const int BrarivanArticleBigImageWidth_140 = 2131231256;
            
            // aapt resource value: 0x7f080249
            public const int BrarivanArticleBigImageWidth_145 = 2131231305;
            
            // aapt resource value: 0x7f08027a
            public const int BrarivanArticleBigImageWidth_150 = 2131231354;
            
            // aapt resource value: 0x7f080089
            public const int BrarivanArticleCellBspMEHeight_100 = 2131230857;
            
            // aapt resource value: 0x7f0800ba
            public const int BrarivanArticleCellBspMEHeight_105 = 2131230906;
            
            // aapt resource value: 0x7f0800eb
            public const int BrarivanArticleCellBspMEHeight_110 = 2131230955;
            
            // aapt resource value: 0x7f08011c
            public const int BrarivanArticleCellBspMEHeight_115 = 2131231004;
            
            // aapt resource value: 0x7f08014d
            public const int BrarivanArticleCellBspMEHeight_120 = 2131231053;
            
            // aapt resource value: 0x7f08017e
            public const int BrarivanArticleCellBspMEHeight_125 = 2131231102;
            
            // aapt resource value: 0x7f0801af
            public const int BrarivanArticleCellBspMEHeight_130 = 2131231151;
            
            // aapt resource value: 0x7f0801e0
            public const int BrarivanArticleCellBspMEHeight_135 = 2131231200;
            
            // aapt resource value: 0x7f080211
            public const int BrarivanArticleCellBspMEHeight_140 = 2131231249;
            
            // aapt resource value: 0x7f080242
            public const int BrarivanArticleCellBspMEHeight_145 = 2131231298;
            
            // aapt resource value: 0x7f080273
            public const int BrarivanArticleCellBspMEHeight_150 = 2131231347;
            
            // aapt resource value: 0x7f080088
            public const int BrarivanArticleCellBspMEWidth_100 = 2131230856;
            
            // aapt resource value: 0x7f0800b9
            public const int BrarivanArticleCellBspMEWidth_105 = 2131230905;
            
            // aapt resource value: 0x7f0800ea
            public const int BrarivanArticleCellBspMEWidth_110 = 2131230954;
            
            // aapt resource value: 0x7f08011b
            public const int BrarivanArticleCellBspMEWidth_115 = 2131231003;
            
            // aapt resource value: 0x7f08014c
            public const int BrarivanArticleCellBspMEWidth_120 = 2131231052;
            
            // aapt resource value: 0x7f08017d
            public const int BrarivanArticleCellBspMEWidth_125 = 2131231101;
            
            // aapt resource value: 0x7f0801ae
            public const int BrarivanArticleCellBspMEWidth_130 = 2131231150;
            
            // aapt resource value: 0x7f0801df
            public const int BrarivanArticleCellBspMEWidth_135 = 2131231199;
            
            // aapt resource value: 0x7f080210
            public const int BrarivanArticleCellBspMEWidth_140 = 2131231248;
            
            // aapt resource value: 0x7f080241
            public const int BrarivanArticleCellBspMEWidth_145 = 2131231297;
            
            // aapt resource value: 0x7f080272
            public const int BrarivanArticleCellBspMEWidth_150 = 2131231346;
            
            // aapt resource value: 0x7f080098
            public const int BrarivanArticleDetailsCopyrightMarginBottom_100 = 2131230872;
            
            // aapt resource value: 0x7f0800c9
            public const int BrarivanArticleDetailsCopyrightMarginBottom_105 = 2131230921;
            
            // aapt resource value: 0x7f0800fa
            public const int BrarivanArticleDetailsCopyrightMarginBottom_110 = 2131230970;
            
            // aapt resource value: 0x7f08012b
            public const int BrarivanArticleDetailsCopyrightMarginBottom_115 = 2131231019;
            
            // aapt resource value: 0x7f08015c
            public const int BrarivanArticleDetailsCopyrightMarginBottom_120 = 2131231068;
            
            // aapt resource value: 0x7f08018d
            public const int BrarivanArticleDetailsCopyrightMarginBottom_125 = 2131231117;
            
            // aapt resource value: 0x7f0801be
            public const int BrarivanArticleDetailsCopyrightMarginBottom_130 = 2131231166;
            
            // aapt resource value: 0x7f0801ef
            public const int BrarivanArticleDetailsCopyrightMarginBottom_135 = 2131231215;
            
            // aapt resource value: 0x7f080220
            public const int BrarivanArticleDetailsCopyrightMarginBottom_140 = 2131231264;
            
            // aapt resource value: 0x7f080251
            public const int BrarivanArticleDetailsCopyrightMarginBottom_145 = 2131231313;
            
            // aapt resource value: 0x7f080282
            public const int BrarivanArticleDetailsCopyrightMarginBottom_150 = 2131231362;
            
            // aapt resource value: 0x7f080097
            public const int BrarivanArticleDetailsCopyrightMarginTop_100 = 2131230871;
            
            // aapt resource value: 0x7f0800c8
            public const int BrarivanArticleDetailsCopyrightMarginTop_105 = 2131230920;
            
            // aapt resource value: 0x7f0800f9
            public const int BrarivanArticleDetailsCopyrightMarginTop_110 = 2131230969;
            
            // aapt resource value: 0x7f08012a
            public const int BrarivanArticleDetailsCopyrightMarginTop_115 = 2131231018;
            
            // aapt resource value: 0x7f08015b
            public const int BrarivanArticleDetailsCopyrightMarginTop_120 = 2131231067;
            
            // aapt resource value: 0x7f08018c
            public const int BrarivanArticleDetailsCopyrightMarginTop_125 = 2131231116;
            
            // aapt resource value: 0x7f0801bd
            public const int BrarivanArticleDetailsCopyrightMarginTop_130 = 2131231165;
            
            // aapt resource value: 0x7f0801ee
            public const int BrarivanArticleDetailsCopyrightMarginTop_135 = 2131231214;
            
            // aapt resource value: 0x7f08021f
            public const int BrarivanArticleDetailsCopyrightMarginTop_140 = 2131231263;
            
            // aapt resource value: 0x7f080250
            public const int BrarivanArticleDetailsCopyrightMarginTop_145 = 2131231312;
            
            // aapt resource value: 0x7f080281
            public const int BrarivanArticleDetailsCopyrightMarginTop_150 = 2131231361;
            
            // aapt resource value: 0x7f08008b
            public const int BrarivanArticleSmallImageBorderHeight_100 = 2131230859;
            
            // aapt resource value: 0x7f0800bc
            public const int BrarivanArticleSmallImageBorderHeight_105 = 2131230908;
            
            // aapt resource value: 0x7f0800ed
            public const int BrarivanArticleSmallImageBorderHeight_110 = 2131230957;
            
            // aapt resource value: 0x7f08011e
            public const int BrarivanArticleSmallImageBorderHeight_115 = 2131231006;
            
            // aapt resource value: 0x7f08014f
            public const int BrarivanArticleSmallImageBorderHeight_120 = 2131231055;
            
            // aapt resource value: 0x7f080180
            public const int BrarivanArticleSmallImageBorderHeight_125 = 2131231104;
            
            // aapt resource value: 0x7f0801b1
            public const int BrarivanArticleSmallImageBorderHeight_130 = 2131231153;
            
            // aapt resource value: 0x7f0801e2
            public const int BrarivanArticleSmallImageBorderHeight_135 = 2131231202;
            
            // aapt resource value: 0x7f080213
            public const int BrarivanArticleSmallImageBorderHeight_140 = 2131231251;
            
            // aapt resource value: 0x7f080244
            public const int BrarivanArticleSmallImageBorderHeight_145 = 2131231300;
            
            // aapt resource value: 0x7f080275
            public const int BrarivanArticleSmallImageBorderHeight_150 = 2131231349;
            
            // aapt resource value: 0x7f08008a
            public const int BrarivanArticleSmallImageBorderWidth_100 = 2131230858;
            
            // aapt resource value: 0x7f0800bb
            public const int BrarivanArticleSmallImageBorderWidth_105 = 2131230907;
            
            // aapt resource value: 0x7f0800ec
            public const int BrarivanArticleSmallImageBorderWidth_110 = 2131230956;
            
            // aapt resource value: 0x7f08011d
            public const int BrarivanArticleSmallImageBorderWidth_115 = 2131231005;
            
            // aapt resource value: 0x7f08014e
            public const int BrarivanArticleSmallImageBorderWidth_120 = 2131231054;
            
            // aapt resource value: 0x7f08017f
            public const int BrarivanArticleSmallImageBorderWidth_125 = 2131231103;
            
            // aapt resource value: 0x7f0801b0
            public const int BrarivanArticleSmallImageBorderWidth_130 = 2131231152;
            
            // aapt resource value: 0x7f0801e1
            public const int BrarivanArticleSmallImageBorderWidth_135 = 2131231201;
            
            // aapt resource value: 0x7f080212
            public const int BrarivanArticleSmallImageBorderWidth_140 = 2131231250;
            
            // aapt resource value: 0x7f080243
            public const int BrarivanArticleSmallImageBorderWidth_145 = 2131231299;
            
            // aapt resource value: 0x7f080274
            public const int BrarivanArticleSmallImageBorderWidth_150 = 2131231348;
            
            // aapt resource value: 0x7f08008d
            public const int BrarivanArticleSmallImageHeight_100 = 2131230861;
            
            // aapt resource value: 0x7f0800be
            public const int BrarivanArticleSmallImageHeight_105 = 2131230910;
            
            // aapt resource value: 0x7f0800ef
            public const int BrarivanArticleSmallImageHeight_110 = 2131230959;
            
            // aapt resource value: 0x7f080120
            public const int BrarivanArticleSmallImageHeight_115 = 2131231008;
            
            // aapt resource value: 0x7f080151
            public const int BrarivanArticleSmallImageHeight_120 = 2131231057;
            
            // aapt resource value: 0x7f080182
            public const int BrarivanArticleSmallImageHeight_125 = 2131231106;
            
            // aapt resource value: 0x7f0801b3
            public const int BrarivanArticleSmallImageHeight_130 = 2131231155;
            
            // aapt resource value: 0x7f0801e4
            public const int BrarivanArticleSmallImageHeight_135 = 2131231204;
            
            // aapt resource value: 0x7f080215
            public const int BrarivanArticleSmallImageHeight_140 = 2131231253;
            
            // aapt resource value: 0x7f080246
            public const int BrarivanArticleSmallImageHeight_145 = 2131231302;
            
            // aapt resource value: 0x7f080277
            public const int BrarivanArticleSmallImageHeight_150 = 2131231351;
            
            // aapt resource value: 0x7f08008c
            public const int BrarivanArticleSmallImageWidth_100 = 2131230860;
            
            // aapt resource value: 0x7f0800bd
            public const int BrarivanArticleSmallImageWidth_105 = 2131230909;
            
            // aapt resource value: 0x7f0800ee
            public const int BrarivanArticleSmallImageWidth_110 = 2131230958;
            
            // aapt resource value: 0x7f08011f
            public const int BrarivanArticleSmallImageWidth_115 = 2131231007;
            
            // aapt resource value: 0x7f080150
            public const int BrarivanArticleSmallImageWidth_120 = 2131231056;
            
            // aapt resource value: 0x7f080181
            public const int BrarivanArticleSmallImageWidth_125 = 2131231105;
            
            // aapt resource value: 0x7f0801b2
            public const int BrarivanArticleSmallImageWidth_130 = 2131231154;
            
            // aapt resource value: 0x7f0801e3
            public const int BrarivanArticleSmallImageWidth_135 = 2131231203;
            
            // aapt resource value: 0x7f080214
            public const int BrarivanArticleSmallImageWidth_140 = 2131231252;
            
            // aapt resource value: 0x7f080245
            public const int BrarivanArticleSmallImageWidth_145 = 2131231301;
            
            // aapt resource value: 0x7f080276
            public const int BrarivanArticleSmallImageWidth_150 = 2131231350;
            
            // aapt resource value: 0x7f080085
            public const int BrarivanContentThemeFontSize_100 = 2131230853;
            
            // aapt resource value: 0x7f0800b6
            public const int BrarivanContentThemeFontSize_105 = 2131230902;
            
            // aapt resource value: 0x7f0800e7
            public const int BrarivanContentThemeFontSize_110 = 2131230951;
            
            // aapt resource value: 0x7f080118
            public const int BrarivanContentThemeFontSize_115 = 2131231000;
            
            // aapt resource value: 0x7f080149
            public const int BrarivanContentThemeFontSize_120 = 2131231049;
            
            // aapt resource value: 0x7f08017a
            public const int BrarivanContentThemeFontSize_125 = 2131231098;
            
            // aapt resource value: 0x7f0801ab
            public const int BrarivanContentThemeFontSize_130 = 2131231147;
            
            // aapt resource value: 0x7f0801dc
            public const int BrarivanContentThemeFontSize_135 = 2131231196;
            
            // aapt resource value: 0x7f08020d
            public const int BrarivanContentThemeFontSize_140 = 2131231245;
            
            // aapt resource value: 0x7f08023e
            public const int BrarivanContentThemeFontSize_145 = 2131231294;
            
            // aapt resource value: 0x7f08026f
            public const int BrarivanContentThemeFontSize_150 = 2131231343;
            
            // aapt resource value: 0x7f080087
            public const int BrarivanHeaderFontSize_100 = 2131230855;
            
            // aapt resource value: 0x7f0800b8
            public const int BrarivanHeaderFontSize_105 = 2131230904;
            
            // aapt resource value: 0x7f0800e9
            public const int BrarivanHeaderFontSize_110 = 2131230953;
            
            // aapt resource value: 0x7f08011a
            public const int BrarivanHeaderFontSize_115 = 2131231002;
            
            // aapt resource value: 0x7f08014b
            public const int BrarivanHeaderFontSize_120 = 2131231051;
            
            // aapt resource value: 0x7f08017c
            public const int BrarivanHeaderFontSize_125 = 2131231100;
            
            // aapt resource value: 0x7f0801ad
            public const int BrarivanHeaderFontSize_130 = 2131231149;
            
            // aapt resource value: 0x7f0801de
            public const int BrarivanHeaderFontSize_135 = 2131231198;
            
            // aapt resource value: 0x7f08020f
            public const int BrarivanHeaderFontSize_140 = 2131231247;
            
            // aapt resource value: 0x7f080240
            public const int BrarivanHeaderFontSize_145 = 2131231296;
            
            // aapt resource value: 0x7f080271
            public const int BrarivanHeaderFontSize_150 = 2131231345;
            
            // aapt resource value: 0x7f080086
            public const int BrarivanSemiSmallFontSize_100 = 2131230854;
            
            // aapt resource value: 0x7f0800b7
            public const int BrarivanSemiSmallFontSize_105 = 2131230903;
            
            // aapt resource value: 0x7f0800e8
            public const int BrarivanSemiSmallFontSize_110 = 2131230952;
            
            // aapt resource value: 0x7f080119
            public const int BrarivanSemiSmallFontSize_115 = 2131231001;
            
            // aapt resource value: 0x7f08014a
            public const int BrarivanSemiSmallFontSize_120 = 2131231050;
            
            // aapt resource value: 0x7f08017b
            public const int BrarivanSemiSmallFontSize_125 = 2131231099;
            
            // aapt resource value: 0x7f0801ac
            public const int BrarivanSemiSmallFontSize_130 = 2131231148;
            
            // aapt resource value: 0x7f0801dd
            public const int BrarivanSemiSmallFontSize_135 = 2131231197;
            
            // aapt resource value: 0x7f08020e
            public const int BrarivanSemiSmallFontSize_140 = 2131231246;
            
            // aapt resource value: 0x7f08023f
            public const int BrarivanSemiSmallFontSize_145 = 2131231295;
            
            // aapt resource value: 0x7f080270
            public const int BrarivanSemiSmallFontSize_150 = 2131231344;
            
            // aapt resource value: 0x7f080019
            public const int abc_action_bar_content_inset_material = 2131230745;
            
            // aapt resource value: 0x7f08000d
            public const int abc_action_bar_default_height_material = 2131230733;
            
            // aapt resource value: 0x7f08001a
            public const int abc_action_bar_default_padding_end_material = 2131230746;
            
            // aapt resource value: 0x7f08001b
            public const int abc_action_bar_default_padding_start_material = 2131230747;
            
            // aapt resource value: 0x7f08001d
            public const int abc_action_bar_icon_vertical_padding_material = 2131230749;
            
            // aapt resource value: 0x7f08001e
            public const int abc_action_bar_overflow_padding_end_material = 2131230750;
            
            // aapt resource value: 0x7f08001f
            public const int abc_action_bar_overflow_padding_start_material = 2131230751;
            
            // aapt resource value: 0x7f08000e
            public const int abc_action_bar_progress_bar_size = 2131230734;
            
            // aapt resource value: 0x7f080020
            public const int abc_action_bar_stacked_max_height = 2131230752;
            
            // aapt resource value: 0x7f080021
            public const int abc_action_bar_stacked_tab_max_width = 2131230753;
            
            // aapt resource value: 0x7f080022
            public const int abc_action_bar_subtitle_bottom_margin_material = 2131230754;
            
            // aapt resource value: 0x7f080023
            public const int abc_action_bar_subtitle_top_margin_material = 2131230755;
            
            // aapt resource value: 0x7f080024
            public const int abc_action_button_min_height_material = 2131230756;
            
            // aapt resource value: 0x7f080025
            public const int abc_action_button_min_width_material = 2131230757;
            
            // aapt resource value: 0x7f080026
            public const int abc_action_button_min_width_overflow_material = 2131230758;
            
            // aapt resource value: 0x7f08000c
            public const int abc_alert_dialog_button_bar_height = 2131230732;
            
            // aapt resource value: 0x7f080027
            public const int abc_button_inset_horizontal_material = 2131230759;
            
            // aapt resource value: 0x7f080028
            public const int abc_button_inset_vertical_material = 2131230760;
            
            // aapt resource value: 0x7f080029
            public const int abc_button_padding_horizontal_material = 2131230761;
            
            // aapt resource value: 0x7f08002a
            public const int abc_button_padding_vertical_material = 2131230762;
            
            // aapt resource value: 0x7f080011
            public const int abc_config_prefDialogWidth = 2131230737;
            
            // aapt resource value: 0x7f08002b
            public const int abc_control_corner_material = 2131230763;
            
            // aapt resource value: 0x7f08002c
            public const int abc_control_inset_material = 2131230764;
            
            // aapt resource value: 0x7f08002d
            public const int abc_control_padding_material = 2131230765;
            
            // aapt resource value: 0x7f080012
            public const int abc_dialog_fixed_height_major = 2131230738;
            
            // aapt resource value: 0x7f080013
            public const int abc_dialog_fixed_height_minor = 2131230739;
            
            // aapt resource value: 0x7f080014
            public const int abc_dialog_fixed_width_major = 2131230740;
            
            // aapt resource value: 0x7f080015
            public const int abc_dialog_fixed_width_minor = 2131230741;
            
            // aapt resource value: 0x7f08002e
            public const int abc_dialog_list_padding_vertical_material = 2131230766;
            
            // aapt resource value: 0x7f080016
            public const int abc_dialog_min_width_major = 2131230742;
            
            // aapt resource value: 0x7f080017
            public const int abc_dialog_min_width_minor = 2131230743;
            
            // aapt resource value: 0x7f08002f
            public const int abc_dialog_padding_material = 2131230767;
            
            // aapt resource value: 0x7f080030
            public const int abc_dialog_padding_top_material = 2131230768;
            
            // aapt resource value: 0x7f080031
            public const int abc_disabled_alpha_material_dark = 2131230769;
            
            // aapt resource value: 0x7f080032
            public const int abc_disabled_alpha_material_light = 2131230770;
            
            // aapt resource value: 0x7f080033
            public const int abc_dropdownitem_icon_width = 2131230771;
            
            // aapt resource value: 0x7f080034
            public const int abc_dropdownitem_text_padding_left = 2131230772;
            
            // aapt resource value: 0x7f080035
            public const int abc_dropdownitem_text_padding_right = 2131230773;
            
            // aapt resource value: 0x7f080036
            public const int abc_edit_text_inset_bottom_material = 2131230774;
            
            // aapt resource value: 0x7f080037
            public const int abc_edit_text_inset_horizontal_material = 2131230775;
            
            // aapt resource value: 0x7f080038
            public const int abc_edit_text_inset_top_material = 2131230776;
            
            // aapt resource value: 0x7f080039
            public const int abc_floating_window_z = 2131230777;
            
            // aapt resource value: 0x7f08003a
            public const int abc_list_item_padding_horizontal_material = 2131230778;
            
            // aapt resource value: 0x7f08003b
            public const int abc_panel_menu_list_width = 2131230779;
            
            // aapt resource value: 0x7f08003c
            public const int abc_search_view_preferred_width = 2131230780;
            
            // aapt resource value: 0x7f080018
            public const int abc_search_view_text_min_width = 2131230744;
            
            // aapt resource value: 0x7f08003d
            public const int abc_seekbar_track_background_height_material = 2131230781;
            
            // aapt resource value: 0x7f08003e
            public const int abc_seekbar_track_progress_height_material = 2131230782;
            
            // aapt resource value: 0x7f08003f
            public const int abc_select_dialog_padding_start_material = 2131230783;
            
            // aapt resource value: 0x7f08001c
            public const int abc_switch_padding = 2131230748;
            
            // aapt resource value: 0x7f080040
            public const int abc_text_size_body_1_material = 2131230784;
            
            // aapt resource value: 0x7f080041
            public const int abc_text_size_body_2_material = 2131230785;
            
            // aapt resource value: 0x7f080042
            public const int abc_text_size_button_material = 2131230786;
            
            // aapt resource value: 0x7f080043
            public const int abc_text_size_caption_material = 2131230787;
            
            // aapt resource value: 0x7f080044
            public const int abc_text_size_display_1_material = 2131230788;
            
            // aapt resource value: 0x7f080045
            public const int abc_text_size_display_2_material = 2131230789;
            
            // aapt resource value: 0x7f080046
            public const int abc_text_size_display_3_material = 2131230790;
            
            // aapt resource value: 0x7f080047
            public const int abc_text_size_display_4_material = 2131230791;
            
            // aapt resource value: 0x7f080048
            public const int abc_text_size_headline_material = 2131230792;
            
            // aapt resource value: 0x7f080049
            public const int abc_text_size_large_material = 2131230793;
            
            // aapt resource value: 0x7f08004a
            public const int abc_text_size_medium_material = 2131230794;
            
            // aapt resource value: 0x7f08004b
            public const int abc_text_size_menu_material = 2131230795;
            
            // aapt resource value: 0x7f08004c
            public const int abc_text_size_small_material = 2131230796;
            
            // aapt resource value: 0x7f08004d
            public const int abc_text_size_subhead_material = 2131230797;
            
            // aapt resource value: 0x7f08000f
            public const int abc_text_size_subtitle_material_toolbar = 2131230735;
            
            // aapt resource value: 0x7f08004e
            public const int abc_text_size_title_material = 2131230798;
            
            // aapt resource value: 0x7f080010
            public const int abc_text_size_title_material_toolbar = 2131230736;
            
            // aapt resource value: 0x7f080074
            public const int calendar_day_headers_paddingbottom = 2131230836;
            
            // aapt resource value: 0x7f080075
            public const int calendar_month_title_bottommargin = 2131230837;
            
            // aapt resource value: 0x7f080076
            public const int calendar_month_topmargin = 2131230838;
            
            // aapt resource value: 0x7f080077
            public const int calendar_text_medium = 2131230839;
            
            // aapt resource value: 0x7f080078
            public const int calendar_text_small = 2131230840;
            
            // aapt resource value: 0x7f080009
            public const int cardview_compat_inset_shadow = 2131230729;
            
            // aapt resource value: 0x7f08000a
            public const int cardview_default_elevation = 2131230730;
            
            // aapt resource value: 0x7f08000b
            public const int cardview_default_radius = 2131230731;
            
            // aapt resource value: 0x7f08005f
            public const int design_appbar_elevation = 2131230815;
            
            // aapt resource value: 0x7f080060
            public const int design_bottom_sheet_modal_elevation = 2131230816;
            
            // aapt resource value: 0x7f080061
            public const int design_bottom_sheet_modal_peek_height = 2131230817;
            
            // aapt resource value: 0x7f080062
            public const int design_fab_border_width = 2131230818;
            
            // aapt resource value: 0x7f080063
            public const int design_fab_elevation = 2131230819;
            
            // aapt resource value: 0x7f080064
            public const int design_fab_image_size = 2131230820;
            
            // aapt resource value: 0x7f080065
            public const int design_fab_size_mini = 2131230821;
            
            // aapt resource value: 0x7f080066
            public const int design_fab_size_normal = 2131230822;
            
            // aapt resource value: 0x7f080067
            public const int design_fab_translation_z_pressed = 2131230823;
            
            // aapt resource value: 0x7f080068
            public const int design_navigation_elevation = 2131230824;
            
            // aapt resource value: 0x7f080069
            public const int design_navigation_icon_padding = 2131230825;
            
            // aapt resource value: 0x7f08006a
            public const int design_navigation_icon_size = 2131230826;
            
            // aapt resource value: 0x7f080057
            public const int design_navigation_max_width = 2131230807;
            
            // aapt resource value: 0x7f08006b
            public const int design_navigation_padding_bottom = 2131230827;
            
            // aapt resource value: 0x7f08006c
            public const int design_navigation_separator_vertical_padding = 2131230828;
            
            // aapt resource value: 0x7f080058
            public const int design_snackbar_action_inline_max_width = 2131230808;
            
            // aapt resource value: 0x7f080059
            public const int design_snackbar_background_corner_radius = 2131230809;
            
            // aapt resource value: 0x7f08006d
            public const int design_snackbar_elevation = 2131230829;
            
            // aapt resource value: 0x7f08005a
            public const int design_snackbar_extra_spacing_horizontal = 2131230810;
            
            // aapt resource value: 0x7f08005b
            public const int design_snackbar_max_width = 2131230811;
            
            // aapt resource value: 0x7f08005c
            public const int design_snackbar_min_width = 2131230812;
            
            // aapt resource value: 0x7f08006e
            public const int design_snackbar_padding_horizontal = 2131230830;
            
            // aapt resource value: 0x7f08006f
            public const int design_snackbar_padding_vertical = 2131230831;
            
            // aapt resource value: 0x7f08005d
            public const int design_snackbar_padding_vertical_2lines = 2131230813;
            
            // aapt resource value: 0x7f080070
            public const int design_snackbar_text_size = 2131230832;
            
            // aapt resource value: 0x7f080071
            public const int design_tab_max_width = 2131230833;
            
            // aapt resource value: 0x7f08005e
            public const int design_tab_scrollable_min_width = 2131230814;
            
            // aapt resource value: 0x7f080072
            public const int design_tab_text_size = 2131230834;
            
            // aapt resource value: 0x7f080073
            public const int design_tab_text_size_2line = 2131230835;
            
            // aapt resource value: 0x7f08009e
            public const int detaislSectionHeaderBottomLine_100 = 2131230878;
            
            // aapt resource value: 0x7f0800cf
            public const int detaislSectionHeaderBottomLine_105 = 2131230927;
            
            // aapt resource value: 0x7f080100
            public const int detaislSectionHeaderBottomLine_110 = 2131230976;
            
            // aapt resource value: 0x7f080131
            public const int detaislSectionHeaderBottomLine_115 = 2131231025;
            
            // aapt resource value: 0x7f080162
            public const int detaislSectionHeaderBottomLine_120 = 2131231074;
            
            // aapt resource value: 0x7f080193
            public const int detaislSectionHeaderBottomLine_125 = 2131231123;
            
            // aapt resource value: 0x7f0801c4
            public const int detaislSectionHeaderBottomLine_130 = 2131231172;
            
            // aapt resource value: 0x7f0801f5
            public const int detaislSectionHeaderBottomLine_135 = 2131231221;
            
            // aapt resource value: 0x7f080226
            public const int detaislSectionHeaderBottomLine_140 = 2131231270;
            
            // aapt resource value: 0x7f080257
            public const int detaislSectionHeaderBottomLine_145 = 2131231319;
            
            // aapt resource value: 0x7f080288
            public const int detaislSectionHeaderBottomLine_150 = 2131231368;
            
            // aapt resource value: 0x7f08004f
            public const int disabled_alpha_material_dark = 2131230799;
            
            // aapt resource value: 0x7f080050
            public const int disabled_alpha_material_light = 2131230800;
            
            // aapt resource value: 0x7f0800a3
            public const int generalInset10_100 = 2131230883;
            
            // aapt resource value: 0x7f0800d4
            public const int generalInset10_105 = 2131230932;
            
            // aapt resource value: 0x7f080105
            public const int generalInset10_110 = 2131230981;
            
            // aapt resource value: 0x7f080136
            public const int generalInset10_115 = 2131231030;
            
            // aapt resource value: 0x7f080167
            public const int generalInset10_120 = 2131231079;
            
            // aapt resource value: 0x7f080198
            public const int generalInset10_125 = 2131231128;
            
            // aapt resource value: 0x7f0801c9
            public const int generalInset10_130 = 2131231177;
            
            // aapt resource value: 0x7f0801fa
            public const int generalInset10_135 = 2131231226;
            
            // aapt resource value: 0x7f08022b
            public const int generalInset10_140 = 2131231275;
            
            // aapt resource value: 0x7f08025c
            public const int generalInset10_145 = 2131231324;
            
            // aapt resource value: 0x7f08028d
            public const int generalInset10_150 = 2131231373;
            
            // aapt resource value: 0x7f0800a2
            public const int generalInset16_100 = 2131230882;
            
            // aapt resource value: 0x7f0800d3
            public const int generalInset16_105 = 2131230931;
            
            // aapt resource value: 0x7f080104
            public const int generalInset16_110 = 2131230980;
            
            // aapt resource value: 0x7f080135
            public const int generalInset16_115 = 2131231029;
            
            // aapt resource value: 0x7f080166
            public const int generalInset16_120 = 2131231078;
            
            // aapt resource value: 0x7f080197
            public const int generalInset16_125 = 2131231127;
            
            // aapt resource value: 0x7f0801c8
            public const int generalInset16_130 = 2131231176;
            
            // aapt resource value: 0x7f0801f9
            public const int generalInset16_135 = 2131231225;
            
            // aapt resource value: 0x7f08022a
            public const int generalInset16_140 = 2131231274;
            
            // aapt resource value: 0x7f08025b
            public const int generalInset16_145 = 2131231323;
            
            // aapt resource value: 0x7f08028c
            public const int generalInset16_150 = 2131231372;
            
            // aapt resource value: 0x7f0800a9
            public const int generalInset1_100 = 2131230889;
            
            // aapt resource value: 0x7f0800da
            public const int generalInset1_105 = 2131230938;
            
            // aapt resource value: 0x7f08010b
            public const int generalInset1_110 = 2131230987;
            
            // aapt resource value: 0x7f08013c
            public const int generalInset1_115 = 2131231036;
            
            // aapt resource value: 0x7f08016d
            public const int generalInset1_120 = 2131231085;
            
            // aapt resource value: 0x7f08019e
            public const int generalInset1_125 = 2131231134;
            
            // aapt resource value: 0x7f0801cf
            public const int generalInset1_130 = 2131231183;
            
            // aapt resource value: 0x7f080200
            public const int generalInset1_135 = 2131231232;
            
            // aapt resource value: 0x7f080231
            public const int generalInset1_140 = 2131231281;
            
            // aapt resource value: 0x7f080262
            public const int generalInset1_145 = 2131231330;
            
            // aapt resource value: 0x7f080293
            public const int generalInset1_150 = 2131231379;
            
            // aapt resource value: 0x7f0800a1
            public const int generalInset24_100 = 2131230881;
            
            // aapt resource value: 0x7f0800d2
            public const int generalInset24_105 = 2131230930;
            
            // aapt resource value: 0x7f080103
            public const int generalInset24_110 = 2131230979;
            
            // aapt resource value: 0x7f080134
            public const int generalInset24_115 = 2131231028;
            
            // aapt resource value: 0x7f080165
            public const int generalInset24_120 = 2131231077;
            
            // aapt resource value: 0x7f080196
            public const int generalInset24_125 = 2131231126;
            
            // aapt resource value: 0x7f0801c7
            public const int generalInset24_130 = 2131231175;
            
            // aapt resource value: 0x7f0801f8
            public const int generalInset24_135 = 2131231224;
            
            // aapt resource value: 0x7f080229
            public const int generalInset24_140 = 2131231273;
            
            // aapt resource value: 0x7f08025a
            public const int generalInset24_145 = 2131231322;
            
            // aapt resource value: 0x7f08028b
            public const int generalInset24_150 = 2131231371;
            
            // aapt resource value: 0x7f0800a8
            public const int generalInset2_100 = 2131230888;
            
            // aapt resource value: 0x7f0800d9
            public const int generalInset2_105 = 2131230937;
            
            // aapt resource value: 0x7f08010a
            public const int generalInset2_110 = 2131230986;
            
            // aapt resource value: 0x7f08013b
            public const int generalInset2_115 = 2131231035;
            
            // aapt resource value: 0x7f08016c
            public const int generalInset2_120 = 2131231084;
            
            // aapt resource value: 0x7f08019d
            public const int generalInset2_125 = 2131231133;
            
            // aapt resource value: 0x7f0801ce
            public const int generalInset2_130 = 2131231182;
            
            // aapt resource value: 0x7f0801ff
            public const int generalInset2_135 = 2131231231;
            
            // aapt resource value: 0x7f080230
            public const int generalInset2_140 = 2131231280;
            
            // aapt resource value: 0x7f080261
            public const int generalInset2_145 = 2131231329;
            
            // aapt resource value: 0x7f080292
            public const int generalInset2_150 = 2131231378;
            
            // aapt resource value: 0x7f0800a7
            public const int generalInset3_100 = 2131230887;
            
            // aapt resource value: 0x7f0800d8
            public const int generalInset3_105 = 2131230936;
            
            // aapt resource value: 0x7f080109
            public const int generalInset3_110 = 2131230985;
            
            // aapt resource value: 0x7f08013a
            public const int generalInset3_115 = 2131231034;
            
            // aapt resource value: 0x7f08016b
            public const int generalInset3_120 = 2131231083;
            
            // aapt resource value: 0x7f08019c
            public const int generalInset3_125 = 2131231132;
            
            // aapt resource value: 0x7f0801cd
            public const int generalInset3_130 = 2131231181;
            
            // aapt resource value: 0x7f0801fe
            public const int generalInset3_135 = 2131231230;
            
            // aapt resource value: 0x7f08022f
            public const int generalInset3_140 = 2131231279;
            
            // aapt resource value: 0x7f080260
            public const int generalInset3_145 = 2131231328;
            
            // aapt resource value: 0x7f080291
            public const int generalInset3_150 = 2131231377;
            
            // aapt resource value: 0x7f0800a6
            public const int generalInset4_100 = 2131230886;
            
            // aapt resource value: 0x7f0800d7
            public const int generalInset4_105 = 2131230935;
            
            // aapt resource value: 0x7f080108
            public const int generalInset4_110 = 2131230984;
            
            // aapt resource value: 0x7f080139
            public const int generalInset4_115 = 2131231033;
            
            // aapt resource value: 0x7f08016a
            public const int generalInset4_120 = 2131231082;
            
            // aapt resource value: 0x7f08019b
            public const int generalInset4_125 = 2131231131;
            
            // aapt resource value: 0x7f0801cc
            public const int generalInset4_130 = 2131231180;
            
            // aapt resource value: 0x7f0801fd
            public const int generalInset4_135 = 2131231229;
            
            // aapt resource value: 0x7f08022e
            public const int generalInset4_140 = 2131231278;
            
            // aapt resource value: 0x7f08025f
            public const int generalInset4_145 = 2131231327;
            
            // aapt resource value: 0x7f080290
            public const int generalInset4_150 = 2131231376;
            
            // aapt resource value: 0x7f0800a5
            public const int generalInset5_100 = 2131230885;
            
            // aapt resource value: 0x7f0800d6
            public const int generalInset5_105 = 2131230934;
            
            // aapt resource value: 0x7f080107
            public const int generalInset5_110 = 2131230983;
            
            // aapt resource value: 0x7f080138
            public const int generalInset5_115 = 2131231032;
            
            // aapt resource value: 0x7f080169
            public const int generalInset5_120 = 2131231081;
            
            // aapt resource value: 0x7f08019a
            public const int generalInset5_125 = 2131231130;
            
            // aapt resource value: 0x7f0801cb
            public const int generalInset5_130 = 2131231179;
            
            // aapt resource value: 0x7f0801fc
            public const int generalInset5_135 = 2131231228;
            
            // aapt resource value: 0x7f08022d
            public const int generalInset5_140 = 2131231277;
            
            // aapt resource value: 0x7f08025e
            public const int generalInset5_145 = 2131231326;
            
            // aapt resource value: 0x7f08028f
            public const int generalInset5_150 = 2131231375;
            
            // aapt resource value: 0x7f0800a0
            public const int generalInset84_100 = 2131230880;
            
            // aapt resource value: 0x7f0800d1
            public const int generalInset84_105 = 2131230929;
            
            // aapt resource value: 0x7f080102
            public const int generalInset84_110 = 2131230978;
            
            // aapt resource value: 0x7f080133
            public const int generalInset84_115 = 2131231027;
            
            // aapt resource value: 0x7f080164
            public const int generalInset84_120 = 2131231076;
            
            // aapt resource value: 0x7f080195
            public const int generalInset84_125 = 2131231125;
            
            // aapt resource value: 0x7f0801c6
            public const int generalInset84_130 = 2131231174;
            
            // aapt resource value: 0x7f0801f7
            public const int generalInset84_135 = 2131231223;
            
            // aapt resource value: 0x7f080228
            public const int generalInset84_140 = 2131231272;
            
            // aapt resource value: 0x7f080259
            public const int generalInset84_145 = 2131231321;
            
            // aapt resource value: 0x7f08028a
            public const int generalInset84_150 = 2131231370;
            
            // aapt resource value: 0x7f0800a4
            public const int generalInset8_100 = 2131230884;
            
            // aapt resource value: 0x7f0800d5
            public const int generalInset8_105 = 2131230933;
            
            // aapt resource value: 0x7f080106
            public const int generalInset8_110 = 2131230982;
            
            // aapt resource value: 0x7f080137
            public const int generalInset8_115 = 2131231031;
            
            // aapt resource value: 0x7f080168
            public const int generalInset8_120 = 2131231080;
            
            // aapt resource value: 0x7f080199
            public const int generalInset8_125 = 2131231129;
            
            // aapt resource value: 0x7f0801ca
            public const int generalInset8_130 = 2131231178;
            
            // aapt resource value: 0x7f0801fb
            public const int generalInset8_135 = 2131231227;
            
            // aapt resource value: 0x7f08022c
            public const int generalInset8_140 = 2131231276;
            
            // aapt resource value: 0x7f08025d
            public const int generalInset8_145 = 2131231325;
            
            // aapt resource value: 0x7f08028e
            public const int generalInset8_150 = 2131231374;
            
            // aapt resource value: 0x7f08009f
            public const int generalInset96_100 = 2131230879;
            
            // aapt resource value: 0x7f0800d0
            public const int generalInset96_105 = 2131230928;
            
            // aapt resource value: 0x7f080101
            public const int generalInset96_110 = 2131230977;
            
            // aapt resource value: 0x7f080132
            public const int generalInset96_115 = 2131231026;
            
            // aapt resource value: 0x7f080163
            public const int generalInset96_120 = 2131231075;
            
            // aapt resource value: 0x7f080194
            public const int generalInset96_125 = 2131231124;
            
            // aapt resource value: 0x7f0801c5
            public const int generalInset96_130 = 2131231173;
            
            // aapt resource value: 0x7f0801f6
            public const int generalInset96_135 = 2131231222;
            
            // aapt resource value: 0x7f080227
            public const int generalInset96_140 = 2131231271;
            
            // aapt resource value: 0x7f080258
            public const int generalInset96_145 = 2131231320;
            
            // aapt resource value: 0x7f080289
            public const int generalInset96_150 = 2131231369;
            
            // aapt resource value: 0x7f080051
            public const int highlight_alpha_material_colored = 2131230801;
            
            // aapt resource value: 0x7f080052
            public const int highlight_alpha_material_dark = 2131230802;
            
            // aapt resource value: 0x7f080053
            public const int highlight_alpha_material_light = 2131230803;
            
            // aapt resource value: 0x7f080000
            public const int item_touch_helper_max_drag_scroll_per_frame = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int item_touch_helper_swipe_escape_max_velocity = 2131230721;
            
            // aapt resource value: 0x7f080002
            public const int item_touch_helper_swipe_escape_velocity = 2131230722;
            
            // aapt resource value: 0x7f080083
            public const int listPreferredItemHeightSmall_100 = 2131230851;
            
            // aapt resource value: 0x7f0800b4
            public const int listPreferredItemHeightSmall_105 = 2131230900;
            
            // aapt resource value: 0x7f0800e5
            public const int listPreferredItemHeightSmall_110 = 2131230949;
            
            // aapt resource value: 0x7f080116
            public const int listPreferredItemHeightSmall_115 = 2131230998;
            
            // aapt resource value: 0x7f080147
            public const int listPreferredItemHeightSmall_120 = 2131231047;
            
            // aapt resource value: 0x7f080178
            public const int listPreferredItemHeightSmall_125 = 2131231096;
            
            // aapt resource value: 0x7f0801a9
            public const int listPreferredItemHeightSmall_130 = 2131231145;
            
            // aapt resource value: 0x7f0801da
            public const int listPreferredItemHeightSmall_135 = 2131231194;
            
            // aapt resource value: 0x7f08020b
            public const int listPreferredItemHeightSmall_140 = 2131231243;
            
            // aapt resource value: 0x7f08023c
            public const int listPreferredItemHeightSmall_145 = 2131231292;
            
            // aapt resource value: 0x7f08026d
            public const int listPreferredItemHeightSmall_150 = 2131231341;
            
            // aapt resource value: 0x7f080003
            public const int mr_controller_volume_group_list_item_height = 2131230723;
            
            // aapt resource value: 0x7f080004
            public const int mr_controller_volume_group_list_item_icon_size = 2131230724;
            
            // aapt resource value: 0x7f080005
            public const int mr_controller_volume_group_list_max_height = 2131230725;
            
            // aapt resource value: 0x7f080008
            public const int mr_controller_volume_group_list_padding_top = 2131230728;
            
            // aapt resource value: 0x7f080006
            public const int mr_dialog_fixed_width_major = 2131230726;
            
            // aapt resource value: 0x7f080007
            public const int mr_dialog_fixed_width_minor = 2131230727;
            
            // aapt resource value: 0x7f080054
            public const int notification_large_icon_height = 2131230804;
            
            // aapt resource value: 0x7f080055
            public const int notification_large_icon_width = 2131230805;
            
            // aapt resource value: 0x7f080056
            public const int notification_subtext_size = 2131230806;
            
            // aapt resource value: 0x7f080099
            public const int pingListPreferredItemHeight_100 = 2131230873;
            
            // aapt resource value: 0x7f0800ca
            public const int pingListPreferredItemHeight_105 = 2131230922;
            
            // aapt resource value: 0x7f0800fb
            public const int pingListPreferredItemHeight_110 = 2131230971;
            
            // aapt resource value: 0x7f08012c
            public const int pingListPreferredItemHeight_115 = 2131231020;
            
            // aapt resource value: 0x7f08015d
            public const int pingListPreferredItemHeight_120 = 2131231069;
            
            // aapt resource value: 0x7f08018e
            public const int pingListPreferredItemHeight_125 = 2131231118;
            
            // aapt resource value: 0x7f0801bf
            public const int pingListPreferredItemHeight_130 = 2131231167;
            
            // aapt resource value: 0x7f0801f0
            public const int pingListPreferredItemHeight_135 = 2131231216;
            
            // aapt resource value: 0x7f080221
            public const int pingListPreferredItemHeight_140 = 2131231265;
            
            // aapt resource value: 0x7f080252
            public const int pingListPreferredItemHeight_145 = 2131231314;
            
            // aapt resource value: 0x7f080283
            public const int pingListPreferredItemHeight_150 = 2131231363;
            
            // aapt resource value: 0x7f080080
            public const int ping_borderframe_elevation_100 = 2131230848;
            
            // aapt resource value: 0x7f0800b1
            public const int ping_borderframe_elevation_105 = 2131230897;
            
            // aapt resource value: 0x7f0800e2
            public const int ping_borderframe_elevation_110 = 2131230946;
            
            // aapt resource value: 0x7f080113
            public const int ping_borderframe_elevation_115 = 2131230995;
            
            // aapt resource value: 0x7f080144
            public const int ping_borderframe_elevation_120 = 2131231044;
            
            // aapt resource value: 0x7f080175
            public const int ping_borderframe_elevation_125 = 2131231093;
            
            // aapt resource value: 0x7f0801a6
            public const int ping_borderframe_elevation_130 = 2131231142;
            
            // aapt resource value: 0x7f0801d7
            public const int ping_borderframe_elevation_135 = 2131231191;
            
            // aapt resource value: 0x7f080208
            public const int ping_borderframe_elevation_140 = 2131231240;
            
            // aapt resource value: 0x7f080239
            public const int ping_borderframe_elevation_145 = 2131231289;
            
            // aapt resource value: 0x7f08026a
            public const int ping_borderframe_elevation_150 = 2131231338;
            
            // aapt resource value: 0x7f08007a
            public const int ping_btn_default_min_height_100 = 2131230842;
            
            // aapt resource value: 0x7f0800ab
            public const int ping_btn_default_min_height_105 = 2131230891;
            
            // aapt resource value: 0x7f0800dc
            public const int ping_btn_default_min_height_110 = 2131230940;
            
            // aapt resource value: 0x7f08010d
            public const int ping_btn_default_min_height_115 = 2131230989;
            
            // aapt resource value: 0x7f08013e
            public const int ping_btn_default_min_height_120 = 2131231038;
            
            // aapt resource value: 0x7f08016f
            public const int ping_btn_default_min_height_125 = 2131231087;
            
            // aapt resource value: 0x7f0801a0
            public const int ping_btn_default_min_height_130 = 2131231136;
            
            // aapt resource value: 0x7f0801d1
            public const int ping_btn_default_min_height_135 = 2131231185;
            
            // aapt resource value: 0x7f080202
            public const int ping_btn_default_min_height_140 = 2131231234;
            
            // aapt resource value: 0x7f080233
            public const int ping_btn_default_min_height_145 = 2131231283;
            
            // aapt resource value: 0x7f080264
            public const int ping_btn_default_min_height_150 = 2131231332;
            
            // aapt resource value: 0x7f08007b
            public const int ping_btn_default_min_width_100 = 2131230843;
            
            // aapt resource value: 0x7f0800ac
            public const int ping_btn_default_min_width_105 = 2131230892;
            
            // aapt resource value: 0x7f0800dd
            public const int ping_btn_default_min_width_110 = 2131230941;
            
            // aapt resource value: 0x7f08010e
            public const int ping_btn_default_min_width_115 = 2131230990;
            
            // aapt resource value: 0x7f08013f
            public const int ping_btn_default_min_width_120 = 2131231039;
            
            // aapt resource value: 0x7f080170
            public const int ping_btn_default_min_width_125 = 2131231088;
            
            // aapt resource value: 0x7f0801a1
            public const int ping_btn_default_min_width_130 = 2131231137;
            
            // aapt resource value: 0x7f0801d2
            public const int ping_btn_default_min_width_135 = 2131231186;
            
            // aapt resource value: 0x7f080203
            public const int ping_btn_default_min_width_140 = 2131231235;
            
            // aapt resource value: 0x7f080234
            public const int ping_btn_default_min_width_145 = 2131231284;
            
            // aapt resource value: 0x7f080265
            public const int ping_btn_default_min_width_150 = 2131231333;
            
            // aapt resource value: 0x7f08007c
            public const int ping_cell_horizontal_inset_100 = 2131230844;
            
            // aapt resource value: 0x7f0800ad
            public const int ping_cell_horizontal_inset_105 = 2131230893;
            
            // aapt resource value: 0x7f0800de
            public const int ping_cell_horizontal_inset_110 = 2131230942;
            
            // aapt resource value: 0x7f08010f
            public const int ping_cell_horizontal_inset_115 = 2131230991;
            
            // aapt resource value: 0x7f080140
            public const int ping_cell_horizontal_inset_120 = 2131231040;
            
            // aapt resource value: 0x7f080171
            public const int ping_cell_horizontal_inset_125 = 2131231089;
            
            // aapt resource value: 0x7f0801a2
            public const int ping_cell_horizontal_inset_130 = 2131231138;
            
            // aapt resource value: 0x7f0801d3
            public const int ping_cell_horizontal_inset_135 = 2131231187;
            
            // aapt resource value: 0x7f080204
            public const int ping_cell_horizontal_inset_140 = 2131231236;
            
            // aapt resource value: 0x7f080235
            public const int ping_cell_horizontal_inset_145 = 2131231285;
            
            // aapt resource value: 0x7f080266
            public const int ping_cell_horizontal_inset_150 = 2131231334;
            
            // aapt resource value: 0x7f08007e
            public const int ping_cell_horizontal_margin_100 = 2131230846;
            
            // aapt resource value: 0x7f0800af
            public const int ping_cell_horizontal_margin_105 = 2131230895;
            
            // aapt resource value: 0x7f0800e0
            public const int ping_cell_horizontal_margin_110 = 2131230944;
            
            // aapt resource value: 0x7f080111
            public const int ping_cell_horizontal_margin_115 = 2131230993;
            
            // aapt resource value: 0x7f080142
            public const int ping_cell_horizontal_margin_120 = 2131231042;
            
            // aapt resource value: 0x7f080173
            public const int ping_cell_horizontal_margin_125 = 2131231091;
            
            // aapt resource value: 0x7f0801a4
            public const int ping_cell_horizontal_margin_130 = 2131231140;
            
            // aapt resource value: 0x7f0801d5
            public const int ping_cell_horizontal_margin_135 = 2131231189;
            
            // aapt resource value: 0x7f080206
            public const int ping_cell_horizontal_margin_140 = 2131231238;
            
            // aapt resource value: 0x7f080237
            public const int ping_cell_horizontal_margin_145 = 2131231287;
            
            // aapt resource value: 0x7f080268
            public const int ping_cell_horizontal_margin_150 = 2131231336;
            
            // aapt resource value: 0x7f08007d
            public const int ping_cell_vertical_inset_100 = 2131230845;
            
            // aapt resource value: 0x7f0800ae
            public const int ping_cell_vertical_inset_105 = 2131230894;
            
            // aapt resource value: 0x7f0800df
            public const int ping_cell_vertical_inset_110 = 2131230943;
            
            // aapt resource value: 0x7f080110
            public const int ping_cell_vertical_inset_115 = 2131230992;
            
            // aapt resource value: 0x7f080141
            public const int ping_cell_vertical_inset_120 = 2131231041;
            
            // aapt resource value: 0x7f080172
            public const int ping_cell_vertical_inset_125 = 2131231090;
            
            // aapt resource value: 0x7f0801a3
            public const int ping_cell_vertical_inset_130 = 2131231139;
            
            // aapt resource value: 0x7f0801d4
            public const int ping_cell_vertical_inset_135 = 2131231188;
            
            // aapt resource value: 0x7f080205
            public const int ping_cell_vertical_inset_140 = 2131231237;
            
            // aapt resource value: 0x7f080236
            public const int ping_cell_vertical_inset_145 = 2131231286;
            
            // aapt resource value: 0x7f080267
            public const int ping_cell_vertical_inset_150 = 2131231335;
            
            // aapt resource value: 0x7f08007f
            public const int ping_cell_vertical_margin_100 = 2131230847;
            
            // aapt resource value: 0x7f0800b0
            public const int ping_cell_vertical_margin_105 = 2131230896;
            
            // aapt resource value: 0x7f0800e1
            public const int ping_cell_vertical_margin_110 = 2131230945;
            
            // aapt resource value: 0x7f080112
            public const int ping_cell_vertical_margin_115 = 2131230994;
            
            // aapt resource value: 0x7f080143
            public const int ping_cell_vertical_margin_120 = 2131231043;
            
            // aapt resource value: 0x7f080174
            public const int ping_cell_vertical_margin_125 = 2131231092;
            
            // aapt resource value: 0x7f0801a5
            public const int ping_cell_vertical_margin_130 = 2131231141;
            
            // aapt resource value: 0x7f0801d6
            public const int ping_cell_vertical_margin_135 = 2131231190;
            
            // aapt resource value: 0x7f080207
            public const int ping_cell_vertical_margin_140 = 2131231239;
            
            // aapt resource value: 0x7f080238
            public const int ping_cell_vertical_margin_145 = 2131231288;
            
            // aapt resource value: 0x7f080269
            public const int ping_cell_vertical_margin_150 = 2131231337;
            
            // aapt resource value: 0x7f080081
            public const int ping_shadowframe_elevation_100 = 2131230849;
            
            // aapt resource value: 0x7f0800b2
            public const int ping_shadowframe_elevation_105 = 2131230898;
            
            // aapt resource value: 0x7f0800e3
            public const int ping_shadowframe_elevation_110 = 2131230947;
            
            // aapt resource value: 0x7f080114
            public const int ping_shadowframe_elevation_115 = 2131230996;
            
            // aapt resource value: 0x7f080145
            public const int ping_shadowframe_elevation_120 = 2131231045;
            
            // aapt resource value: 0x7f080176
            public const int ping_shadowframe_elevation_125 = 2131231094;
            
            // aapt resource value: 0x7f0801a7
            public const int ping_shadowframe_elevation_130 = 2131231143;
            
            // aapt resource value: 0x7f0801d8
            public const int ping_shadowframe_elevation_135 = 2131231192;
            
            // aapt resource value: 0x7f080209
            public const int ping_shadowframe_elevation_140 = 2131231241;
            
            // aapt resource value: 0x7f08023a
            public const int ping_shadowframe_elevation_145 = 2131231290;
            
            // aapt resource value: 0x7f08026b
            public const int ping_shadowframe_elevation_150 = 2131231339;
            
            // aapt resource value: 0x7f080082
            public const int ping_statistics_border_width_100 = 2131230850;
            
            // aapt resource value: 0x7f0800b3
            public const int ping_statistics_border_width_105 = 2131230899;
            
            // aapt resource value: 0x7f0800e4
            public const int ping_statistics_border_width_110 = 2131230948;
            
            // aapt resource value: 0x7f080115
            public const int ping_statistics_border_width_115 = 2131230997;
            
            // aapt resource value: 0x7f080146
            public const int ping_statistics_border_width_120 = 2131231046;
            
            // aapt resource value: 0x7f080177
            public const int ping_statistics_border_width_125 = 2131231095;
            
            // aapt resource value: 0x7f0801a8
            public const int ping_statistics_border_width_130 = 2131231144;
            
            // aapt resource value: 0x7f0801d9
            public const int ping_statistics_border_width_135 = 2131231193;
            
            // aapt resource value: 0x7f08020a
            public const int ping_statistics_border_width_140 = 2131231242;
            
            // aapt resource value: 0x7f08023b
            public const int ping_statistics_border_width_145 = 2131231291;
            
            // aapt resource value: 0x7f08026c
            public const int ping_statistics_border_width_150 = 2131231340;
            
            // aapt resource value: 0x7f080084
            public const int ping_swipecell_btn_width_100 = 2131230852;
            
            // aapt resource value: 0x7f0800b5
            public const int ping_swipecell_btn_width_105 = 2131230901;
            
            // aapt resource value: 0x7f0800e6
            public const int ping_swipecell_btn_width_110 = 2131230950;
            
            // aapt resource value: 0x7f080117
            public const int ping_swipecell_btn_width_115 = 2131230999;
            
            // aapt resource value: 0x7f080148
            public const int ping_swipecell_btn_width_120 = 2131231048;
            
            // aapt resource value: 0x7f080179
            public const int ping_swipecell_btn_width_125 = 2131231097;
            
            // aapt resource value: 0x7f0801aa
            public const int ping_swipecell_btn_width_130 = 2131231146;
            
            // aapt resource value: 0x7f0801db
            public const int ping_swipecell_btn_width_135 = 2131231195;
            
            // aapt resource value: 0x7f08020c
            public const int ping_swipecell_btn_width_140 = 2131231244;
            
            // aapt resource value: 0x7f08023d
            public const int ping_swipecell_btn_width_145 = 2131231293;
            
            // aapt resource value: 0x7f08026e
            public const int ping_swipecell_btn_width_150 = 2131231342;
            
            // aapt resource value: 0x7f080079
            public const int ping_theme_factor_100 = 2131230841;
            
            // aapt resource value: 0x7f0800aa
            public const int ping_theme_factor_105 = 2131230890;
            
            // aapt resource value: 0x7f0800db
            public const int ping_theme_factor_110 = 2131230939;
            
            // aapt resource value: 0x7f08010c
            public const int ping_theme_factor_115 = 2131230988;
            
            // aapt resource value: 0x7f08013d
            public const int ping_theme_factor_120 = 2131231037;
            
            // aapt resource value: 0x7f08016e
            public const int ping_theme_factor_125 = 2131231086;
            
            // aapt resource value: 0x7f08019f
            public const int ping_theme_factor_130 = 2131231135;
            
            // aapt resource value: 0x7f0801d0
            public const int ping_theme_factor_135 = 2131231184;
            
            // aapt resource value: 0x7f080201
            public const int ping_theme_factor_140 = 2131231233;
            
            // aapt resource value: 0x7f080232
            public const int ping_theme_factor_145 = 2131231282;
            
            // aapt resource value: 0x7f080263
            public const int ping_theme_factor_150 = 2131231331;
            
            // aapt resource value: 0x7f08009d
            public const int wst7IndicatorDotBorderWidth_100 = 2131230877;
            
            // aapt resource value: 0x7f0800ce
            public const int wst7IndicatorDotBorderWidth_105 = 2131230926;
            
            // aapt resource value: 0x7f0800ff
            public const int wst7IndicatorDotBorderWidth_110 = 2131230975;
            
            // aapt resource value: 0x7f080130
            public const int wst7IndicatorDotBorderWidth_115 = 2131231024;
            
            // aapt resource value: 0x7f080161
            public const int wst7IndicatorDotBorderWidth_120 = 2131231073;
            
            // aapt resource value: 0x7f080192
            public const int wst7IndicatorDotBorderWidth_125 = 2131231122;
            
            // aapt resource value: 0x7f0801c3
            public const int wst7IndicatorDotBorderWidth_130 = 2131231171;
            
            // aapt resource value: 0x7f0801f4
            public const int wst7IndicatorDotBorderWidth_135 = 2131231220;
            
            // aapt resource value: 0x7f080225
            public const int wst7IndicatorDotBorderWidth_140 = 2131231269;
            
            // aapt resource value: 0x7f080256
            public const int wst7IndicatorDotBorderWidth_145 = 2131231318;
            
            // aapt resource value: 0x7f080287
            public const int wst7IndicatorDotBorderWidth_150 = 2131231367;
            
            // aapt resource value: 0x7f08009b
            public const int wst7IndicatorDotHeight_100 = 2131230875;
            
            // aapt resource value: 0x7f0800cc
            public const int wst7IndicatorDotHeight_105 = 2131230924;
            
            // aapt resource value: 0x7f0800fd
            public const int wst7IndicatorDotHeight_110 = 2131230973;
            
            // aapt resource value: 0x7f08012e
            public const int wst7IndicatorDotHeight_115 = 2131231022;
            
            // aapt resource value: 0x7f08015f
            public const int wst7IndicatorDotHeight_120 = 2131231071;
            
            // aapt resource value: 0x7f080190
            public const int wst7IndicatorDotHeight_125 = 2131231120;
            
            // aapt resource value: 0x7f0801c1
            public const int wst7IndicatorDotHeight_130 = 2131231169;
            
            // aapt resource value: 0x7f0801f2
            public const int wst7IndicatorDotHeight_135 = 2131231218;
            
            // aapt resource value: 0x7f080223
            public const int wst7IndicatorDotHeight_140 = 2131231267;
            
            // aapt resource value: 0x7f080254
            public const int wst7IndicatorDotHeight_145 = 2131231316;
            
            // aapt resource value: 0x7f080285
            public const int wst7IndicatorDotHeight_150 = 2131231365;
            
            // aapt resource value: 0x7f08009c
            public const int wst7IndicatorDotMarginLeft_100 = 2131230876;
            
            // aapt resource value: 0x7f0800cd
            public const int wst7IndicatorDotMarginLeft_105 = 2131230925;
            
            // aapt resource value: 0x7f0800fe
            public const int wst7IndicatorDotMarginLeft_110 = 2131230974;
            
            // aapt resource value: 0x7f08012f
            public const int wst7IndicatorDotMarginLeft_115 = 2131231023;
            
            // aapt resource value: 0x7f080160
            public const int wst7IndicatorDotMarginLeft_120 = 2131231072;
            
            // aapt resource value: 0x7f080191
            public const int wst7IndicatorDotMarginLeft_125 = 2131231121;
            
            // aapt resource value: 0x7f0801c2
            public const int wst7IndicatorDotMarginLeft_130 = 2131231170;
            
            // aapt resource value: 0x7f0801f3
            public const int wst7IndicatorDotMarginLeft_135 = 2131231219;
            
            // aapt resource value: 0x7f080224
            public const int wst7IndicatorDotMarginLeft_140 = 2131231268;
            
            // aapt resource value: 0x7f080255
            public const int wst7IndicatorDotMarginLeft_145 = 2131231317;
            
            // aapt resource value: 0x7f080286
            public const int wst7IndicatorDotMarginLeft_150 = 2131231366;
            
            // aapt resource value: 0x7f08009a
            public const int wst7IndicatorDotWidth_100 = 2131230874;
            
            // aapt resource value: 0x7f0800cb
            public const int wst7IndicatorDotWidth_105 = 2131230923;
            
            // aapt resource value: 0x7f0800fc
            public const int wst7IndicatorDotWidth_110 = 2131230972;
            
            // aapt resource value: 0x7f08012d
            public const int wst7IndicatorDotWidth_115 = 2131231021;
            
            // aapt resource value: 0x7f08015e
            public const int wst7IndicatorDotWidth_120 = 2131231070;
            
            // aapt resource value: 0x7f08018f
            public const int wst7IndicatorDotWidth_125 = 2131231119;
            
            // aapt resource value: 0x7f0801c0
            public const int wst7IndicatorDotWidth_130 = 2131231168;
            
            // aapt resource value: 0x7f0801f1
            public const int wst7IndicatorDotWidth_135 = 2131231217;
            
            // aapt resource value: 0x7f080222
            public const int wst7IndicatorDotWidth_140 = 2131231266;
            
            // aapt resource value: 0x7f080253
            public const int wst7IndicatorDotWidth_145 = 2131231315;
            
            // aapt resource value: 0x7f080284
            public const int wst7IndicatorDotWidth_150 = 2131231364;
        }
    }
}
