/*
 * Obstacle is a Spoiler that sets itself up from its sprite-set name. LoadContent loads the
 * textures and sizes the local bounds, then a switch sets the obstacle type and its per-type
 * tuning: origin, draw layer, trigger count, held-object offsets and sound. Update runs the
 * per-type timers. The barricade and tee-tot swing between angle limits with pauses, and the
 * hydrant cycles through spray stages; shaking, rising and held-object settling also advance here.
 * triggerAction handles the use button and publishes EventRouter messages for level and map
 * switches, keypad and purchase popups, and plain event ids. BoundingRectangle, ProximityRectangle
 * and Draw branch on the type chosen in LoadContent. Each keypad subscribes to the popup return
 * code, and the awaitingKeypadCode flag lets only the keypad that opened the popup react.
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
using PlatformerGSM;

namespace MimeNex
{
    public class Obstacle : Spoiler
    {
        /// <summary>
        /// Set by the sprite-set switch in LoadContent, where unknown names fall back to BOOMBOX.
        /// Bounds, Update, triggerAction and Draw all branch on it.
        /// </summary>
        private ObstacleType typeOfObstacle;
        /// <summary>
        /// Radians subtracted from obstacleRotation on each Update, with the sign flipped at each
        /// swing limit. It is not scaled by elapsed time, so the swing rate follows the update
        /// rate.
        /// </summary>
        private float BarricadeRotateSpeed = .01f;
        /// <summary>
        /// Same scheme as the barricade speed, but it reverses at the tee-tot's narrower limits
        /// around 2π.
        /// </summary>
        private float TeeTotRotationSpeed = .01f;
        /// <summary>
        /// Angle in radians passed to SpriteBatch.Draw. The barricade and tee-tot start at 2π, so
        /// their swing begins by rotating below a full turn.
        /// </summary>
        private float obstacleRotation;
        /// <summary>
        /// Fixed barricade base, drawn 16 pixels left of the rotating arm at a different layer
        /// depth.
        /// </summary>
        private Texture2D spriteAccessory;
        /// <summary>
        /// Played by Draw instead of idleAni while hasBeenToggled is true. Most types point it at
        /// idleAni, so toggling changes nothing visible for them; Mailbox and SecureTrashcan load a
        /// separate sheet.
        /// </summary>
        protected Animation toggledAnimation;
        private String fullSpriteSet;
        /// <summary>
        /// triggerAction stores the collectible the player holds only when this is true. Mummy,
        /// Mailbox, MysteryBox, both trashcans, Vending and FilingCabinet set it.
        /// </summary>
        private bool canObstacleHoldObject = false;
        /// <summary>
        /// Spray sheets for hydrant stages 1 to 3. The TeeTot case also loads its own sheet into
        /// the first slot.
        /// </summary>
        private Texture2D hydrantSpray1;
        private Texture2D hydrantSpray2;
        private Texture2D hydrantSpray3;
        private Texture2D teetot;
        /// <summary>
        /// Button icon drawn above doors, touch plates, keypads and triggered barricades while the
        /// player is near; every case loads the same texture.
        /// </summary>
        public Texture2D toolTipButton;

        /// <summary>
        /// Box size for doors and the touch plate; it stays zero for other types. doorBoundingBox
        /// and the door origin are built from these numbers, not from the texture size.
        /// </summary>
        private int doorHeight = 0, doorWidth = 0;
        /// <summary>
        /// Sent as the second payload item of the popup opened by the keypad, and also by the
        /// mystery box.
        /// </summary>
        public int keypadPassword = 123;
        /// <summary>
        /// Set just before the keypad popup opens and cleared by the first return code that
        /// arrives, so other keypads' answers are ignored.
        /// </summary>
        private bool awaitingKeypadCode = false;

        /// <summary>
        /// Level and spawn position put into the switch_level and switch_map payloads. By default
        /// the spawn is the first door slot at ground level.
        /// </summary>
        private int doorLevelDestination = 0;
        /// <summary>
        /// World map sent first in the switch_map payload; only DOORLINK uses it.
        /// </summary>
        private WorldMapConfiguration doorLinkDestination = 0;
        private Vector2 doorPositionDestination = new Vector2(Level.DOOR_NUMBER_1, Level.GROUNDLEVEL);

        public WorldMapConfiguration DoorLinkDestination { set {doorLinkDestination = value; }}

        /// <summary>
        /// Stretched over rectangles to draw the debug boxes and the door fills.
        /// </summary>
        private Texture2D blankTexture;

        /// <summary>
        /// Minimum collision size. LoadContent grows localBounds to it but never below the texture
        /// size, so Vector2.Zero keeps the texture's own size.
        /// </summary>
        public Vector2 customSize = Vector2.Zero;

        public Vector2 CustomSize
        {
            get { return customSize; }
            set { customSize = value; }
        }

        public int DoorLevelDestination { set { doorLevelDestination = value; } }
        public Vector2 DoorPositionDestination { set { doorPositionDestination = value; } }

        /// <summary>
        /// For those spoilers that display objects when activated. Like getting an 
        /// weapon from a dispencer.
        /// </summary>
        protected bool firstAnimationPhase = false;
        /// <summary>
        /// 0 means no spray, and the hydrant box is then a 1x1 rectangle at (-999, -999). Stages 1
        /// to 3 widen the two spray boxes and pick the spray sheet; LoadContent starts the hydrant
        /// at stage 3.
        /// </summary>
        int hydrantStage = 0;

        /// <summary>
        /// Rebuilt on every BoundingRectangle call, so callers never share a list that a later call
        /// appends to.
        /// </summary>
        List<Rectangle> tempList = new List<Rectangle>();

        /// <summary>
        /// This constructor is for spoilers that don't use custom sizes, mainly barricade
        /// </summary>
        public Obstacle(Level level, Vector2 position, String spriteSet) : base(level, position, spriteSet)
        {
            // agro is set before LoadContent so that the cases which turn it off (doors,
            // containers, touch plate) override this default.
            agro = true;
            // customSize is still Vector2.Zero here, so localBounds takes the texture's own size.
            LoadContent(spriteSet);
            spoilerType = SpoilerType.OBSTACLE;
        }

        /// <summary>
        /// Used when you want to instanstiate a spoiler of a specific size at a specific position.
        /// </summary>
        public Obstacle(Level level, Vector2 position, String spriteSet, Vector2 custom) : base(level, position, spriteSet)
        {
            agro = true;
            spoilerType = SpoilerType.OBSTACLE;
            // Must be assigned before LoadContent, which reads CustomSize when it sizes
            // localBounds.
            customSize = custom;
            LoadContent(spriteSet);
            this.name = spriteSet;
        }

        /// <summary>
        /// Returns whichever animation the sprite is currently playing; Draw may have switched it
        /// to toggledAnimation.
        /// </summary>
        public override Animation getAnimationPlaying()
        {
            return sprite.Animation;
        }

        public override void LoadContent(String spriteSet)
        {
            // The type is not yet known at this point, so the path is built only from the
            // sprite-set name.
            fullSpriteSet = "Sprites/Obstacle/" + spriteSet;
            Texture2D initialTex = Level.Content.Load<Texture2D>(fullSpriteSet);
            // The switch below assigns the type only after the animations are built, so the touch
            // plate is known here by its sprite set.
            if(typeOfObstacle == ObstacleType.TRIGGERED_BARRICADE || spriteSet == "eventTouchPlate")
            {
                // Frame width equals the texture width, so the whole texture is one frame; touch
                // plates are not cut into strips.
                playingAni = new Animation(initialTex, .1f, true, initialTex.Width);
            }
            else
            {
                // Other types use the Animation constructor's default framing of the loaded sheet.
                playingAni = new Animation(Level.Content.Load<Texture2D>(fullSpriteSet), .1f, true);
            }
            // idleAni and playingAni start as the same animation. Toggled types swap to
            // toggledAnimation only in Draw.
            idleAni = playingAni;
            blankTexture = Level.Content.Load<Texture2D>("blank");
            noIndicator = Level.Content.Load<Texture2D>("Sprites/BombNoIndicator");
            spotTex = Level.Content.Load<Texture2D>("Sprites/Player/spot");
            sprite.PlayAnimation(playingAni);

            // Grows the bounds to the custom size but never below the texture. For a 64x64 texture
            // with custom 128x96, width is 128, left is (64-128)/2 = -32, height is 96 and top is
            // 64-96 = -32. The wider box stays centred and its bottom stays level with the
            // texture's bottom.
            int width = (int)Math.Max(initialTex.Width, CustomSize.X);
            int left = (initialTex.Width - width) / 2;
            int height = (int)Math.Max(initialTex.Height, CustomSize.Y);
            int top = initialTex.Height - height;



            localBounds = new Rectangle(left, top, width, height);

            switch (spriteSet)
            {
                case "barricade_arm":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    typeOfObstacle = ObstacleType.BARRICADE;
                    // Rotation starts at 2π, the top of the swing range that Update checks. The
                    // arm first rotates down toward 1.5π.
                    obstacleRotation = (float)Math.PI * 2;
                    // Pivots the arm at its bottom-left corner.
                    origin = new Vector2(0, playingAni.FrameHeight);
                    // Shifts the barricade up 60 pixels once, at load time.
                    position.Y -= 60;
                    spriteAccessory = Level.Content.Load<Texture2D>("Sprites/Obstacle/barricade");
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    toggledAnimation = idleAni;
                    break;
                case "bum":
                    typeOfObstacle = ObstacleType.BUM;
                    origin = new Vector2(playingAni.FrameWidth / 2, playingAni.FrameHeight);
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    toggledAnimation = idleAni;
                    break;
                case "Hydrant":
                    typeOfObstacle = ObstacleType.HYDRANT;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    // Pause lengths for the shared timer. The hydrant branch of Update sets its
                    // own pause values instead of reading these.
                    totalPauseTime2 = 3;
                    totalPauseTime = 1;
                    hydrantSpray1 = Level.Content.Load<Texture2D>("Sprites/Obstacle/HydrantSpray1");
                    hydrantSpray2 = Level.Content.Load<Texture2D>("Sprites/Obstacle/HydrantSpray2");
                    hydrantSpray3 = Level.Content.Load<Texture2D>("Sprites/Obstacle/HydrantSpray3");
                    hydrantStage = 3;
                    origin = new Vector2(playingAni.FrameWidth / 2, playingAni.FrameHeight);
                    toggledAnimation = idleAni;
                    break;
                case "TeeTot":
                    typeOfObstacle = ObstacleType.TEETOT;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    obstacleRotation = (float)Math.PI * 2;
                    totalPauseTime2 = 3;
                    totalPauseTime = 1;
                    hydrantSpray1 = Level.Content.Load<Texture2D>("Sprites/Obstacle/TeeTot");
                    // Origin sits 20 pixels below the frame's bottom centre, so the sprite draws
                    // 20 pixels above its position and rotation pivots below it.
                    origin = new Vector2(playingAni.FrameWidth / 2, playingAni.FrameHeight + 20);
                    toggledAnimation = idleAni;
                    break;
                case "boomBox":
                    typeOfObstacle = ObstacleType.BOOMBOX;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    origin = new Vector2(playingAni.FrameWidth / 2, playingAni.FrameHeight + 20);
                    toggledAnimation = idleAni;
                    break;

                case "door":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    // A door is 80 wide and 100 high with a centred origin. doorBoundingBox turns
                    // these numbers into a box whose bottom edge sits at the door's Y.
                    doorHeight = 100;
                    doorWidth = 80;
                    // A door fires only through the use button while the player is in range. The
                    // count of 999 lets it be used repeatedly.
                    whatWaitingFor = WAITING_FOR_THIS.CLICKING;
                    hasAnEventTrigger = true;
                    requiresPlayerIsUsingToTrigger = true;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");

                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.DOOR;
                    origin = new Vector2(doorWidth / 2, doorHeight / 2);
                    agro = false;
                    toggledAnimation = idleAni;
                    break;
                // Same setup as "door". triggerAction publishes switch_map for this type instead
                // of switch_level.
                case "doorlink":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    doorHeight = 100;
                    doorWidth = 80;
                    whatWaitingFor = WAITING_FOR_THIS.CLICKING;
                    hasAnEventTrigger = true;
                    requiresPlayerIsUsingToTrigger = true;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.DOORLINK;
                    origin = new Vector2(doorWidth / 2, doorHeight / 2);
                    agro = false;
                    toggledAnimation = idleAni;
                    break;
                // A decorative door. It has no event trigger and Draw skips it, but its box and
                // proximity area follow the real doors, and using it plays the doorbell sound.
                case "doordecal":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    doorHeight = 100;
                    doorWidth = 80;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.DOOR_FAKE;
                    origin = new Vector2(doorWidth / 2, doorHeight / 2);
                    triggeredSound = "doorBell";
                    agro = false;
                    toggledAnimation = idleAni;
                    break;
                case "grass":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.GROW_OBJECT;
                    // The grow objects start fully sunk (progress at target, zero rate), so they
                    // sit a whole frame below their position until something grows them.
                    origin = new Vector2(sprite.frameWidth / 2, sprite.frameHeight / 2);
                    triggeredSound = "obstacle_mummy";
                    agro = false;
                    riseRate = 0.0f;
                    riseTarget = 1;
                    riseProgress = 1;
                    toggledAnimation = idleAni;
                    break;
                case "cement":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.GROW_OBJECT;
                    origin = new Vector2(sprite.frameWidth / 2, sprite.frameHeight / 2);
                    triggeredSound = "obstacle_mummy";
                    agro = false;
                    riseRate = 0.0f;
                    riseTarget = 1;
                    riseProgress = 1;
                    toggledAnimation = idleAni;
                    break;
                case "eventTouchPlate":
                    // The touch plate is a 46x10 box, centred on its origin, that fires without
                    // the use button.
                    doorHeight = 10;
                    doorWidth = 46;
                    numTimesCanBeTriggered = 999;
                    hasAnEventTrigger = true;
                    requiresPlayerIsUsingToTrigger = false;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    typeOfObstacle = ObstacleType.EVENT_TRIGGER;
                    origin = new Vector2(doorWidth / 2, doorHeight / 2);
                    agro = false;
                    toggledAnimation = idleAni;
                    break;
                case "Keypad":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.KEYPAD;
                    // Origin is the frame's full width and 90 pixels above its bottom. Draw and
                    // ProximityRectangle add this origin back to place the keypad and its prompt.
                    origin = new Vector2(playingAni.FrameWidth, playingAni.FrameHeight - 90);
                    // Each keypad subscribes to the popup's return code, and only the keypad that
                    // opened the popup fires its event.
                    EventRouter.Subscribe(LevelEvent.openGUIReturnCode, new EventRouter.Handler(CheckKeypadReturnCode));
                    toggledAnimation = idleAni;
                    break;
                case "Mummy":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.MUMMY;
                    // Using the mummy shakes it for a quarter second through playShakeAnimation.
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    origin = new Vector2(playingAni.FrameWidth, playingAni.FrameHeight - 90);
                    // The mummy shows what it holds 50 pixels up. Each use raises it 20 more, and
                    // a held item is launched once the offset reaches -80, for example after -70
                    // goes to -90.
                    displayingObject = true;
                    agro = false;
                    canObstacleHoldObject = true;
                    displayingObjectSpriteOffset = new Vector2(0, -50);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -80;
                    collectibleFallRate = .58f;
                    triggeredSound = "obstacle_mummy";
                    toggledAnimation = idleAni;
                    break;
                case "Mailbox":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.MAILBOX;
                    // Zero shake length, so using the mailbox does not shake it.
                    shakeAnimationLength = TimeSpan.FromSeconds(0);
                    origin = new Vector2(playingAni.FrameWidth, playingAni.FrameHeight - 90);
                    displayingObject = false;
                    agro = false;
                    canObstacleHoldObject = true;
                    displayingObjectSpriteOffset = new Vector2(0, -65);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    // Each use raises the item 20 pixels, but Update drops it back by 20.58 per
                    // update. The offset cannot build up toward -1000, so use alone does not
                    // launch a mailbox item.
                    collectibleEscapeThreshold = -1000;
                    collectibleFallRate = 20.58f;
                    triggeredSound = "mailboxSwitch";
                    // Mailbox is toggled on every use (canBeToggled), and Draw then plays this
                    // separate sheet.
                    toggledAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Obstacle/MailboxToggled"), .1f, true);
                    canBeToggled = true;
                    break;
                case "MysteryBox":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    canObstacleHoldObject = true;
                    typeOfObstacle = ObstacleType.MYSTERY_BOX;
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    origin = new Vector2(playingAni.FrameWidth, playingAni.FrameHeight - 90);
                    displayingObject = true;
                    agro = false;
                    displayingObjectSpriteOffset = new Vector2(0, -65);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -1000;
                    collectibleFallRate = .58f;
                    triggeredSound = "obstacle_vending";
                    toggledAnimation = idleAni;
                    canBeToggled = false;
                    break;
                case "Trashcan":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.TRASHCAN;
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    origin = new Vector2(playingAni.FrameWidth, playingAni.FrameHeight - 90);
                    displayingObject = true;
                    agro = false;
                    canObstacleHoldObject = true;
                    displayingObjectSpriteOffset = new Vector2(0, -30);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -80;
                    collectibleFallRate = .58f;
                    // The click trigger id is the digits of the level number, X and Y joined
                    // together. Level 2 at (300, 480) gives "2300480", which becomes 2300480.
                    // Positions must print as whole numbers and the joined digits must fit in
                    // Int32, or Int32.Parse throws.
                    this.setEventClickTrigger(Int32.Parse(level.levelNumber.ToString() + position.X.ToString() + position.Y.ToString()));
                    triggeredSound = "obstacle_trashcan";
                    toggledAnimation = idleAni;
                    break;
                case "SecureTrashcan":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.SECURE_TRASHCAN;
                    shakeAnimationLength = TimeSpan.FromSeconds(0);
                    origin = new Vector2(playingAni.FrameWidth, playingAni.FrameHeight - 90);
                    displayingObject = false;
                    agro = false;
                    canObstacleHoldObject = true;
                    displayingObjectSpriteOffset = new Vector2(0, -30);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -100;
                    collectibleFallRate = 20;
                    // Same id scheme as the plain trashcan.
                    this.setEventClickTrigger(Int32.Parse(level.levelNumber.ToString() + position.X.ToString() + position.Y.ToString()));
                    triggeredSound = "obstacle_trashcan";
                    // Loaded but shown only while hasBeenToggled, which use does not flip because
                    // canBeToggled is false here.
                    toggledAnimation = new Animation(Level.Content.Load<Texture2D>("Sprites/Obstacle/SecureTrashcanToggled"), .1f, true);
                    canBeToggled = false;
                    break;
                case "Vending":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    canObstacleHoldObject = true;
                    typeOfObstacle = ObstacleType.VENDING_MACHINE;
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    // Vending, FilingCabinet, PhoneBooth and Bell draw from their top-left corner.
                    origin = Vector2.Zero;
                    displayingObject = true;
                    agro = false;
                    displayingObjectSpriteOffset = new Vector2(0, -50);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -80;
                    collectibleFallRate = .58f;
                    triggeredSound = "obstacle_vending";
                    toggledAnimation = idleAni;
                    break;
                case "FilingCabinet":
                    placeOnStage = StageLocation.BEHIND_FRONTSCENERY;
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    canObstacleHoldObject = true;
                    typeOfObstacle = ObstacleType.FILING_CABINET;
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    origin = Vector2.Zero;
                    displayingObject = true;
                    agro = false;
                    displayingObjectSpriteOffset = new Vector2(0, -50);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -80;
                    collectibleFallRate = .58f;
                    triggeredSound = "obstacle_vending";
                    toggledAnimation = idleAni;
                    break;
                case "PhoneBooth":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.PHONEBOOTH;
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    origin = Vector2.Zero;
                    displayingObject = true;
                    agro = false;
                    displayingObjectSpriteOffset = new Vector2(0, -50);
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    collectibleEscapeThreshold = -80;
                    collectibleFallRate = .58f;
                    toggledAnimation = idleAni;
                    break;
                case "Bell":
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    numTimesCanBeTriggered = 999;
                    typeOfObstacle = ObstacleType.BELL;
                    shakeAnimationLength = TimeSpan.FromSeconds(0.25);
                    origin = Vector2.Zero;
                    displayingObject = true;
                    agro = false;
                    displayingObjectSpriteOffset = new Vector2(0, 0);
                    canObstacleHoldObject = false;
                    restingObjectSpriteOffset = displayingObjectSpriteOffset;
                    // The threshold is above the resting offset of 0, so any use while the bell
                    // holds something launches it at once.
                    collectibleEscapeThreshold = 80;
                    collectibleFallRate = .58f;
                    triggeredSound = "bell";
                    toggledAnimation = idleAni;
                    break;
                // Unknown sprite sets behave as a boom box. They get the same origin and the
                // button icon, but no sound or held-object settings.
                default:
                    toolTipButton = Level.Content.Load<Texture2D>("Sprites/ButtonIcon");
                    typeOfObstacle = ObstacleType.BOOMBOX;
                    origin = new Vector2(playingAni.FrameWidth / 2, playingAni.FrameHeight + 20);
                    toggledAnimation = idleAni;
                    break;
            }

        }

        public override List<Rectangle> ProximityRectangle
        {
            get
            {

                List<Rectangle> rect;

                // Door proximity is the door box widened by 288 pixels and centred on X. For an
                // 80-wide door at X 400, the area is 368 wide and starts at 400 - 184 = 216, with
                // the door's top and height.
                if (typeOfObstacle == ObstacleType.DOOR_FAKE || typeOfObstacle == ObstacleType.DOOR || typeOfObstacle == ObstacleType.DOORLINK)
                {
                    rect = new List<Rectangle>();
                    Rectangle realRec = doorBoundingBox()[0];

                    int left = (int)Math.Round(Position.X - (realRec.Width + 288) / 2.0f);
                    int top = realRec.Top;


                    rect.Add(new Rectangle(left, top, realRec.Width + 288, realRec.Height));
                    return rect;
                }
                else if (typeOfObstacle == ObstacleType.KEYPAD)
                {
                    rect = new List<Rectangle>();

                    // The keypad area starts one frame width left of the origin-adjusted X and is
                    // three frame widths wider than localBounds. Its top is a frame height above
                    // the origin point.
                    int left = (int)Math.Round(Position.X - sprite.Origin.X) - sprite.frameWidth;
                    int top = (int)Math.Round(Position.Y - (sprite.Origin.Y + sprite.frameHeight));


                    rect.Add(new Rectangle(left, top, localBounds.Width + 3 * sprite.frameWidth, localBounds.Height));
                    return rect;
                }

                rect = new List<Rectangle>();

                // The default area starts twice the origin X plus one frame width left of the
                // position, extends three frame widths past localBounds, and begins one frame
                // height above the position.
                int left2 = (int)Math.Round(Position.X - sprite.Origin.X * 2) - sprite.frameWidth;
                int top2 = (int)Math.Round(Position.Y - sprite.frameHeight);
                rect.Add(new Rectangle(left2, top2, localBounds.Width + 3 * sprite.frameWidth, localBounds.Height));
                return rect;

            }
        }

        public override List<Rectangle> BoundingRectangle
        {
            get
            {

                tempList = new List<Rectangle>();

                // Each type gets its own collision shape. The hydrant gives two spray boxes, doors
                // give the fixed door box, and everything else gives one box from localBounds.
                if (typeOfObstacle == ObstacleType.HYDRANT)
                {
                    return hydrantBoundingBox(hydrantStage);
                }
                else if (typeOfObstacle == ObstacleType.TEETOT)
                {
                    return teetotBoundingBox(obstacleRotation);
                }
                else if (typeOfObstacle == ObstacleType.DOOR_FAKE || typeOfObstacle == ObstacleType.DOOR || typeOfObstacle == ObstacleType.DOORLINK)
                {
                    return doorBoundingBox();
                }
                else
                {
                    int left;
                    int top;
                    if (typeOfObstacle == ObstacleType.TRIGGERED_BARRICADE)
                    {
                        // Only the triggered barricade adds the localBounds offset, so custom
                        // bounds wider than the texture extend evenly around it.
                        left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                        top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                        tempList.Add(new Rectangle(left, top, localBounds.Width, localBounds.Height));
                    }
                    else
                    {
                        // Other types place the box at position minus origin with localBounds'
                        // size, ignoring its offset.
                        left = (int)Math.Round(Position.X - sprite.Origin.X);
                        top = (int)Math.Round(Position.Y - sprite.Origin.Y);
                        tempList.Add(new Rectangle(left, top, localBounds.Width, localBounds.Height));
                    }
                    return tempList;
                }
            }
        }

        /// <summary>
        /// Door box centred on X via origin.X, which is half the door width, with its bottom edge
        /// at Y. A door at (400, 500) gives the rectangle (360, 400, 80, 100).
        /// </summary>
        public List<Rectangle> doorBoundingBox()
        {
            List<Rectangle> rect = new List<Rectangle>();
            int left = (int)Math.Round(Position.X - origin.X);
            int top = (int)Math.Round(Position.Y - doorHeight);
            rect.Add(new Rectangle(left, top, doorWidth, doorHeight));
            return rect;
        }


        /// <summary>
        /// Returns one fixed rectangle at (-99, -99) with -99 width and height, whatever angle is
        /// passed.
        /// </summary>
        public List<Rectangle> teetotBoundingBox(float obstacleRotation)
        {
            List<Rectangle> rect = new List<Rectangle>();
            rect.Add(new Rectangle(-99, -99, -99, -99));
            return rect;
        }

        /// <summary>
        /// Builds two boxes, one on each side of the hydrant, that grow with the spray stage. Stage
        /// 0 returns a single 1x1 box at (-999, -999).
        /// </summary>
        public List<Rectangle> hydrantBoundingBox(int hydrantStage)
        {
            int tweak;
            List<Rectangle> rect = new List<Rectangle>();
            if (hydrantStage == 0)
            {
                int left = -999;
                int top = -999;
                rect.Add(new Rectangle(left, top, 1, 1));
                return rect;
            }
            else
            {
                switch (hydrantStage)
                {
                    // Stage widths: 1 narrows the box by 5 pixels, 2 widens it by 20 and 3 by 45.
                    // Any other non-zero stage uses the base width.
                    case 1: tweak = -5;
                        break;
                    case 2: tweak = 20;
                        break;
                    case 3: tweak = 45; break;
                    default: tweak = 0; break;
                }

                // The left box is pushed left by the extra width plus 40. At stage 3 it starts 85
                // pixels left of the base position and is 45 wider, so it extends out to the left.
                int left = (int)Math.Round(Position.X - sprite.Origin.X - (tweak + 40)) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                rect.Add(new Rectangle(left, top, localBounds.Width + tweak, localBounds.Height));

                // The right box starts 40 pixels right of the base with the same widened width, so
                // it grows outward to the right.
                left = (int)Math.Round(Position.X - sprite.Origin.X + 40) + localBounds.X;
                top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                rect.Add(new Rectangle(left, top, localBounds.Width + tweak, localBounds.Height));

                return rect;
            }
        }

        /// <summary>
        /// Maps an event id to a script. A duplicate id leaves the stored script and the
        /// subscriptions unchanged. Each new id adds another subscription of processNPCEventAction
        /// to eventFiring.
        /// </summary>
        public void AddReactionToEvent(int eventId, GameScript whatToDo)
        {
            if (!theTriggeredScripts.ContainsKey(eventId))
            {
                // The fresh GameScript is replaced on the next line by whatToDo, so the stored
                // script is whatToDo.
                theTriggeredScripts[eventId] = new GameScript();
                theTriggeredScripts[eventId] = whatToDo;
                EventRouter.Subscribe(LevelEvent.eventFiring, processNPCEventAction);
            }

        }

        public virtual void processNPCEventAction(EventRouter.Event evt)
        {
            // The fired event id is the first data item. A script runs only if one is mapped to
            // that id and the current script allows interruption.
            int eventID = (int)evt.Data[0];
            if (theTriggeredScripts.ContainsKey(eventID) && theScript.canBeInterrupted)
            {
                // The script is rebuilt from its reset actions before it becomes current, so a
                // repeat firing runs it from the start.
                theTriggeredScripts[eventID] = new GameScript(theTriggeredScripts[eventID].resetTheActions());
                theScript = theTriggeredScripts[eventID];
            }

        }

        /// <summary>
        /// Handles popup return codes for every keypad. A keypad that did not open the popup
        /// returns at once. A true first data item means the code was accepted, and the keypad then
        /// fires its own event id.
        /// </summary>
        public void CheckKeypadReturnCode(EventRouter.Event evt)
        {
            if (!awaitingKeypadCode)
                return;
            awaitingKeypadCode = false;
            if ((bool)evt.Data[0])
                EventRouter.Publish(LevelEvent.eventFiring, this, sendingEventId);
        }

        public ObstacleType getObstacleType()
        {
            return typeOfObstacle;
        }

        public override void Update(GameTime gameTime)
        {
            // Converts the frame time to seconds and runs the float overload.
            Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        public void setSize(int width, int height)
        {
        }

        /// <summary>
        /// Publishes doRumble with 1 for the mummy and 0 for the trashcan. Other types publish
        /// nothing.
        /// </summary>
        public void doRumble()
        {
            switch (this.typeOfObstacle)
            {
                case ObstacleType.MUMMY:
                    EventRouter.Publish(PlatformerGSM.LevelEvent.doRumble, this, 1);
                    break;
                case ObstacleType.TRASHCAN:
                    EventRouter.Publish(PlatformerGSM.LevelEvent.doRumble, this, 0);
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless uses remain and the use button is pressed. It returns true only when
        /// the obstacle took a held collectible, not for every successful use.
        /// </summary>
        public override bool triggerAction(bool isUsing, Collectible collectibeHolding)
        {
            bool didInteractionHappen = false;

            if (numTimesCanBeTriggered > 0 && isUsing)
            {
                doRumble();
                // Only types with canBeToggled flip state; of the shown cases that is the mailbox.
                if (canBeToggled)
                    hasBeenToggled = !hasBeenToggled;

                numTimesCanBeTriggered--;
                if (canObstacleHoldObject && collectibeHolding != null)
                {
                    // If this collectible's serial number is one the obstacle is waiting for, its
                    // mapped event fires and the entry is removed, so the same item cannot fire
                    // twice.
                    setObjectHolding(collectibeHolding);
                    if (isWaitingForThis(collectibeHolding.SerialNumber))
                    {
                        int tempVar = waitingForTheseCollectibleID[collectibeHolding.SerialNumber];
                        waitingForTheseCollectibleID.Remove(collectibeHolding.SerialNumber);
                        EventRouter.Publish(LevelEvent.eventFiring, this, tempVar);
                        hasBeenTriggered = false;
                    }
                    didInteractionHappen = true;
                }

                // Door types, keypad and mystery box are handled in this chain, so they do not
                // also fire sendingEventId through the last branch.
                if (typeOfObstacle == ObstacleType.DOOR)
                {
                    if (!hasBeenToggled)
                    {
                        // switch_level payload, in order: destination level, spawn X, spawn Y.
                        List<int> stuff = new List<int>();
                        stuff.Add(doorLevelDestination);
                        stuff.Add((int)doorPositionDestination.X);
                        stuff.Add((int)doorPositionDestination.Y);
                        EventRouter.Publish(LevelEvent.switch_level, null, stuff);
                    }
                }
                else if (typeOfObstacle == ObstacleType.DOORLINK)
                {
                    if (!hasBeenToggled)
                    {

                        // Fast-forward is stopped both directly on the level and by event before
                        // the map switch is published.
                        level.stopLevelFF();
                        EventRouter.Publish(LevelEvent.stopFF, this, null);

                        // switch_map payload, in order: map, level, spawn X, spawn Y; it is doors'
                        // payload with the map first.
                        List<int> stuff = new List<int>();
                        stuff.Add((int)doorLinkDestination);
                        stuff.Add(doorLevelDestination);
                        stuff.Add((int)doorPositionDestination.X);
                        stuff.Add((int)doorPositionDestination.Y);
                        EventRouter.Publish(LevelEvent.switch_map, null, stuff);
                    }
                }
                else if (typeOfObstacle == ObstacleType.KEYPAD)
                {
                    level.stopLevelFF();
                    EventRouter.Publish(LevelEvent.stopFF, this, null);
                    List<int> stuff = new List<int>();
                    // Payload: popup kind 2 and the password. The awaiting flag is set before
                    // publishing so that CheckKeypadReturnCode accepts the reply.
                    stuff.Add(2);
                    stuff.Add(keypadPassword);
                    awaitingKeypadCode = true;
                    EventRouter.Publish(LevelEvent.openGUIPopup, this, stuff);
                }
                else if (typeOfObstacle == ObstacleType.MYSTERY_BOX)
                {
                    // The purchase popup (kind 7) opens only for a Live sign-in with purchase
                    // privilege. Otherwise a ten-second full-page tooltip is published with its
                    // text and a page key.
                    if (GameplayScreen.gamer.IsSignedInToLive && GameplayScreen.gamer.Privileges.AllowPurchaseContent)
                    {
                        List<int> stuff = new List<int>();
                        stuff.Add(7);
                        stuff.Add(keypadPassword);
                        EventRouter.Publish(LevelEvent.openGUIPopup, this, stuff);
                    }
                    else
                    {
                        List<string> stuff = new List<string>();
                        stuff.Add("You must be signed in\nto an XBOX Live account\nto purchase this game.");
                        stuff.Add("News/0");
                        ToolTip t = new ToolTip(TimeSpan.FromSeconds(10), "You must be signed in to an XBOX Live account\nto purchase this game.", TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.PROXIMITY_STARTED, level, "XBOX LIVE", "News/0", TOOLTIP_DIRECTION.DEFAULT);
                        EventRouter.Publish(LevelEvent.openFullScreenPopup, t, stuff);
                    }
                }
                else if (sendingEventId > 0)
                    EventRouter.Publish(LevelEvent.eventFiring, this, sendingEventId);
                // Each use lifts a held item 20 pixels. Once the offset reaches
                // collectibleEscapeThreshold, the item is launched to the left; Update lowers it
                // between uses.
                if (objectHolding.Count > 0)
                {
                    displayingObjectSpriteOffset -= new Vector2(0, 20);
                    if (displayingObjectSpriteOffset.Y <= collectibleEscapeThreshold)
                    {
                        LaunchItem(FaceDirection.Left);
                    }
                }
                // Sound and shake play on every successful use, whatever the type did above.
                playTriggerSound();
                playShakeAnimation();

            }
            return didInteractionHappen;
        }

        /// <summary>
        /// Publishes playSound with the sound name and the level number as strings. Types without
        /// triggeredSound publish nothing.
        /// </summary>
        public void playTriggerSound()
        {
            if (triggeredSound != null)
            {
                List<String> stuff = new List<string>();
                stuff.Add(triggeredSound);
                stuff.Add(level.levelNumber.ToString());
                EventRouter.Publish(LevelEvent.playSound, this, stuff);
            }
        }

        /// <summary>
        /// This is for triggers that fire without the use button, such as touch plates. It fires
        /// only when an event id is set, and once, as Spoiler's version does.
        /// </summary>
        public override void triggerNonClickedAction()
        {

            if (sendingEventId > 0)
                EventRouter.Publish(LevelEvent.eventFiring, this, sendingEventId);
            hasBeenTriggered = true;
        }

        /// <summary>
        /// Releases held items to the level, one per bounding rectangle. Most types have one
        /// rectangle, but a spraying hydrant has two and can release two items. Items leave in the
        /// order they were stored.
        /// </summary>
        public void LaunchItem(FaceDirection sideToDropOn)
        {
            int left;
            Collectible item;
            int height;
            foreach (Rectangle boundingInfo in BoundingRectangle)
            {
                if (objectHolding.Count > 0)
                {
                    item = objectHolding[0];
                    objectHolding.Remove(item);

                    if (sideToDropOn == FaceDirection.Left)
                    {
                        // Converts pixels to tile coordinates. If Tile.Width were 40, a left edge
                        // at 130 gives column 3. Right drops go one column past the right edge.
                        left = (int)Math.Floor(boundingInfo.Left / (double)Tile.Width);
                        item.launchItemLeft();
                    }
                    else
                    {
                        left = (int)Math.Floor(boundingInfo.Right / (double)Tile.Width) + 1;
                        item.launchItemRight();
                    }
                    // The item is placed two tile rows above the tile holding the box's bottom
                    // edge.
                    height = (int)Math.Floor(boundingInfo.Bottom / (double)Tile.Height) - 2;
                    this.Level.AddObjectToLevel(left, height, item);
                }
            }
        }

        /// <summary>
        /// Shakes even when empty. Takes the last stored item, while LaunchItem takes the first,
        /// and returns null when nothing is held.
        /// </summary>
        public Collectible forcedRemoveObject()
        {
            playShakeAnimation();
            if (objectHolding != null && objectHolding.Count > 0)
            {
                Collectible item = objectHolding[objectHolding.Count - 1];
                objectHolding.Remove(item);
                return item;
            }
            return null;
        }

        public override void Update(float elapsedTime)
        {

            updateObjectHolding(elapsedTime);
            // The sine's argument mixes this frame's elapsed time with the X position, and the
            // result is scaled to at most 8% of the frame width. A 100-pixel frame shakes by up to
            // 8 pixels, and shake returns to zero when the time runs out.
            if (shakeAnimationRemaining > 0)
            {
                double t = elapsedTime * 3 + position.X;
                shake = (float)Math.Sin(t) * 0.08f * playingAni.FrameWidth;
                shakeAnimationRemaining -= elapsedTime;
            }
            else shake = 0;

            // riseProgress is recomputed each update from riseTarget and its current value; grow
            // objects use it as a sinking fraction in Draw.
            this.riseProgress = magicBounce(riseTarget, riseProgress);

            // Lowers a raised held item back to its resting offset by collectibleFallRate per
            // update. A trashcan item lifted to -50 takes about 35 updates at 0.58 to settle back
            // to -30.
            if (displayingObjectSpriteOffset.Y < restingObjectSpriteOffset.Y)
                displayingObjectSpriteOffset.Y += collectibleFallRate;

            switch (typeOfObstacle)
            {
                case ObstacleType.BARRICADE:
                    // The angle moves only while not paused. From 2π it falls 0.01 per update
                    // until it is at or below 1.5π, about 157 updates.
                    if (pauseTime <= 0)
                    {
                        obstacleRotation = obstacleRotation - BarricadeRotateSpeed;
                    }
                    if (pauseTime > 0)
                        pauseTime -= elapsedTime;
                    else
                    {
                        // At either limit the direction flips and a pause of totalPauseTime
                        // starts, so the arm rests at each end before swinging back.
                        if (obstacleRotation >= (float)Math.PI * 2)
                        {
                            BarricadeRotateSpeed = BarricadeRotateSpeed * -1;
                            pauseTime = totalPauseTime;
                        }
                        if (obstacleRotation <= (float)(Math.PI * 1.5))
                        {
                            BarricadeRotateSpeed = BarricadeRotateSpeed * -1;
                            pauseTime = totalPauseTime;

                        }
                    }

                    Matrix test = Matrix.CreateTranslation(new Vector3(-origin, 0)) * Matrix.CreateRotationZ(obstacleRotation);

                    break;
                case ObstacleType.BUM:

                    break;
                case ObstacleType.HYDRANT:
                    // Full spray (stage 3) lasts 3 seconds, then the hydrant goes quiet (stage 0)
                    // for 3 seconds. Stages 1 and 2 last 0.4 seconds each, so one full cycle takes
                    // 6.8 seconds.
                    if (hydrantStage >= 3)
                    {
                        pauseTime -= elapsedTime;
                        if (pauseTime <= 0)
                        {
                            hydrantStage = 0;
                            pauseTime = 3;
                            firstAnimationPhase = true;

                        }
                    }
                    else if (hydrantStage > 0)
                    {
                        pauseTime -= elapsedTime;
                        if (pauseTime <= 0)
                        {
                            hydrantStage = hydrantStage + 1;
                            pauseTime = .4f;
                            // Reaching stage 3 sets the 3-second full-spray time instead of the
                            // 0.4-second step.
                            if (hydrantStage == 3)
                            {
                                pauseTime = 3;

                            }
                        }
                    }

                    else if (hydrantStage == 0)
                    {
                        pauseTime -= elapsedTime;
                        if (pauseTime <= 0)
                        {
                            hydrantStage = hydrantStage + 1;
                            pauseTime = .4f;
                        }
                    }
                    break;
                case ObstacleType.TEETOT:
                    if (pauseTime <= 0)
                    {
                        obstacleRotation = obstacleRotation - TeeTotRotationSpeed;
                    }
                    if (pauseTime > 0)
                        pauseTime -= elapsedTime;
                    else
                    {
                        // The tee-tot rocks between 5.88 and 6.71 radians, about 0.4 radians
                        // either side of 2π, and pauses for totalPauseTime (1 second) at each end.
                        if (obstacleRotation >= 6.71)
                        {
                            TeeTotRotationSpeed = TeeTotRotationSpeed * -1;
                            pauseTime = totalPauseTime;
                        }
                        if (obstacleRotation <= 5.88f)
                        {
                            TeeTotRotationSpeed = TeeTotRotationSpeed * -1;
                            pauseTime = totalPauseTime;

                        }
                    }

                    Matrix test1 = Matrix.CreateTranslation(new Vector3(-origin, 0)) * Matrix.CreateRotationZ(obstacleRotation);


                    break;



            }
        }

        /// <summary>
        /// Draws this obstacle's tooltips only when it has any, placed from its position and frame
        /// height and shown according to proximity.
        /// </summary>
        public void DrawTooltipsForObstacles(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch)
        {
            if (spoilersTooltips.ToolTipCount > 0)
            {
                spoilersTooltips.Draw(gameTime, elapsedTime, spriteBatch, position, playingAni.FrameHeight, hasBeenProximityTriggered, Spoiler.getStageLocation(placeOnStage));
            }
        }

        public override void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch)
        {
            // The bounding list is fetched once and used both for the debug fill and for the door
            // rectangles below.
            List<Rectangle> rect = BoundingRectangle;
            // Debug view: each collision box is filled purple at 30% opacity.
            if (Level.boundingBoxTest)
            {
                foreach (Rectangle i in rect)
                {
                    Rectangle localBounds = i;
                    Color tint = Color.Purple;
                    spriteBatch.Draw(blankTexture, localBounds, null, tint * 0.3f, 0f, Vector2.Zero, SpriteEffects.None, 0.3f);
                }
            }

            // Debug view: dots mark each proximity box's corners, orange at bottom-left and blue
            // elsewhere, over a 30% blue fill.
            if (Level.ProximityRectangleTest)
            {
                foreach (Rectangle i in ProximityRectangle)
                {
                    spotPosition = new Vector2(i.X, i.Y);
                    spriteBatch.Draw(spotTex, spotPosition, null, Color.Blue, 0f, new Vector2(spotTex.Width / 2.0f, spotTex.Height / 2.0f), 1.0f, SpriteEffects.None, 0.3f);
                    spotPosition = new Vector2(i.X, i.Y + i.Height);
                    spriteBatch.Draw(spotTex, spotPosition, null, Color.Orange, 0f, new Vector2(spotTex.Width / 2.0f, spotTex.Height / 2.0f), 1.0f, SpriteEffects.None, 0.3f);
                    spotPosition = new Vector2(i.X + i.Width, i.Y);
                    spriteBatch.Draw(spotTex, spotPosition, null, Color.Blue, 0f, new Vector2(spotTex.Width / 2.0f, spotTex.Height / 2.0f), 1.0f, SpriteEffects.None, 0.3f);
                    spotPosition = new Vector2(i.X + i.Width, i.Y + i.Height);
                    spriteBatch.Draw(spotTex, spotPosition, null, Color.Blue, 0f, new Vector2(spotTex.Width / 2.0f, spotTex.Height / 2.0f), 1.0f, SpriteEffects.None, 0.3f);
                    Rectangle LocalBounds = i;
                    Color tint = Color.Blue;
                    spriteBatch.Draw(blankTexture, LocalBounds, null, tint * 0.3f, 0f, Vector2.Zero, SpriteEffects.None, 0.3f);
                }
            }

            // Held items are drawn at the current lift offset, before the obstacle's own sprite.
            drawObjectHolding(spriteBatch, displayingObjectSpriteOffset);

            // Faces the sprite right-to-left mirrored when direction is positive; only the keypad,
            // grow and default branches use it.
            SpriteEffects flip = (int)direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

            switch (typeOfObstacle)
            {
                case ObstacleType.BARRICADE:

                    // The barricade arm rotates about its bottom-left origin, and the base is
                    // drawn at a different depth (0.25 versus 0.22).
                    spriteBatch.Draw(sprite.Animation.Texture, position, null, Color.White, obstacleRotation, origin, 1.0f, SpriteEffects.None, 0.22f);
                    spriteBatch.Draw(spriteAccessory, new Vector2(position.X - 16, position.Y), null, Color.White, 0, origin, 1.0f, SpriteEffects.None, 0.25f);

                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
                case ObstacleType.HYDRANT:
                    spriteBatch.Draw(sprite.Animation.Texture, position, null, Color.White, obstacleRotation, origin, 1.0f, SpriteEffects.None, 0.22f);

                    // Spray and tooltips appear only while spraying. The two sprays are drawn
                    // mirrored, 70 pixels left and 50 pixels right of the hydrant.
                    if (hydrantStage > 0)
                    {

                        Texture2D seeMe;
                        if (hydrantStage == 3)
                        {
                            seeMe = hydrantSpray3;
                        }
                        else if (hydrantStage == 1)
                        {
                            seeMe = hydrantSpray1;
                        }
                        else if (hydrantStage == 2)
                        {
                            seeMe = hydrantSpray2;
                        }
                        else { seeMe = hydrantSpray3; }
                        spriteBatch.Draw(seeMe, new Vector2(position.X - 70, position.Y - 5), null, Color.White, obstacleRotation, origin, 1.0f, SpriteEffects.None, 0.22f);
                        spriteBatch.Draw(seeMe, new Vector2(position.X + 50, position.Y - 5), null, Color.White, obstacleRotation, origin, 1.0f, SpriteEffects.FlipHorizontally, 0.22f);

                        DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    }
                    break;
                case ObstacleType.TEETOT:
                    spriteBatch.Draw(sprite.Animation.Texture, position, null, Color.White, obstacleRotation, origin, 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage));
                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
                case ObstacleType.DOORLINK:

                    Color doorTint;
                    // A used door link is filled gray and shows a red indicator 50 pixels above
                    // it; otherwise it is filled light blue and shows its tooltips.
                    if (hasBeenToggled)
                        doorTint = new Color(200, 200, 200);
                    else
                        doorTint = new Color(156, 199, 229);

                    foreach (Rectangle i in rect)
                    {
                        Rectangle localBounds = i;
                        spriteBatch.Draw(blankTexture, localBounds, null, doorTint, 0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage));
                    }
                    if (hasBeenToggled)
                        spriteBatch.Draw(noIndicator, position - new Vector2(0, 50), null, new Color(182, 0, 0), 0f, new Vector2(noIndicator.Width / 2.0f, noIndicator.Height / 2.0f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage));
                    else
                        DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
                case ObstacleType.DOOR:
                    // Real doors are drawn as a 30% cornflower-blue box rather than a sprite.
                    foreach (Rectangle i in rect)
                    {
                        Rectangle localBounds = i;
                        spriteBatch.Draw(blankTexture, localBounds, null, Color.CornflowerBlue * 0.3f, 0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage));
                    }
                    if (hasBeenToggled)
                        spriteBatch.Draw(noIndicator, position, null, new Color(182, 0, 0), 0f, new Vector2(noIndicator.Width / 2.0f, noIndicator.Height / 2.0f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage) - 0.01f);
                    else
                        DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);

                    // The use prompt appears 30 pixels above the proximity area only while the
                    // player is near and uses remain.
                    if (hasBeenProximityTriggered && numTimesCanBeTriggered > 0)
                    {
                        spriteBatch.Draw(toolTipButton, new Vector2(position.X, ProximityRectangle[0].Top - 30), null, Color.White, 0f, new Vector2(toolTipButton.Width / 2.0f, toolTipButton.Height / 2.0f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage) - 0.01f);
                    }

                    break;
                // A decorative door draws nothing of its own.
                case ObstacleType.DOOR_FAKE:
                    break;
                case ObstacleType.EVENT_TRIGGER:
                    // Touch plates show the button prompt only when toolTipRequiresTrigger is set,
                    // but their tooltips are drawn either way.
                    if (toolTipRequiresTrigger)
                        spriteBatch.Draw(toolTipButton, new Vector2(position.X, ProximityRectangle[0].Top - 30), null, Color.White, 0f, new Vector2(toolTipButton.Width / 2.0f, toolTipButton.Height / 2.0f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage) - 0.01f);

                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
                case ObstacleType.TRIGGERED_BARRICADE:
                    // The triggered barricade is drawn as a dark gray box only while its tile is
                    // impassable; once passable it leaves only the prompt and tooltips.
                    if (this.BarricadeTileType == TileCollision.Impassable)
                    {
                        rect = BoundingRectangle;
                        foreach (Rectangle i in rect)
                        {
                            Rectangle localBounds = i;
                            spriteBatch.Draw(blankTexture, localBounds, null, new Color(75, 75, 75), 0f, Vector2.Zero, SpriteEffects.None, 0.3f);
                        }
                    }

                    if (hasBeenProximityTriggered)
                    {
                        spriteBatch.Draw(toolTipButton, new Vector2(position.X, ProximityRectangle[0].Top - 30), null, Color.White, 0f, new Vector2(toolTipButton.Width / 2.0f, toolTipButton.Height / 2.0f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage) - 0.01f);
                    }

                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
                case ObstacleType.KEYPAD:
                    // The origin is added back to the position so the keypad sprite lines up with
                    // its proximity area. The prompt is drawn on the GUI layer so it stays above
                    // scenery.
                    sprite.Draw(gameTime, elapsedTime, spriteBatch, new Vector2(position.X + sprite.Origin.X, position.Y - sprite.Origin.Y), flip, Spoiler.getStageLocation(placeOnStage));

                    if (hasBeenProximityTriggered)
                    {
                        spriteBatch.Draw(toolTipButton, new Vector2(position.X + sprite.Origin.X, ProximityRectangle[0].Top - toolTipButton.Height / 2), null, Color.White, 0f, new Vector2(toolTipButton.Width / 2.0f, toolTipButton.Height / 2.0f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(StageLocation.GUI_ELEMENTS));
                    }
                    if (spoilersTooltips.ToolTipCount > 0)
                    {
                        spoilersTooltips.Draw(gameTime, elapsedTime, spriteBatch, position, playingAni.FrameHeight, hasBeenProximityTriggered, Spoiler.getStageLocation(placeOnStage));
                    }

                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
                case ObstacleType.GROW_OBJECT:
                    if (hasBeenToggled)
                        sprite.PlayAnimation(toggledAnimation);
                    else
                        sprite.PlayAnimation(idleAni);
                    // The sprite sinks by riseProgress of its frame height: at 0, fully grown, it
                    // draws at its position; at 1 a whole frame lower.
                    sprite.Draw(gameTime, elapsedTime, spriteBatch, new Vector2(position.X, position.Y + (sprite.Animation.FrameHeight * riseProgress)), flip, Spoiler.getStageLocation(placeOnStage) - 0.02f);
                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;

                default:
                    // Toggled types such as the mailbox swap sheets here; the others play idleAni
                    // because toggledAnimation points to it.
                    if (hasBeenToggled)
                        sprite.PlayAnimation(toggledAnimation);
                    else
                        sprite.PlayAnimation(idleAni);
                    sprite.Draw(gameTime, elapsedTime, spriteBatch, position, flip, Spoiler.getStageLocation(placeOnStage) - 0.02f);


                    DrawTooltipsForObstacles(gameTime, elapsedTime, spriteBatch);
                    break;
            }



        }
    }
}
