using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
// This include is to know I can access all files in this project
using MimeNex;
using System.Collections.Generic;


namespace MimeNex
{
    /// <summary>
    /// A collectible to use in the game
    /// </summary>
    public class Collectible
    {
        public const int PointValue = 30;

        // Constants controlling player movement Acceleration
        private const float MoveAcceleration = 14000.0f;
        private const float MaxMoveSpeed = 2000.0f;
        private const float GroundDragFactor = 0.58f;
        private const float AirDragFactor = 0.65f;

    
        // Constants for controlling vertical movement for object comming out of trash
        private const float MaxJumpTime = 0.35f;
        private const float JumpLaunchVelocity = -2000.0f;
        private const float GravityAcceleration = 2500.0f;
        private const float MaxFallSpeed = 600.0f;
        private const float JumpControlPower = 0.14f;
            
        /// <summary>
        /// White applies no tint to the sprites.
        /// </summary>
        public readonly Color Color = Color.White;
        
        float indicatorRotationSpeed = 0.01f;
        
        // My Collectible sprite
        public Texture2D texture;
        public Texture2D textureEmpty;
        public Texture2D textureCollected;
        public Texture2D textureBombHidden;
        public Texture2D textureBombHiddenCollected;
        public Texture2D bombIndicator;
        public Texture2D bombNoIndicator;
        public Texture2D textureFull;
        public Texture2D blankTexture;
        private Vector2 basePosition;
        public Vector2 origin;
        private float bounce;
        private float indicatorRotation;

        // The sound that is played when a collectible is collected
        public string collectedSound;
        public static SpriteFont TOOLTIP_FONT; 

        //Debug objects
        Texture2D spot;
        public Vector2 spotPosition;

        private bool isObtainable;

        private Vector2 velocity;
        private float movement;

        protected bool isJumping;
        protected bool wasJumping;
        protected float jumpTime;

        protected bool isOnGround;
        private float previousBottom;
            
        // A unique ID for the collectible
        protected string serialNumber;

        // object that the container contains (if its a container)
        protected Collectible contents;
            
        private bool collectibleRequiresTrigger = false;
        protected bool wasCollected = false;
        public bool inPayload = false;
        private bool isContainer;
        private bool canBePickedUp = true;
        private bool canBeHeld = true;
        protected bool wasCollectedThisRound = false;
        private TypeOfObject typeOfObject;

        Level level;

        public bool IsObtainable { get { return isObtainable; } set { isObtainable = value; } }

        public Vector2 Velocity { get { return velocity; } set { velocity = value; } }

        public bool CollectibleRequiresTrigger { get { return collectibleRequiresTrigger; } }

        public bool IsJumping { get { return isJumping; } }

        public bool WasCollected { get { return wasCollected; } set { wasCollected = value; } }

        public bool CanBePickedUp { get { return canBePickedUp; } set { canBePickedUp = value; } }
        public bool CanBeHeld { get { return canBeHeld; } set { canBeHeld = value; } }
        public bool WasCollectedThisRound { get { return wasCollectedThisRound; } set { wasCollectedThisRound = value; } }
        public string SerialNumber { get { return serialNumber; } set {serialNumber = value; } }
        
        public Collectible Contents { get { return contents; } set { contents = value; } }
        
        public bool IsContainer { get { return isContainer; } }

        public TypeOfObject TheObjectType { get { return typeOfObject; } set { typeOfObject = value; } }

        public Level Level    {    get { return level;    }    set {    level = value;    } }

        public Vector2 Position
        {
            get { return basePosition; }
            set { basePosition = value; }
        }

        public Circle BoundingCircle
        {
            get { return new Circle(Position, 32); }
        }

        public Rectangle CollisionSquare
        {
            get
            {
                // This is a 45×45 square centred on Position. For example, X = 100 gives a left
                // edge of Math.Round(77.5) = 78 (round-to-even) and a right edge of 123.
                return new Rectangle((int)Math.Round(Position.X - 22.5f), (int)Math.Round(Position.Y - 22.5f), 45, 45);
            }
        }

