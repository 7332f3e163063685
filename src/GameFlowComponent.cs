/*
 * Holds the state and screen layout for the game's menus: a cursor row for each menu, layout
 * coordinates, colors, textures, and many character buffers filled from StringTable when the
 * object is built. The constructor sets the fixed layout numbers and turns table strings into char
 * arrays. The drawing helpers then combine panelX, panelSpan, panelY and columnWidth with the
 * current ShopPanel row to place blinking marker text beside one settings row. The blink is timed
 * from the shared MainGame.FrameCounter. The nested enums set each menu's row order; Count, First
 * and Last give the bounds of each list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed partial class GameFlowComponent : DrawableGameComponent
{
    public int CursorPhase;

    private int screenWidth;
    private int menuY;
    private int ListHeight;
    private bool IsPanelOpen;
    private int PanelTimer;
    public bool IsActive;
    private int fadeTimer;
    private int fadeStep;
    private Vector2 originOffset;
    public bool IsGameOver;
    public bool IsWon;
    public bool IsReady;
    public bool IsSoundOn;
    public int FadeOutTimer;
    public int FadeTimer;
    private float slideScale;
    public string TitleText;
    public string SubtitleText;
    public string FooterText;
    public int ComboCount;
    public string StatusText;
    public int Multiplier;
    public string HintText;
    public int SelectedIndex;
    public int MenuIndex;
    public int AnimationFrame;
    public int CursorY;
    public int ItemCount;
    public int PageIndex;
    public int PageCount;
    /// <summary>
    /// Each of the six cursor fields that follow holds the current row of one menu, typed by the
    /// matching nested enum. Of these, only ShopPanel is read by the drawing helpers here, where
    /// its integer value picks the screen row.
    /// </summary>
    public GameFlowComponent.BonusTracker BonusPanel;
    public GameFlowComponent.MenuSlot CurrentView;
    public GameFlowComponent.MenuOption ActivePanel;
    public GameFlowComponent.PauseChoice PlayerPanel;
    public bool IsShowingHelp;
    public bool HasSlide;
    public bool IsLoaded;
    /// <summary>
    /// The marker helpers cast this to int and multiply by columnWidth, so the MenuRow order is
    /// also the vertical order on screen. SOUND_SEVOLUME (2) gives y = 170 + 2 * 32 = 234.
    /// </summary>
    public GameFlowComponent.MenuRow ShopPanel;
    public GameFlowComponent.RankBoard RankPanel;
    public GameFlowComponent.ButtonSlot TimerPanel;
    public bool IsBlinking;
    public bool IsFlashing;
    public bool IsMuted;
    public bool IsDirty;
    public int NoticeTimer;
    public int BoardKind;
    public int Offset;
    public int Gap;
    public float LastScroll;
    public bool IsEnabled;
    public int RowCount;
    public int ColumnCount;
    private int SlideIndex;
    public int FrameCount;
    private int FadeCountdown;
    /// <summary>
    /// The constructor gives no value to these five arrays, unlike the buffers declared from
    /// textBuffer01 on, so they hold null until something assigns them.
    /// </summary>
    private char[] TextBuffer;
    private char[] scoreDigitHigh;
    private char[] scoreDigitMid;
    private char[] scoreDigitLow;
    private char[] textBuffer00e;

    public float LeftBound;
    public float RightBound;
    private int RankX;
    private int ScoreX;
    private int NameX;
    private int InfoX;
    private int RankY;
    private int ScoreY;
    private int NameY;
    private Color CurrentColor;
    private Color NormalColor;
    private int listOriginX;
    private int listHeight;
    /// <summary>
    /// panelX and panelSpan together fix the marker x positions. 330 + 600 = 930 is the reference
    /// edge, and the markers sit 10 pixels right of it or 95 or 205 pixels left of it.
    /// </summary>
    private int panelX;
    private int panelY;
    /// <summary>
    /// Used only as an x offset added to panelX in the marker helpers, not as a width.
    /// </summary>
    private int panelSpan;
    private int panelWidth;
    private int panelHeight;
    private int iconSize;
    private int iconGap;
    private int hudHeight;
    private Color greenColor;
    private Color purpleColor;
    private Color blueColor;
    public int[] HighScores;
    public bool IsQuitRequested;
    private float fadeAlpha;
    public int CurtainTimer;
    public bool CurtainClosing;
    private SpriteBatch spriteBatch;
    private Texture2D HeaderTexture;
    private Texture2D ButtonTexture;
    public Texture2D LogoTexture;
    private Texture2D FrameTexture;
    private Texture2D ScrollbarTexture;
    private Texture2D GlowTexture;
    private Texture2D[] DigitTextures;
    private Texture2D SelectorTexture;
    private Texture2D ScrollTexture;
    private Texture2D[] RankTextures;
    private Texture2D BannerTexture;
    public Texture2D[] GlyphSheets;
    /// <summary>Achievement points each of the settings rows UNROTATEBG..MULTIRANDOM needs (LoadContent).</summary>
    public int[] GlyphSizes;
    public Vector2[] GlyphOffsets;
    private Vector2[] CellOffsets;
    private int endingIndex;
    public float ScaleX;
    public float ScaleY;
    public bool HasStarted;
    private bool HasFilterCache;
    private int FilteredCount;
    private int[] FilteredIndices;
    public int Level;
    public int Round;
    public int Wave;
    public int Phase;
    public int Tier;
    /// <summary>Shot and enemy cues play only while this is 0 (PlayerShip, EnemySpawner).</summary>
    public int Mode;
    /// <summary>Set when the main menu opens the ranking board; nothing reads it yet.</summary>
    public bool RankingRequested;
    /// <summary>ID stored into Save.ID when a post-game name re-entry ends; nothing sets it yet.</summary>
    public string PendingId;
    private Color redColor;
    private Color orangeColor;
    private Color tealColor;
    private Color darkTealColor;
    public Color GoodColor;
    public Color OkColor;
    public Color BadColor;
    /// <summary>
    /// Passed as the scale argument of every DrawGlyphText call here. The constructor sets it to 1
    /// across and 1.2 down.
    /// </summary>
    private Vector2 textScale;
    /// <summary>
    /// Passed to DrawGlyphText as its size argument; the constructor sets it to 22.
    /// </summary>
    private int lineHeight;
    /// <summary>
    /// Although named for columns, the marker helpers add it to y once per row, so it acts as the
    /// 32-pixel row pitch of the settings list.
    /// </summary>
    private int columnWidth;
    public Vector2 TextPosition;
    private char[] textBuffer01;
    private char[] textBuffer02;
    private char[] textBuffer03;
    private char[] textBuffer04;
    private char[] textBuffer05;
    private char[] textBuffer06;
    private char[] textBuffer07;
    private char[] textBuffer08;
    private char[] textBuffer09;
    private char[] menuTitle;
    private char[] menuItemNormal;
    private char[] menuItemEndless;
    private char[] menuItemRanking;
    private char[] menuItemReplay;
    private char[] menuItemTutorial;
    private char[] menuItemCredits;
    private char[] menuItemOption;
    private char[] menuItemExit;
    private char[] textBuffer19;
    private char[] textBuffer20;
    private char[] textBuffer21;
    private char[] textBuffer22;
    private char[] textBuffer23;
    private char[] textBuffer24;
    private char[] textBuffer25;
    private char[] textBuffer26;
    private char[] textBuffer27;
    private char[] textBuffer28;
    private char[] textBuffer29;
    private char[] textBuffer30;
    private char[] textBuffer31;
    private char[] textBuffer32;
    private char[] textBuffer33;
    private char[] textBuffer34;
    private char[] textBuffer35;
    private char[] textBuffer36;
    private char[] textBuffer37;
    private char[] textBuffer38;
    private char[] textBuffer39;
    private char[] textBuffer40;
    private char[] textBuffer41;
    private char[] textBuffer42;
    private char[] textBuffer43;
    private char[] textBuffer44;
    private char[] textBuffer45;
    private char[] textBuffer46;
    private char[] textBuffer47;
    private char[] textBuffer48;
    private char[] textBuffer49;
    private char[] textBuffer50;
    private char[] textBuffer51;
    private char[] textBuffer52;
    private char[] textBuffer53;
    private char[] textBuffer54;
    private char[] textBuffer55;
    private char[] textBuffer56;
    private char[] textBuffer57;
    private char[] textBuffer58;
    private char[] textBuffer59;
    private char[] textBuffer60;
    private char[] textBuffer61;
    private char[] textBuffer62;
    private char[] textBuffer63;
    private char[] textBuffer64;
    private char[] textBuffer65;
    private char[] textBuffer66;
    private char[] textBuffer67;
    private char[] textBuffer68;
    private char[] textBuffer69;
    private char[] textBuffer70;
    private char[] textBuffer71;
    private char[] textBuffer72;
    private char[] textBuffer73;
    private char[] textBuffer74;
    private char[] textBuffer75;
    private char[] textBuffer76;
    private char[] textBuffer77;
    private char[] textBuffer78;
    private char[] textBuffer79;
    private char[] textBuffer80;
    private char[] textBuffer81;
    private char[] creditLine2;
    private char[] creditLine3;
    private char[] textBuffer84;
    private char[] textBuffer85;
    private char[] EmptyGlobalText;
    private char[] EmptyLocalText;
    private char[] textBuffer88;
    private char[] creditFooter;
    private char[] textBuffer90;
    private char[] textBuffer91;
    private char[] textBuffer92;
    private char[] textBuffer93;
    private char[] textBuffer94;
    private char[] textBuffer95;
    private char[] textBuffer96;
    private char[] textBuffer97;
    private char[] textBuffer98;
    private char[] textBuffer99;
    private char[] textBuffer100;
    private char[] textBuffer101;
    private char[] textBuffer102;
    private char[] textBuffer103;
    private char[] textBuffer104;
    private char[] textBuffer105;
    private char[] textBuffer106;
    private char[] textBuffer107;
    private char[] textBuffer108;
    private char[] textBuffer109;
    private char[] textBuffer110;
    private char[] textBuffer111;
    private char[] heading;
    private char[] mainMenuItem;
    private char[] menuOptionOff;
    private char[] menuOptionOn;
    private char[] creditLine1;
    private char[] textBuffer117;
    private char[] creditLine4;
    private char[] noticeText;
    private char[] hintTextLeft;
    private char[] hintTextRight;
    private char[] textBuffer122;
    private char[] textBuffer123;
    private char[] textBuffer124;
    private char[] textBuffer125;
    private char[] textBuffer126;
    private char[] textBuffer127;
    private char[] textBuffer128;
    private char[] textBuffer129;
    private char[] textBuffer130;
    private char[] textBuffer131;
    private char[] textBuffer132;
    private char[] textBuffer133;
    private char[] captionText;
    private char[] textBuffer135;
    private char[] textBuffer136;
    private char[] textBuffer137;
    private char[] textBuffer138;
    private char[] textBuffer139;
    private char[] textBuffer140;
    private char[] textBuffer141;
    private char[] textBuffer142;
    private char[] textBuffer143;
    private char[] textBuffer144;
    private char[] textBuffer145;

    /// <summary>
    /// Sets the default layout, colors and text buffers. Textures, glyph tables and score arrays
    /// are not touched here.
    /// </summary>
    public GameFlowComponent(Game game) : base(game)
    {
        // The base(game) initializer has already run before this check, so a null game reaches the
        // base constructor first. The exception message comes from StringTable.
        if (game == null)
        {
            throw new ArgumentNullException(StringTable.GetString(-1576636042));
        }
        // Both start at 400.
        this.screenWidth = 400;
        this.menuY = 400;
        this.originOffset = Vector2.Zero;
        this.slideScale = 1f;
        this.TitleText = string.Empty;
        this.SubtitleText = string.Empty;
        this.FooterText = string.Empty;
        this.StatusText = string.Empty;
        this.HintText = string.Empty;
        // Horizontal bounds 70 pixels apart, from 840 to 910.
        this.LeftBound = 840f;
        this.RightBound = 910f;
        // Column x positions for a ranking layout: 80, 370, 390 and 660. The three y values step
        // up the screen by 5 pixels each: 155, 150, 145.
        this.RankX = 80;
        this.ScoreX = 370;
        this.NameX = 390;
        this.InfoX = 660;
        this.RankY = 155;
        this.ScoreY = 150;
        this.NameY = 145;

        // The Color(int, int, int) constructor sets alpha to 255, so every color built this way is
        // opaque. CurrentColor and NormalColor start with the same value.
        this.CurrentColor = new Color(150, 255, 200);
        this.NormalColor = new Color(150, 255, 200);

        // With panelX 330, panelSpan 600 and panelY 170, the right marker lands at x 940. The left
        // marker lands at x 835, or at x 725 in the bool overload of DrawMarkers.
        this.listOriginX = 500;
        this.listHeight = 400;
        this.panelX = 330;
        this.panelY = 170;
        this.panelSpan = 600;
        this.panelWidth = 350;
        this.panelHeight = 300;
        this.iconSize = 200;
        this.iconGap = 250;
        this.hudHeight = 800;

        // Fixed accent colors, each an opaque RGB triple built the same way as the colors above.
        this.greenColor = new Color(100, 255, 100);
        this.purpleColor = new Color(200, 100, 255);
        this.blueColor = new Color(100, 100, 255);
        this.redColor = new Color(255, 170, 170);
        this.orangeColor = new Color(255, 155, 100);
        this.tealColor = new Color(100, 255, 200);
        this.darkTealColor = new Color(50, 255, 200);

        this.GoodColor = new Color(100, 255, 100);
        this.OkColor = new Color(100, 255, 100);
        this.BadColor = new Color(100, 255, 100);

        // Text settings shared by the marker helpers. TextPosition starts at the origin.
        this.textScale = new Vector2(1f, 1.2f);
        this.lineHeight = 22;
        this.columnWidth = 32;
        this.TextPosition = new Vector2(0f, 0f);
    
        // Each ToCharArray call returns a new array, so every field owns separate storage, even
        // where two fields load the same table entry.
        this.textBuffer01 = StringTable.GetString(-1576640977).ToCharArray();
        this.textBuffer02 = StringTable.GetString(-1576640964).ToCharArray();
        this.textBuffer03 = StringTable.GetString(-1576640938).ToCharArray();
        this.textBuffer04 = StringTable.GetString(-1576640920).ToCharArray();
        this.textBuffer05 = StringTable.GetString(-1576640894).ToCharArray();
        this.textBuffer06 = StringTable.GetString(-1576640876).ToCharArray();
        this.textBuffer07 = StringTable.GetString(-1576640850).ToCharArray();
        this.textBuffer08 = StringTable.GetString(-1576640841).ToCharArray();
        this.textBuffer09 = StringTable.GetString(-1576640835).ToCharArray();
        // Uses the same table entry as textBuffer31 and as the right-hand marker text drawn by the
        // helpers below.
        this.menuTitle = StringTable.GetString(-1576641200).ToCharArray();
        this.menuItemNormal = StringTable.GetString(-1576640812).ToCharArray();
        this.menuItemEndless = StringTable.GetString(-1576640785).ToCharArray();
        this.menuItemRanking = StringTable.GetString(-1576640763).ToCharArray();
        this.menuItemReplay = StringTable.GetString(-1576640738).ToCharArray();
        this.menuItemTutorial = StringTable.GetString(-1576640728).ToCharArray();
        this.menuItemCredits = StringTable.GetString(-1576640706).ToCharArray();
        this.menuItemOption = StringTable.GetString(-1576640696).ToCharArray();
        this.menuItemExit = StringTable.GetString(-1576640678).ToCharArray();
        this.textBuffer19 = StringTable.GetString(-1576640671).ToCharArray();
        this.textBuffer20 = StringTable.GetString(-1576640641).ToCharArray();
        this.textBuffer21 = StringTable.GetString(-1576640635).ToCharArray();
        this.textBuffer22 = StringTable.GetString(-1576640618).ToCharArray();
        this.textBuffer23 = StringTable.GetString(-1576640609).ToCharArray();
        this.textBuffer24 = StringTable.GetString(-1576640604).ToCharArray();
        this.textBuffer25 = StringTable.GetString(-1576640595).ToCharArray();
        this.textBuffer26 = StringTable.GetString(-1576640582).ToCharArray();
        this.textBuffer27 = StringTable.GetString(-1576640576).ToCharArray();
        this.textBuffer28 = StringTable.GetString(-1576640556).ToCharArray();
        this.textBuffer29 = StringTable.GetString(-1576640529).ToCharArray();
        this.textBuffer30 = StringTable.GetString(-1576640514).ToCharArray();

        // textBuffer31 repeats menuTitle's entry and textBuffer32 repeats the left-hand marker's
        // entry. Each gets its own array.
        this.textBuffer31 = StringTable.GetString(-1576641200).ToCharArray();
        this.textBuffer32 = StringTable.GetString(-1576641192).ToCharArray();

        this.textBuffer33 = StringTable.GetString(-1576639345).ToCharArray();
        this.textBuffer34 = StringTable.GetString(-1576639337).ToCharArray();
        this.textBuffer35 = StringTable.GetString(-1576639377).ToCharArray();

        this.textBuffer36 = StringTable.GetString(-1576642546).ToCharArray();
        this.textBuffer37 = StringTable.GetString(-1576642540).ToCharArray();
        this.textBuffer38 = StringTable.GetString(-1576642525).ToCharArray();
        this.textBuffer39 = StringTable.GetString(-1576642519).ToCharArray();
        this.textBuffer40 = StringTable.GetString(-1576642496).ToCharArray();
        this.textBuffer41 = StringTable.GetString(-1576642477).ToCharArray();
        this.textBuffer42 = StringTable.GetString(-1576642459).ToCharArray();
        this.textBuffer43 = StringTable.GetString(-1576642438).ToCharArray();
        this.textBuffer44 = StringTable.GetString(-1576642422).ToCharArray();
        this.textBuffer45 = StringTable.GetString(-1576642399).ToCharArray();
        this.textBuffer46 = StringTable.GetString(-1576642374).ToCharArray();
        this.textBuffer47 = StringTable.GetString(-1576642352).ToCharArray();
        this.textBuffer48 = StringTable.GetString(-1576642318).ToCharArray();
        this.textBuffer49 = StringTable.GetString(-1576642293).ToCharArray();
        this.textBuffer50 = StringTable.GetString(-1576642274).ToCharArray();
        this.textBuffer51 = StringTable.GetString(-1576642248).ToCharArray();
        this.textBuffer52 = StringTable.GetString(-1576642222).ToCharArray();
        this.textBuffer53 = StringTable.GetString(-1576642197).ToCharArray();
        this.textBuffer54 = StringTable.GetString(-1576642173).ToCharArray();
        this.textBuffer55 = StringTable.GetString(-1576642153).ToCharArray();
        this.textBuffer56 = StringTable.GetString(-1576642135).ToCharArray();
        this.textBuffer57 = StringTable.GetString(-1576637015).ToCharArray();
        this.textBuffer58 = StringTable.GetString(-1576642124).ToCharArray();
        this.textBuffer59 = StringTable.GetString(-1576642104).ToCharArray();
        this.textBuffer60 = StringTable.GetString(-1576642085).ToCharArray();
        this.textBuffer61 = StringTable.GetString(-1576642075).ToCharArray();
        this.textBuffer62 = StringTable.GetString(-1576642048).ToCharArray();
        this.textBuffer63 = StringTable.GetString(-1576634961).ToCharArray();
        this.textBuffer64 = StringTable.GetString(-1576642024).ToCharArray();
        this.textBuffer65 = StringTable.GetString(-1576642005).ToCharArray();
        this.textBuffer66 = StringTable.GetString(-1576641990).ToCharArray();
        this.textBuffer67 = StringTable.GetString(-1576641969).ToCharArray();
        this.textBuffer68 = StringTable.GetString(-1576641957).ToCharArray();
        this.textBuffer69 = StringTable.GetString(-1576641942).ToCharArray();
        this.textBuffer70 = StringTable.GetString(-1576641928).ToCharArray();
        this.textBuffer71 = StringTable.GetString(-1576641908).ToCharArray();
        this.textBuffer72 = StringTable.GetString(-1576641890).ToCharArray();
        this.textBuffer73 = StringTable.GetString(-1576641879).ToCharArray();
        this.textBuffer74 = StringTable.GetString(-1576641868).ToCharArray();
        this.textBuffer75 = StringTable.GetString(-1576641853).ToCharArray();
        this.textBuffer76 = StringTable.GetString(-1576641840).ToCharArray();
        this.textBuffer77 = StringTable.GetString(-1576641818).ToCharArray();
        this.textBuffer78 = StringTable.GetString(-1576641801).ToCharArray();
        this.textBuffer79 = StringTable.GetString(-1576641774).ToCharArray();
        this.textBuffer80 = StringTable.GetString(-1576641748).ToCharArray();
        this.textBuffer81 = StringTable.GetString(-1576641719).ToCharArray();
        this.creditLine2 = StringTable.GetString(-1576641687).ToCharArray();
        this.creditLine3 = StringTable.GetString(-1576641661).ToCharArray();
        this.textBuffer84 = StringTable.GetString(-1576641638).ToCharArray();
        this.textBuffer85 = StringTable.GetString(-1576641620).ToCharArray();
        this.EmptyGlobalText = StringTable.GetString(-1576641605).ToCharArray();
        this.EmptyLocalText = StringTable.GetString(-1576641580).ToCharArray();
        this.textBuffer88 = StringTable.GetString(-1576641562).ToCharArray();
        this.creditFooter = StringTable.GetString(-1576641538).ToCharArray();

        this.textBuffer90 = StringTable.GetString(-1576647670).ToCharArray();
        this.textBuffer91 = StringTable.GetString(-1576647663).ToCharArray();
        this.textBuffer92 = StringTable.GetString(-1576647652).ToCharArray();
        this.textBuffer93 = StringTable.GetString(-1576647640).ToCharArray();
        this.textBuffer94 = StringTable.GetString(-1576647628).ToCharArray();
        this.textBuffer95 = StringTable.GetString(-1576647616).ToCharArray();
        this.textBuffer96 = StringTable.GetString(-1576647604).ToCharArray();
        this.textBuffer97 = StringTable.GetString(-1576647592).ToCharArray();
        this.textBuffer98 = StringTable.GetString(-1576647580).ToCharArray();
        this.textBuffer99 = StringTable.GetString(-1576647558).ToCharArray();
        this.textBuffer100 = StringTable.GetString(-1576647541).ToCharArray();
        this.textBuffer101 = StringTable.GetString(-1576647536).ToCharArray();
        this.textBuffer102 = StringTable.GetString(-1576647523).ToCharArray();
        this.textBuffer103 = StringTable.GetString(-1576647511).ToCharArray();
        this.textBuffer104 = StringTable.GetString(-1576647500).ToCharArray();
        this.textBuffer105 = StringTable.GetString(-1576647488).ToCharArray();
        this.textBuffer106 = StringTable.GetString(-1576647472).ToCharArray();
        this.textBuffer107 = StringTable.GetString(-1576647456).ToCharArray();
        // Loads the same entry that GetNumberWord returns for 9.
        this.textBuffer108 = StringTable.GetString(-1576641097).ToCharArray();
        this.textBuffer109 = StringTable.GetString(-1576647440).ToCharArray();
        this.textBuffer110 = StringTable.GetString(-1576647427).ToCharArray();
        this.textBuffer111 = StringTable.GetString(-1576647409).ToCharArray();
        this.heading = StringTable.GetString(-1576647398).ToCharArray();
        this.mainMenuItem = StringTable.GetString(-1576647388).ToCharArray();
        this.menuOptionOff = StringTable.GetString(-1576647375).ToCharArray();
        this.menuOptionOn = StringTable.GetString(-1576647355).ToCharArray();
        this.creditLine1 = StringTable.GetString(-1576647329).ToCharArray();
        this.textBuffer117 = StringTable.GetString(-1576647310).ToCharArray();
        this.creditLine4 = StringTable.GetString(-1576647299).ToCharArray();
        this.noticeText = StringTable.GetString(-1576647278).ToCharArray();
        this.hintTextLeft = StringTable.GetString(-1576647258).ToCharArray();

        this.hintTextRight = StringTable.GetString(-1576647180).ToCharArray();
        this.textBuffer122 = StringTable.GetString(-1576647131).ToCharArray();
        this.textBuffer123 = StringTable.GetString(-1576647065).ToCharArray();
        this.textBuffer124 = StringTable.GetString(-1576647044).ToCharArray();
        this.textBuffer125 = StringTable.GetString(-1576647029).ToCharArray();
        this.textBuffer126 = StringTable.GetString(-1576647013).ToCharArray();
        this.textBuffer127 = StringTable.GetString(-1576647001).ToCharArray();
        this.textBuffer128 = StringTable.GetString(-1576646992).ToCharArray();
        this.textBuffer129 = StringTable.GetString(-1576646974).ToCharArray();
        this.textBuffer130 = StringTable.GetString(-1576646963).ToCharArray();
        this.textBuffer131 = StringTable.GetString(-1576646951).ToCharArray();
        this.textBuffer132 = StringTable.GetString(-1576646937).ToCharArray();
        this.textBuffer133 = StringTable.GetString(-1576646922).ToCharArray();
        this.captionText = StringTable.GetString(-1576646902).ToCharArray();
        this.textBuffer135 = StringTable.GetString(-1576646881).ToCharArray();
        this.textBuffer136 = StringTable.GetString(-1576646859).ToCharArray();
        this.textBuffer137 = StringTable.GetString(-1576646829).ToCharArray();
        this.textBuffer138 = StringTable.GetString(-1576646807).ToCharArray();
        this.textBuffer139 = StringTable.GetString(-1576646777).ToCharArray();
        this.textBuffer140 = StringTable.GetString(-1576646755).ToCharArray();
        this.textBuffer141 = StringTable.GetString(-1576646725).ToCharArray();
        this.textBuffer142 = StringTable.GetString(-1576646703).ToCharArray();
        this.textBuffer143 = StringTable.GetString(-1576646673).ToCharArray();
        this.textBuffer144 = StringTable.GetString(-1576648699).ToCharArray();
        this.textBuffer145 = StringTable.GetString(-1576632382).ToCharArray();
    }
    /// <summary>
    /// Draws up to two blinking markers on the current ShopPanel row, depending on where value lies
    /// against 0 and 100. From 1 to 99 both show. At 0 or below only the right one shows. At 100 or
    /// above only the left one shows.
    /// </summary>
    public void DrawMarkers(int value)
    {
        // FrameCounter % 50 > 20 holds for remainders 21 to 49, so a marker is visible for 29
        // frames out of every 50 and hidden for the other 21. Both markers test the same
        // condition, so they blink together.
        if (value < 100 && _3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            // Right marker at x = 330 + 600 + 10 = 940, on the row given by ShopPanel.
            this.DrawGlyphText(0, StringTable.GetString(-1576641200), new Vector2((float)(this.panelX + this.panelSpan + 10), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
        // Left marker only when value is above 0. For value 0 this is skipped and only the right
        // marker blinks.
        if (value > 0 && _3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            // Left marker at x = 330 + 600 - 95 = 835, on the same row as the right marker.
            this.DrawGlyphText(0, StringTable.GetString(-1576641192), new Vector2((float)(this.panelX + this.panelSpan - 95), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
    }

    /// <summary>
    /// Same layout and blink as DrawMarkers(int), but the right marker's upper limit is 600 instead
    /// of 100. For value 150 this draws both markers, while DrawMarkers(int) would draw only the
    /// left one.
    /// </summary>
    public void DrawHints(int value)
    {
        // True for any value below 600, negatives included.
        if (value < 600 && _3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            this.DrawGlyphText(0, StringTable.GetString(-1576641200), new Vector2((float)(this.panelX + this.panelSpan + 10), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
        if (value > 0 && _3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            this.DrawGlyphText(0, StringTable.GetString(-1576641192), new Vector2((float)(this.panelX + this.panelSpan - 95), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
    }

    /// <summary>
    /// For a flag, exactly one marker blinks: the right one when value is false, the left one when
    /// it is true.
    /// </summary>
    public void DrawMarkers(bool value)
    {
        if (!value && _3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            this.DrawGlyphText(0, StringTable.GetString(-1576641200), new Vector2((float)(this.panelX + this.panelSpan + 10), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
        if (value && _3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            // This overload places the left marker 205 pixels left of the reference edge (x 725),
            // not 95 as the other helpers do.
            this.DrawGlyphText(0, StringTable.GetString(-1576641192), new Vector2((float)(this.panelX + this.panelSpan - 205), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
    }

    /// <summary>
    /// Same choice as DrawMarkers(bool), written as if/else, but the left marker sits at x 835 like
    /// the int overloads.
    /// </summary>
    public void DrawHints(bool value)
    {
        // Only the false branch draws the right marker. The else branch covers true and draws the
        // left one, so they never show together.
        if (!value)
        {
            if (_3DSTG.MainGame.FrameCounter % 50 > 20)
            {
                this.DrawGlyphText(0, StringTable.GetString(-1576641200), new Vector2((float)(this.panelX + this.panelSpan + 10), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
            }
        }
        else if (_3DSTG.MainGame.FrameCounter % 50 > 20)
        {
            this.DrawGlyphText(0, StringTable.GetString(-1576641192), new Vector2((float)(this.panelX + this.panelSpan - 95), (float)(this.panelY + (int)this.ShopPanel * this.columnWidth)), this.lineHeight, this.textScale, Color.White, 1, false);
        }
    }

    /// <summary>
    /// Left-pads a number to two characters with a table-supplied prefix when it is below 10. 7
    /// becomes prefix + "7", while 12 and 345 come back unchanged.
    /// </summary>
    public string FormatTwoDigits(int value)
    {
        // Negative values also pass this test, so -3 becomes prefix + "-3".
        if (value < 10)
        {
            return StringTable.GetString(-1576634946) + value.ToString();
        }
        return value.ToString();
    }
    /// <summary>
    /// Maps a single digit 0 to 9 to its table string. Any other value, including 10 and negatives,
    /// gives the empty string.
    /// </summary>
    public string GetNumberWord(int value)
    {
        int i = value;
        switch (i)
        {
            case 0:
                return StringTable.GetString(-1576641184);
            case 1:
                return StringTable.GetString(-1576641176);
            case 2:
                return StringTable.GetString(-1576641168);
            case 3:
                return StringTable.GetString(-1576644282);
            case 4:
                return StringTable.GetString(-1576641160);
            case 5:
                return StringTable.GetString(-1576641141);
            case 6:
                return StringTable.GetString(-1576641126);
            case 7:
                return StringTable.GetString(-1576641117);
            case 8:
                return StringTable.GetString(-1576641112);
            case 9:
                return StringTable.GetString(-1576641097);
            // Callers get string.Empty rather than null for any value outside 0 to 9.
            default:
                return string.Empty;
        }
    }

    // Menu cursor rows, in screen order. Each list wraps through Count, First and Last
    // (InputController); GameFlowComponent.DrawGameScreen draws the rows by these indices.

    /// <summary>Main menu rows. SHORT only shows the not-available message.</summary>
    public enum BonusTracker
    {
        /// <summary>
        /// SHORT is 0, and each later row adds one in the order shown.
        /// </summary>
        SHORT,
        YOES,
        SOUND,
        SCORE,
        ACHIEVEMENTS,
        CONFIGURATION,
        ENTRYNAME,
        END,
        /// <summary>
        /// Count follows END (7) and so equals 8, the number of main menu rows. First and Last are
        /// aliases of SHORT and END and add no rows.
        /// </summary>
        Count,
        First = SHORT,
        Last = END
    }

    /// <summary>Pause menu rows.</summary>
    public enum MenuSlot
    {
        Continue,
        Quit,
        /// <summary>
        /// Count is 2. First and Last alias Continue (0) and Quit (1).
        /// </summary>
        Count,
        First = Continue,
        Last = Quit
    }

    /// <summary>Records screen rows: help, slides, music player (CLEAR, not available), back.</summary>
    public enum MenuOption
    {
        HELP,
        MYSCORE,
        CLEAR,
        END,
        /// <summary>
        /// Count is 4, one past END (3). The aliases below add no rows.
        /// </summary>
        Count,
        First = HELP,
        Last = END
    }

    /// <summary>Music player rows: play the chosen track, back.</summary>
    public enum PauseChoice
    {
        PLAY,
        YES,
        /// <summary>
        /// Count is 2. PLAY is 0 and YES is 1.
        /// </summary>
        Count,
        First = PLAY,
        Last = YES
    }

    /// <summary>Settings rows; rows UNROTATEBG to MULTIRANDOM unlock with achievements.</summary>
    public enum MenuRow
    {
        /// <summary>
        /// LANGUAGE is 0, so through ShopPanel its marker row sits at y = panelY = 170.
        /// </summary>
        LANGUAGE,
        SOUND_BGMVOLUME,
        SOUND_SEVOLUME,
        SOUND_VIBRATION,
        CAMERAFX,
        BGBRIGHT,
        /// <summary>
        /// UNROTATEBG is 6, so its markers draw at y = 170 + 6 * 32 = 362.
        /// </summary>
        UNROTATEBG,
        SHOWSCORE,
        SHOWMULTIPLIER,
        SHOWRANK,
        SHOWLASERMULTIPLIER,
        MULTIWINDOW,
        /// <summary>
        /// MULTIRANDOM is 12, the last of the achievement-locked rows, at y = 170 + 12 * 32 = 554.
        /// </summary>
        MULTIRANDOM,
        INIT,
        /// <summary>
        /// END is 14, the bottom row, at y = 170 + 14 * 32 = 618. Inserting a row above it moves
        /// every later marker down 32 pixels.
        /// </summary>
        END,
        /// <summary>
        /// Count is 15, one past END. First and Last alias LANGUAGE and END.
        /// </summary>
        Count,
        First = LANGUAGE,
        Last = END
    }

    /// <summary>Options rows: settings, key config, name, clear, back.</summary>
    public enum RankBoard
    {
        SETTINGS,
        CAMERAFX,
        NAME,
        CLEAR,
        END,
        /// <summary>
        /// Count is 5, one past END (4).
        /// </summary>
        Count,
        First = SETTINGS,
        Last = END
    }

    /// <summary>Key config rows; RESOLVER is the exit row.</summary>
    public enum ButtonSlot
    {
        OK,
        CANCEL,
        PAUSE,
        SHOT,
        LASER,
        OVERDRIVE,
        REVOLVELEFT,
        REVOLVERIGHT,
        /// <summary>
        /// RESOLVER is 8, the last key row.
        /// </summary>
        RESOLVER,
        /// <summary>
        /// Count is 9. First and Last alias OK (0) and RESOLVER (8).
        /// </summary>
        Count,
        First = OK,
        Last = RESOLVER
    }
}
