#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Input.Touch;
using EasyStorage;
#endregion

namespace MimeNex
{
	/// <summary>
	/// Represents the player in a level.
	/// </summary>
		public class Player 
		{
			#region Fields

			private Animation idleAnimation;
			private Animation runAnimation;
			private Animation jumpAnimation;
			private Animation celebrateAnimation;
			private Animation dieAnimation;
			private Animation walkAnimation;
			private Animation runHold;
			private Animation walkHold;
			private Animation holdUp;
			public ScoreKeeper myStatsAndInventory;

			private Texture2D spot;
			private Texture2D blankTexture;
			public SpriteFont DEBUG_FONT;

			private AnimationPlayer sprite;
			private SoundEffect killedSound;
			private SoundEffect jumpSound;
			private SpriteEffects flip = SpriteEffects.None;
			private FaceDirection direction;
			private FaceDirection jumpDirection;
			public List<String> statsAndInventory;

			private bool boundingBoxDebug = false;
			private bool collisionBoxDebug = false;
			private bool positionDebug = false;
			private bool isUsingDebug = false;

			//For level entry
			public int sideEntered = -1;
			public int heightEntered = Level.GROUNDLEVEL;

			//For start of game.  Start menu shouldn't be bumped down when we're waiting for the player to go in
			private bool isNew = true;

			//Position when the player is holding stuff
			protected Vector2 displayingObjectSpriteOffset = new Vector2(36, 36);
			//Postion when the player is at rest and holding stuff
			protected Vector2 restingObjectSpriteOffset = new Vector2(36, 36);
			float playerPausedMoveTimeRemaining = PlayerPausedMoveBaseTime;
		float PlayerInputTimeoutRemaining = 0.0f;
			
			bool playerPausedMoving = false;


			#endregion

			#region Constants

			// Constants for controling horizontal movement
			private const float MoveAcceleration = 14000.0f;
			private const float MaxMoveSpeed = 2000.0f;
			private const float GroundDragFactor = 0.58f;
			private const float AirDragFactor = 0.65f;

			// Constants for controlling vertical movement
			private const float MaxJumpTime = 0.35f;
			private const float JumpLaunchVelocity = -2000.0f;
			private const float GravityAcceleration = 2500.0f;
			private const float MaxFallSpeed = 600.0f;
			private const float JumpControlPower = 0.14f;
			private const float PlayerPausedMoveBaseTime = 1.5f; //is the first number of seconds for each player pause
			private const float PlayerInputTimeout = 0.5f;

			private const float MoveStickScale = 1.0f;
			private const Buttons JumpButton = Buttons.A;
			private const Buttons UseButton = Buttons.X;

			public const Keys UseKey = Keys.LeftControl;
			public const Keys JumpKey = Keys.Space;
			public const Keys FastForwardKey = Keys.Z;

		private bool usingOldState = false;
		private bool usingNewState = false;
		private bool wasOnStairs = false;
		private Vector2 previousOffset = Vector2.Zero;
		private Vector2 offset = Vector2.Zero;
			#endregion

			#region Properties

			/// <summary>
			/// Gets the level that the player is currently in.
			/// </summary>
			public Level Level
			{
				get { return level; }
				set { level = value; }
			}
			Level level;

			/// <summary>
			/// Gets whether or not the player is alive.
			/// </summary>
			public bool IsAlive
			{
				get { return isAlive; }
                set { isAlive = value; }
			}
			

            #region new player stuff
			public bool IsNew {
				get { return isNew; }
				set { isNew = value; }
			}
            #endregion

			#region player position stuff
			/// <summary>
			/// The extact location of the player in the 2d game world
			/// </summary>
			public Vector2 Position
			{
				get { return position; }
				set { position = value; }
			}
			public Vector2 Velocity {
				get { return velocity; }
				set { velocity = value; }
			}
			public Collectible ObjectHolding
			{
				get { return objectHolding; }
			}

			public float getStageLocation(PlatformerGSM.StageLocation myLocation)
			{
				switch (myLocation)
				{
					case (PlatformerGSM.StageLocation.PLAYER_ONPLATFORM):
						// These are sprite layer depths. The hero's platform layer sits 0.001 past
						// ONPLATFORM, so he is drawn in front of the NPCs; his stair layer equals
						// ONSTAIRS.
						return 0.401f;
					case (PlatformerGSM.StageLocation.PLAYER_ONSTAIRS):
						return 0.09f;
					case (PlatformerGSM.StageLocation.ONPLATFORM):
						return 0.40f;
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
					default:
						return 0f;
				}

			    
			}

			#endregion