        /// <summary>
        /// Tiles are 64 px wide, so X = 130 falls in column 2. Floor keeps negative positions in
        /// column -1, not 0.
        /// </summary>
        public int TileXPosition { get { return (int)Math.Floor(Position.X / 64f); } }

        /// <summary>
        /// Tiles are 48 px tall, so Y = 100 falls in row 2.
        /// </summary>
        public int TileYPosition { get { return (int)Math.Floor(Position.Y / 48f); } }

        public Collectible(Level level, Vector2 position, TypeOfObject e)
        {
            this.level = level;
            this.basePosition = position;
            //initialize unique ID for the collectible
            typeOfObject = e;
            if (level != null)
            {
                // The serial number is the level number followed directly by X and Y with no
                // separator. Different positions can therefore give the same string, for example X
                // 12, Y 3 and X 1, Y 23 on level 1.
                this.serialNumber = level.levelNumber + "" + position.X + position.Y;
            }
            else 
                this.serialNumber = "-999";

            // The indicator starts at 2π and loses 0.01 rad per Update call. That is per call, not
            // per second, so its spin speed follows the frame rate.
            indicatorRotation = MathHelper.TwoPi;

            isJumping = false;
            wasJumping= false;
            isOnGround = true;

            // LoadContent reads Level.Content, so a level must be supplied for construction to get
            // past this call.
            LoadContent();
        }

