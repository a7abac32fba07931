/*
 * Runs the whole game loop on the XNA Game class: it loads art, fonts and sounds, then each frame
 * reads the mouse and keyboard in Update and renders in Draw, with both methods branching on the
 * static gameState (0 title, 3 and 4 level selectors, 1 play, 2 editor). Shared static fields such
 * as currentlevel, board, gamefile, score and the song flags are read and written here and are
 * public for other classes. startUp must run before a level is played or edited, because the play
 * branches of Update and Draw dereference currentlevel, board and gamefile. Clicks are detected by
 * comparing currState with prevState, and prevState is stored at the end of Update or just before
 * an early return. During play, a boardState machine with steps 0 to 6 takes a swipe from press to
 * release, waits for the character's moves, lets tiles fall and refills the board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameplayPrototype
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class GameEngine : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The back buffer is exactly the block grid: blockNumX * blockSize = 14 * 84 = 1176 and
        /// blockNumY * blockSize = 8 * 84 = 672.
        /// </summary>
        public const int pixelWidth = 1176;
        public const int pixelHeight = 672;
        /// <summary>
        /// Pixel size of one grid cell; edit clicks are turned into cells with it, and the side
        /// panel starts at 10 * blockSize = 840.
        /// </summary>
        public const int blockSize = 84;
        public const int blockNumX = 14;
        public const int blockNumY = 8;
        public const int originX = 0;
        public const int originY = 0;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        private static Animation walkcycle = new Animation(new Vector2(0,0),0,1,0);
        /// <summary>
        /// Each of these three flags stops its song from being restarted every frame: the branch
        /// that plays a song sets its own flag and clears the others, so moving to another screen
        /// starts that screen's song once. In this class songstart is only ever cleared.
        /// </summary>
        public static bool songstart = false;
        public static bool titlestart = false;
        public static bool natural_start = false;
        /// <summary>
        /// Volume passed to every SoundEffect.Play here; Update overwrites it each frame with 0.15
        /// or 0 depending on soundOn, so 0.1 holds only until the first Update.
        /// </summary>
        public static float volume = 0.1f;
        public static bool soundOn = true;

        static SpriteFont font;
        static SpriteFont fonthead;
        Texture2D background;
        Texture2D menuBackground, nightMenuBackground, nightBackground;
        Texture2D menuBeep, menuElephant, menuSpider, menuBird;
        /// <summary>
        /// True while the level editor is open; startUp then builds an empty level, and Update
        /// skips the swipe state machine and base.Update.
        /// </summary>
        public static bool edit = false;
        /// <summary>
        /// tutorialOn and storyOn decide whether the scroll and story overlays are drawn and block
        /// the close buttons; the two "onClose" flags only mark hover so Draw can pick the
        /// highlighted image.
        /// </summary>
        bool tutorialOn = true, onTutClose = false, storyOn = false, onStoryClose = false;
        Texture2D bot, b33p;
        Texture2D nextlevel;
        Texture2D play, play_h, menu, menu_big, restart, restart_big, help, help_big, next, next_big,
                  soundon, soundoff, shuffle, shuffle_h;
        Texture2D sound_text, help_text, shuffle_text, restart_text, menu_text;
        Texture2D gamemenu;
        Texture2D greenRock;
        Texture2D win1, win2, win3, youlose;
        Texture2D storyscreen, storyscreenhigh;
        Texture2D tut1, tut1h, tut2, tut2h, tut3, tut3h, tut4, tut4h, tut5, tut5h, tuthelp, tuthelphigh;
        /// <summary>
        /// Hover flags recomputed in Update and read in Draw to swap between normal and highlighted
        /// button textures.
        /// </summary>
        bool onStart;
        bool onRestart, onMenu, onShuffle, onHelp, onSound;
        /// <summary>
        /// The _W flags are hit tests on the win panel and the _L flags on the lose panel; Update
        /// reads them only while the character has won or died.
        /// </summary>
        bool onNext_W, onRestart_W, onMenu_W;
        bool onRestart_L, onMenu_L;
        public static int score, highscore;
        /// <summary>
        /// maxScrambles limits shuffles per attempt to 5, and scrambleCount is reset in startUp.
        /// The three cooldowns count frames: a button sets one to maxCooldown (30), and Update
        /// lowers each by one per frame in play or edit, so that button works again 30 frames
        /// later.
        /// </summary>
        int maxScrambles = 5, scrambleCooldown, soundCooldown, scrambleCount, maxCooldown = 30, restartCooldown;
        public static Song bg_music, title_music,natural;
        public static SoundEffect seq1, seq2and16, seq3and15, seq4and14, seq5and13, seq6and12, seq7and11, seq8and10, seq9,
                                  button, tileover, tileout, winsound, losesound;
        /// <summary>
        /// selector1 is the day selector shown in gameState 3 and selector2 the night selector in
        /// gameState 4; after an update reports startup, startUp runs with currentlevelNum as it
        /// stands then.
        /// </summary>
        public static LevelSelector selector1;
        public static LevelSelector selector2;

        public static Level currentlevel;
        public static int currentlevelNum;
        public static GameFile gamefile;
        public static Editor editor;
        public static Board board;
        /// <summary>
        /// Swipe paths for the fixed level1 board, one Vector2 array of board cells per step;
        /// currentTut holds the path that case 6 highlights once the current tutorial tiles are
        /// gone.
        /// </summary>
        Queue<Vector2[]> tutSwipes = new Queue<Vector2[]>();
        Vector2[] currentTut;
        public static int Ocollected;
        /// <summary>
        /// 0 is the title, 3 and 4 the day and night selectors, 2 the editor; 1 is handled as play,
        /// with the toolbar and win/lose panels live.
        /// </summary>
        public static int gameState;
        /// <summary>
        /// Step of the swipe state machine in Update; startUp and edit mode put it back to 0.
        /// </summary>
        int boardState = 0;
        MouseState prevState;
        MouseState currState;
        /// <summary>
        /// A ContentManager of its own with root "Content\\", used for most assets; the two fonts
        /// are loaded through the Game's built-in Content instead.
        /// </summary>
        public static ContentManager content;

        /// <summary>
        /// Both mouse states start equal, so a button held down at launch is not read as a fresh
        /// click on the first frame. The GraphicsDeviceManager has to be created in the constructor
        /// for XNA to build the device.
        /// </summary>
        public GameEngine()
        {
            gameState = 0;
            graphics = new GraphicsDeviceManager(this);
            content = new ContentManager(Services);
            content.RootDirectory = "Content\\";
            prevState = Mouse.GetState();
            currState = Mouse.GetState();
            score = 0;
            selector1 = new LevelSelector(1);
            selector2 = new LevelSelector(2);
        }

        /// <summary>
        /// Sets the back buffer to 1176 x 672 and applies it before base.Initialize, which in XNA
        /// goes on to call LoadContent, so content loads with the final size.
        /// </summary>
        protected override void Initialize()
        {
            IsMouseVisible = true;
            graphics.PreferredBackBufferWidth = pixelWidth;
            graphics.PreferredBackBufferHeight = pixelHeight;
            graphics.ApplyChanges();
            base.Initialize();
        }

        /// <summary>
        /// Resets all per-attempt state and builds the level and board for the given number;
        /// restart, next level, the selectors and the editor key all route through here.
        /// restartCooldown is not reset, so callers that restart set it right after this returns.
        /// </summary>
        public void startUp(int level)
        {
            Ocollected = 0;
            score = 0;
            Character.moves.Clear();
            boardState = 0;
            // Every level number below 6, including 0, opens with the tutorial scroll; the editor
            // paths switch it off again after calling this.
            if (level < 6) { tutorialOn = true; }
            else { tutorialOn = false; }
            onTutClose = false;
            onStoryClose = false;
            tutSwipes = new Queue<Vector2[]>();
            if (edit)
            {
                // An editor level has no number, so winning its test play saves no progress.
                currentlevelNum = 0;
                // Named with a capital L, so it never matches the "level1" to "level5" checks in
                // this method or in Draw; an editor level gets no story and only the general help
                // scroll.
                currentlevel = new Level("Level" + level, level);
                currentlevel.LoadEmptyLevel();
            }
            else
            {
                // Level 0 is an editor level in test play; it is read again by its saved name.
                currentlevel = XMLParser.DeserializeFromXML(level == 0 ? currentlevel.name : "level" + level);
                // Levels read from XML need SetupLevel before their boardNums and boardReqs are
                // used below.
                currentlevel.SetupLevel();
                // Level 1 ignores the saved board and uses a fixed one, so the tutorial paths
                // below always line up with the tiles.
                if (currentlevel.name == "level1")
                {
                    // Sixteen entries each; fixednums goes in as the first Board argument and
                    // fixedclear as the second, the same order as boardNums and boardReqs for
                    // other levels.
                    string[] fixedclear = { "move_1", "move_1", "move_1", "jump", "turn", "jump", "move_1", "turn", "move_1", "jump",  "jump",  "move_1",  "move_1",  "turn",  "move_1",  "turn" };
                    string[] fixednums = { "jump", "move_1", "jump", "jump", "move_1", "jump", "move_1", "turn", "move_1", "jump", "jump", "move_1", "move_1", "turn", "move_1", "turn" };
                    // Two tutorial paths of seven cells each are queued; both are taken out below,
                    // so the queue is empty once level1 has started.
                    tutSwipes.Enqueue(new Vector2[7]{ new Vector2(0,0),
			                             new Vector2(1,1),
			                             new Vector2(1,2),
			                             new Vector2(2,2),
			                             new Vector2(3,1),
			                             new Vector2(3,0),
			                             new Vector2(2,0)});
                    tutSwipes.Enqueue(new Vector2[7]{ new Vector2(1,3),
			                             new Vector2(1,2),
			                             new Vector2(2,2),
			                             new Vector2(3,1),
			                             new Vector2(3,0),
			                             new Vector2(2,0),
			                             new Vector2(1,0)});
                    // The first path is highlighted at once; the second waits in currentTut until
                    // case 6 of Update finds no tutorial tiles left and highlights it.
                    var firstTut = tutSwipes.Dequeue();
                    currentTut = tutSwipes.Dequeue();
                    // The board must exist before tutorialHighlight is called on it.
                    board = new Board(fixednums, fixedclear);
                    board.tutorialHighlight(firstTut);
                }
                else { board = new Board(currentlevel.boardNums, currentlevel.boardReqs); }
            }
            // A restart gives back all five shuffles; totalSwipes feeds both the HUD counter and
            // the swipe bonus on the win panel.
            scrambleCooldown = 0;
            scrambleCount = 0;
            board.totalSwipes = 0;
            // The story screen opens only on level 1.
            storyOn = currentlevel.name == "level1";
        }

        /// <summary>
        /// Loads every texture and sound through the static content manager, then lets Tile,
        /// Character, Board, LevelView and LevelSelector load their own assets from the same
        /// manager.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            menuBackground = content.Load<Texture2D>(@"Images\menuBackground");
            nightBackground = content.Load<Texture2D>(@"Images\nightbackground_purple");
            nightMenuBackground = content.Load<Texture2D>(@"Images\menuBackgroundnight");
            play = content.Load<Texture2D>(@"Images\game");
            play_h = content.Load<Texture2D>(@"Images\game_h");
            menu = content.Load<Texture2D>(@"Images\menu");
            menu_big = content.Load<Texture2D>(@"Images\menu_big");
            restart = content.Load<Texture2D>(@"Images\restart");
            restart_big = content.Load<Texture2D>(@"Images\restart_big");
            help = content.Load<Texture2D>(@"Images\help");
            help_big = content.Load<Texture2D>(@"Images\help_big");
            next = content.Load<Texture2D>(@"Images\next");
            next_big = content.Load<Texture2D>(@"Images\next_big");
            soundon = content.Load<Texture2D>(@"Images\soundon");
            soundoff = content.Load<Texture2D>(@"Images\soundoff");
            shuffle = content.Load<Texture2D>(@"Images\shuffle");
            shuffle_h = content.Load<Texture2D>(@"Images\shuffle_h");
            background = content.Load<Texture2D>(@"Images\newbackground");
            gamemenu = content.Load<Texture2D>(@"Images\ingame");
            greenRock = content.Load<Texture2D>(@"Images\green_rock");
            // menuBeep and bot load the same robot image; Draw uses bot on the title screen.
            menuBeep = content.Load<Texture2D>(@"Images\ROBOT_basic_pose");
            menuElephant = content.Load<Texture2D>(@"Images\elephant_basic_pose");
            menuSpider = content.Load<Texture2D>(@"Images\spider_basic_pose");
            menuBird = content.Load<Texture2D>(@"Images\bird_basicpose");
            bot = content.Load<Texture2D>(@"Images\ROBOT_basic_pose");
            b33p = content.Load<Texture2D>(@"Images\b33p");
            win1 = content.Load<Texture2D>(@"Images\win_1");
            win2 = content.Load<Texture2D>(@"Images\win_2");
            win3 = content.Load<Texture2D>(@"Images\win_3");
            youlose = content.Load<Texture2D>(@"Images\lose!");
            nextlevel = content.Load<Texture2D>(@"Images\nextlevel");
            storyscreen = content.Load<Texture2D>(@"Images\storyscreen");
            storyscreenhigh = content.Load<Texture2D>(@"Images\storyscreenhigh");
            tut1 = content.Load<Texture2D>(@"Images\tutorialscroll1");
            tut1h = content.Load<Texture2D>(@"Images\tutorialscroll1high");
            tut2 = content.Load<Texture2D>(@"Images\tutorialscroll2");
            tut2h = content.Load<Texture2D>(@"Images\tutorialscroll2high");
            tut3 = content.Load<Texture2D>(@"Images\tutorialscroll3");
            tut3h = content.Load<Texture2D>(@"Images\tutorialscroll3high");
            tut4 = content.Load<Texture2D>(@"Images\tutorialscroll4");
            tut4h = content.Load<Texture2D>(@"Images\tutorialscroll4high");
            tut5 = content.Load<Texture2D>(@"Images\tutorialscroll5");
            tut5h = content.Load<Texture2D>(@"Images\tutorialscroll5high");
            tuthelp = content.Load<Texture2D>(@"Images\tutorialscrollhelp");
            tuthelphigh = content.Load<Texture2D>(@"Images\tutorialscrollhelphigh");

            Tile.LoadContent(content);
            Character.LoadContent(content);
            Board.LoadContent(content);
            LevelView.LoadContent(content);

            // Both fonts are the same asset, loaded through the Game's Content manager with the
            // "Content\\" folder written into the asset name.
            font = Content.Load<SpriteFont>("Content\\Simplicity");
            fonthead = Content.Load<SpriteFont>("Content\\Simplicity");
            walkcycle.Load(content, @"Images\robot_walk_cycle", 8, .11f);

            bg_music = content.Load<Song>(@"Sounds\video game music!");
            natural = content.Load<Song>(@"Sounds\musicmidnight");
            title_music = content.Load<Song>(@"Sounds\title music");
            button = content.Load<SoundEffect>(@"Sounds\button");
            tileover = content.Load<SoundEffect>(@"Sounds\tilesound2");
            tileout = content.Load<SoundEffect>(@"Sounds\tilesound3");
            seq1 = content.Load<SoundEffect>(@"Sounds\1");
            seq2and16 = content.Load<SoundEffect>(@"Sounds\2and16");
            seq3and15 = content.Load<SoundEffect>(@"Sounds\3and15");
            seq4and14 = content.Load<SoundEffect>(@"Sounds\4and14");
            seq5and13 = content.Load<SoundEffect>(@"Sounds\5and13");
            seq6and12 = content.Load<SoundEffect>(@"Sounds\6and12");
            seq7and11 = content.Load<SoundEffect>(@"Sounds\7and11");
            seq8and10 = content.Load<SoundEffect>(@"Sounds\8and10");
            seq9 = content.Load<SoundEffect>(@"Sounds\9");
            winsound = content.Load<SoundEffect>(@"Sounds\B33P_winning");
            losesound = content.Load<SoundEffect>(@"Sounds\B33P_losing");
            sound_text = content.Load<Texture2D>(@"Images\sound_text");
            help_text = content.Load<Texture2D>(@"Images\help_text");
            menu_text = content.Load<Texture2D>(@"Images\menu_text");
            restart_text = content.Load<Texture2D>(@"Images\restart_text");
            shuffle_text = content.Load<Texture2D>(@"Images\shuffle_text");

            // Songs loop until another MediaPlayer.Play call replaces them.
            MediaPlayer.IsRepeating = true;

            LevelSelector.LoadContent(content);
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Returns false only for cells right of column 9 in rows 0 to 3. For example (10, 2) gives
        /// false, while (10, 4) and (9, 0) give true.
        /// </summary>
        public static bool inEditBounds(int x, int y)
        {
            if (x > 9 && y <= 3)
                return false;
            return true;
        }

        /// <summary>
        /// Per frame: read input, apply sound settings, then run the branch for gameState. Menus
        /// handle their own clicks; play and edit share the lower part, which updates the character
        /// and enemies, lowers cooldowns and, outside edit, steps the board state machine.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Read once per frame; every hit test and click check below uses this snapshot.
            currState = Mouse.GetState();

            // Applied every frame, so toggling soundOn mutes music and effects from the next
            // Update on.
            if (soundOn)
            {
                MediaPlayer.Volume = 1f;
                volume = .15f;
            }
            else
            {
                MediaPlayer.Volume = 0f;
                volume = 0;
            }

            KeyboardState ks = Keyboard.GetState();
            // Allows the game to exit
            if (ks.IsKeyDown(Keys.Escape))
                this.Exit();

            // Title screen: starts the title song once, keeps edit off and waits for E or a click
            // on the play button.
            if (gameState == 0)
            {
                if (!titlestart) { MediaPlayer.Play(title_music); titlestart = true; songstart = false; natural_start = false; }

                edit = false;
                // Hit box for the play button, the same square Draw places play at (565, 370).
                onStart = (currState.X > 565 && currState.X < 625 && currState.Y > 370 && currState.Y < 430);

                // E opens the editor: startUp(1) in edit mode builds an empty level, the Editor
                // gets that level and is shown on top, and tutorial and story are forced off
                // because startUp turns the tutorial on for level 1.
                if (ks.IsKeyDown(Keys.E))
                {
                    button.Play(volume, 0, 0);
                    edit = true;
                    startUp(1);
                    editor = new Editor(currentlevel);
                    tutorialOn = false;
                    storyOn = false;
                    editor.Show();
                    editor.TopMost = true;
                    gameState = 2;
                    gamefile = XMLParser.readGameFile("unlocked");
                    return;
                }
                else if (currState.LeftButton == ButtonState.Pressed && prevState.LeftButton == ButtonState.Released)
                {
                    if (onStart)
                    {
                        button.Play(volume, 0, 0);
                        gameState = 3;
                        edit = false;
                        // The save is read here, before any level is chosen; the play branch of
                        // Draw calls gamefile.highScore, so gamefile must be loaded by then.
                        gamefile = XMLParser.readGameFile("unlocked");
                        prevState = currState;
                        return;
                    }
                }
            }
            else if (gameState == 3)
            {
                // Day selector; the title song keeps playing if it is already on, since titlestart
                // is still set.
                if (!titlestart) { MediaPlayer.Play(title_music); titlestart = true; songstart = false; natural_start = false; }
                if (ks.IsKeyDown(Keys.E))
                {
                    button.Play(volume, 0, 0);
                    edit = true;
                    startUp(1);
                    editor = new Editor(currentlevel);
                    tutorialOn = false;
                    storyOn = false;
                    editor.Show();
                    editor.TopMost = true;
                    gameState = 2;
                    gamefile = XMLParser.readGameFile("unlocked");
                    return;
                }
                else if (ks.IsKeyDown(Keys.U)) { gamefile.unlockAll(); }
                selector1.update(currState, prevState);
                // The selector reports startup after its own update; startUp then builds
                // currentlevelNum.
                if (selector1.startup) { startUp(currentlevelNum); }
            }
            else if (gameState == 4)
            {
                // Night selector; it is the same as the day one except it has no U key.
                if (!titlestart) { MediaPlayer.Play(title_music); titlestart = true; songstart = false; natural_start = false; }
                if (ks.IsKeyDown(Keys.E))
                {
                    button.Play(volume, 0, 0);
                    edit = true;
                    startUp(1);
                    editor = new Editor(currentlevel);
                    tutorialOn = false;
                    storyOn = false;
                    editor.Show();
                    editor.TopMost = true;
                    gameState = 2;
                    gamefile = XMLParser.readGameFile("unlocked");
                    return;
                }
                selector2.update(currState, prevState);
                if (selector2.startup) { startUp(currentlevelNum); }
            }
            else
            {
                if (gameState == 1)
                {
                    // onNext_W is cleared each frame so a stale hover cannot fire Next; the other
                    // win and lose flags are read only while their panel is up.
                    onNext_W = false;
                    if (currentlevel.character.win) 
                    { onNext_W = (currState.X >= 365 && currState.X <= 424 && currState.Y >= 433 && currState.Y <= 493);
                      onMenu_W = (currState.X >= 296 && currState.X <= 339 && currState.Y >= 440 && currState.Y <= 482);
                      onRestart_W = (currState.X >= 448 && currState.X <= 494 && currState.Y >= 440 && currState.Y <= 484); 
                    }

                    if (currentlevel.character.dead) 
                    { onRestart_L = (currState.X >= 451 && currState.X <= 520 && currState.Y >= 423 && currState.Y <= 489);
                      onMenu_L = (currState.X >= 327 && currState.X <= 395 && currState.Y >= 422 && currState.Y <= 489);
                    }
                    // The gameplay song starts once when play begins and again after any other
                    // screen cleared natural_start.
                    if (!natural_start) { MediaPlayer.Play(natural); natural_start = true; songstart = false; titlestart = false; }
                    // The tutorial close box is live only while the story screen is not covering
                    // it; hovering sets onTutClose for the highlighted image, and a click hides
                    // the scroll.
                    if (tutorialOn && !storyOn) 
                    { if (currState.X > 555 && currState.X < 638 && currState.Y > 518 && currState.Y < 574)
                            { onTutClose = true;
                              if (currState.LeftButton == ButtonState.Pressed && prevState.LeftButton == ButtonState.Released)
                                  {
                                      button.Play(volume, 0, 0);
                                      tutorialOn = false;
                                  }}
                               else { onTutClose = false; } 
                    }
                    // Story close box; it is checked whether or not the tutorial is on, so the
                    // story is always dismissed first.
                    if (storyOn) 
                    { if (currState.X > 511 && currState.X < 649 && currState.Y > 537 && currState.Y < 618)
                            { onStoryClose = true;
                              if (currState.LeftButton == ButtonState.Pressed && prevState.LeftButton == ButtonState.Released)
                                  {
                                      button.Play(volume, 0, 0);
                                      storyOn = false;
                                  }}
                               else { onStoryClose = false; } 
                    }


                    // Toolbar hit boxes match the positions Draw uses: sound at x 886, help 956,
                    // restart 1024, menu 1095 (all at y 286), and shuffle at (974, 174).
                    onRestart = currState.X > 1024 && currState.X < 1058 && currState.Y > 286 && currState.Y < 320;
                    onMenu = currState.X > 1095 && currState.X < 1129 && currState.Y > 286 && currState.Y < 320;
                    onHelp = currState.X > 956 && currState.X < 990 && currState.Y > 286 && currState.Y < 320;
                    onSound = currState.X > 886 && currState.X < 922 && currState.Y > 286 && currState.Y < 320;
                    onShuffle = currState.X > 974 && currState.X < 1057 && currState.Y > 174 && currState.Y < 256;
                    if (currState.LeftButton == ButtonState.Pressed && prevState.LeftButton == ButtonState.Released)
                    {
                        // Restart needs restartCooldown at zero, so one press cannot restart again
                        // within 30 frames; the early return means the new level is first updated
                        // on the next frame.
                        if (onRestart && restartCooldown == 0)
                        {
                            button.Play(volume, 0, 0);
                            startUp(currentlevelNum);
                            restartCooldown = maxCooldown;
                            prevState = currState;
                            return;
                        }

                        else if (onMenu)
                        {
                            button.Play(volume, 0, 0);
                            // Levels above 10 go back to the night selector, others to the day
                            // one; level 11 gives 4, level 10 gives 3.
                            if (currentlevelNum > 10) gameState = 4; else gameState = 3;
                            prevState = currState;
                            return;
                        }
                        else if (onShuffle && scrambleCooldown == 0 && scrambleCount < maxScrambles
                                && board.swipeCount() < 1 && board.replaceCount() < 1 && !board.isFixed)
                        {
                            button.Play(volume, 0, 0);
                            board.clearSwipe();
                            board.clearReplace();
                            board.newBoard();
                            board.randomBoard();
                            scrambleCooldown = maxCooldown;
                            // Draw shows maxScrambles - scrambleCount as the shuffles left, e.g. 5
                            // - 2 = 3.
                            scrambleCount++;
                        }
                        else if (onSound && soundCooldown == 0)
                        {
                            button.Play(volume, 0, 0);
                            soundCooldown = maxCooldown;
                            if (soundOn) { soundOn = false; } else { soundOn = true; }
                        }
                        else if (onHelp)
                        {
                            button.Play(volume, 0, 0);
                            tutorialOn = true;
                        }
                        // Lose panel buttons; restart sets the same cooldown as the toolbar
                        // restart.
                        if (currentlevel.character.dead)
                        {
                            if (onRestart_L)
                            {
                                button.Play(volume, 0, 0);
                                startUp(currentlevelNum);
                                restartCooldown = maxCooldown;
                                prevState = currState;
                                return;
                            }
                            else if (onMenu_L)
                            {
                                button.Play(volume, 0, 0);
                                if (currentlevelNum > 10) gameState = 4; else gameState = 3;
                                prevState = currState;
                                return;
                            }
                        }
                        if (currentlevel.character.win)
                        {
                            // Next moves to the following level number; after level 15 the number
                            // becomes 16 and the game returns to the title instead of loading it.
                            if (onNext_W)
                            {
                                button.Play(volume, 0, 0);
                                currentlevelNum += 1;
                                if (currentlevelNum > 15)
                                {
                                    button.Play(volume, 0, 0);
                                    gameState = 0;
                                    prevState = currState;
                                    return;
                                }
                                startUp(currentlevelNum);
                                prevState = currState;
                                return;
                            }
                            if (onMenu_W)
                            {
                                button.Play(volume, 0, 0);
                                if (currentlevelNum > 10) gameState = 4; else gameState = 3;
                                prevState = currState;
                                return;
                            }
                            if (onRestart_W)
                            {
                                button.Play(volume, 0, 0);
                                startUp(currentlevelNum);
                                restartCooldown = maxCooldown;
                                prevState = currState;
                                return;
                            }
                        }
                    }
                }
                else { natural_start = false; songstart = false; }
                Character c = currentlevel.character;
                

                // Character and enemies move only while the character is neither dead nor has won,
                // which freezes the board behind the win and lose panels.
                if (!c.dead && !c.win)
                {
                    updateEnemies(gameTime);
                    c.Update(gameTime);
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) this.Exit();

                    if (edit)
                    {
                        // An edit click is turned into a cell: (yPos - yPos % 84) / 84 is integer
                        // division, clamped to rows 0 to 7 and columns 0 to 11. For example (300,
                        // 200) gives column 3 and row 2. It is accepted only inside the 840 x 672
                        // play area, so columns above 9 never reach the editor.
                        if (currState.LeftButton == ButtonState.Pressed && prevState.LeftButton == ButtonState.Released)
                        {
                            int xPos = currState.X;
                            int yPos = currState.Y;
                            int ypos2 = Convert.ToInt32(MathHelper.Clamp((yPos - yPos % blockSize) / blockSize, 0, 7));
                            int xpos2 = Convert.ToInt32(MathHelper.Clamp((xPos - xPos % blockSize) / blockSize, 0, 11));
                            if (currState.X > 0 && currState.X < 10 * blockSize && currState.Y > 0 && currState.Y < pixelHeight)
                            {
                                editor.setPos(xpos2, ypos2);
                                // The selection is stored as a negative pixel offset, for column 3
                                // and row 2 that is (-252, -168).
                                LevelView.selected = new Vector2(xpos2 * -blockSize, ypos2 * -blockSize);
                            }
                        }
                    }
                }


                // Each cooldown falls by one per frame and stays clamped to 0 to 30; a value of 30
                // reaches 0 after 30 Updates.
                scrambleCooldown = Convert.ToInt32(MathHelper.Clamp(scrambleCooldown - 1, 0, maxCooldown));
                restartCooldown = Convert.ToInt32(MathHelper.Clamp(restartCooldown - 1, 0, maxCooldown));
                soundCooldown = Convert.ToInt32(MathHelper.Clamp(soundCooldown - 1, 0, maxCooldown));

                // The board state machine and base.Update are skipped in edit mode, where the state
                // goes back to idle so the next test play takes swipes.
                if (!edit)
                {
                    // 0 idle, 1 swipe started, 2 swipe in progress, 3 swipe ended, 4 waiting for
                    // the character's moves, 5 tiles falling, 6 refill. Every step runs at most
                    // once per Update.
                    switch (boardState)
                    {
                        case 0: //scramble
                            // A new swipe may start only on a fresh press while no replaced tiles
                            // are pending and no tiles are falling.
                            if (!board.swiping)
                            {
                                if (currState.LeftButton == ButtonState.Pressed &&
                                    prevState.LeftButton == ButtonState.Released
                                    && board.replaceCount() < 1
                                    && !board.startFalling)
                                {
                                    board.swiping = true;
                                    boardState = 1;
                                }
                            }
                            break;

                        case 1:
                            // (-1, -1) marks no previous tile, so swipeMove starts a new path from
                            // the tile under the cursor.
                            board.prevTile = new Vector2(-1, -1); board.prev2Tile = new Vector2(-1, -1);
                            board.swipeMove(currState.X, currState.Y);
                            // If the button is already up after one frame the press was a tap, so
                            // the swipe is dropped and its tiles are cleared.
                            if (currState.LeftButton == ButtonState.Pressed)
                            {
                                boardState = 2;
                            }
                            else
                            {
                                board.swiping = false;
                                board.clearSwipe();
                                boardState = 0;
                            }
                            //after one swipe
                            //check if button still pressed
                                //change state to swipe
                            //else
                                //change swiping to false
                                //clear swipes
                                //change state
                            break;
                        case 2:
                            // Board can end the swipe on its own by clearing swiping, which sends
                            // the machine back to idle; a release is checked after that, so if
                            // both happen in the same frame the state ends at 3.
                            board.swipeMove(currState.X, currState.Y);
                            if (!board.swiping)
                            {
                                boardState = 0;
                            }
                            if (currState.LeftButton == ButtonState.Released)
                            {
                                boardState = 3;
                            }

                            //swipe:
                            //call swipeMove from Board
                            //check if button released
                                //change state
                            break;
                        case 3:
                            board.swiping = false;
                            var validswipes = true;
                            // On the fixed tutorial board a swipe counts only if it covers exactly
                            // as many tiles as the highlighted path.
                            if (board.isFixed)
                            {
                                if (board.swipeCount() != board.tutSwipeCount())
                                {
                                    validswipes = false;
                                }
                            }
                            var count = board.swipeCount();
                            // A swipe needs at least 3 tiles. The longest swipe is recorded, and
                            // totalMoves and totalSwipes grow; totalSwipes later drives the swipe
                            // bonus.
                            if (count > 2 && validswipes)
                            {
                                board.setLongest();
                                board.totalMoves += count;
                                board.totalSwipes += 1;
                                board.printSwipe();
                                boardState = 4;
                            }
                            else
                            {
                                var showError = false;
                                // Checks the names "level2" to "level5"; only those levels flag a
                                // swipe error, and only when at least one tile was swiped.
                                for (int i = 2; i < 6; i++)
                                {
                                    if (currentlevel.name == "level" + i)
                                    {
                                        showError = true;
                                    }
                                }
                                if (count > 0 && showError) { board.setSwipeError(); }
                                board.swiping = false;
                                board.clearSwipe();
                                boardState = 0;
                            }
                            //stop swiping
                            //check if valid length (more than 2)
                                //change state
                            //else
                                //flag the swipe error
                                //clear swipes in Board
                                //change state
                            break;
                        case 4:
                            // The first accepted swipe hides the tutorial scroll.
                            tutorialOn = false;
                            // When the character raises highlightfix, the board's highlights are
                            // cleared once and the flag is dropped so this does not repeat.
                            if (currentlevel.character.highlightfix)
                            {
                                board.unHighlight();
                                currentlevel.character.highlightfix = false;
                            }
                            // Falling starts only after the board asks for it and the character
                            // has used up every queued move.
                            if (board.startFalling && Character.moves.Count < 1) 
                            { 
                                boardState = 5; 
                            }
                            //make sure no highlighted tiles continue
                            //check if all moves received
                            //change state
                            break;
                        case 5:
                            // Called every frame until no tile is still falling.
                            board.animateFalling();
                            board.shrinkTiles();
                            if (!board.someFalling()) 
                            { 
                                boardState = 6; 
                            }
                            //animate a slide of the currently falling tiles
                            //shrink tiles
                            //check if all done falling
                            //change state
                            break;
                        case 6:
                            // Clears startFalling first, so case 0 can take a new swipe once this
                            // step finishes.
                            board.startFalling = false;
                            board.clearTutorial();
                            board.swapBlanks();
                            board.replaceBlanks();
                            // The next tutorial path is highlighted only on the fixed board and
                            // only after the last highlighted tiles are gone; when the queue is
                            // spent currentTut is an empty array.
                            if (board.isFixed && board.tutCount() < 1) { board.tutorialHighlight(currentTut); }
                            // While expandTiles returns true the machine stays in 6 and runs this
                            // step again next frame; on false the next tutorial path is taken and
                            // the machine returns to idle.
                            var result = board.expandTiles();
                            if (!result)
                            {
                                if (board.isFixed)
                                {
                                    if (tutSwipes.Count > 0)
                                    {
                                        currentTut = tutSwipes.Dequeue();
                                    }
                                    else { currentTut = new Vector2[0]; }
                                }
                                boardState = 0;
                            }
                            //terminate falling bool
                            //swap the blanks
                            //slide in new tiles
                            //expand tiles
                            //change state
                            break;
                    }
                    // Reached only outside edit mode; in edit mode the existing else sets
                    // boardState back to 0.
                    base.Update(gameTime);
                }
                else boardState = 0;
            }
            // Early returns above store prevState themselves, so each path ends with this frame's
            // mouse state as the next frame's previous one.
            prevState = currState;
        }

        /// <summary>
        /// Two passes over the grid: the first clears every enemy's updated flag and the second
        /// updates enemies whose flag is still clear. Clearing all flags first means the second
        /// pass sees only flags set during this frame's walk.
        /// </summary>
        private void updateEnemies(GameTime gameTime)
        {
            foreach (List<Block> blocks in currentlevel.grid.blocks)
                foreach (Block b in blocks)
                    if (b.containsEnemy()) b.getEnemy().setUpdatedToFalse();
            foreach (List<Block> blocks in currentlevel.grid.blocks)
                foreach (Block b in blocks)
                    if (b.containsEnemy() && !b.getEnemy().hasBeenUpdated()) b.getEnemy().Update(gameTime);
        }

        /// <summary>
        /// Draws one screen per gameState inside a single SpriteBatch Begin and End pair. Begin
        /// with no arguments draws in call order, so later calls (tutorial, story, win and lose
        /// panels) cover earlier ones.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue); 
            spriteBatch.Begin();
            if (gameState==0)
            {
                // Scales the background to the window, e.g. a 1176-pixel wide window over a
                // 2352-pixel texture gives an x scale of 0.5.
                Vector2 ratio = new Vector2(
                (float)base.Window.ClientBounds.Width / menuBackground.Width,
                (float)base.Window.ClientBounds.Height / menuBackground.Height);
                spriteBatch.Draw(menuBackground, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, ratio, SpriteEffects.None, 1f);
                spriteBatch.Draw(bot, new Vector2(397, 198), null, Color.White, 0, Vector2.Zero, 0.756f, SpriteEffects.None, 1f);
                // Chooses the highlighted play button while Update's hit test reports hover.
                if (onStart) spriteBatch.Draw(play_h, new Vector2(565, 370), null, Color.White, 0f, Vector2.Zero, .252f, SpriteEffects.None, 1f);
                else spriteBatch.Draw(play, new Vector2(565, 370), null, Color.White, 0f, Vector2.Zero, .252f, SpriteEffects.None, 1f);
                spriteBatch.Draw(b33p, new Vector2(397, 20), null, Color.White, 0f, Vector2.Zero, .504f, SpriteEffects.None, 1f);

            }
            else if (gameState==3)
            {
                Vector2 ratio = new Vector2(
                (float)base.Window.ClientBounds.Width / menuBackground.Width,
                (float)base.Window.ClientBounds.Height / menuBackground.Height);
                spriteBatch.Draw(menuBackground, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, ratio, SpriteEffects.None, 1f);

                selector1.Draw(spriteBatch, gameTime);
            }
            else if (gameState == 4)
            {
                {
                    Vector2 ratio = new Vector2(
                    (float)base.Window.ClientBounds.Width / menuBackground.Width,
                    (float)base.Window.ClientBounds.Height / menuBackground.Height);
                    // The night selector draws its own background with the ratio worked out from
                    // menuBackground's size.
                    spriteBatch.Draw(nightMenuBackground, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, ratio, SpriteEffects.None, 1f);

                    selector2.Draw(spriteBatch, gameTime);
                }
            }
            else
            {
                Vector2 ratio = new Vector2(
                    (float)base.Window.ClientBounds.Width / background.Width,
                    (float)base.Window.ClientBounds.Height / background.Height);
                // Levels above 10 get the night background, the same split Update uses to pick the
                // selector.
                if (currentlevelNum > 10) { spriteBatch.Draw(nightBackground, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, ratio, SpriteEffects.None, 1f); }
                else { spriteBatch.Draw(background, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, ratio, SpriteEffects.None, 1f); }

                currentlevel.Draw(spriteBatch, gameTime);
                // The side panel starts at 10 * blockSize = 840, right of the play area, and the
                // toolbar hit boxes in Update fall inside it.
                spriteBatch.Draw(gamemenu, new Vector2(10 * blockSize, 0), null, Color.White, 0, Vector2.Zero, .5712f, SpriteEffects.None, 1f);
                spriteBatch.Draw(b33p, new Vector2(950, 10), null, Color.White, 0f, Vector2.Zero, .168f, SpriteEffects.None, 1f);

                // Hovering a toolbar button shows its text label above it and swaps in the larger
                // icon.
                if (onHelp) spriteBatch.Draw(help_text, new Vector2(952, 266), null, Color.White, 0, Vector2.Zero, .336f, SpriteEffects.None, 1f);
                if (onHelp) spriteBatch.Draw(help_big, new Vector2(956, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);
                else spriteBatch.Draw(help, new Vector2(956, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);

                if (onRestart) spriteBatch.Draw(restart_text, new Vector2(1014, 266), null, Color.White, 0, Vector2.Zero, .336f, SpriteEffects.None, 1f);
                if (onRestart) spriteBatch.Draw(restart_big, new Vector2(1024, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);
                else spriteBatch.Draw(restart, new Vector2(1024, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);

                if (onMenu) spriteBatch.Draw(menu_text, new Vector2(1086, 266), null, Color.White, 0, Vector2.Zero, .336f, SpriteEffects.None, 1f);
                if (onMenu) spriteBatch.Draw(menu_big, new Vector2(1095, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);
                else spriteBatch.Draw(menu, new Vector2(1095, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);

                if (onSound) spriteBatch.Draw(sound_text, new Vector2(877, 266), null, Color.White, 0, Vector2.Zero, .336f, SpriteEffects.None, 1f);
                // The sound icon shows the current soundOn setting, not hover; hover only adds the
                // label.
                if (soundOn) spriteBatch.Draw(soundon, new Vector2(886, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);
                else spriteBatch.Draw(soundoff, new Vector2(886, 286), null, Color.White, 0, Vector2.Zero, .113484f, SpriteEffects.None, 1f);

                if (onShuffle)
                {
                    spriteBatch.Draw(shuffle_h, new Vector2(974, 174), null, Color.White, 0, Vector2.Zero, .27552f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(shuffle_text, new Vector2(975, 150), null, Color.White, 0, Vector2.Zero, .42f, SpriteEffects.None, 1f);
                    // Remaining shuffles, e.g. 5 - 2 = 3; brighter orange while hovered.
                    spriteBatch.DrawString(fonthead, "" + (maxScrambles - scrambleCount), new Vector2(1040, 229), Color.Orange);
                }
                else
                {
                    spriteBatch.Draw(shuffle, new Vector2(974, 174), null, Color.White, 0, Vector2.Zero, .27552f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(fonthead, "" + (maxScrambles - scrambleCount), new Vector2(1040, 229), Color.DarkOrange);
                }
                // The board is drawn after the panel, and the tutorial scroll, HUD text, story and
                // result panels are drawn after it so they sit on top.
                board.Draw(spriteBatch, gameTime); 
                
                
                ///////////////////////////TUTORIAL TEXT/////////////////////////
                
                
                if (currentlevel.name == "level1")
                {
                    if (tutorialOn)
                    {
                        if (onTutClose) { spriteBatch.Draw(tut1h, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(tut1, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }

                else if (currentlevel.name == "level2")
                {
                    if (tutorialOn)
                    {
                        if (onTutClose) { spriteBatch.Draw(tut2h, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(tut2, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }

                else if (currentlevel.name == "level3")
                {
                    if (tutorialOn)
                    {
                        if (onTutClose) { spriteBatch.Draw(tut3h, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(tut3, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }

                else if (currentlevel.name == "level4")
                {
                    if (tutorialOn)
                    {
                        if (onTutClose) { spriteBatch.Draw(tut4h, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(tut4, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }

                else if (currentlevel.name == "level5")
                {
                    if (tutorialOn)
                    {
                        if (onTutClose) { spriteBatch.Draw(tut5h, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(tut5, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }

                else
                {
                    if (tutorialOn)
                    {
                        if (onTutClose) { spriteBatch.Draw(tuthelphigh, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(tuthelp, new Vector2(190, 60), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }


                // Uses the largest of the three costume values and, when above 0, prints it minus
                // one beside the character; values 0, 3 and 1 give 3, which prints "2".
                var costume = Convert.ToInt32(MathHelper.Max(currentlevel.character.costume1, 
                                                    MathHelper.Max(currentlevel.character.costume2, currentlevel.character.costume3)));

                if (costume > 0)
                {
                    spriteBatch.DrawString(fonthead, "" + (costume - 1), (currentlevel.character.position + new Vector2(35, -12)), Color.DimGray);
                }

                // HUD: green rocks collected, level number, total swipes, current score and the
                // stored best score for this level.
                spriteBatch.Draw(greenRock, new Vector2(888, 158), null, Color.White, 0, Vector2.Zero, .0966f, SpriteEffects.None, 1f);
                spriteBatch.DrawString(font, "" + Ocollected,
                new Vector2(906, 210), Color.Green);
                spriteBatch.DrawString(fonthead, "Level " + currentlevelNum, new Vector2(980, 70), Color.DarkGreen);
                spriteBatch.DrawString(font, "" +board.totalSwipes, new Vector2(1110, 210), Color.SeaGreen);
                spriteBatch.DrawString(fonthead, "" + score, new Vector2(937, 123), Color.SaddleBrown);
                spriteBatch.DrawString(fonthead, "" + gamefile.highScore(currentlevelNum), new Vector2(1110, 122), Color.SaddleBrown);


                /////////////////////STORY TEXT ////////////////////
                
                if (currentlevel.name == "level1")
                {
                    if (storyOn)
                    {
                        // The story screen fills the window from (0, 0) and is drawn after the
                        // HUD, so it covers the whole game until closed.
                        if (onStoryClose) { spriteBatch.Draw(storyscreenhigh, new Vector2(0, 0), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                        else { spriteBatch.Draw(storyscreen, new Vector2(0, 0), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f); }
                    }
                }
                 ///////////////////////////END STORY TEXT /////////////////////////
                  
                if (currentlevel.character.win)
                {
                    // Each swipe under 6 is worth 140 points: 2 swipes give (6 - 2) * 140 = 560,
                    // and 6 or more give 0.
                    var swipebonus = (board.totalSwipes > 5) ? 0 : ((6-board.totalSwipes) * 140);
                    var finalscore = score + swipebonus;
                    // 1000 or more earns three stars, 700 or more two, anything else one; a score
                    // of 500 with 2 swipes gives 1060 and three stars.
                    var stars = finalscore >= 1000 ? 3 : finalscore >= 700 ? 2 : 1;
                    if (stars == 1) { spriteBatch.Draw(win1, new Vector2(220, 90), null, Color.White, 0, Vector2.Zero, .63f, SpriteEffects.None, 1f);  }
                    else if (stars == 2) { spriteBatch.Draw(win2, new Vector2(220, 90), null, Color.White, 0, Vector2.Zero, .63f, SpriteEffects.None, 1f);  }
                    else { spriteBatch.Draw(win3, new Vector2(220, 90), null, Color.White, 0, Vector2.Zero, .63f, SpriteEffects.None, 1f);  }
                    spriteBatch.DrawString(fonthead, "" + score, new Vector2(393, 197), Color.DeepSkyBlue);
                    spriteBatch.DrawString(fonthead, "" + swipebonus, new Vector2(393, 170), Color.DeepSkyBlue);
                    spriteBatch.DrawString(fonthead, "" + finalscore, new Vector2(393, 238), Color.DarkBlue);
                    // This runs on each frame the win panel is drawn, so the high score, stars and
                    // next-level unlock are stored and the save file is written again every frame
                    // until the player leaves the level.
                    gamefile.setHighScore(currentlevelNum,finalscore);
                    gamefile.setStar(currentlevelNum, stars);
                    gamefile.unlock(currentlevelNum+1);
                    XMLParser.writeGameFile(gamefile, "unlocked");
                }
                // The lose panel waits for finishDeath, so the death plays out before it covers
                // the board.
                if (currentlevel.character.dead && currentlevel.character.finishDeath)
                 {  spriteBatch.Draw(youlose, new Vector2(250, 180), null, Color.White, 0, Vector2.Zero, .756f, SpriteEffects.None, 1f); }
            }

                // The batch must end before base.Draw, which draws any components registered with
                // the game.
                spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the current frame, then advances the animation by the elapsed time in seconds.
        /// </summary>
        public void Animate(SpriteBatch spriteBatch, GameTime gameTime,
                    Animation ani, Color c, Vector2 pos)
        {
            ani.DrawFrame(spriteBatch, pos, true, c);

            // Elapsed time in seconds from its whole-second and millisecond parts, e.g. 0 s and 16
            // ms give 0.016.
            float time = gameTime.ElapsedGameTime.Seconds +
                        gameTime.ElapsedGameTime.Milliseconds / 1000f;

            ani.UpdateFrame(time);
        }
    }
}