			public bool PlayerPausedMoving
			{
				get { return playerPausedMoving; }
				set { playerPausedMoving = value; }
			}

			/// <summary>
			/// Gets whether or not the player's feet are currently on the ground.
			/// </summary>
			public bool IsOnGround
			{
				get { return isOnGround; }
			}

			/// <summary>
			/// Gets whether the player is opening a door acessable to them
			/// </summary>
			public bool IsUsing
			{
				get { return isUsing; }
			}

			/// <summary>
			/// Current user movement input.
			/// </summary>
			private float movement; // for more than forward and backward
			private float verticalMovement;

			// Jumping state
			private bool isJumping;
			private bool wasJumping;
			private float jumpTime;

			//as in the player opening a door or tryping to bust through one
			private bool isUsing;
			private bool isClimbing;
			private bool isDescending;
			private bool isOnStairs;

			private float placeOnStage;

			/// <summary>
			/// Gets bounding rectangle of the player in world space.
			/// </summary>
			public Rectangle BoundingRectangle
			{
				get
				{
					// Position is the sprite origin in world space. Subtracting the origin and
					// adding the local offset gives the box's top-left; rounding happens before
					// the integer offset is added.
					int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
					int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

					return new Rectangle(left, top, localBounds.Width, localBounds.Height);
				}
			}
				public Rectangle CollisionRectangle
				{
					get
					{
						int left = (int)Math.Round(Position.X - sprite.Origin.X) + collisionBounds.X;
						int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + collisionBounds.Y;
						return new Rectangle(left, top, collisionBounds.Width, collisionBounds.Height);
					}
				}

			private Rectangle localBounds;
			private Rectangle collisionBounds;
        private Rectangle normalLocalBounds;
        private Rectangle jumpingLocalBounds;

            #endregion

			private Collectible collectedObject;
			private Collectible tempCollectedObject;

			public Vector2 spotPosition;
			protected Vector2 holdingPosition;

			PlayerIndex ControllingPlayer;
			float previousBottom;
			bool isAlive;

			Vector2 position;

			Vector2 velocity;
			Collectible objectHolding;
			Collectible bombFound;

			// Player state
			bool isOnGround;
			#region initialization
 
        /// <summary>
        /// Constructors a new player.
        /// </summary>
        public Player(Level level, Vector2 position, PlayerIndex? playerIndex)
        {
            this.level = level;
            // A null playerIndex becomes PlayerIndex.One, the enum's default value.
            this.ControllingPlayer = playerIndex.GetValueOrDefault();
            sprite.PausableAnimation = true;
            // LoadContent must run before Reset, which plays idleAnimation.
            LoadContent();
            Reset();
            direction = FaceDirection.Left;


			getOffStairs();
			wasOnStairs = false;

			placeOnStage = getStageLocation(PlatformerGSM.StageLocation.PLAYER_ONPLATFORM);

			statsAndInventory = new List<string>();

			EventRouter.Subscribe(PlatformerGSM.LevelEvent.gotGem, grabObject);
		}

		public Player(ref ScoreKeeper playerScores)
		{
			myStatsAndInventory = playerScores;
		}

		private void getOnStairs()
		{
			isOnStairs = true;
			// getOnStairs and getOffStairs keep isOnStairs and placeOnStage in step.
			placeOnStage = getStageLocation(PlatformerGSM.StageLocation.PLAYER_ONSTAIRS);
		}


		private void getOffStairs()
		{
			isOnStairs = false;
			placeOnStage = getStageLocation(PlatformerGSM.StageLocation.PLAYER_ONPLATFORM);
		}

			#endregion
		#region loading