        /// <summary>
        /// Loads the collectible texture and sets up the bounce animation parameters.
        /// </summary>
        public void LoadContent()
        {
            // The font is static and reassigned by every instance. ContentManager caches assets by
            // name, so each call returns the same loaded font.
            TOOLTIP_FONT = Level.Content.Load<SpriteFont>("Fonts/helvetica");
            bombIndicator = Level.Content.Load<Texture2D>("Sprites/BombIndicator");
            bombNoIndicator = Level.Content.Load<Texture2D>("Sprites/BombNoIndicator");
            blankTexture = Level.Content.Load<Texture2D>("blank");
            // The debug spot is only loaded if the flag is on at construction. Turning
            // collectibleDebug on later makes Draw use an unloaded texture.
            if (Level.collectibleDebug)
            {
                spot = Level.Content.Load<Texture2D>("Sprites/Player/spot");
            }

            switch (typeOfObject)
            {
                // Collectibles
                case TypeOfObject.ticket:
                    texture = Level.Content.Load<Texture2D>("Sprites/Ticket");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    canBePickedUp = true;
                    canBeHeld = true;
                    isContainer = false;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.dollars:
                    texture = Level.Content.Load<Texture2D>("Sprites/PaperMoney");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    canBePickedUp = true;
                    canBeHeld = true;
                    isContainer = false;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.aGem:
                    texture = Level.Content.Load<Texture2D>("Sprites/Gem");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    canBePickedUp = true;
                    canBeHeld = false;
                    isContainer = false;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.aBomb:
                    texture = Level.Content.Load<Texture2D>("Sprites/Bomb");
                    textureCollected = Level.Content.Load<Texture2D>("Sprites/Bomb");
                    textureBombHidden = Level.Content.Load<Texture2D>("ToolTip/CustomBomb");
                    textureBombHiddenCollected = Level.Content.Load<Texture2D>("ToolTip/CustomBombNo");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectedSound = "stinkyalert";
                    isObtainable = true;
                    canBePickedUp = true;
                    canBeHeld = false;
                    isContainer = false;
                    break;
                case TypeOfObject.aMoneyBag:
                    texture = Level.Content.Load<Texture2D>("Sprites/Money");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = false;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = false;
                    break;
                case TypeOfObject.aBombBag:
                    texture = Level.Content.Load<Texture2D>("Sprites/BombBag");
                    textureCollected = Level.Content.Load<Texture2D>("Sprites/BombBag");
                    textureBombHidden = Level.Content.Load<Texture2D>("ToolTip/CustomBomb");
                    textureBombHiddenCollected = Level.Content.Load<Texture2D>("ToolTip/CustomBombNo");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectedSound = "stinkyalert";
                    isObtainable = false;
                    isContainer = true;
                    // A bomb bag builds its own inner bomb at the same position. The recursion
                    // stops there because an aBomb is not a container.
                    contents = new Collectible(level, Position, TypeOfObject.aBomb);
                    canBePickedUp = true;
                    canBeHeld = false;
                    break;
                case TypeOfObject.aHotDog:
                    texture = Level.Content.Load<Texture2D>("Sprites/HotDog");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.burger:
                    texture = Level.Content.Load<Texture2D>("Sprites/Burger");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.burger50:
                    texture = Level.Content.Load<Texture2D>("Sprites/Burger50");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.burger25:
                    texture = Level.Content.Load<Texture2D>("Sprites/Burger25");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.water:
                    texture = Level.Content.Load<Texture2D>("Sprites/Water");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.soda:
                    texture = Level.Content.Load<Texture2D>("Sprites/Soda");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.sodaCan:
                    texture = Level.Content.Load<Texture2D>("Sprites/SodaCan");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                case TypeOfObject.gas:
                    texture = Level.Content.Load<Texture2D>("Sprites/Gas");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    collectibleRequiresTrigger = true;
                    break;
                // Containers
                    case TypeOfObject.aTrashCan:
                    textureFull = Level.Content.Load<Texture2D>("Sprites/Prop_trash");
                    textureEmpty = Level.Content.Load<Texture2D>("Sprites/prop_trash_empty");
                    textureCollected = Level.Content.Load<Texture2D>("Sprites/prop_trash_bomb_collected");
                    textureBombHidden = Level.Content.Load<Texture2D>("Sprites/prop_trash_bomb");
                    textureBombHiddenCollected = Level.Content.Load<Texture2D>("Sprites/prop_trash_bomb");
                    collectedSound = "stinkyalert";
                    // A trash can starts with no contents, shown with the empty sprite.
                    // textureFull and textureBombHidden are only swapped in by addToTrash.
                    texture = textureEmpty;
                    // The trash can origin sits 23 px above the bottom edge rather than at centre,
                    // so Position marks a point near its base.
                    origin = new Vector2(texture.Width / 2.0f, texture.Height - 23);
                    isObtainable = false;
                    isContainer = true;
                    contents = null;
                    canBeHeld = false;
                    canBePickedUp = false;
                    break;

                    case TypeOfObject.aTrashCan2:
                    texture = Level.Content.Load<Texture2D>("Sprites/Prop_trash2");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height - 23);
                    isObtainable = false;
                    isContainer = true;
                    canBePickedUp = false;
                    canBeHeld = false;
                    break;
                // Inbetweeners (are objects that exist that can be removed from containers and carried by the player) should nots be drawn unless coming from a container 
                    case TypeOfObject.garbageBag:
                    texture = Level.Content.Load<Texture2D>("Sprites/garbage_bag");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectibleRequiresTrigger = true;
                    isObtainable = false;
                    isContainer = false;
                    canBePickedUp = false;
                    canBeHeld = false;
                    break;
                    case TypeOfObject.garbageBagBomb:
                    texture = Level.Content.Load<Texture2D>("Sprites/garbage_bag_bomb");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = false;
                    collectibleRequiresTrigger = true;
                    isContainer = false;
                    canBePickedUp = false;
                    canBeHeld = false;
                    break;
                    case TypeOfObject.garbage:
                    texture = Level.Content.Load<Texture2D>("Sprites/garbage");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    isObtainable = false;
                    collectibleRequiresTrigger = true;
                    isContainer = false;
                    canBePickedUp = false;
                    canBeHeld = false;
                    break;
                // Others
                    case TypeOfObject.coin:
                    texture = Level.Content.Load<Texture2D>("Sprites/Coin");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectibleRequiresTrigger = true;
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    break;
                    case TypeOfObject.mail:
                    texture = Level.Content.Load<Texture2D>("Sprites/Mail");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectibleRequiresTrigger = true;
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    break;
                    case TypeOfObject.LawnMower:
                    texture = Level.Content.Load<Texture2D>("Sprites/LawnMower");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectibleRequiresTrigger = false;
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    break;
                case TypeOfObject.stroller:
                    texture = Level.Content.Load<Texture2D>("Sprites/stroller");
                    origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
                    collectibleRequiresTrigger = false;
                    isObtainable = true;
                    isContainer = false;
                    canBePickedUp = true;
                    canBeHeld = true;
                    break;
            }
        }

