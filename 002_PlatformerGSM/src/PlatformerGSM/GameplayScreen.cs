/*
 * Runs one playable or demo session of a time-based platformer as a screen. The constructor picks
 * a mode and builds world rules and the shared ScoreKeeper. LoadContent loads assets and the
 * checkpoint level through MapList, and Update advances a fixed-step world clock that drives the
 * level and the countdown. HandleInput turns trigger and shoulder input into a world speed of 1, 3
 * or 5 and moves between neighbouring levels at their edges. Most other actions arrive as
 * EventRouter events wired up by subscribeToAllEvents. Draw renders the level and HUD off-screen,
 * then copies that image out, through a refraction shader while sped up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MimeNex;

namespace PlatformerGSM
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        private const Buttons ContinueButton = Buttons.A;
        private const Buttons RightShoulder = Buttons.RightShoulder;
        private const Buttons LeftShoulder = Buttons.LeftShoulder;

        //used for rendering
        ContentManager content;
        /// <summary>
        /// Owns the levels of the current world. It is created in LoadContent and retargeted by
        /// SwitchWorld and ReloadWorld, so every change of level is fetched through it.
        /// </summary>
        MapList mapList;
        private const int numberOfLevels = 3;
        /// <summary>
        /// Below 30 seconds left, the HUD fades in a blank overlay and the clock starts blinking
        /// red on odd seconds.
        /// </summary>
        private static readonly TimeSpan WarningTime = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Below 11 seconds left, a large red countdown with a third field is drawn, growing more
        /// opaque as time drops.
        /// </summary>
        private static readonly TimeSpan EmergencyTime = TimeSpan.FromSeconds(11);
        private const int PointsPerSecond = 5;
        /// <summary>
        /// Dimming amount from 0 to 1 while another screen covers this one. Update moves it by 1/32
        /// per call and DrawGameScreen feeds it into the fade.
        /// </summary>
        private float pauseAlpha;
        private float timeLimitAlpha = 0f;
        SpriteBatch spriteBatch;
        private int levelIndex = -1;
        public FrameRateCounter gameFrameCounter;
        /// <summary>
        /// Update compares this with IsActive to find the first active frame after a pause or
        /// popup.
        /// </summary>
        private bool wasActive; //was active in last frame
        //GRAPHICS ASSETS
        public Rectangle titleSafeArea;
        SpriteFont hudFont;
        SpriteFont endGameFont;
        Texture2D winOverlay;
        Texture2D loseOverlay;
        Texture2D diedOverlay;
        Texture2D blankTexture;
        Texture2D SafeArea720;
        Texture2D guiClock;
        Texture2D guiSpeed;
        Texture2D guiBomb;
        Texture2D spot;

        //GAME ASSETS
        private Level level;
        /// <summary>
        /// Neighbours of the current city-world level, set by setTheLandRLevelStream. They are only
        /// assigned in the city world and only read by city-world code.
        /// </summary>
        private Level leftLevel;
        private Level rightLevel;
        Song gameMusic;

        //GAME PLAY SOUNDS
        SoundEffect clickFF;
        SoundEffect brokenClick;
        /// <summary>
        /// An instance rather than the bare effect, so its State can be checked and the broken
        /// click is not restarted while it still sounds.
        /// </summary>
        SoundEffectInstance brokenClickInstance;
        SoundEffect unClickFF;
        SoundEffect tapeFast;
        /// <summary>
        /// Looped in LoadContent, paused (not stopped) by stopTheTape, and swapped with the medium
        /// tape as the speed changes.
        /// </summary>
        SoundEffectInstance tapeFastInstance;
        SoundManager soundManager;
        public Rumble rumbler;
        SoundEffect timeWarp;
        SoundEffectInstance timeWarpInstance;
        SoundEffect tapeMedium;
        SoundEffectInstance tapeMediumInstance;

        TimeSpan loadingTransitionAnimation = TimeSpan.Zero;
        TimeSpan loadingTransitionAnimationLength = TimeSpan.FromSeconds(1);

        public WorldRules worldRules;

        /// <summary>
        /// Static, so the ScoreKeeper built by the most recent constructor is the one every reader
        /// of this field sees.
        /// </summary>
        public static ScoreKeeper GAME_STATS;
        /// <summary>
        /// Multiplier on the fixed world step: 1 normally, 3 or 5 while fast-forwarding. It is
        /// reset from the world rules on load, reload and world switch.
        /// </summary>
        public int worldSpeed = 1;


        /// <summary>
        /// Current and previous frame of the Z key or right shoulder, compared to find press and
        /// release edges.
        /// </summary>
        bool speedUpNewState;
        bool speedUpOldState;
        bool speedDownNewState;
        bool speedDownOldState;
        /// <summary>
        /// Prompt labels for on-screen text, set in the constructor from TARGET_ENVIRONMENT.
        /// </summary>
        public static string ACTION_BUTTON;
        public static string JUMP_BUTTON;
        public static string FAST_FOWARD;
        public static string CANCEL_BUTTON;

        /// <summary>
        /// Previous and current right-trigger value, compared against 0.2 and 0.1 to find press and
        /// release edges of the trigger.
        /// </summary>
        float oldTriggerScale;
        float triggerScale;

        /// <summary>
        /// Set by the stop_song event. While it is true, Update fades the MediaPlayer volume and
        /// then stops playback.
        /// </summary>
        bool stopTheSong = false;
        /// <summary>
        /// Set on quit so DrawGameScreen draws nothing once the content has been unloaded.
        /// </summary>
        bool gameWasQuit = false;
        /// <summary>
        /// Counts gotGem events. It is separate from Score, which reads the current level's
        /// LocalScore.
        /// </summary>
        int score;
        /// <summary>
        /// Countdown for the current world. It is set to TIME_LIMIT on construction, reload and
        /// world switch, and drained in CheckTimeRemaining.
        /// </summary>
        TimeSpan timeRemaining;
        /// <summary>
        /// Rules for each world. The main and trial setups build all of these except
        /// industrialWorld; demo setup builds only demoWorld.
        /// </summary>
        WorldRules hubWorld;
        WorldRules cityWorld;
        WorldRules trainingWorld;
        WorldRules ruralWorld;
        WorldRules industrialWorld;
        WorldRules countryworld;
        WorldRules demoWorld;
        WorldRules trialWorld;
        WorldRules trialWorldEnd;
        
        /// <summary>
        /// Rules of the world being played. They decide time behaviour, saving, starting speed and
        /// which checkpoint level is loaded.
        /// </summary>
        WorldRules currentWorldRules;
        /// <summary>
        /// Seeds numberOfBombsLeft. It holds the demo or trial world's count, or in the main game
        /// the sum over four worlds.
        /// </summary>
        public int panWorldNumberOfBombs;

        /// <summary>
        /// Reads the current level, so it is valid only after LoadContent has set level.
        /// </summary>
        public int Score
        {
            get { return level.LocalScore; }
        }

        public TimeSpan TimeRemaining
        {
            get { return timeRemaining; }
        }

        //DEBUG MODES
        public static bool NO_CLIP_MODE = false;
        /// <summary>
        /// When set, the main-game setup clears saved data before loading it.
        /// </summary>
        public static bool NO_SAVE_MODE = false;
        /// <summary>
        /// Draws debug timings for the city world's neighbouring levels on the HUD.
        /// </summary>
        public static bool VIEW_LEVEL_TIME_LEFT = false;
        /// <summary>
        /// The overlay texture is loaded only if this flag is already set when LoadContent runs;
        /// DrawHud checks the flag every frame.
        /// </summary>
        public static bool DEBUG_SAFE_AREA = false;
        /// <summary>
        /// The constructor reads this to pick prompt labels, so it has to be set before the screen
        /// is created.
        /// </summary>
        public static GAME_ENVIRONMENT TARGET_ENVIRONMENT = GAME_ENVIRONMENT.XBOX;
        #region COUNTERS
        //Counters are a variable that all parts of the game can use
        public int numberOfBombsLeft;
        private TimeSpan tempSpan = TimeSpan.Zero; //used for counters

        //Worldtime is used to keep track of the record time. It should be consistent???
        //worldTimeElapsed should be constant for the time between updates
        //worldSpeed determines how fast the world goes
        public TimeSpan worldTime;
        /// <summary>
        /// Length of the last world step, WORLD_INTERVAL_TIME times worldSpeed. It is passed on to
        /// level moves and to drawing.
        /// </summary>
        public TimeSpan worldTimeElapsed;

        //The game can be in one of three different states:
        public GAME_STATE gameState;

        //End Counters
        #endregion

        //Render targets;
        RenderTarget2D mainRenderTarget;

        /// <summary>
        /// Signed-in profile found during demo mode. Being static, it stays set after this screen
        /// is replaced by the menu.
        /// </summary>
        public static SignedInGamer gamer = null;
        Effect desaturateEffect;
        Effect refractionEffect;
        Texture2D waterfallTexture;

        /// <summary>
        /// Kept between startLoadMap and goToMap so that goToMap can close the loading screen once
        /// the switch is done.
        /// </summary>
        MapLoadingScreen mapLoading;

        public Viewport viewport;
        /// <summary>
        /// Strength of the warning overlay, from 0 to 1, computed in DrawHud from the warning
        /// window.
        /// </summary>
        protected float blankout;
        protected float emergencyBlankout;
        #endregion

        #region Initialization

        /// <summary>
        /// Sets the prompt labels, then hands off to one of three setup methods. A type outside
        /// these three leaves the world rules and ScoreKeeper unset, and LoadContent needs both.
        /// </summary>
        public GameplayScreen(GamePlayScreenType type)
        {
            ACTION_BUTTON = TARGET_ENVIRONMENT == GAME_ENVIRONMENT.XBOX ? "X" : "CTRL";
            JUMP_BUTTON = TARGET_ENVIRONMENT == GAME_ENVIRONMENT.XBOX ? "A" : "SPACE";
            FAST_FOWARD = TARGET_ENVIRONMENT == GAME_ENVIRONMENT.XBOX ? "RT" : "Z";
            CANCEL_BUTTON = TARGET_ENVIRONMENT == GAME_ENVIRONMENT.XBOX ? "B" : "Esc";

            switch (type)
            {
                case GamePlayScreenType.INTRO_SCREEN:
                    GameplayScreenDemoMode();
                    break;
                case GamePlayScreenType.MAIN_GAME:
                    GameplayScreenMain();
                    break;
                case GamePlayScreenType.TRIAL_GAME:
                    GameplayScreenTrial();
                    break;
            }
        }

        /// <summary>
        /// Demo setup uses only the demo world, so the ScoreKeeper maps hold one entry each and
        /// every other world's rules stay null.
        /// </summary>
        public void GameplayScreenDemoMode()
        {
            gameState = GAME_STATE.DEMO_MODE;

            demoWorld = new WorldRules(WorldMapConfiguration.DEMOWORLD);

            Dictionary<WorldMapConfiguration, int> bombsCollected = new Dictionary<WorldMapConfiguration, int>
            {
                {demoWorld.theWorldMapConfiguration, demoWorld.NumberOfBombs},
            };


            Dictionary<WorldMapConfiguration, int> totalLevels = new Dictionary<WorldMapConfiguration, int>
           {
             {demoWorld.theWorldMapConfiguration,demoWorld.totalNumberOfLevels},
           };


            currentWorldRules = demoWorld;

            // The ScoreKeeper gets per-world bomb and level totals; whether it saves follows the
            // demo world's AllowSaving.
            GAME_STATS = new ScoreKeeper(bombsCollected, totalLevels, currentWorldRules.AllowSaving);

            panWorldNumberOfBombs = demoWorld.NumberOfBombs;
            numberOfBombsLeft = panWorldNumberOfBombs;
            // Fade in over 1.5 seconds and out over 0.5; all three setups use these values.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);
            worldTime = TimeSpan.Zero;
            worldSpeed = currentWorldRules.WorldSpeed;
            // The countdown starts full. CheckTimeRemaining only drains it when the world's
            // timeBehavior is not NOLIMIT.
            timeRemaining = currentWorldRules.TIME_LIMIT;
            // Handlers are registered here, before LoadContent, so events published while loading
            // and playing reach this screen.
            subscribeToAllEvents();
        }

        /// <summary>
        /// Main game setup. It builds every world's rules so getWorldRulesFromWorldMap can switch
        /// to any of them, then starts in the hub world with saved progress loaded.
        /// </summary>
        public void GameplayScreenMain()
        {
            gameState = GAME_STATE.GAME_PLAY_MODE;

            hubWorld = new WorldRules(WorldMapConfiguration.HUBWORLD);
            cityWorld = new WorldRules(WorldMapConfiguration.CITYWORLD);
            trainingWorld = new WorldRules(WorldMapConfiguration.TRAININGWORLD);
            ruralWorld = new WorldRules(WorldMapConfiguration.RURALWORLD);
            countryworld = new WorldRules(WorldMapConfiguration.COUNTRYWORLD);
            demoWorld = new WorldRules(WorldMapConfiguration.DEMOWORLD);
            trialWorld = new WorldRules(WorldMapConfiguration.TRIALWORLD);
            trialWorldEnd = new WorldRules(WorldMapConfiguration.TRIALWORLD_END); 

            // A collection initializer calls Dictionary.Add, so two rules that report the same
            // configuration would throw here.
            Dictionary<WorldMapConfiguration,int> bombsCollected = new Dictionary<WorldMapConfiguration,int>
            {
                {hubWorld.theWorldMapConfiguration,hubWorld.NumberOfBombs},
                {cityWorld.theWorldMapConfiguration,cityWorld.NumberOfBombs},
                {trainingWorld.theWorldMapConfiguration,trainingWorld.NumberOfBombs},
                {ruralWorld.theWorldMapConfiguration,ruralWorld.NumberOfBombs},
                {countryworld.theWorldMapConfiguration,countryworld.NumberOfBombs},
                {demoWorld.theWorldMapConfiguration,demoWorld.NumberOfBombs},
                {trialWorld.theWorldMapConfiguration, trialWorld.NumberOfBombs},
                {trialWorldEnd.theWorldMapConfiguration, trialWorldEnd.NumberOfBombs}
            };


            Dictionary<WorldMapConfiguration, int> totalLevels = new Dictionary<WorldMapConfiguration, int>
           {
             {hubWorld.theWorldMapConfiguration,hubWorld.totalNumberOfLevels},
             {cityWorld.theWorldMapConfiguration,cityWorld.totalNumberOfLevels},
             {trainingWorld.theWorldMapConfiguration,trainingWorld.totalNumberOfLevels},
             {ruralWorld.theWorldMapConfiguration,ruralWorld.totalNumberOfLevels},
             {countryworld.theWorldMapConfiguration,countryworld.totalNumberOfLevels},
             {demoWorld.theWorldMapConfiguration,demoWorld.totalNumberOfLevels},
             {trialWorld.theWorldMapConfiguration,trialWorld.totalNumberOfLevels},
             {trialWorldEnd.theWorldMapConfiguration, trialWorldEnd.totalNumberOfLevels}    
           };

            currentWorldRules = hubWorld;

            GAME_STATS = new ScoreKeeper(bombsCollected, totalLevels, currentWorldRules.AllowSaving);
            // The clear runs before Load, so the session starts with no saved progress.
            if (NO_SAVE_MODE)
            {
                ScoreKeeper.Clear();
            }
            wasActive = true;
            // Load and LoadOptions must come after the ScoreKeeper is built and before the volume
            // line, which reads SFXVolume.
            GAME_STATS.Load();
            GAME_STATS.LoadOptions();
            // The setting is on a 0 to 10 scale; a setting of 7 gives a master volume of 0.7.
            SoundEffect.MasterVolume = (1.0f * GAME_STATS.SFXVolume) / 10.0f;



            // Only the hub, city, training and rural counts are summed; a world with 0 bombs adds
            // nothing.
            panWorldNumberOfBombs = hubWorld.NumberOfBombs + cityWorld.NumberOfBombs + trainingWorld.NumberOfBombs + ruralWorld.NumberOfBombs; 
            numberOfBombsLeft = panWorldNumberOfBombs;
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);
            worldTime = TimeSpan.Zero;
            worldSpeed = currentWorldRules.WorldSpeed;
            timeRemaining = currentWorldRules.TIME_LIMIT;
            subscribeToAllEvents();
            // Published after subscribing, so stopSong receives it and Update fades out any song
            // that is still playing.
            EventRouter.Publish(LevelEvent.stop_song, this);
        }

        /// <summary>
        /// Trial setup builds the same world table as the main game. It starts in the trial world
        /// and neither clears nor loads saved stats.
        /// </summary>
        public void GameplayScreenTrial()
        {
            gameState = GAME_STATE.GAME_PLAY_MODE;

            hubWorld = new WorldRules(WorldMapConfiguration.HUBWORLD);
            cityWorld = new WorldRules(WorldMapConfiguration.CITYWORLD);
            trainingWorld = new WorldRules(WorldMapConfiguration.TRAININGWORLD);
            ruralWorld = new WorldRules(WorldMapConfiguration.RURALWORLD);
            countryworld = new WorldRules(WorldMapConfiguration.COUNTRYWORLD);
            demoWorld = new WorldRules(WorldMapConfiguration.DEMOWORLD);
            trialWorld = new WorldRules(WorldMapConfiguration.TRIALWORLD);
            trialWorldEnd = new WorldRules(WorldMapConfiguration.TRIALWORLD_END); 

            Dictionary<WorldMapConfiguration,int> bombsCollected = new Dictionary<WorldMapConfiguration,int>
            {
                {hubWorld.theWorldMapConfiguration,hubWorld.NumberOfBombs},
                {cityWorld.theWorldMapConfiguration,cityWorld.NumberOfBombs},
                {trainingWorld.theWorldMapConfiguration,trainingWorld.NumberOfBombs},
                {ruralWorld.theWorldMapConfiguration,ruralWorld.NumberOfBombs},
                {countryworld.theWorldMapConfiguration,countryworld.NumberOfBombs},
                {demoWorld.theWorldMapConfiguration,demoWorld.NumberOfBombs},
                {trialWorld.theWorldMapConfiguration, trialWorld.NumberOfBombs},
                {trialWorldEnd.theWorldMapConfiguration, trialWorldEnd.NumberOfBombs}
            };

            Dictionary<WorldMapConfiguration, int> totalLevels = new Dictionary<WorldMapConfiguration, int>
           {
             {hubWorld.theWorldMapConfiguration,hubWorld.totalNumberOfLevels},
             {cityWorld.theWorldMapConfiguration,cityWorld.totalNumberOfLevels},
             {trainingWorld.theWorldMapConfiguration,trainingWorld.totalNumberOfLevels},
             {ruralWorld.theWorldMapConfiguration,ruralWorld.totalNumberOfLevels},
             {countryworld.theWorldMapConfiguration,countryworld.totalNumberOfLevels},
             {demoWorld.theWorldMapConfiguration,demoWorld.totalNumberOfLevels},
             {trialWorld.theWorldMapConfiguration,trialWorld.totalNumberOfLevels},
             {trialWorldEnd.theWorldMapConfiguration, trialWorldEnd.totalNumberOfLevels}             
           };


            currentWorldRules = trialWorld;

            GAME_STATS = new ScoreKeeper(bombsCollected, totalLevels, currentWorldRules.AllowSaving);


            // Only the trial world's bombs count toward the remaining total.
            panWorldNumberOfBombs = trialWorld.NumberOfBombs;
            numberOfBombsLeft = panWorldNumberOfBombs;
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);
            worldTime = TimeSpan.Zero;
            worldSpeed = currentWorldRules.WorldSpeed;
            timeRemaining = currentWorldRules.TIME_LIMIT;
            subscribeToAllEvents();
            EventRouter.Publish(LevelEvent.stop_song, this);
        }

        /// <summary>
        /// Event subscription is critical. 
        /// </summary>
        public void subscribeToAllEvents()
        {
            // SwitchWorld calls EventRouter.Clear before calling this again. After unloadOnQuit
            // clears the router, none of these handlers run.
            EventRouter.Subscribe(LevelEvent.gotGem, UpdateScore);
            EventRouter.Subscribe(LevelEvent.openGUIPopup, DisplayGUIPopup);
            EventRouter.Subscribe(LevelEvent.openPurchasePopup, DisplayPurchaseScreenPopup);
            EventRouter.Subscribe(LevelEvent.openFullScreenPopup, DisplayFullScreenPopup);
            EventRouter.Subscribe(LevelEvent.gotBomb, FoundBomb);
            EventRouter.Subscribe(LevelEvent.player_quit, unloadOnQuit);
            EventRouter.Subscribe(LevelEvent.set_time_zero, ResetTimeToZero);
            EventRouter.Subscribe(LevelEvent.reloadWorlToBegining, CallReloadWorld);
            // The status boxes built in endTheDay and HandleFullGamePlayInput are given this
            // event, so confirming them leads to ContinueWasPressed.
            EventRouter.Subscribe(LevelEvent.confirmWasPressed, ContinueWasPressed);
            EventRouter.Subscribe(LevelEvent.switch_level, goToLevel);
            // switch_map only puts up the loading screen. The world switch itself happens in
            // goToMap, which startLoadMap subscribes once per request.
            EventRouter.Subscribe(LevelEvent.switch_map, startLoadMap);
            EventRouter.Subscribe(LevelEvent.set_checkpoint, setCheckpoint);
            EventRouter.Subscribe(LevelEvent.playSound, SoundManagerPlay);
            EventRouter.Subscribe(LevelEvent.playSoundLoop, SoundManagerPlayLoop);
            EventRouter.Subscribe(LevelEvent.stopSound, SoundManagerStop);
            EventRouter.Subscribe(LevelEvent.resumeSounds, SoundManagerResume);
            EventRouter.Subscribe(LevelEvent.pauseSounds, SoundManagerPauseEvent);
            EventRouter.Subscribe(LevelEvent.stopAllSounds, SoundManagerStopAll);
            EventRouter.Subscribe(LevelEvent.timeRanOutAndWorldResets, timeRanOutAndWorldRest);


            EventRouter.Subscribe(LevelEvent.doRumble, doRumble);
            EventRouter.Subscribe(LevelEvent.stopRumble, stopRumble);
            EventRouter.Subscribe(LevelEvent.stopFF, stopFF);
            EventRouter.Subscribe(LevelEvent.play_song, playSong);
            EventRouter.Subscribe(LevelEvent.stop_song, stopSong);
        }
        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Cleared so that a fade left over from an earlier load does not stop the song that
            // comes with the new level.
            stopTheSong = false;
            // Created once per screen. UnloadContent releases everything loaded through it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            soundManager = new SoundManager(content);
            desaturateEffect = content.Load<Effect>("desaturate");
            refractionEffect = content.Load<Effect>("refraction");
            waterfallTexture = content.Load<Texture2D>("waterfall");

            rumbler = new Rumble();

            PresentationParameters param = ScreenManager.GraphicsDevice.PresentationParameters;
            // Same size and formats as the back buffer, so drawing it at the origin in
            // DrawGameScreen fills the whole screen.
            mainRenderTarget = new RenderTarget2D(ScreenManager.GraphicsDevice,
                                                    param.BackBufferWidth,
                                                    param.BackBufferHeight,
                                                    false,
                                                    param.BackBufferFormat,
                                                    param.DepthStencilFormat);


            titleSafeArea = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea;

            endGameFont = content.Load<SpriteFont>("Fonts/endGameFont");
            hudFont = content.Load<SpriteFont>("Fonts/helvetica");
            winOverlay = content.Load<Texture2D>("Overlays/you_win");
            loseOverlay = content.Load<Texture2D>("Overlays/you_lose");
            diedOverlay = content.Load<Texture2D>("Overlays/you_died");
            blankTexture = content.Load<Texture2D>("blank");

            // The safe-area texture exists only if the debug flag was set at this point.
            if (DEBUG_SAFE_AREA)
            {
                SafeArea720 = content.Load<Texture2D>("GUI/SafeArea720");
            }
            guiClock = content.Load<Texture2D>("Overlays/guiClock");
            guiBomb = content.Load<Texture2D>("Overlays/guiBomb");
            guiSpeed = content.Load<Texture2D>("Overlays/guiSpeed");
            spot = content.Load<Texture2D>("Sprites/Player/spot");



            clickFF = content.Load<SoundEffect>("Sounds/player_click_ff");
            unClickFF = content.Load<SoundEffect>("Sounds/player_unclick_ff");
            tapeFast = content.Load<SoundEffect>("Sounds/player_fast_ff");

            brokenClick = content.Load<SoundEffect>("Sounds/player_broken_click");
            // Instances expose State, which callers check so they do not restart a sound that is
            // already playing.
            brokenClickInstance = brokenClick.CreateInstance();
            timeWarp = content.Load<SoundEffect>("Sounds/player_timewarp");
            timeWarpInstance = timeWarp.CreateInstance();

            tapeFastInstance = tapeFast.CreateInstance();
            // Both tape loops repeat until stopTheTape pauses them.
            tapeFastInstance.IsLooped = true;
            tapeMedium = content.Load<SoundEffect>("Sounds/player_medium_ff");
            tapeMediumInstance = tapeMedium.CreateInstance();
            tapeMediumInstance.IsLooped = true;

            // A level left over from an earlier load is disposed before MapList builds new ones.
            if (level != null)
                level.Dispose();

            Console.WriteLine(GAME_STATS.getLevelCheckpoint(currentWorldRules.theWorldMapConfiguration));

            // The saved checkpoint level number both seeds MapList and picks the starting level,
            // so play resumes at the current world's last checkpoint.
            mapList = new MapList(currentWorldRules, ScreenManager.Game.Services, titleSafeArea,GAME_STATS.getLevelCheckpoint(currentWorldRules.theWorldMapConfiguration), ControllingPlayer);

            level = mapList.GetLevel(GAME_STATS.getLevelCheckpoint(currentWorldRules.theWorldMapConfiguration));
            // Tiles and sounds are loaded here only for the starting level.
            level.loadItsTilesAndSounds();

            // This has to run before the first city-world update, which updates leftLevel and
            // rightLevel.
            setTheLandRLevelStream(level);

            if (gameState == GAME_STATE.DEMO_MODE)
            {
                // Gamer services back Gamer.SignedInGamers and Guide.ShowSignIn, which demo input
                // calls. The component is added only when the screen starts in demo mode.
                ScreenManager.Game.Components.Add(new GamerServicesComponent(ScreenManager.Game));
            }
        }

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset loaded through this screen's ContentManager.
            content.Unload();
        }

        /// <summary>
        /// Order matters here. Sounds are stopped through the router before EventRouter.Clear
        /// removes the handlers, and gameWasQuit is set before content is unloaded so drawing
        /// stops.
        /// </summary>
        public void unloadOnQuit(EventRouter.Event evt)
        {
            EventRouter.Publish(LevelEvent.stopAllSounds, this);
            gameWasQuit = true;
            MediaPlayer.Stop();
            mapList.unloadLevels();
            UnloadContent();
            EventRouter.Clear();
        }

        /// <summary>
        /// DEBUG
        /// </summary>
        /// <param name="evt"></param>
        public void checkTime(EventRouter.Event evt)
        {
            Console.WriteLine("Time: " + getTime());
        }

        public TimeSpan getTime()
        {
            return worldTime;
        }

        private int getScore()
        {
            return score;
        }

        /// <summary>
        /// Bound to gotGem; each event adds exactly one.
        /// </summary>
        private void UpdateScore(EventRouter.Event evt)
        {
            score++;
        }

        public int getNumberBombsLeftInWorld()
        {
            return 0;
        }
        #endregion
        #region Update and ControlSequence

        /// <summary>
        /// Runs every frame, active or not. World time only advances while the screen is active and
        /// the player is alive, so pausing or dying freezes both the world clock and the countdown.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the base class from treating this
            // screen as covered when a popup opens; pauseAlpha below handles the dimming instead.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Gradually fade in or out depending on whether we are covered by the pause screen.
            if (coveredByOtherScreen)
            {
                // At 1/32 per update, 32 updates take the dimming from 0 to full and 32 more clear
                // it.
                this.pauseAlpha = Math.Min(this.pauseAlpha + 1f / 32, 1);
            }
            else
            {
                this.pauseAlpha = Math.Max(this.pauseAlpha - 1f / 32, 0);
            }
            if (ControllingPlayer.HasValue)
            {
                // Rumble uses real elapsed seconds rather than world time, so rumbles run at the
                // same rate at any world speed.
                rumbler.Update((float)gameTime.ElapsedGameTime.TotalSeconds, (PlayerIndex)ControllingPlayer);
            }

            soundManager.update(gameTime);

            //fadeOut the congrats music at the end
            if (stopTheSong)
            {
                // Volume drops 0.01 per update while above 0.1, and playback stops once it falls
                // below 0.1. Starting from 0.5, that takes about 40 updates.
                if (MediaPlayer.Volume < 0.1f)
                {
                    stopTheSong = false;
                    MediaPlayer.Stop();
                }
                if (MediaPlayer.Volume - 0.1f > 0)
                {
                    MediaPlayer.Volume -= 0.01f;
                }
            }

            if (IsActive && level.Player.IsAlive)
            {
                // The step is fixed rather than taken from gameTime. With an interval of 0.02
                // seconds and speed 3, world time moves 0.06 seconds per update.
                worldTimeElapsed = TimeSpan.FromSeconds(MapList.WORLD_INTERVAL_TIME * worldSpeed);
                worldTime = worldTime + worldTimeElapsed;

                // On the first active update after inactivity, sounds paused on the way out are
                // resumed and the player's input is suspended.
                if (!wasActive)
                {
                    SoundManagerResume();
                    level.player.SuspendInputAfterPauseResume();
                }
                // Passes the unscaled interval together with the speed; the level and the
                // countdown apply the speed themselves.
                OffsetUpdate(worldTime, MapList.WORLD_INTERVAL_TIME, worldSpeed);
            }

            wasActive = IsActive;
        }

        /// <summary>
        /// Advances the current level to the given world time and keeps the two city neighbours in
        /// step. The countdown runs only while the level's TimeRemaining flag is set;
        /// ContinueWasPressed clears that flag after a time-out.
        /// </summary>
        public void OffsetUpdate(TimeSpan gameTime, double elapseTime, int worldSpeed)
        {
            level.Update(gameTime, elapseTime, worldSpeed);
            if (level.levelWorldMapConfig == WorldMapConfiguration.CITYWORLD)
            {
                // The neighbours are brought to the current world time so they are already in step
                // when the player walks into them.
                leftLevel.StreamedUpdateToCurrentTime((float)gameTime.TotalSeconds, elapseTime, 50);
                rightLevel.StreamedUpdateToCurrentTime((float)gameTime.TotalSeconds, elapseTime, 50);
            }
            if (level.TimeRemaining)
            {
                // elapseTime is turned into a TimeSpan once here; CheckTimeRemaining subtracts it
                // once per unit of speed.
                CheckTimeRemaining(gameTime, TimeSpan.FromSeconds(elapseTime), worldSpeed);
            }
        }

        /// <summary>
        /// Check the time remaining and see if it's a problem
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="elapsedTime"></param>
        /// <param name="worldspeed"></param>
        private void CheckTimeRemaining(TimeSpan gameTime, TimeSpan elapsedTime, int worldspeed)
        {
            // A countdown at exactly zero ends the day. Otherwise one interval is removed per unit
            // of speed.
            if (TimeRemaining == TimeSpan.Zero)
            {
                endTheDay();
            }
            else
            {
                // The loop count reads the worldSpeed field, which Update passed in unchanged. At
                // speed 5 with a 0.02-second interval, 0.1 seconds of countdown go per update.
                for (int i = 0; i < worldSpeed; i++)
                {
                    tempSpan = tempSpan + elapsedTime;

                    // In the last 3 seconds the time-warp sound starts, and it is not restarted
                    // while it is still playing.
                    if (TimeRemaining <= TimeSpan.FromSeconds(3))
                    {
                        if (timeWarpInstance.State != SoundState.Playing)
                        {
                            timeWarpInstance.Play();
                        }
                    }
                    // A subtraction can take the countdown below zero. A later pass clamps it to
                    // exactly zero, which the zero check above needs; at speed 1 that takes two
                    // more updates.
                    if (TimeRemaining < TimeSpan.Zero)
                    {
                        timeRemaining = TimeSpan.Zero;
                    }
                    else
                    {
                        // NOLIMIT worlds keep their countdown at TIME_LIMIT.
                        if (currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT)
                        {
                            timeRemaining -= elapsedTime;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Stops the tape loops and rumble, then shows the you_lose box. Its confirm leads to
        /// ContinueWasPressed and a world reload.
        /// </summary>
        private void endTheDay()
        {
            stopTheTape();
            //Fire off a message.
            PlayerStatusBoxScreen psnd = new PlayerStatusBoxScreen("", "you_lose", LevelEvent.confirmWasPressed);
            ScreenManager.AddScreen(psnd, ControllingPlayer);
        }

        /// <summary>
        /// Stops the tape that's played by the player when not fast forwards or time travling
        /// </summary>
        public void stopTheTape()
        {
            // Rumble is stopped only when the rumble option is on, which is also the only time it
            // is started.
            if (GAME_STATS.Rumble)
            {
                rumbler.stopRumble((PlayerIndex)ControllingPlayer);
            }

            // Paused rather than stopped; the speed code calls Play again whenever it finds an
            // instance not playing.
            tapeFastInstance.Pause();
            tapeMediumInstance.Pause();
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            // In PICK_MEMORY_MODE the state is only logged and no input is handled.
            switch (gameState)
            {
                case GAME_STATE.GAME_PLAY_MODE:
                    HandleFullGamePlayInput(input, gameTime);
                    break;
                case GAME_STATE.DEMO_MODE:
                    HandleDemoInput(input, gameTime);
                    break;
                case GAME_STATE.PICK_MEMORY_MODE:
                    Console.WriteLine("PICK_MEMORY_MODE");
                    break;
            }
        }

        /// <summary>
        /// Runs when we're running the actual game.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="gameTime"></param>
        public void HandleFullGamePlayInput(InputState input, GameTime gameTime)
        {
            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;
            // playerIndex comes from ControllingPlayer.Value, which throws if no player controls
            // this screen, so gameplay mode needs one.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamepadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamepadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            PlayerStatusBoxScreen psnd;

            // Pausing stops the tape and pauses level sounds before the pause menu opens. Update
            // resumes the sounds on the first active frame after it closes.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                stopTheTape();
                SoundManagerPause();
                ScreenManager.AddScreen(new PauseMenuScreen(currentWorldRules.theWorldMapConfiguration, level.player), ControllingPlayer);
            }
            else
            {
                // While the player is dead, Update keeps the world clock frozen; this box's
                // confirm leads to ContinueWasPressed.
                if (!level.Player.IsAlive)
                {
                    psnd = new PlayerStatusBoxScreen("", "you_died", LevelEvent.confirmWasPressed);
                    ScreenManager.AddScreen(psnd, ControllingPlayer);
                }

                //TIME BEHAVIOR
                {
                    // Every world reads time control; where time can't change (NOLIMIT) the speed
                    // stays 1 and a release plays the broken click.
                    speedUpOldState = speedUpNewState;
                    // Z or the right shoulder is a digital fast-forward at speed 5; the analog
                    // trigger below is checked separately.
                    speedUpNewState = keyboardState.IsKeyDown(Keys.Z) || gamepadState.IsButtonDown(Buttons.RightShoulder);

                    // A press edge plays the click and the optional rumble, but only with time
                    // control allowed, the screen active and time left.
                    if (speedUpOldState != speedUpNewState && speedUpNewState && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT && IsActive && TimeRemaining > TimeSpan.Zero)
                    {
                        if (GAME_STATS.Rumble)
                        {
                            rumbler.Rumble_FFTape((PlayerIndex)ControllingPlayer);
                        }
                        clickFF.Play();
                    }
                    else if (speedUpOldState != speedUpNewState && !speedUpNewState && IsActive && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT)
                    {
                        // A release edge in a time-controllable world plays the release click and
                        // stops the tape loops.
                        unClickFF.Play();
                        stopTheTape();
                    }
                    else if (speedUpOldState != speedUpNewState && !speedUpNewState && (!IsActive || currentWorldRules.timeBehavior == TimeBehavior.NOLIMIT) && TimeRemaining > TimeSpan.Zero)
                    {
                        // A release where time control is unavailable or the screen is inactive
                        // plays the broken click instead, as long as time is left.
                        stopTheTape();
                        brokenClickInstance.Play();
                    }

                    speedDownOldState = speedDownNewState;
                    speedDownNewState = keyboardState.IsKeyDown(Keys.Tab) || gamepadState.IsButtonDown(Buttons.LeftShoulder);

                    oldTriggerScale = triggerScale;
                    triggerScale = gamepadState.Triggers.Right;

                    // The trigger's press edge is crossing 0.2 upward; for example, going from 0.1
                    // to 0.3 plays the click.
                    if (oldTriggerScale != triggerScale && oldTriggerScale < 0.2 && triggerScale >= .2 && IsActive && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT && TimeRemaining > TimeSpan.Zero)
                    {

                        if (GAME_STATS.Rumble)
                        {
                            rumbler.Rumble_FFTape((PlayerIndex)ControllingPlayer);
                        }
                        clickFF.Play();
                    }
                    else if (oldTriggerScale != triggerScale && oldTriggerScale > 0.2 && triggerScale < .2 && IsActive && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT)
                    {

                        // The trigger falling from above 0.2 to below it is the release edge.
                        unClickFF.Play();
                        stopTheTape();
                    }
                    else if (oldTriggerScale != triggerScale && oldTriggerScale < .1 && (currentWorldRules.timeBehavior == TimeBehavior.NOLIMIT || !IsActive) && TimeRemaining > TimeSpan.Zero)
                    {
                        // Any trigger change that starts below 0.1, in a NOLIMIT world or while
                        // inactive, plays the broken click once without restarting it.
                        if (brokenClickInstance.State != SoundState.Playing)
                        {
                            brokenClickInstance.Play();
                        }
                        stopTheTape();
                    }




                    // Speed is recomputed every frame. A trigger above 0.2 takes priority over the
                    // shoulder, then the shoulder gives 5, and otherwise speed drops back to 1.
                    if (triggerScale > .2 && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT && IsActive && TimeRemaining > TimeSpan.Zero)
                    {

                        // A trigger at 0.5 gives speed 3 with the medium tape; at 0.8 it gives
                        // speed 5 with the fast tape. Only one tape loop plays at a time.
                        if (triggerScale >= .2 && triggerScale < .75)
                        {
                            worldSpeed = 3;

                            if (tapeMediumInstance.State != SoundState.Playing)
                            {
                                if (GAME_STATS.Rumble)
                                {
                                    rumbler.Rumble_FFTape((PlayerIndex)ControllingPlayer);
                                }
                                tapeFastInstance.Pause();
                                tapeMediumInstance.Play();
                            }

                        }
                        else if (triggerScale >= .75)
                        {
                            worldSpeed = 5;
                            if (tapeFastInstance.State != SoundState.Playing)
                            {
                                if (GAME_STATS.Rumble)
                                {
                                    rumbler.Rumble_FFTapeFast((PlayerIndex)ControllingPlayer);
                                }
                                tapeMediumInstance.Pause();
                                tapeFastInstance.Play();
                            }
                        }

                    }
                    else if (speedUpNewState && IsActive && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT && TimeRemaining > TimeSpan.Zero)
                    {
                        worldSpeed = 5;
                        if (tapeFastInstance.State != SoundState.Playing)
                        {
                            if (GAME_STATS.Rumble)
                            {
                                rumbler.Rumble_FFTapeFast((PlayerIndex)ControllingPlayer);
                            }
                            tapeMediumInstance.Pause();
                            tapeFastInstance.Play();
                        }

                    }
                    else
                    {
                        // With no fast-forward input, or time control not allowed, speed is
                        // normal. This also returns speed to 1 once time runs out.
                        worldSpeed = 1;
                    }
                }

                // In the trial worlds the map button does nothing.
                {
                    // Outside the trial worlds, level sounds are paused and the map screen opens
                    // over the game.
                    if (input.IsDisplayMap(ControllingPlayer))
                    {
                        if (currentWorldRules.theWorldMapConfiguration == WorldMapConfiguration.TRIALWORLD || currentWorldRules.theWorldMapConfiguration == WorldMapConfiguration.TRIALWORLD_END)
                        {

                        }
                        else
                        {
                            SoundManagerPause();
                            ScreenManager.AddScreen(new MapScreen(GAME_STATS, level.player), ControllingPlayer);
                        }
                    }
                }


                // The level sets PlayerEdgeValue positive or negative when the player crosses its
                // right or left edge. The move happens here, after the time-behaviour code.
                if (level.PlayerEdgeValue > 0)
                {
                    Console.WriteLine("MOVE RIGHT ============================================");
                    level.PlayerEdgeValue = 0;
                    // LeaveLevel is given the current world time before the move.
                    level.LeaveLevel(worldTime);

                    // A Y greater than GROUNDLEVEL, which is lower on screen in XNA coordinates,
                    // picks the sub-level neighbour instead of the surface one.
                    if (level.Player.Position.Y > Level.GROUNDLEVEL)
                    {
                        level = mapList.MoveSubLevelToRightOf(worldTime, worldTimeElapsed);
                        setTheLandRLevelStream(level);
                        // Each move is recorded using the current world's SaveOnEachLevel setting.
                        GAME_STATS.recordMovedLevel(currentWorldRules.theWorldMapConfiguration, level.levelNumber,currentWorldRules.SaveOnEachLevel);
                    }
                    else
                    {
                        level = mapList.MoveLevelToRightOf(worldTime, worldTimeElapsed);
                        setTheLandRLevelStream(level);
                        GAME_STATS.recordMovedLevel(currentWorldRules.theWorldMapConfiguration, level.levelNumber, currentWorldRules.SaveOnEachLevel);
                    }
                }
                else if (level.PlayerEdgeValue < 0)
                {
                    Console.WriteLine("MOVE LEFT ============================================");

                    level.PlayerEdgeValue = 0; //this makes sure player will not pingpong the level back and forth
                    level.LeaveLevel(worldTime);

                    if (level.Player.Position.Y > Level.GROUNDLEVEL)
                    {
                        level = mapList.MoveSubLevelToLeftOf(worldTime, worldTimeElapsed);
                        setTheLandRLevelStream(level);
                        GAME_STATS.recordMovedLevel(currentWorldRules.theWorldMapConfiguration, level.levelNumber, currentWorldRules.SaveOnEachLevel);
                    }
                    else
                    {

                        level = mapList.MoveLevelToLeftOf(worldTime, worldTimeElapsed);
                        setTheLandRLevelStream(level);
                        GAME_STATS.recordMovedLevel(currentWorldRules.theWorldMapConfiguration, level.levelNumber, currentWorldRules.SaveOnEachLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Tell the everything to save on a continue button press. This can be used on menus that don't leave the game screen
        /// </summary>
        /// <param name="evt"></param>
        private void ContinueWasPressed(EventRouter.Event evt)
        {
            // A dead player in the hub world reloads the whole world; anywhere else the level
            // restarts the player's life.
            if (!level.Player.IsAlive)
            {
                if (currentWorldRules.theWorldMapConfiguration == WorldMapConfiguration.HUBWORLD)
                {
                    ReloadWorld();
                }
                else
                {
                    level.StartNewLife();
                }

            }
            else if (TimeRemaining == TimeSpan.Zero) //TIME RAN OUT!
            {
                level.TimeRemaining = false; //this is done because we don't want the alpha to start up again
                ReloadWorld();
            }
        }

        /// <summary>
        /// This should be used by the level streaming in the city
        /// </summary>
        /// <param name="level"></param>
        private void setTheLandRLevelStream(Level level)
        {
            // Outside the city world, leftLevel and rightLevel keep whatever they held before, and
            // only city-world code reads them.
            if (level.levelWorldMapConfig == WorldMapConfiguration.CITYWORLD)
            {
                leftLevel = mapList.GetLevelToLeftOf(level.levelNumber);
                rightLevel = mapList.GetLevelToRightOf(level.levelNumber);

            }
        }

        /// <summary>
        /// With a signed-in gamer, stores its gamertag and marks demo mode as ready to leave.
        /// Otherwise it opens the sign-in guide for one pane and ignores any exception that call
        /// throws.
        /// </summary>
        public void GamerSignedInCheck()
        {
            if (gamer != null)
            {
                GAME_STATS.PlayerName = gamer.Gamertag;
                gamersSignedInReady = true;
            }
            else
            {
                try
                {
                    Guide.ShowSignIn(1, false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Set once a signed-in gamer is found; the next demo press after that leaves for the main
        /// menu.
        /// </summary>
        bool hasLoadedGamerServices = false;
        bool gamersSignedInReady = false;

        /// <summary>
        /// Handle user input for the demo mode
        /// </summary>
        /// <param name="input"></param>
        /// <param name="gameTime"></param>
        public void HandleDemoInput(InputState input, GameTime gameTime)
        {
            // Polls all four players and reassigns ControllingPlayer on each pass, so after the
            // loop it is PlayerIndex.Four. A press is handled with the index current at that pass.
            for (int playerNumber = (int)PlayerIndex.One, numOfPlayers = 4;
                playerNumber < numOfPlayers; playerNumber++)
            {
                PlayerIndex playerIndex = (PlayerIndex)playerNumber;
                ControllingPlayer = playerIndex;
                //Look up input for the active player.
                KeyboardState keyboardState = input.CurrentKeyboardStates[playerNumber];
                GamePadState gamepadState = input.CurrentGamePadStates[playerNumber];

                // Any held key, or a held A or Start button, counts. This reads current state
                // rather than a new press, so holding it across frames repeats the check.
                bool keyboardPressed = keyboardState.GetPressedKeys().Length > 0;
                bool gamePadPressed = gamepadState.IsConnected && (gamepadState.Buttons.A == ButtonState.Pressed
                 || gamepadState.Buttons.Start == ButtonState.Pressed);

                // The first press records or requests a signed-in gamer. On a later frame with
                // gamersSignedInReady set, the demo quits and the main menu loads.
                if ((keyboardPressed || gamePadPressed) && gameState == GAME_STATE.DEMO_MODE)
                {
                    //need to load gamers here
                    if (gamersSignedInReady)
                    {
                        // player_quit runs unloadOnQuit, which clears the router, before the
                        // loading screen takes over.
                        EventRouter.Publish(LevelEvent.player_quit, this);
                        LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen(),
                                                   new MainMenuScreen());
                    }
                    // Gets the gamer at this player's index, or null if there is none; null makes
                    // GamerSignedInCheck show sign-in.
                    gamer = Gamer.SignedInGamers[(PlayerIndex)ControllingPlayer];
                    GamerSignedInCheck();
                }
            }

        }
        #endregion

        #region Game Play Variables

        /// <summary>
        /// used with the event subscription to reload the world
        /// </summary>
        /// <param name="evt"></param>
        private void CallReloadWorld(EventRouter.Event evt)
        {
            ReloadWorld();
        }

        /// <summary>
        /// Reloads the world and all checkpoints
        /// </summary>
        private void ReloadWorld()
        {
            // In the hub world, bombs collected there are cleared from the stats before the map
            // list is reset.
            if (currentWorldRules.theWorldMapConfiguration == WorldMapConfiguration.HUBWORLD)
            {
                GAME_STATS.clearBombsFromThisWorld(currentWorldRules.theWorldMapConfiguration);
            }
            
            // MapList is reset to the current world's checkpoint level before the level is fetched
            // from it below.
            mapList.resetMapList(currentWorldRules, GAME_STATS.getLevelCheckpoint(currentWorldRules.theWorldMapConfiguration));
            worldTime = TimeSpan.Zero;
            timeRemaining = currentWorldRules.TIME_LIMIT;
            worldSpeed = currentWorldRules.WorldSpeed;
            timeLimitAlpha = 0f;

            // Resets the sound manager so no level sounds carry over from the old run.
            soundManager.resetSoundManager();
            if (currentWorldRules.theWorldMapConfiguration == WorldMapConfiguration.HUBWORLD)
            {
                GAME_STATS.clearBombsFromThisWorld(currentWorldRules.theWorldMapConfiguration);
            }

            level = mapList.GetLevel(GAME_STATS.getLevelCheckpoint(currentWorldRules.theWorldMapConfiguration));
            level.resetLevelAndTiles();
            // The player's back-reference is pointed at the fetched level before bombs and life
            // are reset.
            level.player.Level = level;
            level.updatedCollectedBombs();
            level.StartNewLife();
        }

        /// <summary>
        /// Sends the character to a different world.
        /// </summary>
        /// <param name="theWorldToGoTo"></param>
        /// <param name="services"></param>
        /// <returns></returns>
        private WorldRules SwitchWorld(WorldRules theWorldToGoTo, IServiceProvider services)
        {

            //putting this here so the events don't sppaaaaaaaaaam
            EventRouter.Clear();
            // The clear also removes registrations left from the old world; this call restores
            // this screen's handlers.
            subscribeToAllEvents();

            // The inventory is swapped using the old world's configuration, still held in
            // currentWorldRules. goToMap only replaces it with this method's return value.
            List<string> gotItems = GAME_STATS.switchInventories(currentWorldRules.theWorldMapConfiguration, theWorldToGoTo.theWorldMapConfiguration, level.player.statsAndInventory);
            int nextLevel = GAME_STATS.getLevelCheckpoint(theWorldToGoTo.theWorldMapConfiguration);
            // The new world's checkpoint level both seeds the map list and is the level fetched
            // below.
            mapList.SwitchMapList(theWorldToGoTo, ScreenManager.Game.Services, GAME_STATS.getLevelCheckpoint(theWorldToGoTo.theWorldMapConfiguration));


            worldTime = TimeSpan.Zero;
            timeRemaining = theWorldToGoTo.TIME_LIMIT;
            worldSpeed = theWorldToGoTo.WorldSpeed;
            timeLimitAlpha = 0f;

            level = mapList.GetLevel(nextLevel);
            level.player.Level = level;
            level.StartNewLife();
            // After StartNewLife, the player is placed at the level start and given the inventory
            // returned by the swap.
            level.player.Position = level.Start;
            level.player.statsAndInventory = gotItems;

            //fixes so the player doesn't fall through the ground
            level.UpdateToCurrentTime(level.GetWhenLeftLevel(), .1f, MapList.WORLD_INTERVAL_TIME);

            setTheLandRLevelStream(level);
            // The move into the new world is recorded with that world's own SaveOnEachLevel
            // setting.
            GAME_STATS.recordMovedLevel(theWorldToGoTo.theWorldMapConfiguration, level.levelNumber, theWorldToGoTo.SaveOnEachLevel);
            // Returned so that goToMap can make it currentWorldRules.
            return theWorldToGoTo;

        }
        #endregion

        #region Draw

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            DrawGameScreen(gameTime, worldTime, worldTimeElapsed, worldSpeed);
        }
        
        /// <summary>
        /// Uses the parameters, which Draw fills from the fields. Nothing is drawn after a quit.
        /// </summary>
        public void DrawGameScreen(GameTime gameTime, TimeSpan worldTime, TimeSpan worldTimeElapsed, int worldSpeed)
        {
            if (!gameWasQuit)
            {
                //HACK To fix update issues with threading
                ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.CornflowerBlue, 0, 0);

                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;


                //To support shaders, we need to perform everything on a rendertarget, and pass it to the shader.
                ScreenManager.GraphicsDevice.SetRenderTarget(mainRenderTarget);
                // The whole scene goes into mainRenderTarget first, cleared to black.
                ScreenManager.GraphicsDevice.Clear(Color.Black);

                //DRAW STARTS
                spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);
                // With FrontToBack sorting, layer depths decide overlap between level and HUD, and
                // higher depths are drawn on top.
                level.Draw(worldTime, worldTimeElapsed, spriteBatch, worldSpeed);
                // The HUD is skipped for demo-mode levels.
                if (!level.isDemoMode)
                    DrawHud(gameTime, spriteBatch);
                spriteBatch.End();
                //DRAW ENDS

                //If the game is transitioning on or off, fade it out to black.
                base.Draw(gameTime);
                // The fade is drawn while the render target is still set, so it becomes part of
                // the image that may pass through the shader.
                if (TransitionPosition > 0 || pauseAlpha > 0)
                {
                    // Fully on and fully paused, Lerp(0, 1, 0.5) gives 0.5, half dark.
                    // Mid-transition with TransitionAlpha at 0.4 and no pause, it gives 0.6.
                    float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                    ScreenManager.FadeBackBufferToBlack(alpha);
                }

                // Switches back to the back buffer before copying the target onto it.
                ScreenManager.GraphicsDevice.SetRenderTarget(null);
                ScreenManager.GraphicsDevice.Clear(Color.Black);

                //When the world is speeding up, we show wibble effect
                if (worldSpeed > 1 && currentWorldRules.theWorldMapConfiguration != WorldMapConfiguration.DEMOWORLD
                     && IsActive && currentWorldRules.timeBehavior != TimeBehavior.NOLIMIT)
                {
                    // DisplacementScroll moves faster as worldSpeed rises. The effect is used only
                    // when sped up outside the demo world, while active and in a time-controllable
                    // world.
                    refractionEffect.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, 0.2f, worldSpeed * 1f));
                    //// Set the waterfall scrolling texture as a second input source.
                    ScreenManager.GraphicsDevice.Textures[1] = waterfallTexture;
                    // Passing refractionEffect to Begin applies it to every sprite in this batch,
                    // which here is only the full-screen target.
                    spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, null, null, null, refractionEffect);
                    spriteBatch.Draw(mainRenderTarget, Vector2.Zero, Color.White);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);
                    // Without the effect, the target is copied unchanged.
                    spriteBatch.Draw(mainRenderTarget, Vector2.Zero, Color.White);
                    spriteBatch.End();
                }



            }
        }

        /// <summary>
        /// X grows steadily while Y swings on a sine. At 10 seconds of game time with speed 0.2 and
        /// megaSpeed 5, time is 2, X is 10 and Y is about 0.91.
        /// </summary>
        static Vector2 MoveInCircle(GameTime gameTime, float speed, float megaSpeed)
        {
            double time = gameTime.TotalGameTime.TotalSeconds * speed;

            //The x should slide backwards to cause the illusion of forward movemnt
            float X = (float)time * megaSpeed;
            float Y = (float)Math.Sin(time);

            return new Vector2(X, Y);
        }
        #endregion

        #region level streaming area

        /// <summary>
        /// Changes the levels!
        /// </summary>
        /// <param name="evt"></param>
        private void goToLevel(EventRouter.Event evt)
        {
            // LeaveLevel is called with the current world time before the move to the distant
            // level.
            level.LeaveLevel(worldTime);
            // Event data holds the target level number, then the X and Y of the arrival position.
            List<int> tempInfo = (List<int>)evt.Data[0];
            level = mapList.MoveToDistantLevel(worldTime, worldTimeElapsed, tempInfo[0],
                new Vector2(tempInfo[1], tempInfo[2]));
            setTheLandRLevelStream(level);

            // Recorded under the new level's own world configuration.
            GAME_STATS.recordMovedLevel(level.levelWorldMapConfig, level.levelNumber, currentWorldRules.SaveOnEachLevel);
        }
        #endregion

        #region Saving


        /// <summary>
        /// When the player touches the checkpoint, the save will occur
        /// </summary>
        /// <param name="evt"></param>
        private void setCheckpoint(EventRouter.Event evt)
        {
            // Event data holds the world configuration as an int, then the level number. The
            // checkpoint is saved to storage immediately.
            List<int> tempInfo = (List<int>)evt.Data[0];
            GAME_STATS.setCheckpointHere((WorldMapConfiguration)tempInfo[0], tempInfo[1]);
            GAME_STATS.saveStats();
        }
        #endregion
        #region Sounds

        /// <summary>
        /// always trigger, static sounds
        /// </summary>
        /// <param name="evt">variable one is name of sound, two is the level you're at - we can set as universal sounds if we want</param>
        private void SoundManagerPlay(EventRouter.Event evt)
        {
            // Event data holds the sound name, then the level number as a string. The sound plays
            // only if that number matches the current level, and a non-numeric number throws from
            // Int32.Parse.
            List<string> infoList = (List<string>)evt.Data[0];
            if (infoList.Count > 1 && Int32.Parse(infoList[1]) == level.levelNumber)
            {
                soundManager.playSound(infoList[0]);
            }
        }

        private void SoundManagerPlayLoop(EventRouter.Event evt)
        {
            List<string> infoList = (List<string>)evt.Data[0];
            if (infoList.Count > 1 && Int32.Parse(infoList[1]) == level.levelNumber)
            {
                soundManager.playLoop(infoList[0]);
            }

        }

        private void SoundManagerStop(EventRouter.Event evt)
        {
            List<string> infoList = (List<string>)evt.Data[0];
            // Stopping needs three entries: the first two are passed to stopSound, and the level
            // number sits at index 2.
            if (infoList.Count > 2 && Int32.Parse(infoList[2]) == level.levelNumber)
            {
                soundManager.stopSound(infoList[0], infoList[1]);
            }
        }

        /// <summary>
        /// you should use this after something unexpected (like losing an interactive menu 
        /// where the game is still running, and the player still controls the player). may not be essential.
        /// </summary>
        private void SoundManagerResume(EventRouter.Event evt)
        {
            if (soundManager != null)
            {
                soundManager.resumeSounds();
            }
        }

        /// <summary>
        /// Overload without an event, called by Update on resume.
        /// </summary>
        private void SoundManagerResume()
        {
            if (soundManager != null)
            {
                soundManager.resumeSounds();
            }
        }

        /// <summary>
        /// this might not quite work right now. things don't seem to be automatically been paused, and will still play and overlap with each other, as well as themselves.
        /// </summary>
        private void SoundManagerPauseEvent(EventRouter.Event evt)
        {
            if (soundManager != null)
            {
                SoundManagerPause();
            }
        }

        /// <summary>
        /// this might not quite work right now. things don't seem to be automatically been paused, and will still play and overlap with each other, as well as themselves.
        /// </summary>
        private void SoundManagerPause()
        {
            if (soundManager != null)
            {
                soundManager.pauseSounds();
            }
        }

        /// <summary>
        /// Bound to stopAllSounds; it resets the sound manager rather than pausing it.
        /// </summary>
        private void SoundManagerStopAll(EventRouter.Event evt)
        {
            if (soundManager != null)
            {
                soundManager.resetSoundManager();
            }
        }
        #endregion

        /// <summary>
        /// Does the same as ReloadWorld but without resetting the map list or sounds and without
        /// clearing hub bombs.
        /// </summary>
        private void ResetTimeToZero(EventRouter.Event evt)
        {
            worldTime = TimeSpan.Zero;
            timeRemaining = currentWorldRules.TIME_LIMIT;
            worldSpeed = currentWorldRules.WorldSpeed;
            timeLimitAlpha = 0f;
            level = mapList.GetLevel(GAME_STATS.getLevelCheckpoint(currentWorldRules.theWorldMapConfiguration));
            level.resetLevelAndTiles();
            level.player.Level = level;
            level.updatedCollectedBombs();
            level.StartNewLife();
        }

        /// <summary>
        /// Stops all sounds, subscribes goToMap once and puts up the loading screen. The world
        /// switch runs when loadingMapScreenIsUp is published.
        /// </summary>
        private void startLoadMap(EventRouter.Event evt)
        {

            EventRouter.Publish(LevelEvent.stopAllSounds, this);


            // Subscribed here rather than in subscribeToAllEvents, and removed again in goToMap,
            // so each map request switches worlds only once.
            EventRouter.Subscribe(LevelEvent.loadingMapScreenIsUp, goToMap);
            List<int> tempInfo = (List<int>)evt.Data[0];
            // The same list goes to MapLoadingScreen; goToMap reads index 0 of its own event as
            // the target world.
            mapLoading = new MapLoadingScreen(tempInfo);
            ScreenManager.AddScreen(mapLoading, ControllingPlayer);

        }

        #region Rumble
        private void doRumble(EventRouter.Event evt)
        {
            // Event data is a RUMBLETYPE stored as an int. Values outside the listed cases do
            // nothing, and so does every value while rumble is off.
            int rumble = (int)evt.Data[0];

            if (GAME_STATS.Rumble)
            {
                switch ((RUMBLETYPE)rumble)
                {
                    case RUMBLETYPE.HEAVY:
                        rumbler.Rumble_QuickShake((PlayerIndex)ControllingPlayer);
                        break;
                    case RUMBLETYPE.LIGHT:
                        rumbler.Light_Shake((PlayerIndex)ControllingPlayer);
                        break;
                    case RUMBLETYPE.END_WORLD:
                        rumbler.Rumble_Killed((PlayerIndex)ControllingPlayer);
                        break;
                    case RUMBLETYPE.FOUND_BOMB:
                        rumbler.Rumble_BombFound((PlayerIndex)ControllingPlayer);
                        break;
                    case RUMBLETYPE.STOP:
                        rumbler.stopRumble((PlayerIndex)ControllingPlayer);
                        break;
                }
            }
        }

        private void stopRumble(EventRouter.Event evt)
        {
        }
        #endregion
        private void stopFF(EventRouter.Event evt)
        {
            stopTheTape();
        }
        private void playSong(EventRouter.Event evt)
        {
            try
            {
            // Loads the song by name from the Sounds folder. Any failure to load or play is
            // ignored.
            string songName = (string)evt.Data[0];
            Song music = content.Load<Song>("Sounds/" + songName);
            MediaPlayer.IsRepeating = true;
            // The music setting runs from 0 to 10; a setting of 4 gives a volume of 0.4.
            MediaPlayer.Volume = (1.0f * GAME_STATS.MusicVolume) / 10.0f;
            MediaPlayer.Play(music);
            }
            catch { }

        }

        private void stopSong(EventRouter.Event evt)
        {
            // Only sets the flag; Update performs the fade and the stop.
            stopTheSong = true;
        }

        /// <summary>
        /// Called once the map loading screen is up, switches to the requested world
        /// </summary>
        /// <param name="evt"></param>
        private void goToMap(EventRouter.Event evt)
        {
            // Unsubscribed first so a second loadingMapScreenIsUp cannot switch worlds again.
            EventRouter.Unsubscribe(LevelEvent.loadingMapScreenIsUp, goToMap);
            stopTheTape();
            // The tape is stopped and the old level left before switching worlds.
            level.LeaveLevel(worldTime);
            List<int> tempInfo = (List<int>)evt.Data[0];
            currentWorldRules = SwitchWorld(getWorldRulesFromWorldMap((WorldMapConfiguration)tempInfo[0]), ScreenManager.Game.Services);
            // The loading screen closes only after the switch has finished.
            mapLoading.ExitScreen();
        }

        /// <summary>
        /// Maps a configuration to the rules built in the constructor. In demo mode only demoWorld
        /// exists, so the other cases return null there, and unmatched values fall back to the hub
        /// world.
        /// </summary>
        private WorldRules getWorldRulesFromWorldMap(WorldMapConfiguration theMapConfig)
        {
            switch (theMapConfig)
            {
                case WorldMapConfiguration.HUBWORLD:
                    return hubWorld;
                case WorldMapConfiguration.TRAININGWORLD:
                    return trainingWorld;
                case WorldMapConfiguration.CITYWORLD:
                    return cityWorld;
                case WorldMapConfiguration.RURALWORLD:
                    return ruralWorld;
                case WorldMapConfiguration.COUNTRYWORLD:
                    return countryworld;
                case WorldMapConfiguration.DEMOWORLD:
                    return demoWorld;
                case WorldMapConfiguration.TRIALWORLD:
                    return trialWorld;
                case WorldMapConfiguration.TRIALWORLD_END:
                    return trialWorldEnd;
                default:
                    return hubWorld;
            }
        }

        #region Draw Hud
        ///Graphics stuff
        private void DrawHud(GameTime gameTime, SpriteBatch spriteBatch)
        {
            viewport = ScreenManager.GraphicsDevice.Viewport;
            // HUD positions are offsets from the top-left of the title-safe area.
            Vector2 hudLocation = new Vector2(titleSafeArea.X, titleSafeArea.Y);
            Vector2 center = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2.0f,
                                         titleSafeArea.Y + titleSafeArea.Height / 2.0f);

            // Minutes and seconds components, zero-padded; 95 seconds shows as 01:35.
            string timeString = TimeRemaining.Minutes.ToString("00") + ":" + TimeRemaining.Seconds.ToString("00");
            string locationString = "X/Y: " + level.PlayerLocation;

            if (DEBUG_SAFE_AREA)
            {
                spriteBatch.Draw(SafeArea720, viewport.Bounds, null, Color.Green * 0.5f, 0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(StageLocation.UI_BLANKOUT));
            }

            //fade the screen out as the time runs low
            if (TimeRemaining < WarningTime && currentWorldRules.NumberOfBombs != 0)
            {
                // Rises from 0 at 30 seconds left to 1 at zero; at 15 seconds, -(15 - 30) / 30
                // gives 0.5. It is skipped for worlds with no bombs.
                blankout = -1f * (float)(TimeRemaining.TotalSeconds - WarningTime.TotalSeconds) / (float)WarningTime.TotalSeconds;
                spriteBatch.Draw(blankTexture, viewport.Bounds, null, new Color(256, 256, 256) * blankout, 0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(StageLocation.UI_BLANKOUT));
            }

            Color timeColor;
            string separator, emergencyString;
            // The emergency timer appears only in worlds with bombs, under 11 seconds.
            if (TimeRemaining < EmergencyTime && currentWorldRules.NumberOfBombs != 0)
            {
                separator = ":";
                if (EmergencyTime > TimeSpan.Zero)
                {
                    // Adds a third field built from the Milliseconds component.
                    emergencyString = TimeRemaining.Minutes.ToString("00") + separator + TimeRemaining.Seconds.ToString("00") + separator + TimeRemaining.Milliseconds.ToString("00");
                    // The same ramp over 11 seconds; at 5.5 seconds left, -(5.5 - 11) / 11 gives
                    // 0.5 opacity.
                    emergencyBlankout = -1f * (float)(TimeRemaining.TotalSeconds - EmergencyTime.TotalSeconds) / (float)EmergencyTime.TotalSeconds;
                    spriteBatch.DrawString(endGameFont, emergencyString,
                        new Vector2(titleSafeArea.Width / 2 - 100, titleSafeArea.Height / 2 + 50),
                        new Color(182, 0, 0) * emergencyBlankout, 0f,
                        new Vector2(titleSafeArea.Width / 2, titleSafeArea.Height / 2), 1f, SpriteEffects.None,
                        Spoiler.getStageLocation(StageLocation.UI_EMERGENCY_TIMER));
                }
            }

            // Yellow above 30 seconds or once the exit is reached. Below that it alternates with
            // whole seconds, so 29 seconds shows red and 28 yellow.
            if (TimeRemaining > WarningTime || level.ReachedExit || (int)TimeRemaining.TotalSeconds % 2 == 0)
            {
                timeColor = Color.Yellow;
            }
            else
            {
                timeColor = Color.Red;
            }

            float timeHeight = hudFont.MeasureString(timeString).Y;
            // Layer depths are 0.92 for the backdrop, 0.93 for the clock and 0.94 for text, so
            // with FrontToBack sorting the text sits on the clock and both sit on the backdrop.
            spriteBatch.Draw(guiClock, new Vector2(hudLocation.X + 30f, hudLocation.Y + 30f), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0.93f);
            spriteBatch.DrawString(hudFont, timeString, new Vector2(hudLocation.X + 30f + guiClock.Width + 3f, hudLocation.Y + 40f), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.94f);

            if (VIEW_LEVEL_TIME_LEFT && level.levelWorldMapConfig == WorldMapConfiguration.CITYWORLD)
            {
                spriteBatch.DrawString(hudFont, "Time: " + leftLevel.GetExactlyWhenLeftLevel(), new Vector2(100f, 500f), Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.94f);
                spriteBatch.DrawString(hudFont, "Time: " + rightLevel.GetExactlyWhenLeftLevel(), new Vector2(1000f, 500f), Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.94f);
                spriteBatch.DrawString(hudFont, "Time: " + gameTime.TotalGameTime.TotalSeconds, new Vector2(hudLocation.X + 30f + guiClock.Width + 3f, hudLocation.Y + 100f), Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.94f);
            }

            //one speed marker for each step of world speed
            for (int i = 0; i < worldSpeed; i++)
            {
                // Markers are spaced a third of the texture width apart and overlap. With a
                // 30-pixel texture and speed 3, they start 130, 140 and 150 pixels right of the
                // safe area's left edge.
                spriteBatch.Draw(guiSpeed, new Vector2(hudLocation.X + 130f + i * (guiSpeed.Width / 3), hudLocation.Y + 30f), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0.94f);
            }

            // A translucent black strip (alpha 70 of 255) runs from the screen's left edge to 300
            // pixels past the safe area's X.
            spriteBatch.Draw(blankTexture, new Rectangle(0, (int)hudLocation.Y + 20, 300 + titleSafeArea.X, 65), null, new Color(0, 0, 0, 70), 0f, Vector2.Zero, SpriteEffects.None, 0.92f);
        }

        private void DrawShadowedString(SpriteBatch spriteBatch, SpriteFont font, string value, Vector2 position, Color color)
        {
            spriteBatch.DrawString(font, value, position + new Vector2(1.0f, 1.0f), Color.Black);
            spriteBatch.DrawString(font, value, position, color);
            spriteBatch.DrawString(font, value, position + new Vector2(1.0f, 1.0f), Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.9f);
            spriteBatch.DrawString(font, value, position, color, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.95f);
        }
        #endregion

        #region Popups

        /// <summary>
        /// Event data holds the menu type, then its value. The tape is stopped first because the
        /// popup takes focus.
        /// </summary>
        private void DisplayGUIPopup(EventRouter.Event evt)
        {
            stopTheTape();
            List<int> tempInfo = (List<int>)evt.Data[0];
            MenuType menuType = (MenuType)tempInfo[0];
            int menuValue = tempInfo[1];

            switch (menuType)
            {
                case MenuType.KEYPAD:
                    ScreenManager.AddScreen(new KeyPadScreen(menuValue), ControllingPlayer);
                    break;
                case MenuType.PURCHASE_MENU:
                    // With no signed-in gamer, sign-in opens; a gamer allowed to buy gets the
                    // marketplace; otherwise openPurchasePopup leads to
                    // DisplayPurchaseScreenPopup's message. Guide exceptions are ignored.
                    SignedInGamer signedInGamer = Gamer.SignedInGamers[(PlayerIndex)ControllingPlayer];
                    if (signedInGamer == null)
                    {
                        try
                        {
                            Guide.ShowSignIn(1, false);
                        }
                        catch { }
                    }
                    else if (signedInGamer.Privileges.AllowPurchaseContent)
                    {
                        try
                        {
                            Guide.ShowMarketplace((PlayerIndex)ControllingPlayer);
                        }
                        catch { }
                    }
                    else
                    {
                        EventRouter.Publish(LevelEvent.openPurchasePopup, this, (PlayerIndex)ControllingPlayer);
                    }
                    break;
            }
        }

        private void DisplayFullScreenPopup(EventRouter.Event evt)
        {
            // The sender must be the ToolTip itself; it is marked DISPLAYING before its screen
            // opens.
            ToolTip toolTip = (ToolTip)evt.Sender;
            toolTip.currentState = TOOLTIPSTATE.DISPLAYING;
            List<string> infoList = (List<string>)evt.Data[0];
            string message = infoList[0];
            ScreenManager.AddScreen(new TooltipScreen(toolTip, message, toolTip.SpritePath), ControllingPlayer);
        }

        private void DisplayPurchaseScreenPopup(EventRouter.Event evt)
        {
            // The PlayerIndex published by DisplayGUIPopup is read back as an int. The message
            // shown is fixed.
            int player = (int)evt.Data[0];
            ToolTip toolTip = new ToolTip();
            toolTip.currentState = TOOLTIPSTATE.DISPLAYING;
            string message = "You do not have the permissions to purchase this game.";
            ScreenManager.AddScreen(new TooltipScreen(toolTip, message, toolTip.SpritePath), ControllingPlayer);
        }
        #endregion

        /// <summary>
        /// Event data holds the serial number, the world configuration as an int and the level
        /// number. The Collectible is built only to carry the serial passed to the stats.
        /// </summary>
        private void FoundBomb(EventRouter.Event evt)
        {
            List<string> infoList = (List<string>)evt.Data[0];
            string serialNumber = infoList[0];
            WorldMapConfiguration world = (WorldMapConfiguration)Convert.ToInt32(infoList[1]);
            Collectible bomb = new Collectible(mapList.GetLevel(Convert.ToInt32(infoList[2])), Vector2.Zero, TypeOfObject.aBomb);
            bomb.SerialNumber = infoList[0];
            GAME_STATS.foundThisBomb(bomb.SerialNumber, world);
            // Decremented once per event with no lower bound, so repeated events each count.
            numberOfBombsLeft--;
        }

        /// <summary>
        /// Event data holds the world configuration as an int in string form; the stats record one
        /// more reset for that world.
        /// </summary>
        private void timeRanOutAndWorldRest(EventRouter.Event evt)
        {
            List<string> infoList = (List<string>)evt.Data[0];
            WorldMapConfiguration world = (WorldMapConfiguration)Convert.ToInt32(infoList[0]);
            GAME_STATS.worldHasReset(world);
            Console.WriteLine("The world has reset. Total Number of resets: " + GAME_STATS.getNumberOfResets(world));
        }
    }
}