		/// <summary>
		/// Loads the player sprite sheet and sounds.
		/// </summary>
		public void LoadContent()
		{
			// Load animated textures.
			idleAnimation
				= new Animation(Level.Content.Load<Texture2D>
				("Sprites/Player/Idle"), 0.1f, true);
			runAnimation
				= new Animation(Level.Content.Load<Texture2D>
				("Sprites/Player/Run"), 0.05f, true);
			jumpAnimation
				= new Animation(Level.Content.Load<Texture2D>
				("Sprites/Player/Jump"), 0.1f, true);
			celebrateAnimation =
					 new Animation(Level.Content.Load<Texture2D>
						 ("Sprites/Player/Celebrate"), 0.1f, false);
			dieAnimation = new Animation(Level.Content.Load<Texture2D>
						 ("Sprites/Player/Die"), 0.1f, false);
		 spot = Level.Content.Load<Texture2D>("Sprites/Player/spot");

		 walkAnimation = new Animation(Level.Content.Load<Texture2D>
				  ("Sprites/Player/Walk"), 0.05f, true);

		 runHold = new Animation(Level.Content.Load<Texture2D>
				  ("Sprites/Player/RunHold"), 0.05f, true);

		 walkHold = new Animation(Level.Content.Load<Texture2D>
				  ("Sprites/Player/WalkHold"), 0.05f, true);

		 holdUp = new Animation(Level.Content.Load<Texture2D>
				  ("Sprites/Player/HoldUp"), 0.05f, true);

		 blankTexture = Level.Content.Load<Texture2D>("blank");

			//Note - this assumpts all sprite frames are the same size, maybe flawed
			int collisionBoundaryWidth = (int)(idleAnimation.FrameWidth * 0.4);
			int collisionLeftPosition = (idleAnimation.FrameWidth - collisionBoundaryWidth) / 2;
			int collisionBoundaryHeight = (int)(idleAnimation.FrameWidth * 0.8);
			int collisionTopPosition = idleAnimation.FrameHeight - collisionBoundaryHeight;


            normalLocalBounds = new Rectangle(collisionLeftPosition, collisionTopPosition,
											 collisionBoundaryWidth, collisionBoundaryHeight);
			int jumpCollisionBoundaryWidth = (int)(jumpAnimation.FrameWidth * 0.8);
			int jumpCollisionLeftPosition = (jumpAnimation.FrameWidth - jumpCollisionBoundaryWidth) / 2;
			int jumpCollisionBoundaryHeight = (int)(jumpAnimation.FrameHeight * 0.8);
			int jumpCollisionTopPosition = jumpAnimation.FrameHeight - jumpCollisionBoundaryHeight;

            jumpingLocalBounds = new Rectangle(jumpCollisionLeftPosition, jumpCollisionTopPosition,
                                  jumpCollisionBoundaryWidth, jumpCollisionBoundaryHeight);
            localBounds = collisionBounds = normalLocalBounds;

			// load sounds.
			killedSound = Level.Content.Load
				<SoundEffect>("Sounds/PlayerKilled");
			jumpSound = Level.Content.Load
				<SoundEffect>("Sounds/PlayerJump");

			DEBUG_FONT = Level.Content.Load<SpriteFont>("Fonts/helvetica");
		}
		#endregion

		#region player timining stuff
		/// <summary>
		/// Resets the player to life.
		/// </summary>
		public void Reset()
		{
			// hubWorld-enter from right, connected[city left-exit] connected[city right-exit]
			if (level.levelWorldMapConfig == PlatformerGSM.WorldMapConfiguration.CITYWORLD)
			{
				// Only the city world uses the entry side and height; every other world starts at
				// level.Start.
				Position = getPlayerEntryPoint();
			}
			else if (level.levelWorldMapConfig == PlatformerGSM.WorldMapConfiguration.HUBWORLD)
			{
				Position = level.Start;
			}
			else //theatre is it, default position
			{
				Position = level.Start;
			}
			// Reset drops any held item and clears the stair state and the bomb pause.
			objectHolding = null;
			Velocity = Vector2.Zero;
			isAlive = true;
			getOffStairs();
			playerPausedMoving = false;
			sprite.PlayAnimation(idleAnimation);
					
		}

		#endregion

		#region stuff for player input and collections and level transitions

		private void grabObject(EventRouter.Event evt)
		{
			// The first element of the event data must be a Collectible, or the cast throws.
			collectedObject = (Collectible)evt.Data[0];
			if (collectedObject.CanBeHeld)
			{
				setObjectHolding(collectedObject);
			}
		}

		/// <summary>
		/// return the number of obstacles left in a world defined by aMap
		/// </summary>
		/// <param name="aMap"></param>
		/// <returns></returns>
		public int getNumberBombsLeftInMap(PlatformerGSM.WorldMapConfiguration aMap)
		{
			return (myStatsAndInventory.numBombsInMap(aMap)-myStatsAndInventory.numBombsFoundInMap(aMap));
		}

		public bool setObjectHolding(Collectible theObject)
		{
			// Only an empty hand takes the new item; otherwise the item already held stays. Taking
			// a bomb also starts the found-bomb pause through OnCollectedBomb.
			if (objectHolding == null)
			{
				objectHolding = theObject;
				if (objectHolding.TheObjectType == TypeOfObject.aBomb)
				{//do stuff related to removal of bomb from level  >>>  go to score keeper
					OnCollectedBomb(objectHolding);
				}
				return false;
			}
			else
			{
				return false;
			}


		}