        /// <summary>
        /// Changes the type of object to a non-bomb version if it's type is a object with at bomb
        /// </summary>
        public void removeBombFromContainer() {

            /** Play sound of collecting bomb **/
            List<string> Parameters = new List<string>(); 
            // collectedSound is null for kinds that never set it, and the list is published as is.
            // The level number goes second as a string.
            Parameters.Add(collectedSound);
            Parameters.Add(level.levelNumber.ToString());
            EventRouter.Publish(PlatformerGSM.LevelEvent.playSound, this, Parameters);
            


            // Only bomb-carrying kinds change here. Every other type is left as it was, although
            // the sound above still plays.
            switch (typeOfObject)
            {
                case TypeOfObject.aBombBag:
                    TheObjectType = TypeOfObject.aMoneyBag;
                    texture = Level.Content.Load<Texture2D>("Sprites/Money");
                    isObtainable = false;
                    isContainer = false;
                    break;
                case TypeOfObject.aTrashCanWithBomb:
                    TheObjectType = TypeOfObject.aTrashCan;
                    texture = textureFull;
                    isObtainable = false;
                    isContainer = false;
                    break;
                default:
                    TheObjectType = typeOfObject;
                    break;
            }
        }

        /// <summary>
        /// Changes the type of object to a smaller version of itself.
        /// </summary>
        public Collectible NPCRemoveObjectFromContainer() {
            Collectible item;

            // A plain trash can gives out a garbage bag and marks its contents nullObject.
            // Contents already emptied give back a nullObject item, and a can with no contents at
            // all returns null.
            if (typeOfObject == TypeOfObject.aTrashCan) { 

                if (contents != null) //Check if have anything inside
                {

                    if (contents.typeOfObject != TypeOfObject.nullObject)
                    {

                        item = new Collectible(Level, contents.Position, TypeOfObject.garbageBag);
                        // The bag takes the contents' serial number, so the removed item keeps the
                        // identity it had inside the can.
                        item.SerialNumber = contents.SerialNumber;
                        typeOfObject = TypeOfObject.aTrashCan;
                        texture = textureEmpty;
                        contents.typeOfObject = TypeOfObject.nullObject;
                    }

                    else
                    {
                        item = new Collectible(Level, contents.Position, TypeOfObject.nullObject);
                    }                   
                }
                else { item = null; }
            }
            else if (typeOfObject == TypeOfObject.aTrashCanWithBomb)
            {
                    // A bombed can hands out a bomb garbage bag and falls back to an empty plain
                    // trash can. This branch reads contents, which addToTrash sets when it adds
                    // the bomb.
                    item = new Collectible(Level, contents.Position, TypeOfObject.garbageBagBomb);
                    item.SerialNumber = contents.SerialNumber;
                    typeOfObject = TypeOfObject.aTrashCan;
                    texture = textureEmpty;
                    contents.typeOfObject = TypeOfObject.nullObject;
            }
            else item = new Collectible(Level, contents.Position, TypeOfObject.garbageBag);
            
            return item;
        }

        /// <summary>
        /// Adds a dropped object to this container
        /// </summary>
        public void addToContainer(Collectible droppedObject) {

            //Method is called only by container objects
            switch(typeOfObject){
                // Only trash cans accept drops. For any other type the assignment below leaves the
                // type unchanged.
                case TypeOfObject.aTrashCan:
                    addToTrash(droppedObject);
                    break;
                case TypeOfObject.aTrashCanWithBomb:
                    addToTrash(droppedObject);
                    break;
                default:
                    TheObjectType = typeOfObject;
                    break;
            }


        }

