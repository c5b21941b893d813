/*
 * Runs one level of a tile-based platformer. A text file of characters becomes a Tile grid, plus
 * lists of gems, bombs and Spoilers (enemies, NPCs, obstacles and vehicles), and a Player is
 * placed at the file's start point. The constructor builds this structure without textures, so
 * loadItsTilesAndSounds must run before the level is drawn; resetLevel and resetLevelAndTiles
 * rebuild it from the same file. Each Update runs scheduled jobs, enemies and collectibles once
 * per world-speed pass, then updates the player. UpdateToCurrentTime and
 * StreamedUpdateToCurrentTime replay level time with player collisions off, and processTodo
 * applies event and schedule reactions that rewrite tiles or publish level switches.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace MimeNex
{
    /// <summary>
    /// Tile coordinates are column x and row y. Each tile is SCREENEDGE (64) pixels wide and 48
    /// pixels tall, so pixel (x, y) lies in column floor(x / 64) and row floor(y / 48).
    /// </summary>
    public class Level : IDisposable
    {
        /// <summary>
        /// Row indices of the ground and subway floors: 7 * 48 = 336 = GROUNDLEVEL and 13 * 48 =
        /// 624 = SUBWAYLEVEL. areStairsHere uses them to decide which neighbouring column to test.
        /// </summary>
        public const int groundHeight = 7;
        public const int subHeight = 13;
        /// <summary>
        /// Used throughout as the tile width in pixels; the tile height appears as the literal 48.
        /// </summary>
        public const int SCREENEDGE = 64;
        public const float stairSpeed = 75f;
        private const int EntityLayer = 2;

        // Entities in the level.

        public static bool boundingBoxDebug = false;
        public static bool positionDebug = false;
        public static bool enemyBoundingBoxTest = false;
        public static bool ProximityRectangleTest = false;
        public static bool boundingBoxTest = false;
    
        private bool buildingDebug = false;
        public bool ENEMY_NAME_DEBUG = false;
        public bool ENEMY_POSITION_DEBUG = false;
        public bool COLLECTIBLE_SERIAL_NUMBER_DEBUG = false;
        /// <summary>
        /// Indexed [column, row]. BuildLevelStructure replaces the whole array, and processTodo and
        /// LoadTiles swap single cells.
        /// </summary>
        private Tile[,] tiles;
        public bool debugTileLayout = false;
        public bool collectibleDebug = false;
        public bool levelNumberDEBUG = false;

        // Key locations in the level.
        private static readonly Point InvalidPosition = new Point(-1, -1);
        /// <summary>
        /// Pixel y of the ground and subway floors, exactly rows 7 and 13. The corner-placement
        /// methods put the player at these heights, and GetCollision divides them by 48 to find the
        /// wall rows.
        /// </summary>
        public static int GROUNDLEVEL = 336;
        public static int SUBWAYLEVEL = 624;

        protected int tooltipZ = 0;
        private bool customBackground = false;
        private List<Collectible> gems = new List<Collectible>();
        /// <summary>
        /// Every Spoiler in play shares this list: enemies, NPCs, obstacles and vehicles, told
        /// apart by spoilerType. vehicleHere and GetObstacleAt filter it by type.
        /// </summary>
        private List<Spoiler> enemies = new List<Spoiler>();
        /// <summary>
        /// Filled only by BARRICADE jobs in DoTheJob; Draw draws these, but UpdateEnemies does not
        /// update them.
        /// </summary>
        private List<Spoiler> barricades = new List<Spoiler>();
        //to add enemies during updates.
        private List<Spoiler> enemiesQueue = new List<Spoiler>();
        public List<Vehicle> levelTraffic = new List<Vehicle>();
        public List<string> soundQueue = new List<string>();
        /// <summary>
        /// Bombs are kept apart from other collectibles so UpdateCollectibles can count them for
        /// the all-bombs-collected event. The 10 is only the initial capacity.
        /// </summary>
        private List<Collectible> bombs = new List<Collectible>(10);

        /// <summary>
        /// Stays at (-1, -1) unless LoadExitTile records an exit centre. UpdatePlayer tests the
        /// player's rectangle against this point.
        /// </summary>
        private Point exit = InvalidPosition;
        private Random random = new Random(354668);
        /// <summary>
        /// Set once the no-bombs-left event has been published, so the event fires only one time;
        /// resetLevel clears it.
        /// </summary>
        public bool LEVELTRIGGER_HAS_FIRED_no_bombs_left = false;
        public bool isDemoMode = false;
        /// <summary>
        /// Bomb census carried across UpdateCollectibles calls. UpdateEnemies recounts
        /// numberOfHeldBombs every pass, and the previous/current pair lets the event wait until
        /// the count has stayed at or below zero for two calls in a row.
        /// </summary>
        private int numberOfHeldBombs = 0;
        private int previousBombCensus = 0;
        private int currentBombCensus = 0;

        // Level game state.
        public TILESET levelTheme = TILESET.CITY;
        /// <summary>
        /// Top-left pixel of the '3' tile, or (192, SUBWAYLEVEL) when the file has none.
        /// </summary>
        private Vector2 start;
        private bool timeRemaining = true;
        private int localScore = 0;
        /// <summary>
        /// Pixel x of the level's left and right edges. UpdatePlayer compares the player's
        /// rectangle with them to set PlayerEdgeValue.
        /// </summary>
        private int leftSide = 0;
        private int rightSide = 0;
        public int levelWidth;
        /// <summary>
        /// levelWidth columns * 64 and the line count * 48; for example, a 20-by-15 file gives 1280
        /// by 720 pixels.
        /// </summary>
        public int pixelLevelWidth;
        public int pixelLevelHeight;
        private bool trainDebug = false;
        /// <summary>
        /// Pixel x values set while reading 'S' and 's' tiles. Tiles are read row by row, left to
        /// right, so when a file holds several of these characters, the last one read wins.
        /// </summary>
        public int PROTECTED_STAIRLOCATION = 0;
        public int STAIR_ENTRANCE = 0;
        public int STAIR_EXIT = 0;

        public int STAIRLOWER_PROTECTED_LOCATION = 0;
      
        public int levelNumber = 0;


        public static int DOOR_NUMBER_1 = 144;
        public static int DOOR_NUMBER_2 = 456;
        public static int DOOR_NUMBER_3 = 768;
        public static int DOOR_NUMBER_4 = 1104;

        public readonly Color Color = new Color(75, 75, 75);

        public string tileFilePath;
        public string worldPath;
        private SpriteFont endGameFont;
        private SpriteFont DEBUG_FONT;
        protected Microsoft.Xna.Framework.Graphics.Texture2D spot;

        public Microsoft.Xna.Framework.Rectangle globalSafeArea;

        private Texture2D layers;

        private int eventID = 0;
        public Player player;
        public PlatformerGSM.WorldMapConfiguration levelWorldMapConfig;
     
        public bool hideVehicle = false;

        private bool reachedExit;
        /// <summary>
        /// True while tile textures and queued sounds are loaded. loadItsTilesAndSounds loads only
        /// while it is false; resetIfTileTextureWasLoaded, resetLevelAndTiles and Dispose clear it.
        /// </summary>
        private bool wasLoaded = false;
        /// <summary>
        /// Holds seconds, not milliseconds: LeaveLevel stores whole seconds, and
        /// StreamedUpdateToCurrentTime advances the value by the frame length.
        /// </summary>
        private float timeMillisecondsWhenLeft = 0;
        public bool thereIsNoTunnel = true;

        private ContentManager content;
        /// <summary>
        /// UpdatePlayer sets -1 after the player touches the left edge and 1 after the right edge;
        /// nothing in this class sets it back to 0.
        /// </summary>
        private int playerEdgeValue = 0;
        /// <summary>
        /// Number of schedule, enemy and collectible passes per Update. It is read on every loop
        /// test, so stopLevelFF can end the loop early.
        /// </summary>
        private int levelWorldSpeed = 0;

        private Collectible temporaryCollectible;
        private Color[] pixelizedPerson;
        private Color[] pixelizedObject;

        /// <summary>
        /// What level is to the left?
        /// </summary>
        private int levelNumToLeft = 0;

        public int LevelNumToLeft
        {
            get { return levelNumToLeft; }
            set { levelNumToLeft = value; }
          
        }


        /// <summary>
        /// What level is to the right?
        /// </summary>
        private int levelNumToRight = 0;

        public int LevelNumToRight
        {
            get { return levelNumToRight; }
            set {  levelNumToRight = value; }
        }

        /// <summary>
        /// What level is to the left on the lower level?
        /// </summary>
        private int subLevelNumToLeft = 0;

        public int SubLevelNumToLeft
        {
            get { return subLevelNumToLeft; }
            set { subLevelNumToLeft = value; }

        }

        /// <summary>
        /// What level is to the right on the lower level?
        /// </summary>
        private int subLevelNumToRight = 0;
        public int SubLevelNumToRight
        {
            get { return subLevelNumToRight; }
            set { subLevelNumToRight = value; }
        }

        private SoundEffect exitReachedSound;
        
        

        private int counter = 0;

        public int TooltipZ
        {
            get { return tooltipZ; }
        }

        public Vector2 Start
        {
            get { return start; }
        }

        public bool TimeRemaining
        {
            get { return timeRemaining; }
            set { timeRemaining = value; }
        }

        public int LocalScore
        {
            get { return localScore; }
            set { localScore = value; }
        }

        public Player Player
        {
            get { return player; }
        }

        public bool ReachedExit
        {
            get { return reachedExit; }
        }

        public ContentManager Content
        {
            get { return content; }
        }

        public int PlayerEdgeValue
        {
            get { return playerEdgeValue; }
            set { playerEdgeValue = value; }
        }

        /// <summary>
        /// Reads and writes straight through to the player created in the constructor.
        /// </summary>
        public Vector2 PlayerLocation
        {
            get { return player.Position; }
            set { player.Position = value; }
        }

        /// <summary>
        /// Returns the stored leave time, the same value GetExactlyWhenLeftLevel returns.
        /// </summary>
        public float getTimeLeft()
        {
            return timeMillisecondsWhenLeft;
        }

        public void AddTraffic(List<VehicleStatus> theVehicles)
        {
            // add traffic to level
            foreach (VehicleStatus s in theVehicles)
            {
            }
        }



        /// <summary>
        /// Maps a StageLocation to the layer depth that DrawTiles passes to SpriteBatch.Draw; any
        /// value not listed gets 0. BUILDINGS (0.01) sits just above BEHIND_BUILDINGS (0.009), and
        /// STAIR_ENTRANCE (0.11) just above STAIRS (0.1).
        /// </summary>
        public float getStageLocation(PlatformerGSM.StageLocation myLocation)
        {

            switch (myLocation)
            {
                case (PlatformerGSM.StageLocation.ONPLATFORM):
                    return 0.4f;
                case (PlatformerGSM.StageLocation.ONSTAIRS):
                    return 0.09f;
                case (PlatformerGSM.StageLocation.BEHIND_VEHICLES):
                    return 0.049f;
                case (PlatformerGSM.StageLocation.FRONTPROP):
                    return 0.03f;
                case (PlatformerGSM.StageLocation.BEHIND_FRONTSCENERY):
                    return 0.025f;
                case (PlatformerGSM.StageLocation.BEHIND_BUILDINGS):
                    return 0.009f;
                case (PlatformerGSM.StageLocation.BUILDINGS):
                    return 0.01f;
                case (PlatformerGSM.StageLocation.STAIRS):
                    return 0.1f;
                case (PlatformerGSM.StageLocation.STAIR_ENTRANCE):
                    return 0.11f;

                default:
                    return 0f; 
                 
            }
          
        }
        

        /// <summary>
        /// Each level owns a new ContentManager rooted at Content, so its assets can be unloaded
        /// with it. The tile file path is Content/Levels/{path}/{number}.txt; for example, path
        /// City and number 4 give Content/Levels/City/4.txt. BuildLevelStructure must run before
        /// the Player is created, because reading the '3' tile is what sets start. Tile textures
        /// and the background are not loaded here; loadItsTilesAndSounds does that later.
        /// </summary>
        public Level(IServiceProvider serviceProvider, string path, int thisLevelsNumber, bool specialBackground, PlatformerGSM.WorldMapConfiguration worldConfig, Microsoft.Xna.Framework.Rectangle safeArea, PlayerIndex? playerIndex)
        {
            levelNumber = thisLevelsNumber;
            content = new ContentManager(serviceProvider, "Content");
            tileFilePath = "Content/Levels/" + path + "/" + thisLevelsNumber + ".txt";
            worldPath = path;
            customBackground = specialBackground;
            levelWorldMapConfig = worldConfig;

            globalSafeArea = safeArea;

            soundQueue = new List<string>();

            spot = Content.Load<Texture2D>("Sprites/Player/spot"); // spot for invalid looks
            DEBUG_FONT = Content.Load<SpriteFont>("Fonts/helvetica");

            exitReachedSound = Content.Load<SoundEffect>("Sounds/ExitReached");
            BuildLevelStructure(tileFilePath);


            // A '3' tile at column 0, row 0 also yields (0, 0), so it is treated the same as
            // having no start tile.
            if (start == Vector2.Zero)
            {
                start = new Vector2(192, SUBWAYLEVEL); // just drop the poor guy from the sky
            }

            player = new Player(this, start, playerIndex);
            theSwitchLevelToDo = new List<Todo>();
        
        }


        public virtual void addListenerForEvent(int listeningID)
        {
            eventID = listeningID;
            EventRouter.Subscribe(PlatformerGSM.LevelEvent.eventFiring, new EventRouter.Handler(processEventAction));
        }


        public virtual void processEventAction(EventRouter.Event evt)
        {
            int eventAction = (int)evt.Data[0];
        
            if (getCallersLevel(evt.Sender) == this.levelNumber)
            {
                triggeredThingsToDo = MapList.levelSchedule.CheckTriggeredEvents(eventAction, levelNumber);
                if (triggeredThingsToDo != null)
                {
                    foreach (Todo thingsToDo in triggeredThingsToDo)
                    {
                        processTodo(thingsToDo);
                    }
                }
            }

        }

        public void modifyLevelByNPC(Todo thingToDo)
        {
            processTodo(thingToDo);
        }


        private List<Todo> triggeredThingsToDo = new List<Todo>();
        private List<Todo> thingsToDo = new List<Todo>();
        private List<Todo> theSwitchLevelToDo = new List<Todo>();


        public void addToTodoQueue(Todo thingToDo)
        {
            theSwitchLevelToDo.Add(thingToDo);
        }

        /// <summary>
        /// Requires a non-empty queue, because index 0 is read without a check. Update satisfies
        /// this by testing Count first.
        /// </summary>
        public void processTodoQueue()
        {
            processTodo(theSwitchLevelToDo[0]);
            theSwitchLevelToDo.Clear();

        }

        /// <summary>
        /// Tile reactions overwrite the cell at PositionToDo, read as (column, row), with a new
        /// tile. GetTileAndItsTexture loads any texture immediately, so the change shows without
        /// another LoadTiles. FALL changes nothing.
        /// </summary>
        public void processTodo(Todo thingToDo)
        {
            switch (thingToDo.ReactionToHave)
            {
                case ObstacleEventReactions.OPEN:
                    tiles[(int)thingToDo.PositionToDo.X, (int)thingToDo.PositionToDo.Y] = GetTileAndItsTexture("NULL", TileCollision.Passable);
                    break;
                case ObstacleEventReactions.SHUT:
                    tiles[(int)thingToDo.PositionToDo.X, (int)thingToDo.PositionToDo.Y] = GetTileAndItsTexture("BlockDoor", TileCollision.Impassable);
                    break;
                case ObstacleEventReactions.CREATE_BRICK:
                    tiles[(int)thingToDo.PositionToDo.X, (int)thingToDo.PositionToDo.Y] = GetTileAndItsTexture("blue_block", TileCollision.Impassable);
                    break;
                case ObstacleEventReactions.CREATE_INVISIBLE_BRICK:
                    // An empty name gives a textureless Null tile whose collision is Platform, so
                    // it can be stood on but is not drawn.
                    tiles[(int)thingToDo.PositionToDo.X, (int)thingToDo.PositionToDo.Y] = GetTileAndItsTexture("", TileCollision.Platform);
                    break;
                case ObstacleEventReactions.SWITCH_LEVEL_LEFT:
                    // The published list holds the neighbour's level number, 320 and SUBWAYLEVEL,
                    // in that order, with a null sender.
                    List<int> switchLevelParams = new List<int>();
                    switchLevelParams.Add(LevelNumToLeft);
                    switchLevelParams.Add(320);
                    switchLevelParams.Add(SUBWAYLEVEL);
                    EventRouter.Publish(PlatformerGSM.LevelEvent.switch_level, null, switchLevelParams);
                    break;
                case ObstacleEventReactions.SWITCH_LEVEL_RIGHT:
                    switchLevelParams = new List<int>();
                    switchLevelParams.Add(levelNumToRight);
                    switchLevelParams.Add(320);
                    switchLevelParams.Add(SUBWAYLEVEL);
                    EventRouter.Publish(PlatformerGSM.LevelEvent.switch_level, null, switchLevelParams);
                    break;
                case ObstacleEventReactions.FALL:
                    break;
            }
        }



        /// <summary>
        /// THESE FUNCTIONS SIMPLY ALTER THE CHARACTERS ^^^^^^^^ ABOVE , 
        /// VVVVVVVVVVV BELOW. THEY ARE USED BY EVENTS TO MODIFY 
        /// THE OBJECTS AND THE ENEMIES AT GIVEN LOCATIONS
        /// </summary>

        #region "NPC Actions"



        public void DropObjectInVehicle(int tileX, int tileY, Collectible objectDropping)
        {
            // A vehicle counts as here when its bounds touch the tile's 64-by-48 rectangle. With
            // no vehicle, the object is only logged and is not added to any list.
            Vehicle carThere = vehicleHere(tileX, tileY);

            if (carThere != null)
            {
                carThere.setObjectHolding(objectDropping);
                // Listeners receive the vehicle as sender and the dropped object as data.
                EventRouter.Publish(PlatformerGSM.LevelEvent.object_put_in_vehicle, carThere, objectDropping);
               

            }
            else
            {
                System.Console.WriteLine("DESTROYED Object " + objectDropping.SerialNumber);
            }

        }

        /// <summary>
        /// Each NPC helper below finds the Obstacle whose tile matches exactly and logs when none
        /// is there. NPCForceRemoveOnObstacle also returns null in that case.
        /// </summary>
        public void NPCClickOnObstacle(int tileX, int tileY)
        {
            Obstacle theObstacle = GetObstacleAt(tileX, tileY);

            if (theObstacle != null)
            {
                theObstacle.triggerAction(true);
            }
            else
            {
                System.Console.WriteLine("No Object Here");
            }
        }

        public void NPCInduceLaunchFromObstacle(int tileX, int tileY)
        {
            Obstacle theObstacle = GetObstacleAt(tileX, tileY);

            if (theObstacle != null)
            {
                // The launch direction is always Left here.
                theObstacle.LaunchItem(FaceDirection.Left);
            }
            else
            {
                System.Console.WriteLine("No Object Here");
            }
        }

        public void NPCToggleObstacle(int tileX, int tileY)
        {
            Obstacle theObstacle = GetObstacleAt(tileX, tileY);

            if (theObstacle != null)
            {
                theObstacle.AllowForToggle();
                theObstacle.Toggle();
            }
            else
            {
                System.Console.WriteLine("No Object Here");
            }
        }

        public Collectible NPCForceRemoveOnObstacle(int tileX, int tileY)
        {
            Obstacle theObstacle = GetObstacleAt(tileX, tileY);

            if (theObstacle != null)
            {
                return theObstacle.forcedRemoveObject();
            }
            else
            {
                System.Console.WriteLine("No Object Here");
                return null;
            }
        }

        public void NPCStartGrowing(int tileX, int tileY)
        {
            Obstacle theObstacle = GetObstacleAt(tileX, tileY);

            if (theObstacle != null)
            {
                theObstacle.startObjectGrow();
            }
            else
            {
                System.Console.WriteLine("No Object Here");
            }
        }
        public void NPCUnGrowing(int tileX, int tileY, float percent)
        {
            Obstacle theObstacle = GetObstacleAt(tileX, tileY);

            if (theObstacle != null)
            {
                theObstacle.unGrowObject(percent);
            }
            else
            {
                System.Console.WriteLine("No Object Here");
            }
        }

        #endregion

    
        /// <summary>
        /// The first Spoiler in list order that collides with the object takes it, and the method
        /// returns true. Otherwise the object goes to the tile through DropObjectAt and the result
        /// is false, even when DropObjectAt refuses it.
        /// </summary>
        public bool DropObjectInto(int tileX, int tileY, Collectible objectDropping)
        {
            foreach (Spoiler npc in enemies)
            {
                if (npc.collidesWith(objectDropping))
                {
                    npc.setObjectHolding(objectDropping);
                    return true;
                }
            }

            DropObjectAt(tileX, tileY, objectDropping);
            return false;

        }

        /// <summary>
        /// tileX and tileY must lie inside the grid, since tiles is indexed without a bounds check.
        /// Empty, scenery and geometry tiles take the object as a free item. A container tile
        /// passes it to the gem on that tile. Any other tile format, such as Collectable or Stairs,
        /// refuses it with a log line.
        /// </summary>
        public void DropObjectAt(int tileX, int tileY, Collectible objectDropping)
        {
            if (objectDropping == null)
            {
                System.Console.WriteLine("Dont do anything, you aren't holding anything");
            }
            else if (tiles[tileX, tileY].TileFormat == TileType.Null ||
                     tiles[tileX, tileY].TileFormat == TileType.Scenery ||
                     tiles[tileX, tileY].TileFormat == TileType.Geometry)
            {
                AddObjectToLevel(tileX, tileY, objectDropping);
            }
            else if (tiles[tileX, tileY].TileFormat == TileType.Container)
            {
                // When no gem lies on the container tile, the object is left unplaced and only
                // logged.
                if (GetGemsIndexOfObjectAt(tileX, tileY) >= 0)
                {
                    gems[GetGemsIndexOfObjectAt(tileX, tileY)].addToContainer(objectDropping);
                }
                else
                {
                    System.Console.WriteLine("OBJECT NOT FOUND");
                }
            }
            else
            {
                System.Console.Write("Space is not empty, can't place object");
            }

        }


        public int getTooltipZLocation()
        {
            return tooltipZ;
        }

        /// <summary>
        /// Cycles through 0 to 11. The reset happens only once the value exceeds 10, so 10 goes to
        /// 11 and 11 goes back to 0.
        /// </summary>
        public void increaseTooltipZ()
        {
            if (tooltipZ > 10)
                tooltipZ = 0;
            else
            {
                tooltipZ++;
            }
        }

        /// <summary>
        /// Enemies and NPCs go to enemiesQueue rather than enemies, so they join at the start of
        /// the next UpdateEnemies instead of during its loop. Any other spoiler type is ignored.
        /// </summary>
        public void DropSpoilerAt(Spoiler spoilerDropping)
        {
            switch (spoilerDropping.spoilerType)
            {
                case SpoilerType.ENEMY:
                    enemiesQueue.Add((Enemy)spoilerDropping);
                    break;
                case SpoilerType.NPC:
                    enemiesQueue.Add((NPC)spoilerDropping);
                    break;
            }

        }


        /// <summary>
        /// Places the object at its tile's top-left pixel; tile (3, 7) gives (192, 336).
        /// File-loaded gems and bombs sit at the tile centre instead. Only bombs go to the bomb
        /// list and so count toward the bomb census; every other type, bomb bags included, lands in
        /// gems.
        /// </summary>
        public void AddObjectToLevel(int tileX, int tileY, Collectible objectDropping)
        {
            objectDropping.Position = new Vector2(tileX * Level.SCREENEDGE, tileY * 48);
            switch (objectDropping.TheObjectType)
            {
                case (TypeOfObject.aBomb):
                    bombs.Add(objectDropping);
                    break;
                case (TypeOfObject.aGem):
                    gems.Add(objectDropping);
                    break;
                case (TypeOfObject.aMoneyBag):
                    gems.Add(objectDropping);
                    break;
                case (TypeOfObject.aBombBag):
                    gems.Add(objectDropping);
                    break;
                default:
                    gems.Add(objectDropping);
                    break;
            }
        }


       /// <summary>
       /// Returns the first vehicle in enemies whose bounds touch the tile's 64-by-48 rectangle, or
       /// null.
       /// </summary>
       public Vehicle vehicleHere(int tileX, int tileY)
        {
            foreach (Spoiler npc in enemies)
            {
                if (npc.spoilerType == SpoilerType.VEHICLE)
                {
                    if(npc.IsTouching(new Rectangle(tileX * Level.SCREENEDGE, tileY * 48, Level.SCREENEDGE, 48)))
                    {
                        return (Vehicle)npc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the object at this location. Remove it from the level tiles when doing so. !!!
        /// </summary>
        /// <param name="tileX"></param>
        /// <param name="tileY"></param>
        /// <param name="personDoingTheGetting"></param>
        /// <returns></returns>
        public Collectible GetObjectAt(int tileX, int tileY, Spoiler personDoingTheGetting)
        {
            // Sources are tried in a fixed order: a vehicle on the tile, a Collectable tile, a
            // container tile, the gem and bomb lists by exact tile, and finally any Spoiler
            // colliding with the getter. The first source that applies decides the result, even
            // when it yields null.
            Vehicle carThere = vehicleHere(tileX, tileY);

            if (carThere != null)
            {
                return carThere.getTopObject();
            }
            
            else if (tileX < 20 && tiles[tileX,tileY].TileFormat == TileType.Collectable)
            {
                // Tile checks run only for columns 0 to 19; further right the lists are searched
                // directly. The tile is emptied before the list removal.
                tiles[tileX, tileY].TileFormat = TileType.Null;
                return removeObjectFromList(tileX, tileY);
            }
            else if (tileX < 20 && tiles[tileX, tileY].TileFormat == TileType.Container)
            {
                // The container gem found on the tile stays in gems; its
                // NPCRemoveObjectFromContainer call supplies the returned object.
                return gems[GetGemsIndexOfObjectAt(tileX, tileY)].NPCRemoveObjectFromContainer();
            }
            else
            {
                // Removing inside the foreach works only because the method returns at once,
                // before the enumerator advances.
                foreach (Collectible gem in gems)
                {
                    if(gem.TileXPosition == tileX && gem.TileYPosition == tileY)
                    {
                        Collectible thisCollectible = gem;
                        gems.Remove(gem);
                        return thisCollectible;
                    }
                    
                }
                foreach (Collectible bomb in bombs)
                {
                    if (bomb.TileXPosition == tileX && bomb.TileYPosition == tileY)
                    {
                        Collectible thisCollectible = bomb;
                        bombs.Remove(bomb);
                        return thisCollectible;
                    }

                }
                // An NPC that collides with the getter hands over what it holds, whichever tile
                // was asked for.
                foreach (Spoiler npc in enemies)
                {
                    if (npc.collidesWith(personDoingTheGetting))
                    {
                        return npc.takeObjectHolding();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the gems index of the first gem on exactly this tile, or -1 when none matches or
        /// the list is empty.
        /// </summary>
        public int GetGemsIndexOfObjectAt(int tileX, int tileY)
        {
            int iterator = 0;
            foreach (Collectible gem in gems)
            {
                if (gem.TileXPosition == tileX && gem.TileYPosition == tileY)
                {
                    return gems.IndexOf(gem);
                }
                System.Console.Write(" nothing here ");
                iterator++;
            }
            return -1;
        }

        /// <summary>
        /// Only spoilers of type OBSTACLE are checked; the first exact tile match is returned,
        /// otherwise null.
        /// </summary>
        public Obstacle GetObstacleAt(int tileX, int tileY)
        {
            int iterator = 0;
            foreach (Spoiler e in enemies)
            {
                if (e.spoilerType == SpoilerType.OBSTACLE)
                {
                    if (e.TileXPosition == tileX && e.TileYPosition == tileY)
                    {
                        return (Obstacle)e;
                    }
                    System.Console.Write(e.Name + " not here ");
                    iterator++;
                }
            }
            return null;
        }

        public Collectible removeObjectFromList(int tileX, int tileY)
        {
            Collectible thisCollectible;

            // A map's item falls from its tile onto the floor below, so the first item in the
            // column at or below the tile's row is taken; bombs are tried only if no gem matches.
            foreach (Collectible gem in gems)
            {
                thisCollectible = gem;
                // Asking for column 6, row 4 matches a gem at column 6, row 7 if that gem comes
                // first in the list.
                if (thisCollectible.TileXPosition == tileX && thisCollectible.TileYPosition >= tileY)
                {
                    // RemoveAt followed by return leaves the loop before the enumerator advances,
                    // so changing the list here does not throw.
                    gems.RemoveAt(gems.IndexOf(thisCollectible));
                    return thisCollectible;
                }
            }

            foreach (Collectible bomb in bombs)
            {
                thisCollectible = bomb;
                if (thisCollectible.TileXPosition == tileX && thisCollectible.TileYPosition >= tileY)
                {
                    bombs.RemoveAt(bombs.IndexOf(thisCollectible));
                    return thisCollectible;
                }
            }
            return null;

        }


        /// <summary>
        /// Tests the tile one row above the position's row: row floor(y / 48) - 1 in column floor(x
        /// / 64). For (200, 336) that is column 3, row 6. If that tile is not Stairs, a position
        /// whose row index is at most groundHeight also tests the column to the left (column 2
        /// here), and one whose row index is at least subHeight tests the column to the right.
        /// </summary>
        public bool areStairsHere(Vector2 position)
        {
            //stops from accessing array of tile outside of bounds
             if (position.X < Level.SCREENEDGE || position.X >= pixelLevelWidth - Level.SCREENEDGE || position.Y >= pixelLevelHeight || position.Y <= 0)
             {
                // The pixel bounds keep the column and its neighbours on either side inside the
                // grid.
                return false;
             }

             else
             {

                 if (tiles[(int)Math.Floor(position.X / Level.SCREENEDGE), (int)Math.Floor(position.Y / 48) - 1].TileFormat == TileType.Stairs) return true;
                 else if (tiles[(int)Math.Floor(position.X / Level.SCREENEDGE), (int)Math.Floor(position.Y / 48) - 1].TileFormat == TileType.Stairs)
                {
                    return true;
                }
                else if (Math.Floor(position.Y / 48) <= Level.groundHeight && tiles[(int)Math.Floor(position.X / Level.SCREENEDGE - 1), (int)Math.Floor(position.Y / 48) - 1].TileFormat == TileType.Stairs)
                {
                    //move one tile to the left, and check
                    return true;

                }
                else if (Math.Floor(position.Y / 48) >= Level.subHeight && tiles[(int)Math.Floor(position.X / Level.SCREENEDGE + 1), (int)Math.Floor(position.Y / 48) - 1].TileFormat == TileType.Stairs)
                {
                    // move one tile to the right, and check
                    return true;
                }

                return false;
            }

            
        }



        /// <summary>
        /// Checks the same cell as areStairsHere, the row above the position's row, but looks for
        /// an EndStair tile (the 's' character) and tests no neighbours.
        /// </summary>
        public bool areStairsExitHere(Vector2 position)
        {
            //stops from accessing array of tile outside of bounds
            if (position.X <= 0 || position.X >= pixelLevelWidth || position.Y >= pixelLevelHeight || position.Y <= 0)
            {
                return false;
            }

            else if (tiles[(int)Math.Floor(position.X / Level.SCREENEDGE), (int)Math.Floor(position.Y / 48) - 1].TileFormat == TileType.EndStair) return true;
            else
            {
                return false;
            }


        }

        public void movePlayerToGroundLeftCorner()
        {
            // One tile in from the left on the ground row. The right-hand variants stop one tile
            // short of the right edge.
            player.Position = new Vector2(SCREENEDGE, GROUNDLEVEL);
        }

        /// <summary>
        /// rightSide - 64, so a 20-column level gives 1280 - 64 = 1216.
        /// </summary>
        public void movePlayerToGroundRightCorner()
        {
            player.Position = new Vector2(rightSide - Level.SCREENEDGE, GROUNDLEVEL);
        }

        public void movePlayerToSubLeftCorner()
        {
            player.Position = new Vector2(SCREENEDGE, SUBWAYLEVEL);
        }

        public void movePlayerToSubRightCorner()
        {
            player.Position = new Vector2(rightSide - Level.SCREENEDGE, SUBWAYLEVEL);
        }

        public void movePlayerTo(Vector2 newPosition)
        {
            player.Position = newPosition;
        }

        public void movePlayerToTiledStartPosition()
        {
            player.Position = start;
        }

        /// <summary>
        /// Stores gameTime's total seconds truncated to a whole number, so 12.7 s becomes 12.
        /// StreamedUpdateToCurrentTime later catches up from this value.
        /// </summary>
        public void LeaveLevel(TimeSpan gameTime)
        {
            timeMillisecondsWhenLeft = (int)gameTime.TotalSeconds;
        }

        #region Load Tile Level Structure

        /// <summary>
        /// The lists are cleared first because BuildLevelStructure re-adds every gem, bomb and
        /// file-placed enemy while reading the file; without the Clear calls, each reset would
        /// duplicate them. resetIfTileTextureWasLoaded runs on the old grid and clears wasLoaded,
        /// so the next loadItsTilesAndSounds loads textures for the rebuilt tiles.
        /// updatedCollectedBombs then reapplies the collected flags kept in GAME_STATS, so items
        /// collected before the reset stay collected.
        /// </summary>
        public void resetLevel()
        {
            gems.Clear();
            bombs.Clear();
            enemies.Clear();
            barricades.Clear();
            this.Player.Reset();
            resetIfTileTextureWasLoaded();
            BuildLevelStructure(tileFilePath);
            LEVELTRIGGER_HAS_FIRED_no_bombs_left = false;
            theSwitchLevelToDo.Clear();
          
            timeMillisecondsWhenLeft = 0;
            updatedCollectedBombs();
            
            TimeRemaining = true;
        }

        /// <summary>
        /// Clears wasLoaded and every tile's TextureWasLoaded so LoadTiles loads them again. It
        /// needs tiles to exist already and walks the current grid's dimensions.
        /// </summary>
        public void resetIfTileTextureWasLoaded()
        {
            wasLoaded = false;
            for (int y = 0; y < Height; ++y)
            {
                for (int x = 0; x < Width; ++x)
                {

                    tiles[x, y].TextureWasLoaded = false;
                }
            }

        }


        /// <summary>
        /// Does the same as resetLevel, then loads textures and queued sounds straight away.
        /// </summary>
        public void resetLevelAndTiles()
        {
            resetLevel();
            wasLoaded = false;
            loadItsTilesAndSounds();
        }

        /// <summary>
        /// The round trip through TimeSpan leaves the seconds value, truncated to an int, so 12.5
        /// gives 12.
        /// </summary>
        public int GetWhenLeftLevel()
        {
            return (int)TimeSpan.FromSeconds(timeMillisecondsWhenLeft).TotalSeconds;
        }

        public float GetExactlyWhenLeftLevel()
        {
            return timeMillisecondsWhenLeft;
        }

        /// <summary>
        /// Loads once per load cycle. Queued names are loaded as Sounds/{name} and the queue is
        /// emptied, then LoadTiles loads the background and tile textures. The returned
        /// SoundEffects are not kept here; the ContentManager caches them, so a later Load with the
        /// same name returns the loaded asset.
        /// </summary>
        public void loadItsTilesAndSounds()
        {
            if (!wasLoaded)
            {
                wasLoaded = true;

                foreach (string soundName in soundQueue)
                {
                    Content.Load<SoundEffect>("Sounds/" + soundName);
                }
                soundQueue.Clear();
                LoadTiles(worldPath, customBackground);
            }

        }


        /// <summary>
        /// Iterates over every tile in the structure file and loads its
        /// appearance and behavior. This method also validates that the
        /// file is well-formed with a player start point, exit, etc.
        /// </summary>
        /// <param name="path">
        /// Path to a tile file, relative to the game content directory.
        /// </param>
        private void BuildLevelStructure(string path)
        {
            // Load the level and ensure all of the lines are the same length.
            int width;
            // Counts lines, not pixels; it is multiplied by 48 below.
            int pixelheight = 0;
            List<string> lines = new List<string>();
            using (Stream fileStream = TitleContainer.OpenStream(path))
            using (StreamReader reader = new StreamReader(fileStream))
            {
                // The first line sets the width for every line. An empty file gives a null first
                // line, and reading its Length throws.
                string line = reader.ReadLine();
                width = line.Length;
                levelWidth = width;
                pixelLevelWidth = levelWidth * Level.SCREENEDGE;

                while (line != null)
                {
                    pixelheight++;
                    lines.Add(line);
                    // The reported line number is 1-based, because lines.Count already includes
                    // the offending line.
                    if (line.Length != width)
                        throw new Exception(String.Format("The length of line {0} is different from all preceeding lines.", lines.Count));
                    line = reader.ReadLine();
                }

                pixelLevelHeight = pixelheight * 48;
                System.Console.WriteLine("=============================== LEVEL TILE HEIGH: " + pixelheight);
            }

            // Allocate the tile grid.
            tiles = new Tile[width, lines.Count];

            // Loop over every tile position,
            for (int y = 0; y < Height; ++y)
            {
                // The array is [width, lines] while the text is read [y][x], so character x of
                // line y becomes column x, row y. Rows are read top to bottom, so a row-0 theme
                // character is seen before any building, prop or trash-can character in the rows
                // below, and LoadTile depends on that.
                for (int x = 0; x < Width; ++x)
                {
                    // to load each tile.
                    char tileType = lines[y][x];
                    tiles[x, y] = LoadTile(tileType, x, y);

                }
            }

            rightSide = levelWidth * Level.SCREENEDGE;
            

            leftSide = 0;
            rightSide = (levelWidth) * Level.SCREENEDGE;
        }

        /// <summary>
        /// Loads the background and the textures of all tiles not loaded yet.
        /// </summary>
        private void LoadTiles(string path, bool customBackground)
        {
            System.Console.WriteLine("Level " + levelNumber + "LoadTiles()");

            // With customBackground the path is Backgrounds/{path}/{levelNumber}, for example
            // Backgrounds/City/4; otherwise the plain White background is used.
            if (customBackground)
            {
                layers = Content.Load<Texture2D>("Backgrounds/" + path + "/" + levelNumber);
            }
            else
            {
                layers = Content.Load<Texture2D>("Backgrounds/White");
            }

            endGameFont = content.Load<SpriteFont>("Fonts/levelNumGameFont");

            for (int y = 0; y < Height; ++y)
            {
                for (int x = 0; x < Width; ++x)
                {
                    // Each tile not yet loaded is replaced by a new one built from its TextureName
                    // and Collision, so GetTileAndItsTexture's name rules reassign its TileType.
                    if (!tiles[x, y].TextureWasLoaded)
                    {
                        tiles[x, y] = GetTileAndItsTexture(tiles[x, y].TextureName, tiles[x, y].Collision);
                    }
                }
            }

            leftSide = 0;
            rightSide = levelWidth * Level.SCREENEDGE;
        }

        /// <summary>
        /// Load a tile! If it should be a level.
        /// </summary>
        /// <param name="tileType">The char in the file that was given, makes it an industrial, a bank tile, etc.</param>
        /// <param name="x"></param>
        /// <param name="y">Location used for starting positions etc.</param>
        private Tile LoadTile(char tileType, int x, int y)
        {

            // Each file character yields one tile and may, as a side effect, add a gem, bomb,
            // enemy or obstacle to the lists, or set a level-wide field. Theme and flag characters
            // take effect only on row 0; elsewhere they are plain empty tiles. A character with no
            // case throws NotSupportedException naming its position.
            switch (tileType)
            {
                //Level Theme Types
                case ('T'):
                        if (y == 0)
                        {
                            // trainDebug is false, so a row-0 'T' sets thereIsNoTunnel to false.
                            if (trainDebug) thereIsNoTunnel = true;
                            else thereIsNoTunnel = false;
                        }
                    return new Tile(null, "", TileCollision.Passable, TileType.Null);


                case ('0'):
                        if (y == 0)
                        {
                            levelTheme = TILESET.CITY;
                        }
                    return new Tile(null, "", TileCollision.Passable, TileType.Null);

                case ('6'):
                        if (y == 0)
                        {
                            // A row-0 '6' turns on demo mode: UpdatePlayer stops calling
                            // Player.Update, and Draw skips the player.
                            isDemoMode = true;
                        }
                    return new Tile(null, "", TileCollision.Passable, TileType.Null);

                case ('9'):
                        if (y == 0)
                        {
                            levelTheme = TILESET.RESEDENTAIL;
                        }
                     return new Tile(null, "", TileCollision.Passable, TileType.Null);
                                
                case ('8'):
                        if (y == 0)
                        {
                            levelTheme = TILESET.INDUSTRIAL;
                        }
                    return new Tile(null, "", TileCollision.Passable, TileType.Null);

                    // The start is the tile's top-left pixel, so (3, 13) gives (192, 624). The
                    // break leads to the empty passable tile returned at the end.
                    case ('3'):
                        // Start point
                        start = new Vector2((x * Level.SCREENEDGE), (y * 48));
                        break;

                    case ('.'):
                        return new Tile(null, "", TileCollision.Passable, TileType.Null);

                    case ('G'):
                        // Gem
                        return LoadGemTile(x, y);

                    case ('Q'):
                        //Bomb
                        return LoadBombTile(x, y);

                    case ('u'):
                        //Bomb Bags
                        return LoadBombBag(x, y);

                    case ('$'):
                        // Money Bag
                        return LoadMoneyTile(x, y);

                    case ('1'):
                        // Hydrant
                        return LoadObstacleTile(x, y, "Hydrant");

                    case ('I'):
                        //Invisible Block
                        return new Tile(null, "", TileCollision.Impassable, TileType.Null);

                    case ('v'):
                        //TrashCan
                        return LoadTrashCan(x, y, levelTheme);

                    case ('2'):
                        return LoadObstacleTile(x, y, "TeeTot");

                    case ('7'):
                        return LoadObstacleTile(x, y, "barricade_arm");

                    case ('-'):
                        // Platform block
                        return new Tile("Platform", false, TileCollision.Platform, TileType.Geometry);

                    case ('P'):
                        return LoadObstacleTile(x, y, "boomBox");

                    case ('S'):
                        PROTECTED_STAIRLOCATION = (x * Level.SCREENEDGE);
                        // The entrance is 80 pixels right of the stair column's left edge; column
                        // 10 gives 640 and 720.
                        STAIR_ENTRANCE = PROTECTED_STAIRLOCATION + Level.SCREENEDGE+16;
                        return new Tile("Stairs", false, TileCollision.Passable, TileType.Stairs);

                    case ('s'):
                        // Column 10 gives a protected location of 675 and an exit of 645.
                        STAIRLOWER_PROTECTED_LOCATION = (x * Level.SCREENEDGE) + 35;
                        STAIR_EXIT = STAIRLOWER_PROTECTED_LOCATION - 30;
                        return new Tile(null, "", TileCollision.Passable, TileType.EndStair);


                    case ('A'):
                        return LoadEnemyTile(x, y, "MonsterA");
                    case ('D'):
                        // A Variant 
                        return LoadEnemyTile(x, y, "MonsterD");

                    case ('~'):
                        return LoadVarietyTile("Block5050", 2, TileCollision.Platform);

                    case (':'):
                        return LoadVarietyTile("Block5050", 2, TileCollision.Passable);


                    // LoadBuildingTile makes this Scenery, but Block5050 has no Build in its name,
                    // so LoadTiles rebuilds it as Geometry.
                    case ('{'):
                        return LoadBuildingTile("Block5050", TileCollision.Platform);

                //begin tunnel tiles
                    case ('('):
                        return LoadTunnelTile("TunnelOut", x, y, TileCollision.Passable);

                    case (')'):
                        return LoadTunnelTile("TunnelIn", x, y, TileCollision.Passable);

            //end tunnel tile

                    case ('#'):
                        return LoadVarietyTile("BlockG", 7, TileCollision.Impassable);


                    case ('^'):
                        // NO_CLIP_MODE is read when the tile is built, including rebuilds by
                        // resetLevel, so changing it affects only tiles built afterwards.
                        if (PlatformerGSM.GameplayScreen.NO_CLIP_MODE)
                        {
                            return new Tile(null, "", TileCollision.Passable, TileType.Null);
                        }
                        else
                        {
                            return LoadVarietyTile("BlockDoor", 7, TileCollision.Impassable);
                        }



            //begin building levels
                    case ('z'):
                        return LoadBuildingTile("BuildBank", TileCollision.Passable);
                    case ('x'):
                        return LoadBuildingTile("BuildCoffee", TileCollision.Passable);


                    // The building chosen depends on levelTheme when the character is read. A
                    // theme other than the three tested breaks out to the empty tile at the end.
                    case ('c'):
                        if (levelTheme == TILESET.INDUSTRIAL) return LoadBuildingTile("BuildFactory", TileCollision.Passable);
                        else if (levelTheme == TILESET.CITY) return LoadBuildingTile("BuildGasStation", TileCollision.Passable);
                        else if (levelTheme == TILESET.RESEDENTAIL) return LoadBuildingTile("BuildHouse", TileCollision.Passable);
                        break;

                    case ('b'):
                        if (levelTheme == TILESET.INDUSTRIAL) return LoadBuildingTile("BuildWarehouse", TileCollision.Passable);
                        else if (levelTheme == TILESET.CITY) return LoadBuildingTile("BuildAutoShop", TileCollision.Passable);
                        else if (levelTheme == TILESET.RESEDENTAIL) return LoadBuildingTile("BuildAutoShop", TileCollision.Passable);
                        break;

                    case ('n'):
                        return LoadBuildingTile("BuildGasStation", TileCollision.Passable);
                    
                    case ('m'):
                        return LoadBuildingTile("BuildGasTank", TileCollision.Passable);

                    //level 1 buildings
                    case (','):
                        return LoadBuildingTile("BuildingBusinessA", TileCollision.Passable);
                    case ('/'):
                        return LoadBuildingTile("BuildingBusinessB", TileCollision.Passable);
                    case ('?'):
                        return LoadBuildingTile("BuildingBistro", TileCollision.Passable);
                    case ('>'):
                        return LoadBuildingTile("BuildingShop", TileCollision.Passable);
                    case ('<'):
                        return LoadBuildingTile("BuildingTVShop", TileCollision.Passable);
                    case (';'):    return LoadBuildingTile("BuildParking", TileCollision.Passable);
                    case ('L'):    return LoadBuildingTile("BuildingInternetCafe", TileCollision.Passable);
                    case ('K'):    return LoadBuildingTile("BuildRegionalBank", TileCollision.Passable);
                    case ('J'):    return LoadBuildingTile("BuildFoodTruck", TileCollision.Passable);

                  
               // Case order does not matter in C#, so the prop cases after default are still
               // matched by their characters.
               default:
                        throw new NotSupportedException(String.Format(
                            "Unsupported tile type character '{0}' at position {1}, {2}.", tileType, x, y));
                    // Props
                    case ('Z'):
                      return LoadPropTile("Prop_car", TileCollision.Passable);
                    case ('X'):
                      return LoadPropTile("Prop_table_chairs", TileCollision.Passable);
                    case ('C'):
                      return LoadPropTile("Prop_city_tree", TileCollision.Passable);
                    case ('V'):
                        return LoadMidStageBuildingTile("SpecialSubwayEntrance", TileCollision.Passable);
                    case ('B'):
                      return LoadPropTile("Prop_city_traffic_light", TileCollision.Passable);
                    case ('N'):    return LoadPropTile("Prop_city_flower", TileCollision.Passable);
                    case ('M'):     return LoadPropTile("Prop_city_cone", TileCollision.Passable);
                    case (']'):    return LoadPropTile("Prop_city_bench", TileCollision.Platform);
                    case ('['):    return LoadPropTile("Prop_ATM", TileCollision.Platform);
                    case ('O'):    return LoadPropTile("FrontScene_picnic_bench", TileCollision.Platform);
                        
                }

            // Reached only by '3', and by 'c' or 'b' when no theme branch returns.
            return new Tile(null, "", TileCollision.Passable, TileType.Null);
        }

        

        /// <summary>
        /// Loads a tile with a texture from a file name
        /// </summary>
        /// <param name="name">Texture file name...how odd.</param>
        /// <param name="collision">Better be Passable or Impassible..</param>
        /// <returns></returns>
        private Tile GetTileAndItsTexture(string name, TileCollision collision)
        {
            // The TileType comes from the name: exact Stairs first, then substring tests for
            // Build, Special, Prop and FrontScene in that order, then NULL or empty for
            // textureless Null tiles; any other name is a Geometry tile loaded from Tiles/{name}.
            // Because the tests are ordered, a name containing both Build and Prop becomes
            // Scenery. Industrial levels draw stairs with the StairsSign texture while keeping the
            // name Stairs.
            if (name == "Stairs")
            {
                if (levelTheme == TILESET.INDUSTRIAL)
                {
                    return new Tile(Content.Load<Texture2D>("Tiles/" + "StairsSign"), name, collision, TileType.Stairs);
                }
                else
                {
                    return new Tile(Content.Load<Texture2D>("Tiles/" + name), name, collision, TileType.Stairs);
                }
            }
            else if (name.Contains("Build"))
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + name), name, collision, TileType.Scenery);
            }
            else if (name.Contains("Special"))
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + name), name, collision, TileType.EndStairEntrance);
            }
            else if (name.Contains("Prop"))
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + name), name, collision, TileType.Props);
            }
            else if (name.Contains("FrontScene"))
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + name), name, collision, TileType.FrontProp);
            }
            else if (name == "NULL")
            {
                return new Tile(null, "", collision, TileType.Null);
            }
            else if (name == "")
            {
                return new Tile(null, "", collision, TileType.Null);
            }
            else
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + name), name, collision, TileType.Geometry);
            }
        }

        /// <summary>
        /// Builds a Geometry tile named baseName with no texture loaded here; LoadTiles loads one
        /// later for any tile not marked TextureWasLoaded.
        /// </summary>
        private Tile LoadVarietyTile(string baseName, int variationCount, TileCollision collision)
        {
            return new Tile(baseName, false, collision, TileType.Geometry);
        }

        
        /// <summary>
        /// Loads the texture immediately. TunnelIn becomes InnerTunnel and any other name becomes
        /// OuterTunnel, and DrawTiles anchors and layers the two differently.
        /// </summary>
        private Tile LoadTunnelTile(string baseName, int x, int y, TileCollision collision)
        {
            if (baseName == "TunnelIn")
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + baseName), baseName, collision, TileType.InnerTunnel);
            }
            else
            {
                return new Tile(Content.Load<Texture2D>("Tiles/" + baseName), baseName, collision, TileType.OuterTunnel);
            }
        }


        /// <summary>
        /// No texture is loaded here. The name must contain Build for the tile to stay Scenery when
        /// LoadTiles rebuilds it.
        /// </summary>
        private Tile LoadBuildingTile(string baseName, TileCollision collision)
        {
            return new Tile(baseName, false, collision, TileType.Scenery);
        }

        /// <summary>
        /// SpecialSubwayEntrance contains Special, so LoadTiles keeps it an EndStairEntrance when
        /// it rebuilds the tile.
        /// </summary>
        private Tile LoadMidStageBuildingTile(string baseName, TileCollision collision)
        {
            return new Tile(baseName, false, collision, TileType.EndStairEntrance);
        }

        /// <summary>
        /// Names starting Prop stay Props when LoadTiles rebuilds them, but FrontScene_picnic_bench
        /// is rebuilt as a FrontProp tile, which DrawTiles layers as FRONTPROP.
        /// </summary>
        private Tile LoadPropTile(string baseName, TileCollision collision)
        {
            return new Tile(baseName, false, collision, TileType.Props);
        }


        private Tile LoadTriggerTile(string baseName, TileCollision collision)
        {
            return new Tile(Content.Load<Texture2D>("Tiles/" + baseName), baseName, collision, TileType.Trigger);
        }
        /// <summary>
        /// Returns an empty geometry tile for the start point.
        /// </summary>
        private Tile LoadStartTile(int x, int y)
        {
            return new Tile(null, "", TileCollision.Passable, TileType.Geometry);
        }

        /// <summary>
        /// Remembers the location of the level's exit.
        /// </summary>
        private Tile LoadExitTile(int x, int y)
        {
            // A second exit throws. exit holds the tile's centre pixel.
            if (exit != InvalidPosition)
                throw new NotSupportedException("A level may only have one exit.");

            exit = GetBounds(x, y).Center;
            return new Tile("Exit",false, TileCollision.Passable, TileType.Geometry);
        }

        /// <summary>
        /// Instantiates an enemy and puts him in the level.
        /// </summary>
        private Tile LoadEnemyTile(int x, int y, string spriteSet)
        {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            enemies.Add(new Enemy(this, position, spriteSet, TimeSpan.Zero));

            return new Tile(null, "", TileCollision.Passable, TileType.Geometry);
        }
        /// <summary>
        /// Instantiates an obstacle at specified 
        /// </summary>
        /// <param name="x">x location</param>
        /// <param name="y">y location</param>
        /// <param name="spriteSet">Spriteset name</param>
        /// <returns></returns>
        private Tile LoadObstacleTile(int x, int y, string spriteSet)
        {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            enemies.Add(new Obstacle(this, position, spriteSet));

            return new Tile(null, "", TileCollision.Passable, TileType.Geometry);
        }

        /// <summary>
        /// Instantiates a gem and puts it in the level.
        /// </summary>
        private Tile LoadGemTile(int x, int y)
        {
            // Rectangle.Center of tile (2, 7), whose bounds are (128, 336, 64, 48), is (160, 360).
            Point position = GetBounds(x, y).Center;
            gems.Add(new Collectible(this, new Vector2(position.X, position.Y), TypeOfObject.aGem));

            return new Tile(null,"", TileCollision.Passable, TileType.Collectable);
        }
        /// <summary>
        /// Instantiates a bomb and puts it in the level.
        /// </summary>
        private Tile LoadBombTile(int x, int y)
        {
            Point position = GetBounds(x, y).Center;
            bombs.Add(new Collectible(this, new Vector2(position.X, position.Y), TypeOfObject.aBomb));

            return new Tile(null, "", TileCollision.Passable, TileType.Collectable);
        }

        private Tile LoadMoneyTile(int x, int y)
        {
            Point position = GetBounds(x, y).Center;
            gems.Add(new Collectible(this, new Vector2(position.X, position.Y), TypeOfObject.aMoneyBag));

            return new Tile(null, "", TileCollision.Passable, TileType.Collectable);
        }

        private Tile LoadBombBag(int x, int y)
        {
            Point position = GetBounds(x, y).Center;

            gems.Add(new Collectible(this, new Vector2(position.X, position.Y), TypeOfObject.aBombBag));

            return new Tile(null, "", TileCollision.Passable, TileType.Collectable);
        }


        private Tile LoadTrashCan(int x, int y, TILESET levelTheme)
        {
            // (x * 64, (y + 1) * 48) is the tile's bottom-left corner, so tile (4, 6) gives (256,
            // 336).
            Obstacle victimTrashCan = new Obstacle(this, new Vector2(x * Level.SCREENEDGE, (y+1) * 48), "Trashcan");

            victimTrashCan.numTimesCanBeTriggered = 999;
            // The trigger id is the decimal digits of level, column and row run together, so level
            // 3, column 12, row 5 gives 3125. A string beyond int's range makes int.Parse throw
            // OverflowException.
            victimTrashCan.setEventClickTrigger(int.Parse(levelNumber + "" + x + "" + y));

            enemies.Add(victimTrashCan);

            return new Tile(null, "", TileCollision.Passable, TileType.Null);
          
        }

        #endregion
        #region Bounds and collision
        
        /// <summary>
        /// Unloads only when textures were loaded. ContentManager.Unload releases every asset this
        /// level's manager loaded, including the constructor's texture, font and sound. Clearing
        /// wasLoaded stops a second Dispose from unloading again.
        /// </summary>
        public void Dispose()
        {
            if (wasLoaded)
            {
                wasLoaded = false;
                Content.Unload();
            }
        }



        /// <summary>
        /// Gets the collision mode of the tile at a particular location.
        /// This method handles tiles outside of the levels boundries by making it
        /// impossible to escape past the left or right edges, but allowing things
        /// to jump beyond the top of the level and fall off the bottom.
        /// </summary>
        public TileCollision GetCollision(int x, int y)
        {
            // Prevent escaping past the level ends.
            if ((x < 0 && y == Level.GROUNDLEVEL/48) || (x >= Width && y == Level.GROUNDLEVEL/48)) return TileCollision.Impassable;
            else if ((x < 0 && y < Level.GROUNDLEVEL / 48) || (x >= Width && y < Level.GROUNDLEVEL / 48)) return TileCollision.Passable;
            else if ((x < 0 && y == Level.SUBWAYLEVEL / 48) || (x >= Width && y == Level.SUBWAYLEVEL / 48)) return TileCollision.Impassable;
            else if ((x < 0 && y < Level.SUBWAYLEVEL / 48) || (x >= Width && y < Level.SUBWAYLEVEL / 48)) return TileCollision.Passable;
            
            // allow jumping past the level top and falling through bottom
            else if (y < 0 || y >= Height) return TileCollision.Passable;

            // Reached for cells inside the grid, and for off-side columns below the subway row.
            // Off-side cells on row 7 or row 13 are walls and the rows above them are open: column
            // -1 on row 7 is Impassable, while rows 5 and 10 are Passable. The clamp turns a
            // column off either side into the edge column.
            int doorX = (int)MathHelper.Clamp(x, 0, levelWidth - 1);
            // By this point y is already within 0 to Height - 1, so only the column clamp changes
            // anything.
            int doorY = (int)MathHelper.Clamp(y, 0, Height - 1);

            return tiles[doorX, doorY].Collision;
        }

        /// <summary>
        /// Gets the bounding rectangle of a tile in world space.
        /// </summary>
        public Rectangle GetBounds(int x, int y)
        {
            // Tile (2, 7) maps to the rectangle at (128, 336), 64 pixels wide and 48 tall.
            return new Rectangle(x * Level.SCREENEDGE, y * 48, Level.SCREENEDGE, 48);
        }

        /// <summary>
        /// Width of level measured in tiles.
        /// </summary>
        public int Width
        {
            // Width and Height both read the tiles array, so they are valid only after
            // BuildLevelStructure has run.
            get { return tiles.GetLength(0); }
        }

        /// <summary>
        /// Height of the level measured in tiles.
        /// </summary>
        public int Height
        {
            get { return tiles.GetLength(1); }
        }

        #endregion

        #region Update

        /// <summary>
        /// Updates all objects in the world, performs collision between them,
        /// and handles the time limit with scoring.
        /// </summary>
        public void Update(TimeSpan gameTime, double elapsedTime, int worldSpeed)
        {
            // worldSpeed sets how many schedule, enemy and collectible passes run this frame, all
            // with the same gameTime and elapsedTime. A speed of 0 runs no passes, so only the
            // player moves. The player is updated once, after the loop, whatever the speed.
            levelWorldSpeed = worldSpeed;

            for (int ffClickLevel = 0; ffClickLevel < levelWorldSpeed; ffClickLevel++)
            {

                thingsToDo = MapList.levelSchedule.CheckSchedule(gameTime, levelNumber);
                if (thingsToDo != null)
                {
                    DoTheJob(thingsToDo);
                }

                if (theSwitchLevelToDo.Count > 0)
                {
                    processTodoQueue();
                }

                UpdateEnemies(gameTime, TimeSpan.FromSeconds(elapsedTime));
                UpdateCollectibles(gameTime, TimeSpan.FromSeconds(elapsedTime));
            }

            // A dead player, or one whose time has run out, still falls under physics but gets no
            // input, fall, exit or edge checks.
            if (!this.Player.IsAlive || !TimeRemaining)
            {
                this.Player.ApplyPhysics(gameTime, TimeSpan.FromSeconds(elapsedTime));
            }
            else
            {
                UpdatePlayer(gameTime, elapsedTime);
            }
        }

        /// <summary>
        /// Update re-reads levelWorldSpeed on every loop test, so calling this during a pass ends
        /// the remaining passes of that Update.
        /// </summary>
        public void stopLevelFF()
        {
            levelWorldSpeed = 0;
        }

        /// <summary>
        /// Copies collected flags from GAME_STATS, keyed by this level's world-map configuration
        /// and each item's serial number. It covers every bomb and gem, a gem's contents, and the
        /// bombs or bomb bags held by spoilers.
        /// </summary>
        public void updatedCollectedBombs()
        {
            foreach (Collectible bomb in bombs)
            {// collect all the bombs in the level.
                bomb.WasCollected = PlatformerGSM.GameplayScreen.GAME_STATS.wasItCollected(levelWorldMapConfig, bomb.SerialNumber);
            }
            foreach (Collectible gem in gems)
            {
                gem.WasCollected = PlatformerGSM.GameplayScreen.GAME_STATS.wasItCollected(levelWorldMapConfig, gem.SerialNumber);

                if (gem.Contents != null)
                    gem.Contents.WasCollected = gem.WasCollected;
            }
            foreach (Spoiler npc in enemies)
            {
                foreach (Collectible object_holding in npc.objectHolding)
                {
                    if(object_holding.TheObjectType == TypeOfObject.aBomb || object_holding.TheObjectType == TypeOfObject.aBombBag)
                    {
                        object_holding.WasCollected = PlatformerGSM.GameplayScreen.GAME_STATS.wasItCollected(levelWorldMapConfig, object_holding.SerialNumber);
                        if (object_holding.IsContainer)
                        {
                            object_holding.Contents.WasCollected = object_holding.WasCollected;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Steps the level one frame at a time from the starting time until
        /// it has reached the given time, then refreshes the collected bombs.
        /// 
        /// This function only updates the level, not any objects in the game.
        /// </summary>
        /// <param name="startingSeconds">Time to start stepping from.</param>
        /// <param name="toSeconds">Time to step up to.</param>
        /// <param name="frameRate">Length of one step.</param>
        public void UpdateToCurrentTime(float startingSeconds, float toSeconds, double frameRate)
        {
            //final timespan too update to
            float startingSec = (float)TimeSpan.FromSeconds(startingSeconds).TotalSeconds;
            // frameRate must be positive, or the loop never ends. Stepping from 0 to 1 with 0.25
            // runs four steps, at 0, 0.25, 0.5 and 0.75.
            float frame = (float)frameRate;
            float finalSec = (float)TimeSpan.FromSeconds(toSeconds).TotalSeconds;

            int doorNumber = 0;

            while (startingSec < finalSec)
            {
                // Player collisions are off: the catch-up moves the level, not the player.
                UpdateOneClick(frame, startingSec, false);
                startingSec += frame;
                doorNumber++;

            }

            // Collected flags are refreshed once, after the catch-up, not after each step.
            updatedCollectedBombs();
        }


        /// <summary>
        /// Advances the stored leave time by frameRate before each step, for at most numberOfClicks
        /// steps and only while it is behind currentTime, so a long catch-up can be spread over
        /// several calls. Starting at 10 with current 10.5, frame 0.1 and 3 clicks, it steps at
        /// about 10.1, 10.2 and 10.3 and leaves about 10.3 stored.
        /// </summary>
        public void StreamedUpdateToCurrentTime(float currentTime, double frameRate, int numberOfClicks)
        {

            while ((numberOfClicks > 0) && (timeMillisecondsWhenLeft < currentTime))
            {
                timeMillisecondsWhenLeft+=(float)frameRate;
                UpdateOneClick((float)frameRate, timeMillisecondsWhenLeft, false); 
                numberOfClicks--;
            }

        }

        private void UpdateOneClick(float frameRateMiliseconds, float millisecondCounter, bool updatePlayer)
        {
            // The schedule is asked with the time truncated to an int, so 10.3 becomes 10.
            List<Todo> thingsToDo = MapList.levelSchedule.CheckSchedule((int)millisecondCounter, levelNumber);

            if (thingsToDo != null)
            {
                DoTheJob(thingsToDo);
            }

            // With updatePlayer false, both updates skip player contact and pickups.
            UpdateEnemies(frameRateMiliseconds, updatePlayer);
            UpdateCollectibles(frameRateMiliseconds, updatePlayer);
        }

        private void UpdatePlayer(TimeSpan gameTime, double elapsedTime)
        {
            // In demo mode the player is not updated, but the fall, exit and edge checks below
            // still run.
            if (!isDemoMode) 
            {
                this.Player.Update(gameTime, elapsedTime);
            }

            // Falling past the grid's bottom, Height * 48 pixels, kills the player with no killer.
            if (this.Player.BoundingRectangle.Top >= Height * 48)
                OnPlayerKilled(null);

            // The exit counts only while the player stands on ground with the exit point inside
            // its rectangle.
            if (this.Player.IsAlive && this.Player.IsOnGround && this.Player.BoundingRectangle.Contains(exit))
            {
                OnExitReached();
            }

           
            

            // Left is tested first, so a player spanning both edges gets -1.
            if (this.Player.IsAlive && this.Player.BoundingRectangle.Left <= leftSide) {
                PlayerEdgeValue = -1;
            }
            else if (this.Player.IsAlive && this.Player.BoundingRectangle.Right >= rightSide) {
                PlayerEdgeValue = 1;
            }

        }

        /// <summary>
        /// Appends scheduled spoilers straight to enemies. Update and UpdateOneClick call it before
        /// UpdateEnemies, so enemies is not being enumerated at that moment. Barricades go to their
        /// own list, and a job of any other kind is ignored.
        /// </summary>
        public void DoTheJob(List<Todo> thingToDo)
        {
            foreach (Todo thisThingToDo in thingToDo)
            {

                if (thisThingToDo.JobToDo == PlatformerGSM.Job.ENEMY)
                {
                    enemies.Add(thisThingToDo.TheEnemy);
                }
                else if (thisThingToDo.JobToDo == PlatformerGSM.Job.NPC)
                {
                    enemies.Add(thisThingToDo.TheNPC);
                }
                else if (thisThingToDo.JobToDo == PlatformerGSM.Job.VEHICLE)
                {
                    enemies.Add(thisThingToDo.TheVehicle);
                }
                else if (thisThingToDo.JobToDo == PlatformerGSM.Job.OBSTACLE)
                {
                    enemies.Add(thisThingToDo.TheObstacle);
                }
                else if(thisThingToDo.JobToDo == PlatformerGSM.Job.BARRICADE)
                {
                    barricades.Add(thisThingToDo.TheObstacle);
                }

            }
        }

        /// <summary>
        /// Returns the level's own list, not a copy, so changes made by a caller affect the level.
        /// </summary>
        public List<Spoiler>  getBarricades()
        {
            return barricades;
        }

        /// <summary>
        /// Animates each of the level's collectibles (gems).
        /// </summary>
        private void UpdateCollectibles(TimeSpan gameTime, TimeSpan elapsedTime)
        {
            // gameTime is ignored; only the elapsed seconds reach the per-item update, with player
            // checks turned on.
            UpdateCollectibles((float)elapsedTime.TotalSeconds, true);
        }

        private void UpdateCollectibles(float gameTimeSeconds, bool updatePlayer)
        {
            int collectedCounter = 0;
            // An indexed loop lets a picked gem be removed mid-loop: RemoveAt(i--) makes the next
            // ++i revisit the index that the following gem moved into.
            for (int i = 0; i < gems.Count; ++i)
            {
                Collectible gem = gems[i];
                gem.Update(gameTimeSeconds);
                 
                if (updatePlayer)
                {

                    if (gem.CollisionSquare.Intersects(this.Player.BoundingRectangle))
                    {

                        if(!gem.WasCollectedThisRound)
                        {
                            if (gem.CanBePickedUp)
                            {
                                // A container gem is never removed. Its bomb is taken out, and a
                                // new aBomb carrying the container's serial number is collected in
                                // its place, so the stats record that serial. This needs the
                                // player to be using, the container not to be jumping and its
                                // contents to be uncollected.
                                if (gem.IsContainer)
                                {
                                    if (gem.Contents != null)
                                    {
                                        if (!gem.Contents.WasCollected && !(gem.IsJumping) && this.Player.IsUsing)
                                        { // can't bomb and run

                                            gems[i].removeBombFromContainer();
                                            Collectible duplicateBomb = new Collectible(this, gems[i].Position, TypeOfObject.aBomb);
                                            duplicateBomb.SerialNumber = gems[i].SerialNumber;
                                            OnCollected(duplicateBomb, this.Player);
                                        }
                                    }
                                }
                                else if (gem.IsObtainable)
                                {
                                    // A plain obtainable gem needs the player's hands to be free;
                                    // the player must also be using only when the gem requires a
                                    // trigger.
                                    if (!gem.IsJumping && gem.CanBeHeld && ((!gem.CollectibleRequiresTrigger || this.Player.IsUsing) && !this.Player.isHolding()))
                                    {
                                        gems.RemoveAt(i--); //so after this call i count is the same index size, so repeat loop on this index again..
                                        // Listeners hear about the gem before OnCollected runs,
                                        // with this level as the sender.
                                        EventRouter.Publish(PlatformerGSM.LevelEvent.gotGem, this, gem);
                                        OnCollected(gem, this.Player);
                                    }
                                }
                            }
                        }

                    }
                    
                }
                
            }

            for (int i = 0; i < bombs.Count; ++i)
            {
                Collectible bomb = bombs[i];
                bomb.Update(gameTimeSeconds);

                // Collected bombs stay in the list and are counted here so the census can subtract
                // them.
                if (bomb.WasCollected)
                {
                    collectedCounter++;
                }

                if (bomb.CollisionSquare.Intersects(this.Player.BoundingRectangle) && !bomb.WasCollected && this.Player.IsUsing && !bomb.IsJumping)
                {
                    bombs.RemoveAt(i--);

                    OnCollected(bomb, this.Player);
                }
            }

            previousBombCensus = currentBombCensus;
            // Census = bombs listed + bombs held by spoilers - collected bombs in the list; 3
            // listed, 1 of them collected, and 2 held gives 4. numberOfHeldBombs comes from the
            // UpdateEnemies call that precedes this one in every update path.
            currentBombCensus = (bombs.Count + numberOfHeldBombs) - collectedCounter;
            

            // Fires once, when the census is at or below zero and unchanged from the previous
            // call. A level that starts with no bombs at all fires on its first update, because
            // both values start at 0.
            if (currentBombCensus == previousBombCensus && currentBombCensus <= 0 && LEVELTRIGGER_HAS_FIRED_no_bombs_left == false)
            {
                LEVELTRIGGER_HAS_FIRED_no_bombs_left = true;
                EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, PlatformerGSM.LEVEL_EVENTS.ALL_BOMBS_COLLECTED);

            }
            
        }


        /// <summary>
        /// Returns the level number of a Spoiler's level or of a Level sender; anything else, null
        /// included, maps to 0.
        /// </summary>
        public int getCallersLevel(object caller)
        {
            if(caller is Spoiler)
            {
                return ((Spoiler)caller).Level.levelNumber;
            }
            else if(caller is Level)
            {
                return ((Level)caller).levelNumber;
            }
            return 0;
        }


        /// <summary>
        /// These two overloads pass updatePlayer true, and the TimeSpan game time is dropped.
        /// </summary>
        private void UpdateEnemies(TimeSpan gameTime, TimeSpan elapsedTime)
        {
            UpdateEnemies((float)elapsedTime.TotalSeconds);
        }
        private void UpdateEnemies(float gameTimeSeconds)
        {
            UpdateEnemies(gameTimeSeconds, true);
        }

        private void UpdateEnemies(float gameTimeSeconds, bool updatePlayer)
        {
            // Held bombs are recounted from zero on each call. enemiesQueue joins enemies before
            // the foreach, because adding to a List while a foreach runs over it throws
            // InvalidOperationException.
            numberOfHeldBombs = 0;

            foreach (Spoiler addedEnemy in enemiesQueue)
            {
                enemies.Add(addedEnemy);
            }
            enemiesQueue.Clear();

            foreach (Spoiler enemy in enemies)
            {
                enemy.Update(gameTimeSeconds);     
                
                if (enemy.objectHolding.Count > 0)
                {
                    foreach (Collectible object_held in enemy.objectHolding)
                    {
                        // A held bomb counts unless it was collected, in this round or an earlier one.
                        if ((object_held.TheObjectType == TypeOfObject.aBomb ||
                            object_held.TheObjectType == TypeOfObject.aBombBag || object_held.TheObjectType == TypeOfObject.aTrashCanWithBomb || object_held.TheObjectType == TypeOfObject.garbageBagBomb) &&
                            (!object_held.WasCollected && !object_held.WasCollectedThisRound))
                            {
                                numberOfHeldBombs++;
                            }
                    }
                }


                if (updatePlayer)
                {
                    // Contact kills the player. With updatePlayer false, as in the catch-up steps,
                    // no contact is checked.
                    if (enemy.RanInTo(this.Player))
                    {
                        OnPlayerKilled(enemy);
                    }
                    else if (enemy.ProximityRanInto(this.Player))
                    {
                    }
                }

            }
            
        }

        /// <summary>
        /// Determines if there is overlap of the non-transparent pixels
        /// between two sprites.
        /// </summary>
        private static bool IntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            // Scans only the overlap of the two rectangles; when there is none, the loops do not
            // run and the result is false. Each array is row-major for its own rectangle, so pixel
            // (x, y) of A is dataA[(x - A.Left) + (y - A.Top) * A.Width], and each array must hold
            // Width * Height entries. The first pixel with non-zero alpha in both arrays returns
            // true.
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];

                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }



        /// <summary>
        /// Called when a gem is collected.
        /// </summary>
        /// <param name="theObject">The object that was collected.</param>
        /// <param name="collectedBy">The player who collected this gem.</param>
        private void OnCollected(Collectible theObject, Player collectedBy)
        {
            // Gems add 30 to localScore; bombs also go to the player through OnCollectedBomb.
            // Money bags, bomb bags and other types match no case, so nothing happens for them
            // here.
            switch (theObject.TheObjectType)
            {
                case (TypeOfObject.aGem):
                    localScore += 30;
                    theObject.OnCollected(collectedBy);
                    break;
                case (TypeOfObject.aBomb):
                    theObject.OnCollected(collectedBy);
                    player.OnCollectedBomb(theObject);
                    break;
            }
           
        }

        /// <summary>
        /// Called when a trap kills the player.
        /// </summary>
        /// <param name="killedBy">
        /// The Spoiler enemy that killed the player. This parameter is null if the player was
        /// not killed by a enemy trap (falling into a hole).
        /// </param>
        private void OnPlayerKilled(Spoiler killedBy)
        {
            this.Player.OnKilled(killedBy);
        }

        /// <summary>
        /// Called when the player reaches the level's exit.
        /// </summary>

        private void OnExitReached()
        {
            this.Player.OnReachedExit();
            exitReachedSound.Play();
            reachedExit = true;
        }

        public void StartNewLife()
        {
            this.Player.Reset();
        }

        /// <summary>
        /// Only queues the name; loadItsTilesAndSounds loads it. A sound queued after that load
        /// waits until wasLoaded is cleared by a reset.
        /// </summary>
        public void LoadThisSound(string sound)
        {
            soundQueue.Add(sound);
        }

        /// <summary>
        /// Draw everything in the level from background to foreground.
        /// </summary>
        public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, int worldSpeed)
        {
            // Calls run in this order: background at depth 0, tiles, gems, bombs, barricades,
            // player, enemies, then traffic. Where each appears on screen also depends on the
            // layer depths and on the sort mode of the caller's SpriteBatch.Begin.
            spriteBatch.Draw(layers, Vector2.Zero, null, Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

            DrawTiles(spriteBatch);

            foreach (Collectible gem in gems)
                gem.Draw(spriteBatch);

            foreach (Collectible bomb in bombs)
                bomb.Draw(spriteBatch);

            foreach (Spoiler barricade in barricades)
            {
                barricade.Draw(gameTime, elapsedTime, spriteBatch);
            }
            // no one to draw
            if (!isDemoMode)
            {
                this.Player.Draw(gameTime, elapsedTime, spriteBatch, worldSpeed);
            }



            foreach (Spoiler enemy in enemies) {
                enemy.Draw(gameTime, elapsedTime, spriteBatch);
            }


                    foreach (Vehicle traffic in levelTraffic)
                    {
                        traffic.Draw(gameTime, elapsedTime, spriteBatch);
                    }
        }

        /// <summary>
        /// Visits every tile. Textureless tiles draw nothing except the optional debug label, which
        /// shows column.row framed by | when the tile is Impassable and by : otherwise.
        /// </summary>
        private void DrawTiles(SpriteBatch spriteBatch)
        {
            for (int y = 0; y < Height; ++y)
            {
                for (int x = 0; x < Width; ++x)
                {
                    // If there is a visible tile in that position
                    Texture2D texture = tiles[x, y].Texture;

                   
                    if (debugTileLayout)
                    {
                        string dispayWidth = ":";
                        if (tiles[x, y].Collision == TileCollision.Impassable)
                        {
                            dispayWidth = "|";
                        }
                        Vector2 posit = new Vector2(x, y) * Tile.Size;
                        spriteBatch.DrawString(DEBUG_FONT, dispayWidth + x + "." + y + " " + dispayWidth, posit, Color.Orange, 0f,
                                    Vector2.Zero, 1f, SpriteEffects.None, 0.99f);

                    }

                    if (texture != null)
                    {
                        // Draw it in screen space.
                        Vector2 position = new Vector2(x, y) * Tile.Size;

                       
                        if (tiles[x, y].TileFormat == TileType.Stairs)
                        {
                            // Stairs textures are shifted 320 pixels to the left of their tile.
                            position.X = position.X - 320;
                        }

                        if (tiles[x, y].TileFormat == TileType.Stairs)
                        {

                            spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                    new Vector2(0, 0), 1f, SpriteEffects.None, getStageLocation(PlatformerGSM.StageLocation.STAIRS));
                        }
                        else if (tiles[x, y].TileFormat == TileType.Geometry)
                        {
                            spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                    new Vector2(0, 0), 1f, SpriteEffects.None, .2f);
                        }
                        else if (tiles[x, y].TileFormat == TileType.Scenery)
                        {
                            if(this.buildingDebug)
                            spriteBatch.Draw(spot, new Vector2(x*Level.SCREENEDGE, y*48), null, Color.Yellow, 0f,
                                   new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, .3f);

                            // The origin is 68 pixels below the texture's centre, so the tile
                            // position lines up with that point and the building picture sits
                            // higher than the tile.
                            spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                    new Vector2((texture.Width / 2f), (texture.Height / 2f) + 68), 1f, SpriteEffects.None, getStageLocation(PlatformerGSM.StageLocation.BUILDINGS));
                        }
                        else if (tiles[x, y].TileFormat == TileType.FrontProp)
                        {
                            if (this.buildingDebug)
                                spriteBatch.Draw(spot, new Vector2(x * Level.SCREENEDGE, y * 48), null, Color.Yellow, 0f,
                                       new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, getStageLocation(PlatformerGSM.StageLocation.FRONTPROP));

                            // The origin is at the horizontal centre, 48 pixels above the
                            // texture's bottom, so the lowest 48 pixels hang below the tile
                            // position.
                            spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                    new Vector2((texture.Width / 2f), (texture.Height - 48)), 1f, SpriteEffects.None, getStageLocation(PlatformerGSM.StageLocation.FRONTPROP));
                        }
                        else if (tiles[x, y].TileFormat == TileType.Props)
                        {
                          
                            spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                   new Vector2((texture.Width / 2f), (texture.Height - 48)), 1f, SpriteEffects.None, getStageLocation(PlatformerGSM.StageLocation.BEHIND_VEHICLES));
                        }
                        else if (tiles[x, y].TileFormat == TileType.OuterTunnel)
                        {
                         
                            // Tunnel pieces right of the level's middle pixel, such as those
                            // beyond 640 in a 1280-pixel level, are mirrored and use a different
                            // origin so they face the other way.
                            if (position.X > ((pixelLevelWidth) / 2))
                            {
                                spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                        new Vector2(380, 276), 1f, SpriteEffects.FlipHorizontally, 0.1f);
                            }
                            else
                            {

                                spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                        new Vector2(64, 276), 1f, SpriteEffects.None, 0.1f);

                            }

                           
                        }
                        else if (tiles[x, y].TileFormat == TileType.InnerTunnel)
                        {
                         

                            if (position.X > ((pixelLevelWidth) / 2))
                            {


                                spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                      new Vector2(315, 276), 1f, SpriteEffects.FlipHorizontally, 0.04f);

                            }
                            else
                            {

                                spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                       new Vector2(129, 276), 1f, SpriteEffects.None, 0.04f);

                            }

                          
                        }
                        else if (tiles[x, y].TileFormat == TileType.EndStairEntrance)
                        {
                            //ghost entrance
                            if (this.buildingDebug) spriteBatch.Draw(spot, new Vector2(x * Level.SCREENEDGE, y * 48), null, Color.Yellow, 0f,
                                   new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, .3f);
                            
                            spriteBatch.Draw(texture, position, null, Color.White, 0f,
                                  new Vector2((texture.Width / 2f), (texture.Height / 2f) + 68), 1f, SpriteEffects.None, getStageLocation(PlatformerGSM.StageLocation.STAIR_ENTRANCE));
                          
                        }
                    }
                }
            }
    
            // Draws the level number at a fixed screen point in half-transparent grey.
            if (levelNumberDEBUG)
                spriteBatch.DrawString(endGameFont, "" + levelNumber,
                            new Vector2(1250, 450), new Color(75, 75, 75) * 0.5f, 0f,
                             new Vector2(200, 100), 1f, SpriteEffects.None, .96f);
        }

        #endregion
    }
}