		public void updateObjectHoldingToCurrentLevel()
		{
			if (objectHolding != null)
			{
				objectHolding.Level = this.level;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public Collectible dropObjectHolding()
		{
			Collectible temp = objectHolding;
			objectHolding = null;
			return temp;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public Collectible peekObjectHolding()
		{
			return objectHolding;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public bool isHolding()
		{
			if (objectHolding != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

#region transporter related
		public void setPlayerEntryPoint(int leftRight, int groundLevel)
		{
			sideEntered = leftRight;
			heightEntered = groundLevel;
		}

		public Vector2 getPlayerEntryPoint()
		{
			Vector2 playerPos = new Vector2(100, 100);

			// A sideEntered below 0, including the initial -1, means the left edge. Anything else
			// enters two tiles in from the right edge. A height greater than GROUNDLEVEL enters at
			// subway level.
			if (sideEntered < 0)  //LEFT
			{
				playerPos.X = 100;
			}
			else  //RIGHT
			{
				playerPos.X = (level.levelWidth- 2) * Tile.Width;
			}

			if (heightEntered > Level.GROUNDLEVEL)  //SUBWAY
			{
				playerPos.Y = Level.SUBWAYLEVEL;
			}
			else  //GROUNDLEVEL
			{
				playerPos.Y = Level.GROUNDLEVEL;
			}
			return playerPos;
		}
#endregion
#endregion

		#region player update stuff
		public Animation getAnimationPlaying()
		{
			return sprite.Animation;
		}

		/// <summary>
		/// Handles input, performs physics, and animates the player sprite.
		/// </summary>
		public void Update(TimeSpan gameTime, double elapsedTime)
		{
			GetInput();
			sprite.updateFrame(elapsedTime);
			ApplyPhysics(gameTime, TimeSpan.FromSeconds(elapsedTime));
			 
			//USING OLD STATE FOR DOOR TRANSITIONS	
			if (usingNewState && usingOldState != usingNewState) 
			{
				isUsing = true;

			}
			else 
			{
				isUsing = false;
			}


			if (IsAlive && IsOnGround)
			{
				// Drag never brings speed exactly to zero, so 0.02 is the cutoff for standing. 170
				// splits walking from running; see the drag example in ApplyPhysics.
				if (Math.Abs(Velocity.X) - 0.02f > 0)
				{
					if (Math.Abs(Velocity.X) - 0.02f < 170f)
					{
						if (objectHolding != null)
						{
							sprite.PlayAnimation(walkHold);
						}
						else
						{
							sprite.PlayAnimation(walkAnimation);
						}
					}
					else
					{
						if (objectHolding != null)
						{
							sprite.PlayAnimation(runHold);
						}
						else
						{
							sprite.PlayAnimation(runAnimation);
						}
					}
				}
				else if (playerPausedMoving)
				{
					this.isUsing = false;
					sprite.PlayAnimation(holdUp);
					// The 1.5 s hold-up countdown runs only while standing on the ground. It
					// resets to the full time when it expires, and the hero can move again.
					playerPausedMoveTimeRemaining -= (float)elapsedTime;
					if (playerPausedMoveTimeRemaining <= 0)
					{
						playerPausedMoving = false;
						 playerPausedMoveTimeRemaining = PlayerPausedMoveBaseTime;
						   EventRouter.Publish(PlatformerGSM.LevelEvent.doRumble, this, 4); 
					}

				}
				else
				{
					sprite.PlayAnimation(idleAnimation);
				}
			}
		   
			// This counts down to zero and stops there. While it is above zero, jumping is refused
			// but walking is not.
			PlayerInputTimeoutRemaining = Math.Max(PlayerInputTimeoutRemaining - (float)elapsedTime, 0);
			// Clear input.
			movement = 0.0f;
			// Input is cleared after each update, so nothing carries into a frame in which
			// GetInput reads nothing.
			verticalMovement = 0.0f;
		}

		public void SuspendInputAfterPauseResume () 
		{
			// Jump input is ignored for 0.5 s after a pause is resumed.
			PlayerInputTimeoutRemaining = PlayerInputTimeout;
		}

		/// <summary>
		/// Gets player horizontal movement and jump commands from input.
		/// </summary>
		private void GetInput()
		{
			GamePadState gamePad = GamePad.GetState(ControllingPlayer);
			KeyboardState keyBoard = Keyboard.GetState();

			// While paused for a found bomb, no input is read and Update clears movement each
			// frame, so the hero stands still. direction keeps its last value.
			if (!playerPausedMoving)
			{
				if (isOnStairs)
				{
					movement = movementWhileOnStairs(gamePad, keyBoard);
				}
				else
				{
					movement = movementWhileOnGround(gamePad, keyBoard);
				}


				float gamePadVertical = gamePad.ThumbSticks.Left.Y * MoveStickScale;
				// Math.Sign gives 0 with no input, which is neither Left nor Right. The stair
				// checks in ApplyPhysics accept that, so the hero can step onto stairs while
				// standing still.
				direction = (FaceDirection)Math.Sign(movement);
				isJumping = (gamePad.IsButtonDown(JumpButton) || keyBoard.IsKeyDown(JumpKey)) && PlayerInputTimeoutRemaining <= 0;
				// usingOldState changes only here, so it freezes while the hero is paused. The
				// first frame after the pause compares against the state from before it.
				usingOldState = usingNewState;
				usingNewState = gamePad.IsButtonDown(UseButton) || keyBoard.IsKeyDown(UseKey);
				isClimbing = ((gamePadVertical > 0) || keyBoard.IsKeyDown(Keys.Up) ? true : (gamePad.IsButtonDown(Buttons.DPadUp) ? true : false));
				isDescending = ((gamePadVertical < 0) || keyBoard.IsKeyDown(Keys.Down) ? true : (gamePad.IsButtonDown(Buttons.DPadDown) ? true : false));
			}
		}

		#region planned helpers to change input order of importance
		public float movementWhileOnStairs(GamePadState gamePad, KeyboardState keyBoard)
		{
			float gamePadMovement = gamePad.ThumbSticks.Left.X * MoveStickScale;
			float gamePadVertical = gamePad.ThumbSticks.Left.Y * MoveStickScale;

			// Stair movement is always -1, 0 or 1; any stick input past the 0.5 dead zone commits
			// to a full step.
			if (Math.Abs(gamePadMovement) < .5)
				gamePadMovement = 0;
			if (Math.Abs(gamePadVertical) < .5)
				gamePadVertical = 0;

			//Going Up here
			if ((gamePadMovement < 0 && gamePadMovement > -0.95) || gamePadVertical < 0)
			{
				gamePadMovement = -1;
				collisionBounds = normalLocalBounds;
			}
			//Going Down
			else if ((gamePadMovement > 0 && gamePadMovement < 0.95) || gamePadVertical > 0)
			{
				gamePadMovement = 1;
				collisionBounds = normalLocalBounds;
			}
			else if (gamePadVertical < 0 
				|| gamePadMovement < 0
				|| gamePad.IsButtonDown(Buttons.DPadLeft) 
				|| gamePad.IsButtonDown(Buttons.DPadDown) 
				|| keyBoard.IsKeyDown(Keys.Left)
				|| keyBoard.IsKeyDown(Keys.Down)
				|| keyBoard.IsKeyDown(Keys.A)
				)
			{
				gamePadMovement = -1;
				collisionBounds = normalLocalBounds;
			}
			//Going Down
			else if (gamePadVertical > 0 
				|| gamePadMovement > 0
				|| gamePad.IsButtonDown(Buttons.DPadRight) 
				|| gamePad.IsButtonDown(Buttons.DPadUp) 
				|| keyBoard.IsKeyDown(Keys.Right)
				|| keyBoard.IsKeyDown(Keys.Up)
				|| keyBoard.IsKeyDown(Keys.D)
				)
			{
				gamePadMovement = 1;
				collisionBounds = normalLocalBounds;
			}

			return gamePadMovement;
		}
		public float movementWhileOnGround(GamePadState gamePad, KeyboardState keyBoard)
		{
			float gamePadMovement = gamePad.ThumbSticks.Left.X * MoveStickScale;

			if (Math.Abs(gamePadMovement) < .5)
				gamePadMovement = 0;

			//GOING LEFT SLOW
			if (gamePadMovement < 0 && gamePadMovement > -0.95)
			{
				gamePadMovement = -.30f;
				collisionBounds = normalLocalBounds;
			}

			//GOING RIGHT SLOW
			else if (gamePadMovement > 0 && gamePadMovement < 0.95)
			{
				gamePadMovement = .30f;
				collisionBounds = normalLocalBounds;
			}

			//GOING LEFT
			else if (gamePadMovement < 0 
				|| gamePad.IsButtonDown(Buttons.DPadLeft) 
				|| keyBoard.IsKeyDown(Keys.Left)
				|| keyBoard.IsKeyDown(Keys.A)
				)
			{
				gamePadMovement = -1;
				collisionBounds = normalLocalBounds;
			}

			//GOING RIGHT
			else if (gamePadMovement > 0 
				|| gamePad.IsButtonDown(Buttons.DPadRight) 
				|| keyBoard.IsKeyDown(Keys.Right)
				|| keyBoard.IsKeyDown(Keys.D)
				)
			{
				gamePadMovement = 1;
				collisionBounds = normalLocalBounds;
			}


			return gamePadMovement;
		}
		#endregion
		
		/// <summary>
		/// Updates the player's velocity and position based on input, gravity, etc.
		/// </summary>
		public void ApplyPhysics(TimeSpan gameTime, TimeSpan elapsedTime)
		{
			float elapsed = (float)elapsedTime.TotalSeconds;

			Vector2 previousPosition = Position;

			Vector2 leftSide = new Vector2(Position.X + 50, Position.Y);

			Vector2 rightSide = new Vector2(Position.X - 30, Position.Y);


			// Stair entry and exit are decided before velocity is applied, so the boarding frame
			// already moves with stair physics. Boarding snaps X to the level's stair column for
			// that end.
			if (!isOnStairs && isDescending && direction != FaceDirection.Right && level.areStairsHere(leftSide))
			{
				getOnStairs();
				Position = new Vector2(level.PROTECTED_STAIRLOCATION, Position.Y);
			}
			else if (isOnStairs && direction == FaceDirection.Right && leftSide.Y <= Level.GROUNDLEVEL)
			{
				getOffStairs();
			}
			else if (isOnStairs && direction == FaceDirection.Left && rightSide.Y >= Level.SUBWAYLEVEL)
			{
				getOffStairs();
			}
			else if (!isOnStairs && isClimbing && direction != FaceDirection.Left && level.areStairsExitHere(rightSide))
			{
				getOnStairs();
				Position = new Vector2(level.STAIRLOWER_PROTECTED_LOCATION, Position.Y);
			}


			// On stairs there is no gravity, drag or tile collision. Vertical speed follows the
			// horizontal, so rightward input climbs (negative Y) and leftward input descends.
			if (isOnStairs)
			{

				velocity.X = ((velocity.X + movement * MoveAcceleration * elapsed) / 2);

				velocity.Y = -((velocity.X + movement * MoveAcceleration * elapsed) / 2);


				Position += velocity * elapsed;
				Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));
			}
			else
			{
				velocity.X += movement * MoveAcceleration * elapsed ;
				// Gravity adds about 41.7 per frame at 1/60 s and is capped at 600, which it
				// reaches after about 0.24 s. DoJump may then override the result during an
				// ascent.
				velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed, -MaxFallSpeed, MaxFallSpeed);
				velocity.Y = DoJump(velocity.Y, gameTime, elapsed);

 
				if (IsOnGround)
				{
					// With full input at 1/60 s per frame, speed settles where v = (v + 233.3) *
					// 0.58, about 322, which is above the 170 run threshold. The 0.3 slow-walk
					// input settles near 97 and plays the walk animation. In the air the 0.65
					// factor settles near 433.
					velocity.X *= GroundDragFactor;
				}
				else
				{
					velocity.X *= AirDragFactor;
				}

				// Prevent the player from running faster than his top speed.            
				velocity.X = MathHelper.Clamp(velocity.X, -2000f, MaxMoveSpeed);

				
				// Apply velocity.
				Position += velocity * elapsed;
				Position = new Vector2((float)Math.Round(Position.X), (float)Math.Round(Position.Y));

				HandleCollisions();

				// The rounded position on an axis may not change after collisions. Zeroing
				// velocity on that axis then stops gravity and input from building up against
				// floors and walls. The rounding above makes this exact comparison possible.
				if (Position.X == previousPosition.X)
					velocity.X = 0;

				if (Position.Y == previousPosition.Y)
					velocity.Y = 0;
			}

		}




				/// <summary>
		/// we want jump time to be at certain height and fall launch velocity
		/// </summary>
		/// <param name="velocityY"></param>
		/// <returns></returns>
		private float DoJump(float velocityY, TimeSpan gameTime, float elapsedTime)
		{
			// If the player wants to jump
			if (isJumping)
			{
				// Begin or continue a jump
				if ((!wasJumping && IsOnGround) || jumpTime > 0.0f)
				{
					if (jumpTime == 0.0f)
						jumpSound.Play();

					jumpTime += elapsedTime;
					sprite.PlayAnimation(jumpAnimation);
				}

				// If we are in the ascent of the jump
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
				// Continues not jumping or cancels a jump in progress
				jumpTime = 0.0f;
			}
			wasJumping = isJumping;

			return velocityY;
		}

		private Vector2 DoStairs(Vector2 playerPosition, float velocityY, GameTime gameTime)
		{
			if (level.areStairsHere(playerPosition))
			{
			}
			else
				Console.WriteLine("NOT ON STAIRS");

			return playerPosition;
		}

		/// <summary>
		/// 
		/// </summary>
		private void HandleCollisions()
		{
			// Get the player's bounding rect angle and find neighboring tiles.
			Rectangle bounds = BoundingRectangle;
			// Right and Bottom are exclusive edges, hence the ceiling minus one. With 40-pixel
			// tiles, a box spanning 35 to 80 covers tiles 0 and 1, and one ending at 85 also takes
			// tile 2.
			int leftTile = (int)Math.Floor((float)bounds.Left / Tile.Width);
			int rightTile = (int)Math.Ceiling(((float)bounds.Right / Tile.Width)) - 1;
			int topTile = (int)Math.Floor((float)bounds.Top / Tile.Height);
			int bottomTile = (int)Math.Ceiling(((float)bounds.Bottom / Tile.Height)) - 1;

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
									isOnGround = true;

								// Ignore platforms, unless we are on the ground.
								if (collision == TileCollision.Impassable || IsOnGround)
								{
									// Resolve the collision along the Y axis.
									Position = new Vector2(Position.X,	Position.Y + depth.Y);
																   

									// Perform further collisions with the new bounds.
									bounds = BoundingRectangle;
								}
							}
							else if (collision == TileCollision.Impassable) // Ignore platforms.
							{
									// Resolve the collision along the X axis.
									Position = new Vector2(Position.X + depth.X,
															Position.Y);

									// Perform further collisions with the new bounds.
									bounds = BoundingRectangle;
							}
						}
					}
				}
			}

