/*
 * Shows the world map as a menu screen. The map image is centered in the title-safe area, with a
 * thumbtack on the spot of the player's current level, or a question mark when that level has no
 * spot. Every level with bombs gets one figure per bomb, red when uncollected and light gray when
 * collected, plus a fixed legend. Spot positions are hard-coded screen pixels per world, filled in
 * by the constructor and looked up through getLevelLocation. The menu-cancel and map inputs both
 * close the screen.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using PlatformerGSM;
using MimeNex;
using EasyStorage;

namespace PlatformerGSM
{
    class MapScreen : MenuScreen
    {
        /// <summary>
        /// When true, Draw also marks every stored spot of every filled world in red, showing where
        /// each stored coordinate falls over the map.
        /// </summary>
        private bool PLACE_MARKER_DEBUG = false;

        private ScoreKeeper gameScore;
        private ContentManager content;
        Player player;
        /// <summary>
        /// The world is captured once at construction, while spotPosition reads the player's level
        /// number live. A world change after construction is therefore not reflected.
        /// </summary>
        WorldMapConfiguration playerWorld;

        private Texture2D placeMarkerSpot;
        private Texture2D testSpot;
        private Texture2D questionSpot;
        private Texture2D map;
        private Texture2D bomb;
        private Texture2D man;
        private Texture2D bombCollected;
        private Texture2D bombNoIndicator;
        private float bounce;

        /// <summary>
        /// For each world, a list indexed by level number giving that level's screen-pixel point.
        /// An entry of (-1, -1) means the level has no place on the map.
        /// </summary>
        private Dictionary<WorldMapConfiguration, List<Vector2>> spotLocations 
            = new Dictionary<WorldMapConfiguration, List<Vector2>>();
        
        public MapScreen
                    (ScoreKeeper playerScore, Player thePlayer)
            : base("MimeNex", MenuType.MAP)
        {
            gameScore = playerScore;
            player = thePlayer;
            playerWorld = player.Level.levelWorldMapConfig;
            //Set up data for Map Screen

            List<MenuEntry> menuEntries = new List<MenuEntry>();
           
            fillLevelSize(gameScore);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        public Vector2 spotPosition
        {
            get
            {
                // Recomputed on every read from the captured world and the player's current level
                // number. It yields (-1, -1) when no spot exists.
                Vector2 pos = getLevelLocation(playerWorld, player.Level.levelNumber);
                return pos;
            }
        }
        public override void HandleInput(InputState input, GameTime gameTime)
        {

            PlayerIndex playerIndex;
            // The cancel check must run first because it writes playerIndex, which the map-button
            // check then reuses. Either check closes the screen through OnCancel.
            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
            if (input.IsDisplayMap(playerIndex))
            {
                OnCancel(playerIndex);
            }
        }
        public override void LoadContent()
        {
            // Created once and reused on later loads. The asset names below are relative to the
            // Content folder.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            placeMarkerSpot = content.Load<Texture2D>("GUI/GuiThumbTack");
            questionSpot = content.Load<Texture2D>("GUI/question");
            testSpot = content.Load<Texture2D>("Sprites/Player/spot");
            bomb = content.Load<Texture2D>("Sprites/Bomb");
            bombCollected = content.Load<Texture2D>("Sprites/BombCollected");
            bombNoIndicator = content.Load<Texture2D>("Sprites/BombNoIndicator");
            man = content.Load<Texture2D>("GUI/guiPeople");
            map = content.Load<Texture2D>("GUI/mapScreen");
        }
        public override void Draw(GameTime gameTime)
        {
            string title = "test";
            string message = "B to exit";
            // Holds the map's full width and height, not its center. The map draw halves it so the
            // map is centered on the title-safe center: a safe center of (640, 360) and a 1000 by
            // 600 map give a top-left of (140, 60).
            Vector2 mapCenter = new Vector2(map.Width, map.Height);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            SpriteFont textFont = ScreenManager.TextFont;
            
            // The fade amount reaches 2/3 when TransitionAlpha is 1 and scales down with it during
            // transitions.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2f / 3f);
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 titleSize = font.MeasureString(title);
            Vector2 messageSize = font.MeasureString(message);
            Rectangle titleSafeArea = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea;
           
            Vector2 titleSafeCenter = new Vector2(
                titleSafeArea.X + titleSafeArea.Width / 2f,
                titleSafeArea.Y  + titleSafeArea.Height / 2f);
            Rectangle bkgnd = new Rectangle(
                        (viewport.Width - 600) / 2,
                        (viewport.Height - 600) / 2,
                        600, 600);
            Vector2 titleOuterMargin = new Vector2(bkgnd.X + 30, bkgnd.Y + 30);
            Vector2 messagePosition = new Vector2(
                bkgnd.X + bkgnd.Width / 2 + messageSize.X / 2,
                bkgnd.Y + bkgnd.Height - messageSize.Y);
            Color backgroundColor = new Color(101, 173, 223) * TransitionAlpha;
            Color textColor = new Color(237, 234, 217) * TransitionAlpha;

            // Begin with no arguments uses deferred sorting, so the layerDepth values below are
            // ignored and later draws cover earlier ones. The order of the Draw calls alone stacks
            // the map, markers and figures.
            spriteBatch.Begin();
            //Draw map
            spriteBatch.Draw(map,
                 titleSafeCenter - mapCenter / 2,
                 null,
                 Color.White,
                 0,
                 new Vector2(0, 0),
                 1.0f,
                 SpriteEffects.None,
                 0.98f);

            if (PLACE_MARKER_DEBUG)
            {
                // Treats the world enum as the integers 0 up to the number of filled worlds, so it
                // works only while the filled keys are exactly those values. Any other key set
                // makes the dictionary indexer throw KeyNotFoundException.
                for (int i = 0; i < spotLocations.Count; i++)
                {
                    WorldMapConfiguration world = (WorldMapConfiguration)i;
                    for (int j = 0; j < spotLocations[(WorldMapConfiguration)i].Count; j++)
                    {
                        spriteBatch.Draw(testSpot,
                             getLevelLocation((WorldMapConfiguration)i, j),
                             null,
                             Color.Red,
                             0,
                             new Vector2(0, 0),
                             1.0f,
                             SpriteEffects.None,
                             0.981f);
                    }
                }
            }

            // A negative X means getLevelLocation found no spot. That happens when the world has
            // no list, the level is past the list's end, or the entry is a (-1, -1) placeholder,
            // as for hub levels 7 to 10.
            if (spotPosition.X > -1)
            {
                // A dark gray copy is drawn first, offset by (5, 5), so the blue marker drawn next
                // sits on top of it as a shadow.
                spriteBatch.Draw(placeMarkerSpot,
                                spotPosition+new Vector2(5,5),
                                null,
                                new Color(75, 75, 75),
                                0,
                                new Vector2(placeMarkerSpot.Width / 2 - 5, placeMarkerSpot.Height / 2 + 20),
                                1.0f,
                                SpriteEffects.None,
                                0.981f);
       


                // The origin is 5 pixels left of and 20 pixels below the texture's center, so that
                // point of the image, not its top-left corner, lands on the spot.
                spriteBatch.Draw(placeMarkerSpot,
                             spotPosition,
                             null,
                             new Color(156, 199, 229),
                             0,
                             new Vector2(placeMarkerSpot.Width / 2 - 5, placeMarkerSpot.Height / 2 + 20),
                             1.0f,
                             SpriteEffects.None,
                             0.980f);
            }
            else
            {
                spriteBatch.Draw(questionSpot,
                             titleSafeCenter - new Vector2(questionSpot.Width, questionSpot.Height) / 2,
                             null,
                             new Color(75, 75, 75),
                             0,
                             new Vector2(0, 0),
                             1.0f,
                             SpriteEffects.None,
                             0.981f);
            }

           //Draw prisoners
            for (int w = 0; w < gameScore.getNumberOfWorld(); w++)
            {
                // Each inner list is taken as one level, in order. A null result skips the whole
                // world.
                List<List<string>> bombs = gameScore.getListOfBombsInThisWorldPerLevel((WorldMapConfiguration)w);
                if (bombs != null)
                {
                    int levelIndex = 0;
                    foreach (List<string> level in bombs)
                    {
                        if (level.Count > 0) //If there is bombs
                        {
                            // A level without a spot still draws, at (-1, -1) plus the offset
                            // below, which is (-21, -51) and mostly off the top-left of the
                            // screen.
                            Vector2 spot = getLevelLocation((WorldMapConfiguration)w, levelIndex);
                            // Every bomb of a level is drawn at the same point, so several figures
                            // on one level overlap and the last one drawn mostly covers the rest.
                            foreach (string bomb in level)
                            {
                                bool val = gameScore.wasItCollected((WorldMapConfiguration)w, bomb);
                                Color temp=Color.Black;
                                // Collected bombs tint the figure light gray (200, 200, 200) and
                                // uncollected ones dark red (182, 0, 0). The legend below repeats
                                // these two colors.
                                if (val)
                                {
                                    temp = new Color(200, 200, 200);
                                }
                                else
                                {
                                    temp = new Color(182, 0, 0);
                                }
                                spriteBatch.Draw(man,
                                                    spot+new Vector2(-20,-50), 
                                                    null,
                                                    temp,
                                                    0,
                                                    new Vector2(0, 0),
                                                    1.0f,
                                                    SpriteEffects.None,
                                                    0.981f);
                            }
                        }
                        // Advanced for every inner list, empty ones included, so levelIndex stays
                        // equal to the level's position and matches the index into the spot list.
                        levelIndex++;
                    }
                }
            }
            

          
            // The legend figures and labels use fixed screen coordinates, so they do not move with
            // the viewport size or the map's position.
            spriteBatch.Draw(man,
                    new Vector2(350,490),
                    null,
                    new Color(182, 0, 0),
                    0,
                    new Vector2(0, 0),
                    1.0f,
                    SpriteEffects.None,
                    0.981f);
            spriteBatch.DrawString(textFont,
                "Casualties:",
                new Vector2(150,500),
                new Color(75, 75, 75),
                0.0f,
                Vector2.Zero,
                1.0f,
                SpriteEffects.None,
                0.990f);
            
            
            spriteBatch.Draw(man,
                    new Vector2(350,540),
                    null,
                    new Color(200, 200, 200),
                    0,
                    new Vector2(0, 0),
                    1.0f,
                    SpriteEffects.None,
                    0.981f);
            spriteBatch.DrawString(textFont,
                "Lives saved:",
                new Vector2(150,550),
                new Color(75, 75, 75),
                0.0f,
                Vector2.Zero,
                1.0f,
                SpriteEffects.None,
                0.990f);

            
            spriteBatch.End();
        }

        /// <summary>
        /// Returns the stored point only when the world has a list and levelNum is below its
        /// length; otherwise it returns (-1, -1). For example, COUNTRYWORLD level 6 has only five
        /// entries, so it yields (-1, -1). A negative levelNum passes the length test, and the list
        /// indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        public Vector2 getLevelLocation(WorldMapConfiguration world, int levelNum)
        {
            List<Vector2> spots;
            if (spotLocations.TryGetValue(world, out spots) && spots.Count > levelNum)
            {
                return spots[levelNum];
            } else {
                return new Vector2(-1, -1);
            }
        }

        /// <summary>
        /// Assigning through the indexer replaces any earlier list, so calling this again rebuilds
        /// the spots without duplicates. The count from numLevelsInThisWorld is only the starting
        /// capacity. The real lengths come from the Add calls: 11 for the hub, 5 for the country, 7
        /// for training and 18 for the city, and worlds not filled here read (-1, -1) for every
        /// level.
        /// </summary>
        public void fillLevelSize(ScoreKeeper scoreKeeper)
        {
            spotLocations[WorldMapConfiguration.HUBWORLD] = new List<Vector2>(scoreKeeper.numLevelsInThisWorld(WorldMapConfiguration.HUBWORLD));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(153, 357));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(231, 357));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(324, 357));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(401, 357));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(472, 357));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(569, 357));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(727, 357));
            // Hub levels 7 to 10 keep places in the list so any later index stays aligned, but
            // their (-1, -1) value makes Draw show the question mark instead.
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(-1, -1));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(-1, -1));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(-1, -1));
            spotLocations[WorldMapConfiguration.HUBWORLD].Add(new Vector2(-1, -1));
            
            spotLocations[WorldMapConfiguration.COUNTRYWORLD] = new List<Vector2>(scoreKeeper.numLevelsInThisWorld(WorldMapConfiguration.COUNTRYWORLD));
            // This world has five spots against the seven levels WorldRules gives it, so levels 5
            // and 6 fall outside the list and read as (-1, -1).
            spotLocations[WorldMapConfiguration.COUNTRYWORLD].Add(new Vector2(570, 326));
            spotLocations[WorldMapConfiguration.COUNTRYWORLD].Add(new Vector2(649, 248));
            spotLocations[WorldMapConfiguration.COUNTRYWORLD].Add(new Vector2(744, 248));
            spotLocations[WorldMapConfiguration.COUNTRYWORLD].Add(new Vector2(842, 248));
            spotLocations[WorldMapConfiguration.COUNTRYWORLD].Add(new Vector2(938, 248));
            
            spotLocations[WorldMapConfiguration.TRAININGWORLD] = new List<Vector2>(scoreKeeper.numLevelsInThisWorld(WorldMapConfiguration.TRAININGWORLD));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(325, 325));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(504, 143));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(599, 143));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(696, 143));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(791, 143));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(890, 143));
            spotLocations[WorldMapConfiguration.TRAININGWORLD].Add(new Vector2(985, 143));
            
            spotLocations[WorldMapConfiguration.CITYWORLD] = new List<Vector2>(scoreKeeper.numLevelsInThisWorld(WorldMapConfiguration.CITYWORLD));
            // The city's 18 points trace a loop: right along y 390, down the column at x 1046,
            // back left along y 601, then up the column at x 670.
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(714, 390));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(771, 390));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(826, 390));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(883, 390));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(940, 390));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(997, 390));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(1046, 435));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(1046, 498));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(1046, 560));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(996, 601));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(941, 601));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(884, 601));
            
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(828, 601));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(772, 601));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(715, 601));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(670, 560));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(670, 484));
            spotLocations[WorldMapConfiguration.CITYWORLD].Add(new Vector2(670, 434));
        }
    }


}