        /// <summary>
        /// Adds either a bomb or garbage to the trash can. 
        /// </summary>
        public void addToTrash(Collectible droppedObject) {

            // A bomb makes the can a bomb can that can be picked up. Garbage makes a plain can a
            // full can that can't, and leaves a can that holds a bomb as it is. Any other dropped
            // kind changes nothing and is not stored.
            switch (droppedObject.typeOfObject) {
                case TypeOfObject.aBomb:
            TheObjectType = TypeOfObject.aTrashCanWithBomb;
            texture = textureBombHidden;
            isObtainable = false;
            isContainer = true;
            canBePickedUp = true;
            contents = droppedObject;
                    break;
                case TypeOfObject.garbage:
                    if (typeOfObject == TypeOfObject.aTrashCanWithBomb)
                        break;
                    TheObjectType = TypeOfObject.aTrashCan;
                    texture = textureFull;
                    isObtainable = false;
                    isContainer = true;
                    canBePickedUp = false;
                    contents = droppedObject;
                    
                    break;
                default:
                    TheObjectType = typeOfObject;
                    break;
            }

        }

        /// <summary>
        /// Bobs the collectible up and down and updates its spinning animation.
        /// </summary>
        /// <param name="gameTime">XNA game time</param>
        public void Update(GameTime gameTime)
        {
            Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }
        public void Update(float gameTimeSeconds)
        {

            ApplyPhysics(gameTimeSeconds);

            indicatorRotation -= indicatorRotationSpeed;

            // The phase is offset by X so neighbouring items bob out of step. The amplitude is 18%
            // of texture height, for example ±11.52 px for a 64 px sprite.
            double t = gameTimeSeconds * 3.0f + (Position.X * -0.75F);
            // texture must already be set, which LoadContent does for every handled kind.
            bounce = (float)Math.Sin(t) * 0.18f * texture.Height;

        }

        /// <summary>
        /// Called when the player touches the collectible token, indicating that the player
        /// should collect this token.
        /// </summary>
        /// <param name="collectedBy">The player that collected this token.</param>
        public void OnCollected(Player collectedBy)
        {
            //Event Router
            List<string> Parameters = new List<string>(); 
            Parameters.Add(collectedSound);
            Parameters.Add(level.levelNumber.ToString());
            EventRouter.Publish(PlatformerGSM.LevelEvent.playSound, this, Parameters);
            

        }

        /// <summary>
        /// Called when the player throws an object to the left or to the right.
        /// </summary>
        public void launchItemLeft()
        {
            //Will keep the jump but limits how far the jump will go after jumping out of trash can.
            isJumping = true;
            // This horizontal push lasts until the item lands, because HandleCollisions resets
            // movement to zero on ground contact.
            movement = -.3f;
        }
        public void launchItemRight() {
            //Will keep the jump
            isJumping = true;
            movement = .3f;
        }

        public void ApplyPhysics(float elapsed)
        {
            Vector2 previousPosition = Position;

            // X, is for left and right.
            // Player Left-Right direction when LEFT = -1 and RIGHT = 1
            velocity.X += movement * MoveAcceleration * elapsed;
            
            // Y is for gravity for the player
            velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed,-MaxFallSpeed, MaxFallSpeed);
            // DoJump runs after gravity and, during the ascent, replaces the clamped Y velocity
            // outright. The fall clamp therefore does not limit the upward launch.
            velocity.Y = DoJump(velocity.Y, elapsed);
            
            // Apply pseudo-drag horizontally.
            if (isOnGround) velocity.X *= GroundDragFactor;
            else velocity.X *= AirDragFactor;
            // Clamp speed of collectible to the left
            velocity.X = MathHelper.Clamp(velocity.X,JumpLaunchVelocity,MaxMoveSpeed);

            // Change the position based on the velocity. Accounts for time elapsed. 
            Position += velocity * elapsed;
            // Position is snapped to whole pixels every step, so the "did not move" checks below
            // compare rounded values. A velocity too small to shift a pixel in one frame gets
            // zeroed there, even with no collision.
            Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

            // If the player is now colliding with the level, separate them.
            HandleCollisions();

            // If the collision stopped us from moving, reset the velocity to zero.
            if (Position.X == previousPosition.X)
                velocity.X = 0;