			//check against the obstacle's bounding rectangle instead
			List<Spoiler> barricadesList = Level.getBarricades();
			List<Rectangle> barricade;

			// foreach casts each entry to Obstacle, so every barricade in the list must be an
			// Obstacle or the loop throws InvalidCastException. Each obstacle may give several
			// rectangles, all resolved like tiles.
			foreach (Obstacle o in barricadesList)
			{
					barricade = o.BoundingRectangle;
					foreach (Rectangle r in barricade)
					{
						if (o.BarricadeTileType != TileCollision.Passable)
						{
							// Determine collision depth (with direction) and magnitude.
							Vector2 depth = RectangleExtensions.GetIntersectionDepth(bounds, r);
							if (depth != Vector2.Zero)
							{
								float absDepthX = Math.Abs(depth.X);
								float absDepthY = Math.Abs(depth.Y);

								// Resolve the collision along the shallow axis.
								if (absDepthY < absDepthX || o.BarricadeTileType == TileCollision.Platform)
								{
									// If we crossed the top of a tile, we are on the ground.
									if (previousBottom <= r.Top)
										isOnGround = true;

									// Ignore platforms, unless we are on the ground.
									if (o.BarricadeTileType == TileCollision.Impassable || IsOnGround)
									{
										// Resolve the collision along the Y axis.
										Position = new Vector2(Position.X, Position.Y + depth.Y);
										// Perform further collisions with the new bounds.
										bounds = BoundingRectangle;
									}
								}
								else if (o.BarricadeTileType == TileCollision.Impassable) // Ignore platforms.
								{
									// Resolve the collision along the X axis.
									Position = new Vector2(Position.X + depth.X,
															Position.Y);

									// Perform further collisions with the new bounds.
									bounds = BoundingRectangle;
								}
							}
						}
					}

			}
			// Save the new bounds bottom.            
			previousBottom = bounds.Bottom;
		}

		/// <summary>
		/// Called when the player has been killed.
		/// </summary>
		/// <param name="killedBy">
		/// The enemy who killed the player. This parameter is null if the player was
		/// not killed by an enemy (fell into a hole).
		/// </param>
		public void OnKilled(Spoiler killedBy)
		{
			isAlive = false;

			killedSound.Play();
		  
			sprite.PlayAnimation(dieAnimation);
		}

		/// <summary>
		/// Called when this player reaches the level's exit.
		/// </summary>
		public void OnReachedExit()
		{
			// game end / next stage
			sprite.PlayAnimation(celebrateAnimation);
		}

		/// <summary>
		/// Marks a bomb as collected, reports it and pauses the player to show it.
		/// </summary>
		/// <param name="levelBombFound">the bomb the player picked up</param>
        public void OnCollectedBomb(Collectible levelBombFound)
        {
			levelBombFound.WasCollectedThisRound = true;
			// List order: serial number, world map as its integer value, then level number.
			List<string> bombSerialDataToSend = new List<string>();
			bombSerialDataToSend.Add(levelBombFound.SerialNumber);
			bombSerialDataToSend.Add(((int)level.levelWorldMapConfig).ToString());
			bombSerialDataToSend.Add(level.levelNumber.ToString());
             EventRouter.Publish(PlatformerGSM.LevelEvent.gotBomb, this, bombSerialDataToSend);         

            // This must be set before playerPausedMoving, because Draw shows its texture 100
            // pixels above the hero for as long as the pause lasts.
            bombFound = levelBombFound;
            playerPausedMoving = true;
            EventRouter.Publish(PlatformerGSM.LevelEvent.doRumble, this, 3);
		}
  
		/// <summary>
		/// Draws the animated player.
		/// </summary>
		public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, int worldSpeed)
		{  

			Rectangle box = BoundingRectangle;

			//debug
			elapsedTime = TimeSpan.FromSeconds(elapsedTime.TotalSeconds / worldSpeed);

			if (positionDebug)
			{
				spriteBatch.DrawString(DEBUG_FONT, "Entry X: " + position.X + "\nEntry Y: " + position.Y,
				new Vector2(Position.X, Position.Y - idleAnimation.FrameHeight - 20f), Color.Black, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.9f);
			}

			if (boundingBoxDebug)
			{
            

				spotPosition = new Vector2(box.X, box.Y);
			 
				spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0.0f, new Vector2(spot.Width / 2, spot.Height / 2), 1.0f, SpriteEffects.None, 0.3f);
				spotPosition = new Vector2(box.X, box.Y + box.Height);
				spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0.0f, new Vector2(spot.Width / 2, spot.Height / 2), 1.0f, SpriteEffects.None, 0.3f);
				spotPosition = new Vector2(box.X + box.Width, box.Y);
				spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0.0f, new Vector2(spot.Width / 2, spot.Height / 2), 1.0f, SpriteEffects.None, 0.3f);
				spotPosition = new Vector2(box.X + box.Width, (box.Y + box.Height));
				spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0.0f, new Vector2(spot.Width / 2, spot.Height / 2), 1.0f, SpriteEffects.None, 0.3f);
			}
			
			box = CollisionRectangle;
			if (collisionBoxDebug)
			{
				spriteBatch.Draw(this.blankTexture, box, null, Color.Orange * 0.3f, 0.0f, Vector2.Zero, SpriteEffects.None, 0.3f);
			}
            // Flip the sprite to face the way we are moving.
            if (Velocity.X > 0)
            {
                // The unflipped sprite faces left. At zero speed the last flip is kept, so the
                // hero keeps facing the way it last moved.
                flip = SpriteEffects.FlipHorizontally;
            }
            else if (Velocity.X < 0)
            {
                flip = SpriteEffects.None;
            }

			Texture2D spriteToRender;
			if (playerPausedMoving) 
			{
				// bombFound must be non-null whenever playerPausedMoving is true. OnCollectedBomb
				// sets it before pausing; the public PlayerPausedMoving setter does not.
				spriteToRender = bombFound.texture;              
				spriteBatch.Draw(spriteToRender, new Vector2(Position.X, Position.Y-100), null, Color.White, 0.0f, bombFound.origin, 1.0f, SpriteEffects.None, placeOnStage+0.01f);                             
			}
			else if (objectHolding != null) 
			{
				spriteToRender = objectHolding.texture;

				// Display it over the head
				holdingPosition.Y = Position.Y - 60;

				// direction is the sign of movement. With no input it is 0, the else branch adds
				// nothing, and the idle shift below moves the item 20 pixels left of Position.X.
				if (direction == FaceDirection.Left) 
				{
					holdingPosition.X = Position.X - ((int)direction * -25);
				} 
				else 
				{
					holdingPosition.X = Position.X - ((int)direction * -55);
				}

				if (getAnimationPlaying() == idleAnimation) 
				{
					  holdingPosition.X += -20;                 
				}

				spriteBatch.Draw(spriteToRender, holdingPosition, null, Color.White, 0.0f, displayingObjectSpriteOffset, 1.0f, SpriteEffects.None, placeOnStage+0.01f);

			}

			sprite.Draw(gameTime, elapsedTime, spriteBatch, Position, flip, placeOnStage);

			if (isUsing && isUsingDebug)
			{
				spotPosition = new Vector2(position.X, Position.Y - 200);
				spriteBatch.Draw(spot, spotPosition, null, Color.Orange, 0.0f, new Vector2(spot.Width / 2, spot.Height / 2), 1.0f, SpriteEffects.None, 0.3f);
			}

		}

			#endregion
	}
}