            if (Position.Y == previousPosition.Y)
                velocity.Y = 0;
        }

        /// <summary>
        /// Controls the player's jump impulse and controls -- stops the player
        /// from jumping forever and adds a little bit of upward velocity for a
        /// more impulsive jump.
        /// </summary>
        /// <param name="velocityY">
        /// The player's current velocity along the Y axis.
        /// </param>
        /// <param name="elapsedTime">
        /// How much time has passed since the last call to Update.
        /// </param>
        /// <returns>
        /// A new Y velocity if beginning or continuing a jump.
        /// Otherwise, the existing Y velocity.
        /// </returns>
        protected float DoJump(float velocityY, float elapsedTime)
        {
            // If the player wants to jump
            if (isJumping)
            {
                // Begin or continue a jump
                if ((!wasJumping && isOnGround) || jumpTime > 0.0f)
                {
                    jumpTime += elapsedTime;
                }

                // If or are in the ascent of the jump
                if (0.0f < jumpTime && jumpTime <= MaxJumpTime)
                {
                    // Fully override the vertical velocity with a power curve that gives players more control over the top of the jump
                    velocityY = JumpLaunchVelocity * (1.0f - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
                    
                }
                else
                {
                    // Reached the apex of the jump
                    jumpTime = 0.0f;
                }
            }
            else
            {
                // Jump button was released, player has no control.
                jumpTime = 0.0f;
            }
            wasJumping = isJumping;

            return velocityY;
            
        }

        /// <summary>
        /// Detects and resolves all collisions between the player and his neighboring
        /// tiles. When a collision is detected, the player is pushed away along one
        /// axis to prevent overlapping. There is some special logic for the Y axis to
        /// handle platforms which behave differently depending on direction of movement.
        /// </summary>
        private void HandleCollisions()
        {
            // Get the collectible's bounding rectangle and find neighboring tiles.
            Rectangle bounds = CollisionSquare;
            int leftTile = (int)Math.Floor(bounds.Left / 64f);
            // Ceiling minus one keeps a right edge that sits exactly on a tile seam out of the
            // next column. For example, bounds.Right = 128 gives 2 - 1 = 1, not 2.
            int rightTile = (int)Math.Ceiling((bounds.Right / 64f)) - 1;
            int topTile = (int)Math.Floor(bounds.Top / 48f);
            // Tile rows are 48 tall, not 64, so the vertical range uses its own divisor. For
            // example, bounds.Bottom = 96 gives row 1.
            int bottomTile = (int)Math.Ceiling((bounds.Bottom / 48f)) - 1;

            // Reset flag to search for ground collision.
            isOnGround = false;

            // For each potentially colliding tile,
            for (int y = topTile; y <= bottomTile; ++y)
            {
                for (int x = leftTile; x <= rightTile; ++x)
                {
                    // If this tile is collidable,
                    TileCollision collision = Level.GetCollision(x, y);
                    if (collision != TileCollision.Passable)
                    {
                        // Determine collision depth (with direction) and magnitude.
                        Rectangle tileBounds = Level.GetBounds(x, y);
                        Vector2 depth = RectangleExtensions.GetIntersectionDepth(bounds, tileBounds);

                        if (depth != Vector2.Zero)
                        {
                            float absDepthX = Math.Abs(depth.X);
                            float absDepthY = Math.Abs(depth.Y);

                            // Resolve the collision along the shallow axis.
                            if (absDepthY < absDepthX || collision == TileCollision.Platform)
                            {
                                // If we crossed the top of a tile, we are on the ground.
                                if (previousBottom <= tileBounds.Top)
                                {
                                    isOnGround = true;
                                    // Landing ends the throw. Without these resets, a still-set
                                    // isJumping would start a fresh jump on the next grounded
                                    // frame.
                                    movement = 0f; //stops the player from jumping again once on the ground
                                    isJumping = false; //stops the player from jumping again once on the ground

                                }

                                // Ignore platforms, unless we are on the ground.
                                if (collision == TileCollision.Impassable || isOnGround)
                                {
                                    // Resolve the collision along the Y axis.
                                    Position = new Vector2(Position.X, Position.Y + depth.Y);

                                    // Perform further collisions with the new bounds.
                                    bounds = CollisionSquare;
                                }
                            }
                            else if (collision == TileCollision.Impassable) // Ignore platforms.
                            {
                                // Resolve the collision along the X axis.
                                Position = new Vector2(Position.X + depth.X, Position.Y);

                                // Perform further collisions with the new bounds.
                                bounds = CollisionSquare;
                            }
                        }
                    } 
                }
            }

            // Save the new bounds bottom.
            previousBottom = bounds.Bottom;
        }

        /// <summary>
        /// Draws the collectible.
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch from the game</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            Vector2 positionOnScreen = Position;

            // If object within object (picked up object from trash can)
            if (inPayload)
                spriteBatch.Draw(textureBombHidden, new Vector2(772f, 240f), null, Color, 0f, origin, 1.0f, SpriteEffects.None, 0.3f);

            else if (wasCollected && (typeOfObject == TypeOfObject.aBomb || typeOfObject == TypeOfObject.aBombBag)){
                spriteBatch.Draw(textureCollected, positionOnScreen, null, Color, 0f, origin, 1.0f, SpriteEffects.None, 0.30f);
                spriteBatch.Draw(bombNoIndicator, positionOnScreen, null, Color, 0f, new Vector2(bombNoIndicator.Width / 2f, bombNoIndicator.Height / 2f), 1f, SpriteEffects.None, 0.31f);
            }

            else if ((typeOfObject == TypeOfObject.aTrashCanWithBomb) && Contents.wasCollected && Contents.typeOfObject != TypeOfObject.nullObject)
                spriteBatch.Draw(textureCollected, positionOnScreen, null, Color, 0f, origin, 1.0f, SpriteEffects.None, 0.30f);
            else
            {
                if (typeOfObject == TypeOfObject.aBomb || typeOfObject == TypeOfObject.aBombBag ||
                    typeOfObject == TypeOfObject.aTrashCanWithBomb)
                {
                    // The rotating indicator is drawn before the sprite, at the same layer depth
                    // of 0.30.
                    spriteBatch.Draw(bombIndicator, positionOnScreen, null, Color, indicatorRotation, new Vector2(bombIndicator.Width / 2f, bombIndicator.Height / 2f), 1f, SpriteEffects.None, 0.30f);
                }
                spriteBatch.Draw(texture, positionOnScreen, null, Color, 0f, origin, 1.0f, SpriteEffects.None, 0.30f);


            }

            if (Level.COLLECTIBLE_SERIAL_NUMBER_DEBUG)
            {
                // Debug text uses layer depth 0.90, above the 0.30 sprites.
                spriteBatch.DrawString(TOOLTIP_FONT, "ID: "+SerialNumber, new Vector2(Position.X, Position.Y), Color.Black, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.90f);

                if (typeOfObject == TypeOfObject.aBombBag)
                {
                    // A bomb bag always has Contents, because LoadContent creates its inner bomb.
                    spriteBatch.DrawString(TOOLTIP_FONT, "Contained: "+Contents.SerialNumber, new Vector2(Position.X, Position.Y + 50), Color.Black, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.90f);
                }
            }
            
            if (Level.collectibleDebug)
            {
                // Draw collision square
                spriteBatch.Draw(blankTexture, CollisionSquare, null, Color.Blue * 0.3f, 0, Vector2.Zero, SpriteEffects.None, 0.3f);
                // The four spots mark the left, bottom, right and top of the 32 px bounding
                // circle. That circle reaches further than the 45 px square, whose half-width is
                // 22.5.
                spotPosition = new Vector2(BoundingCircle.Center.X - BoundingCircle.Radius, BoundingCircle.Center.Y);
                spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0, new Vector2(spot.Width / 2f, spot.Height / 2f), 1, SpriteEffects.None, 0.3f);
                spotPosition = new Vector2(BoundingCircle.Center.X, BoundingCircle.Center.Y + BoundingCircle.Radius);
                spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0, new Vector2(spot.Width / 2f, spot.Height / 2f), 1, SpriteEffects.None, 0.3f);
                spotPosition = new Vector2(BoundingCircle.Center.X + BoundingCircle.Radius, BoundingCircle.Center.Y);
                spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0, new Vector2(spot.Width / 2f, spot.Height / 2f), 1, SpriteEffects.None, 0.3f);
                spotPosition = new Vector2(BoundingCircle.Center.X, BoundingCircle.Center.Y - BoundingCircle.Radius);
                spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0, new Vector2(spot.Width / 2f, spot.Height / 2f), 1, SpriteEffects.None, 0.3f);
            }
        }

    }
}
