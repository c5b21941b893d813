/*
 * Shows one in-game tooltip: its text, layout type, trigger kind, timers and the textures, fonts
 * and sound name it loads from the owning Level's content manager. Each frame the owner calls
 * Update and then Draw. Display starts a grow animation that grow advances until the connector bar
 * reaches its target height. Update counts down the display timer, and Draw calls hide once the
 * timer runs out. Draw picks a layout from the trigger and type, places text with getTextXPosition
 * and stacks layers using a Z slot taken from the level. Sounds and full-page popups are sent
 * through EventRouter.Publish rather than handled here.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformerGSM;

namespace MimeNex
{
  /// <summary>
  /// currentState moves HIDING → GROWING (Display) → DISPLAYING (grow) → HIDING (hide). The timer
  /// fields count down in Update, and Draw reads them to decide whether to render or hide.
  /// </summary>
  public class ToolTip
  {
    public string tooltipText;
    public string toolTipSet;

    /// <summary>
    /// Set by Display and cleared by hide and Reset. Tooltips whose type requires a trigger are
    /// drawn only while this is true.
    /// </summary>
    public bool hasBeenTriggered = false;
    public bool hasBeenClicked = false;
    /// <summary>
    /// Gates the trigger sound so it is published once. Display and Reset clear it, so each new
    /// Display lets the sound play again.
    /// </summary>
    public bool wasTriggered = false;
    public bool startedPlaying;
    /// <summary>
    /// True for the parameterless constructor. Update skips the sound and Draw skips the IMMEDIATE
    /// and normal branches while it is set.
    /// </summary>
    public bool blankToolTip = true;
    public bool toolTipRequiresTrigger;

    /// <summary>
    /// Level width minus safeZone. getTextXPosition shifts text left when it would pass this edge.
    /// </summary>
    public int pixelLevelWidth;
    public int numberTimesDisplayed = 0;

    public TOOLTIPSTATE currentState;
    public Level toolTipLevel;
    /// <summary>
    /// Declared but not assigned or read anywhere in this class.
    /// </summary>
    protected AnimationPlayer toolTipAnimation;

    public bool isImportant = false;
    public int safeZone = 128;

    /// <summary>
    /// These fonts are static, so every instance shares them, and each LoadToolTip call reloads
    /// them from its own level's content manager.
    /// </summary>
    public static SpriteFont TOOLTIP_FONT;
    public static SpriteFont TOOLTIP_FONT_BODY;
    public static SpriteFont TOOLTIP_FONT_NAME;
    public static SpriteFont TOOLTIP_FONT_NAME35;

    public Color tooltipColor = new Color(50, 50, 50);
    public Color tooltipTextColor = new Color(177, 177, 177);

    public float toolTipDisplayTime;
    public float toolTipAnimationTime;

    /// <summary>
    /// Seconds a tip stays up per display. Display, Reset and hide all restore toolTipDisplayTime
    /// to this value.
    /// </summary>
    public float customTimeToDisplayTip = (float)TimeSpan.FromSeconds(5).TotalSeconds;
    /// <summary>
    /// Length of the grow scale animation: 0.25 seconds, read by grow.
    /// </summary>
    public float toolTipAnimationTimeDefault = (float)TimeSpan.FromSeconds(.25).TotalSeconds;
    public float blinkProgress;

    /// <summary>
    /// DOORINFO draws variable1 bomb icons, variable2 casualty icons and variable3 controller
    /// icons.
    /// </summary>
    public int variable1;
    public int variable2;
    public int variable3;
    public float variableFloat;
    
    /// <summary>
    /// Ceiling for barProgress in Update. For plain bars it equals barMaxProgressInUnits, so the
    /// bar can fill completely.
    /// </summary>
    private float barMidTarget;
    private float barProgress;
    private float barMaxProgressInUnits;

    protected Texture2D blankTexture;
    protected Texture2D guiBomb;
    protected Texture2D guiMan;
    protected Texture2D guiController;
    protected Texture2D spot;
    protected Texture2D downArrow;

    private Vector2 spotPosition;
    protected Texture2D toolTipButton;

    protected string spritePath = "Default";

    protected string toolTipSound;
    protected float tooltipScale;

    public TOOLTIP_DIRECTION tooltipDirection = TOOLTIP_DIRECTION.DEFAULT;
    public TOOLTIPTRIGGER typeOfTrigger;

    /// <summary>
    /// Seconds per blink phase for EXIT_HERE tooltips. LoadToolTip sets 0.7 for "ExitTooltip". At 0
    /// the image toggles on every Draw once blinkProgress has gone below zero.
    /// </summary>
    public float blinkRate = 0f;
    public bool blinkOn = true;
    /// <summary>
    /// A value of zero or less, including this -1 default, makes Update advance the bar by 1 per
    /// call instead of by the rate.
    /// </summary>
    private float changeRate = -1f;
    protected string soundPath;

    public TOOLTIPTYPE typeOfTooltip = TOOLTIPTYPE.PERSONAL;
    public string Name;

    public string SpritePath
    {
      get
      {
        return spritePath;
      }
    }

    protected int barHeight;
    /// <summary>
    /// Current height of the growing connector, raised 20 per grow call. KEYPAD and DOORINFO draw
    /// from it.
    /// </summary>
    protected int transitionBarHeight;


    protected bool hasAScreenPopup = false;

    /// <summary>
    /// Stacking slot from the level. Each slot adds 0.001 to layer depths so overlapping tooltips
    /// draw in a stable order.
    /// </summary>
    protected int tooltipZLevel = 0;
    protected float tooltipStageDepth = .95f;

    protected Texture2D infographic;
    /// <summary>
    /// Running vertical offset while DOORINFO stacks its rows. It is reset to 5 on every Draw.
    /// </summary>
    private int leading;
    
    /// <summary>
    /// A blank tooltip loads nothing and stays HIDING. Update and Draw only run the timers and the
    /// final hide check for it.
    /// </summary>
    public ToolTip()
    {
      blankToolTip = true;
      currentState = TOOLTIPSTATE.HIDING;
    }

    /// <summary>
    /// The level must be non-null because its width and content manager are used here. LoadToolTip
    /// runs at the end, so chained constructors set their bar values after content is loaded.
    /// </summary>
    public ToolTip(TimeSpan durationToPlay, string tipText, TOOLTIPTYPE type, TOOLTIPTRIGGER trigger, Level level, string NPCName, string texturePath, TOOLTIP_DIRECTION direction)
    {
      tooltipDirection = direction;
      blankToolTip = false;
      customTimeToDisplayTip = (float)durationToPlay.TotalSeconds;
      toolTipDisplayTime = customTimeToDisplayTip;
      toolTipAnimationTime = toolTipAnimationTimeDefault;
      tooltipText = tipText;
      typeOfTooltip = type;
      startedPlaying = false;
      toolTipLevel = level;
      typeOfTrigger = trigger;
      // Example: a level 1280 pixels wide gives 1280 - 128 = 1152 as the right edge used for text
      // placement.
      pixelLevelWidth = toolTipLevel.pixelLevelWidth - safeZone;
      Name = NPCName;

      if (typeOfTooltip == TOOLTIPTYPE.FULL_PAGE) {
        hasAScreenPopup = true;
      }

      currentState = TOOLTIPSTATE.HIDING;
      // spritePath starts as "Default", so this takes texturePath. The float-based constructors
      // pass "", which LoadToolTip maps to the default background.
      if (spritePath != "") spritePath = texturePath;
      else spritePath = "default";

      // These types draw only after Display sets hasBeenTriggered. Other types, such as NEWS,
      // PLAIN_TEXT, DOORINFO and the EXIT_HERE pair, keep the false default and can show without
      // Display.
      if (typeOfTooltip == default(TOOLTIPTYPE) || typeOfTooltip == TOOLTIPTYPE.PERSONAL ||
        typeOfTooltip == TOOLTIPTYPE.KEYPAD || typeOfTooltip == TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE ||
        typeOfTooltip == TOOLTIPTYPE.FULL_PAGE || typeOfTooltip == TOOLTIPTYPE.CONTROLLER_TIP ||
        typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR || typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_MID_TARGET ||
        typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_TIMER) {
        toolTipRequiresTrigger = true;
      }

      // In this constructor barMaxProgressInUnits is still 0. The bar constructors below overwrite
      // both values after this body has run.
      if (typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_MID_TARGET) {
      }
      else {
        barProgress = 0;
        barMidTarget = barMaxProgressInUnits;
      }

      LoadToolTip(spritePath);
    }

    /// <summary>
    /// Same as the main constructor, plus the DOORINFO icon counts and a spare float.
    /// </summary>
    public ToolTip(TimeSpan durationToPlay, string tipText, TOOLTIPTYPE type, TOOLTIPTRIGGER trigger, Level level, string NPCName, string texturePath, int setVariable1, int setVariable2, int setVariable3, float setVariableFloat, TOOLTIP_DIRECTION direction)
      : this(durationToPlay, tipText, type, trigger, level, NPCName, texturePath, direction)
    {
      variable1 = setVariable1;
      variable2 = setVariable2;
      variable3 = setVariable3;
      variableFloat = setVariableFloat;
    }

    /// <summary>
    /// Full bar from 0 to maxSize. Example: maxSize 100 and rate 2 give 20 units after 10 Update
    /// calls, and progress stops at 100.
    /// </summary>
    public ToolTip(TimeSpan durationToPlay, string tipText, TOOLTIPTYPE type, TOOLTIPTRIGGER trigger, Level level, string NPCName, float maxSize, float rate, TOOLTIP_DIRECTION direction)
      : this(durationToPlay, tipText, type, trigger, level, NPCName, "", direction)
    {
      barMaxProgressInUnits = maxSize;
      barMidTarget = barMaxProgressInUnits;
      changeRate = rate;
    }

    /// <summary>
    /// Bar that starts at startValue and is clamped at midTargetValue instead of maxSize, so it can
    /// stop part-way across the full-width track.
    /// </summary>
    public ToolTip(TimeSpan durationToPlay, string tipText, TOOLTIPTYPE type, TOOLTIPTRIGGER trigger, Level level, string NPCName, float maxSize, float rate, float startValue, float midTargetValue, TOOLTIP_DIRECTION direction)
      : this(durationToPlay, tipText, type, trigger, level, NPCName, "", direction)
    {
      barMidTarget = midTargetValue;
      barMaxProgressInUnits = maxSize;
      changeRate = rate;
      barProgress = startValue;
    }

    public void Clicked()
    {
      hasBeenClicked = true;
    }

    public void setTooltipZ(int newZ)
    {
      tooltipZLevel = newZ;
    }

    /// <summary>
    /// Call this to start showing the tip. FULL_PAGE skips the animation and goes straight to
    /// DISPLAYING, so the next Update opens the popup.
    /// </summary>
    public void Display()
    {

      hasBeenTriggered = true;
      wasTriggered = false;

      if (typeOfTooltip == TOOLTIPTYPE.FULL_PAGE) {
        currentState = TOOLTIPSTATE.DISPLAYING;
      }
      else {
        // Takes the level's current Z slot, then advances it, so a later Display stacks above this
        // one.
        setTooltipZ(toolTipLevel.getTooltipZLocation());
        toolTipLevel.increaseTooltipZ();
        toolTipDisplayTime = customTimeToDisplayTip;
        toolTipAnimationTime = toolTipAnimationTimeDefault;
        // Restarting the connector at 0 lets grow animate it up to barHeight again.
        transitionBarHeight = 0;
        currentState = TOOLTIPSTATE.GROWING;
      }
    }

    /// <summary>
    /// Returns the tooltip to its untriggered state without changing currentState.
    /// </summary>
    public void Reset()
    {
      wasTriggered = false;
      hasBeenTriggered = false;
      toolTipDisplayTime = customTimeToDisplayTip;
    }

    public void showToolTip()
    {
      if (!blankToolTip)
        startedPlaying = true;
    }

    /// <summary>
    /// Sets the content folder, the infographic texture and the sound name from the sprite set.
    /// Names not listed below leave infographic and toolTipSound as they were.
    /// </summary>
    public void LoadToolTip(string spriteSet)
    {
        toolTipSet = "ToolTip/" + spriteSet;

      if (spriteSet.Contains("News/")) {
        toolTipButton = toolTipLevel.Content.Load<Texture2D>("Sprites/ButtonIcon");
        infographic = toolTipLevel.Content.Load<Texture2D>(toolTipSet);
        toolTipSound = "newsalert";
        }
      else if(spriteSet == "Keypad"){
                infographic = toolTipLevel.Content.Load<Texture2D>(toolTipSet);
                toolTipSound = "ui_tooltip";
            }
      else if (spriteSet == "Default") {
        infographic = toolTipLevel.Content.Load<Texture2D>(toolTipSet + "/background");
        toolTipSound = "ui_tooltip";
        }
            else if (spriteSet == "BackOfLine" || spriteSet == "TicketSale" || spriteSet == "ThirstIcon")
            {
             infographic = toolTipLevel.Content.Load<Texture2D>(toolTipSet);
                toolTipSound = "bingbong";
            }
            else if (spriteSet == "ExitTooltip")
            {
                infographic = toolTipLevel.Content.Load<Texture2D>(toolTipSet);
                toolTipSound = "bingbong";
                blinkRate = .7f;
            } else if (spriteSet == "")  {
        // An empty set name falls back to the Default folder's background.
        toolTipSet = "ToolTip/Default";
        infographic = toolTipLevel.Content.Load<Texture2D>(toolTipSet + "/background");
        toolTipSound = "ui_tooltip";
      }

      // Only DOORINFO loads the icon textures and the 35-size name font, and only CONTROLLER_TIP
      // loads the down arrow, so other types must not reach those draw paths.
      if (typeOfTooltip == TOOLTIPTYPE.DOORINFO) {
        guiBomb = toolTipLevel.Content.Load<Texture2D>("Overlays/guiBomb");
        guiMan = toolTipLevel.Content.Load<Texture2D>("Overlays/guiMan");
        guiController = toolTipLevel.Content.Load<Texture2D>("Overlays/guiController");
        TOOLTIP_FONT_NAME35 = toolTipLevel.Content.Load<SpriteFont>("Fonts/tooltip_name35");
      }

      else if (typeOfTooltip == TOOLTIPTYPE.CONTROLLER_TIP) {
        downArrow = toolTipLevel.Content.Load<Texture2D>(toolTipSet + "/down");
      }

           
      // Shared textures and fonts are loaded for every type, whichever set was chosen.
      blankTexture = toolTipLevel.Content.Load<Texture2D>("blank");
      spot = toolTipLevel.Content.Load<Texture2D>("Sprites/Player/spot");
      TOOLTIP_FONT_BODY = toolTipLevel.Content.Load<SpriteFont>("Fonts/tooltip_body");
      TOOLTIP_FONT = toolTipLevel.Content.Load<SpriteFont>("Fonts/helvetica");
      TOOLTIP_FONT_NAME = toolTipLevel.Content.Load<SpriteFont>("Fonts/tooltip_name");

        }

    /// <summary>
    /// Call once per frame before Draw. elapsed is in seconds and drives every countdown.
    /// </summary>
    public void Update(float elapsed, Vector2 position)
    {

      // Publishes the sound name and the level number as strings. wasTriggered stops it repeating
      // until Display or Reset clears the flag.
      if (!blankToolTip && (!toolTipRequiresTrigger || hasBeenTriggered) && !wasTriggered) {
        wasTriggered = true;
        List<string> publishedList = new List<string>();
        publishedList.Add(toolTipSound);
        publishedList.Add(toolTipLevel.levelNumber.ToString());
        EventRouter.Publish(PlatformerGSM.LevelEvent.playSound, this, publishedList);
      }

      if (currentState == TOOLTIPSTATE.GROWING) {
        grow(elapsed, position);
      }

      // Only FULL_PAGE sets hasAScreenPopup. Reaching DISPLAYING (from Display or the IMMEDIATE
      // draw path) opens the popup once and hides again.
      if (hasAScreenPopup && currentState == TOOLTIPSTATE.DISPLAYING) {
        displayFullPageTooltip();
      }

      // Bars advance per call, not per second. barProgress is clamped into 0..barMidTarget after
      // each step.
      if (typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR || typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_MID_TARGET || typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_TIMER) {
        if (changeRate <= 0f) {
          barProgress += 1f;
        }
        else barProgress += changeRate;

        barProgress = MathHelper.Clamp(barProgress, 0, barMidTarget);
      }

      // blinkProgress is lowered here and refilled in Draw. This keeps the blink phase tied to
      // elapsed time.
      toolTipAnimationTime -= elapsed;
      toolTipDisplayTime -= elapsed;
      blinkProgress -= elapsed;
    }

    /// <summary>
    /// Sends the text and sprite path with openFullScreenPopup for another handler to show.
    /// Together with hide, numberTimesDisplayed rises by two per popup.
    /// </summary>
    private void displayFullPageTooltip()
    {
      hasBeenTriggered = true;     
      wasTriggered = true;
      numberTimesDisplayed++;

      currentState = TOOLTIPSTATE.GROWING;
      List<string> publishedList = new List<string>();
      publishedList.Add(tooltipText);
      publishedList.Add(spritePath);

      EventRouter.Publish(LevelEvent.openFullScreenPopup, this, publishedList);

      hide();
    }

    /// <summary>
    /// Turning IMMEDIATE into IMMEDIATE_NOW_DONE stops the IMMEDIATE draw branch from matching
    /// again after the first hide.
    /// </summary>
    public void hide()
    {
      if (typeOfTrigger == TOOLTIPTRIGGER.IMMEDIATE) {
        typeOfTrigger = TOOLTIPTRIGGER.IMMEDIATE_NOW_DONE;
      }

      currentState = TOOLTIPSTATE.HIDING;
      toolTipDisplayTime = customTimeToDisplayTip;
      hasBeenTriggered = false;
      numberTimesDisplayed += 1;

    }

    /// <summary>
    /// Maps units to pixels over the width less 20 pixels of padding. Example: width 215, max 100,
    /// progress 50 gives 195 * 50 / 100 = 97.5, which Math.Round takes to 98.
    /// </summary>
    public int getProgress(float barProgress, float barMaxProgressInUnits, float backgroundWidth)
    {
      float pixels = backgroundWidth - 20;
      return (int)Math.Round((double)(barProgress * pixels / barMaxProgressInUnits));
    }

    /// <summary>
    /// The branches are tested in order: IMMEDIATE, then PROXIMITY_STAY, then normal triggered
    /// tips, then timeout. At the end any tip whose timer has reached zero is hidden.
    /// </summary>
    public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, Vector2 position, int frameHeight, bool hasBeenProximityTriggered)
    {
      // IMMEDIATE tips ignore hasBeenTriggered and draw until their display timer runs out.
      if (typeOfTrigger == TOOLTIPTRIGGER.IMMEDIATE && !blankToolTip && toolTipDisplayTime > 0f) {

        if (typeOfTooltip == TOOLTIPTYPE.EXIT_HERE_RIGHT || typeOfTooltip == TOOLTIPTYPE.EXIT_HERE_LEFT) {
                    tooltipScale = 1f;

                    // A new SpriteEffects is None, so EXIT_HERE_LEFT draws unflipped.
                    SpriteEffects e = new SpriteEffects();

                    if (typeOfTooltip == TOOLTIPTYPE.EXIT_HERE_RIGHT) {
                        e = SpriteEffects.FlipHorizontally;
                    }

          if (blinkOn) {
            spriteBatch.Draw(infographic, new Vector2(position.X + 10, position.Y - frameHeight - 50),
              null, Color.White, 0f, new Vector2(infographic.Width / 2f, infographic.Height / 2f),
              tooltipScale, e, Spoiler.getStageLocation(PlatformerGSM.StageLocation.ONPLATFORM));
          }

          // Example with blinkRate 0.7: the arrow is visible for about 0.7 seconds, then hidden
          // for 0.7 seconds, and so on.
          if (blinkProgress <= 0f) {
            blinkProgress = blinkRate;
            blinkOn = !blinkOn;
          }
        }

        //draw PLAIN_TEXT
        else if (typeOfTooltip == TOOLTIPTYPE.PLAIN_TEXT) {
          // Subtracting half the measured width centres the text horizontally on position.
          Vector2 size = TOOLTIP_FONT_NAME.MeasureString(tooltipText);
          spriteBatch.DrawString(TOOLTIP_FONT_NAME, tooltipText,
            new Vector2((int)position.X - size.X / 2f, (int)position.Y),
            Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS_TOP));
        }

        //draw FULL_PAGE
        else if (typeOfTooltip == TOOLTIPTYPE.FULL_PAGE) {
          // Picked up by the next Update, which publishes the popup and hides.
          currentState = TOOLTIPSTATE.DISPLAYING;
        }

        //draw PROGRESS_BAR
        else if (typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR || typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_MID_TARGET || typeOfTooltip == TOOLTIPTYPE.PROGRESS_BAR_TIMER) {
          // Setting GROWING on every frame makes Update call grow each time, which keeps barHeight
          // and tooltipScale current.
          currentState = TOOLTIPSTATE.GROWING;

                    // The spot sits 10 pixels above the top of the character's frame.
                    spotPosition = new Vector2(position.X, position.Y - frameHeight - 10);
                    spriteBatch.Draw(spot, spotPosition, null, tooltipColor, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f,
                                     SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .001f);

                    Vector2 nameSize = TOOLTIP_FONT_NAME.MeasureString(Name);
                    Vector2 bodySize = TOOLTIP_FONT_BODY.MeasureString(tooltipText);

                    float maxSize = Math.Max(nameSize.X, bodySize.X);

                    Vector2 textPosition = new Vector2(position.X + 5, (int)position.Y - barHeight);
                    textPosition.X = getTextXPosition(position.X, bodySize.X, tooltipDirection);

                    // The box is as wide as the wider of name and body plus 15, and tall enough
                    // for both lines plus 10. It starts 30 pixels above the text.
                    Rectangle textBackGround = new Rectangle((int)textPosition.X - 5, (int)textPosition.Y - 30,(int)maxSize + 15, (int)bodySize.Y + (int)nameSize.Y + 10);

                    Rectangle progressBar = new Rectangle(textBackGround.X + 10, (int)textPosition.Y + 5,
                        getProgress(barProgress, barMaxProgressInUnits, textBackGround.Width), 20);
                    // A full-value progress always returns width minus 20, so this track spans the
                    // box with 10 pixels of padding on each side.
                    Rectangle backgroundBar = new Rectangle(textBackGround.X + 10, (int)textPosition.Y + 5,
                        getProgress(barMaxProgressInUnits, barMaxProgressInUnits, textBackGround.Width), 20);

                    //textBackGround
                    spriteBatch.Draw(blankTexture, textBackGround, null, tooltipColor,
                                     0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel* .001f + .001f);

                    //tooltipbar
                    spriteBatch.Draw(blankTexture,
                                     new Rectangle((int)position.X, (int)textPosition.Y - 30, 2, (int)spotPosition.Y - ((int)textPosition.Y - 30)), null, tooltipColor,
                                     0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .002f);

                    //background bar
                    spriteBatch.Draw(blankTexture, backgroundBar, null, new Color(75, 75, 75),
                                     0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .005f);

                    //progress bar
                    spriteBatch.Draw(blankTexture, progressBar, null, new Color(156, 199, 229),
                                     0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .006f);

                    //displaying text
                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, tooltipText, new Vector2(textPosition.X, textPosition.Y - 20),
                                           tooltipTextColor, 0f, Vector2.Zero, tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel*.001f + .007f);
                } 
            }
            //end drawing IMMEDIATE tool tips

            else if (typeOfTrigger == TOOLTIPTRIGGER.PROXIMITY_STAY && hasBeenProximityTriggered) {

          // Drawn only while the owner reports proximity, with no display-time test. The final
          // timeout check still calls hide, which resets the timer.
          if (typeOfTooltip == TOOLTIPTYPE.CONTROLLER_TIP) {
            Vector2 bodySize = TOOLTIP_FONT.MeasureString(tooltipText);

            Vector2 textPosition = new Vector2(position.X, (int)position.Y - 140);
            // The blue box and text sit 140 to 145 pixels above position, and the arrow 100 pixels
            // above it.
            textPosition.X = getTextXPosition(position.X, bodySize.X, tooltipDirection);

            spriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X - 20, (int)position.Y - 145, 
              (int)(bodySize.X + 40), (int)bodySize.Y + 10), null,
                             new Color(101, 173, 223), 0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f);
                    spriteBatch.Draw(downArrow, new Vector2((int)position.X, (int)position.Y - 100),
                                     null, new Color(101, 173, 223), 0f, new Vector2(downArrow.Width / 2f, downArrow.Height / 2f), 1f, SpriteEffects.None,
                                     Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .002f);
                    spriteBatch.DrawString(TOOLTIP_FONT, tooltipText, new Vector2((int)textPosition.X - 15, (int)position.Y - 140),
                                           Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .003f);
                }
            }

            //NORMAL TOOL TIPS    
            else if (!blankToolTip && (!toolTipRequiresTrigger || hasBeenTriggered) && toolTipDisplayTime > 0f) {
                // Normal tips need a non-blank tip, a satisfied trigger and remaining display
                // time.
                if (typeOfTooltip == TOOLTIPTYPE.NEWS) {
          Vector2 textSize = TOOLTIP_FONT.MeasureString(tooltipText);

          // A band across the level width, plus 20 pixels of overhang, 30 pixels below the
          // safe-area top and 100 pixels high.
          Rectangle background = new Rectangle(-20, toolTipLevel.globalSafeArea.Top + 30, toolTipLevel.pixelLevelWidth + 20, 100);

          // Centred in the band. Example: a width of 1300 and text 400 wide put the text at x =
          // 650 - 200 = 450.
          spriteBatch.DrawString(TOOLTIP_FONT, tooltipText,
            new Vector2(background.Width / 2 - textSize.X / 2, background.Height / 2 - textSize.Y / 2 + background.Y),
            Color.Black, 0f, Vector2.Zero, tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + .002f);

          spriteBatch.Draw(blankTexture, background, null, new Color(101, 173, 223) * .85f,
            0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS));

                    
                    spriteBatch.Draw(infographic, new Vector2(toolTipLevel.globalSafeArea.Width / 3, toolTipLevel.globalSafeArea.Top + 80), //logo scaled with safe zone
                                     null, Color.White * 50, 0f, new Vector2(infographic.Width / 2f, infographic.Height / 2f),
                                     tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .001f);

                    
                    
                    //special tool tips
                } else if (typeOfTooltip == TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE) {
                    // tooltipScale follows grow, so the bubble scales in as the tip appears.
                    spriteBatch.Draw(infographic, new Vector2(position.X + 10, position.Y - frameHeight - 50),
                                     null, Color.White, 0f, new Vector2(infographic.Width / 2f, infographic.Height / 2f),
                                     tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .001f);
                }

                //draw PERSONAL
                else if (typeOfTooltip == TOOLTIPTYPE.PERSONAL) {
          spotPosition = new Vector2(position.X, position.Y - frameHeight - 10);
          spriteBatch.Draw(spot, spotPosition, null, tooltipColor, 0f,
            new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .001f);

          Vector2 nameSize = TOOLTIP_FONT_NAME.MeasureString(Name);
          Vector2 bodySize = TOOLTIP_FONT_BODY.MeasureString(tooltipText);

          float maxSize = Math.Max(nameSize.X, bodySize.X);

          Vector2 textPosition = new Vector2(position.X + 5, (int)position.Y - barHeight);
          // barHeight comes from grow, so the box is only placed once Display has run at least one
          // grow step.
          textPosition.X = getTextXPosition(position.X, bodySize.X, tooltipDirection);

          spriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X - 5, (int)textPosition.Y - 30,
            (int)maxSize + 15, (int)bodySize.Y + (int)nameSize.Y + 10), null, tooltipColor, 0f, Vector2.Zero, SpriteEffects.None,
            Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .002f);

          //tooltipbar
          spriteBatch.Draw(blankTexture,
            new Rectangle((int)spotPosition.X, (int)textPosition.Y - 30, 2, (int)spotPosition.Y - ((int)textPosition.Y - 30)), null, tooltipColor,
            0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .002f);

          spriteBatch.DrawString(TOOLTIP_FONT_NAME, Name, new Vector2(textPosition.X, textPosition.Y - 20), new Color(177, 177, 177),
            0f, Vector2.Zero, tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .003f);

                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, tooltipText, textPosition,
                                           Color.White, 0f, Vector2.Zero, tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .003f);
                }

                    //draw KEYPAD
                else if (typeOfTooltip == TOOLTIPTYPE.KEYPAD) {
          spotPosition = new Vector2(position.X, position.Y - frameHeight - 5);
          spriteBatch.Draw(spot, spotPosition, null, Color.Black,
            0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .001f);

          // The connector extends upward from the head by transitionBarHeight, so it visibly grows
          // 20 pixels per grow call.
          spriteBatch.Draw(blankTexture, new Rectangle((int)position.X, (int)position.Y - frameHeight - transitionBarHeight, 2, transitionBarHeight),
            null, Color.Black,
                                     0f, Vector2.Zero, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .002f);

          spriteBatch.DrawString(TOOLTIP_FONT_NAME, "KEYPAD", new Vector2(position.X + 10, (int)position.Y - frameHeight - barHeight - 5),
                                           Color.Black, 0f, Vector2.Zero, tooltipScale, SpriteEffects.None, .91f);
                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, " 1 - 2 - 3\n 4 - 5 - 6\n 7 - 8 - 9\n # - 0 - *", new Vector2(position.X + 10, (int)position.Y - frameHeight - barHeight + 20),
                                           Color.Black, 0f, Vector2.Zero, tooltipScale, SpriteEffects.None, Spoiler.getStageLocation(PlatformerGSM.StageLocation.GUI_ELEMENTS) + tooltipZLevel * .001f + .003f);

                }

                //draw DOORINFO
                else if (typeOfTooltip == TOOLTIPTYPE.DOORINFO) {
          // The panel's top edge rises with transitionBarHeight as it grows.
          Vector2 textPosition = new Vector2(position.X, position.Y - frameHeight - transitionBarHeight);
                    leading = 5;

                    spriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X, (int)textPosition.Y, 256, 256), null, new Color(75, 75, 75) * .8f, 0f,
                                     Vector2.Zero, SpriteEffects.None, .95f);
                    spriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X + 10, (int)textPosition.Y + leading, 241, 2), null, new Color(192, 192, 192), 0f,
                                     Vector2.Zero, SpriteEffects.None, .951f);

                    spriteBatch.DrawString(TOOLTIP_FONT_NAME35, Name, new Vector2(textPosition.X + 10, (int)textPosition.Y + leading),
                                           new Color(192, 192, 192), 0f, Vector2.Zero, 1f, SpriteEffects.None, .951f);
                    // Each row after this moves leading down by the height measured for the text
                    // just above it, plus a fixed gap.
                    leading += (int)TOOLTIP_FONT_NAME35.MeasureString(tooltipText).Y / 2;
                    spriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X + 10, (int)textPosition.Y + leading, 241, 4), null, new Color(192, 192, 192), 0f,
                                     Vector2.Zero, SpriteEffects.None, .951f);
                    leading += 5;

                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, tooltipText, new Vector2(textPosition.X + 10, (int)textPosition.Y + leading),
                                           new Color(192, 192, 192), 0f, Vector2.Zero, 1f, SpriteEffects.None, .951f);

                    leading += (int)TOOLTIP_FONT_BODY.MeasureString(tooltipText).Y + 5;
                    spriteBatch.Draw(blankTexture, new Rectangle((int)textPosition.X + 10, (int)textPosition.Y + leading, 241, 4), null, new Color(192, 192, 192), 0f,
                                     Vector2.Zero, SpriteEffects.None, .951f);

                    leading += 8;
                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, "Bombs", new Vector2(textPosition.X + 10, (int)textPosition.Y + leading),
                                           new Color(192, 192, 192), 0f, Vector2.Zero, 1f, SpriteEffects.None, .951f);

                    // Icons are spaced half an icon width apart, using integer division, starting
                    // after the "Bombs" label. For example, 3 bombs at a width of 32 sit 0, 16 and
                    // 32 pixels along.
                    for (int i = 0; i < variable1; i++) {
                        spriteBatch.Draw(guiBomb,
                                         new Vector2(textPosition.X + TOOLTIP_FONT_BODY.MeasureString("Bombs").X + guiBomb.Width / 2 * i, (int)textPosition.Y + leading - 10),
                                         null, new Color(230, 230, 230), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, .951f);
                    }

                    leading += (int)TOOLTIP_FONT_BODY.MeasureString("Bombs").Y + 10;
                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, "Casualties", new Vector2(textPosition.X + 10, (int)textPosition.Y + leading),
                                           new Color(192, 192, 192), 0f, Vector2.Zero, 1f, SpriteEffects.None, .951f);

                    for (int i = 0; i < variable2; i++) {
                        spriteBatch.Draw(guiMan,
                                         new Vector2(textPosition.X + TOOLTIP_FONT_BODY.MeasureString("Casualties").X + guiMan.Width / 2 * i, (int)textPosition.Y + leading - 10),
                                         null, new Color(230, 230, 230), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, .951f);
                    }

                    leading += (int)TOOLTIP_FONT_BODY.MeasureString("Casualties").Y + 10;
                    spriteBatch.DrawString(TOOLTIP_FONT_BODY, "Gameplay mechanics to learn", new Vector2(textPosition.X + 10, (int)textPosition.Y + leading),
                                           new Color(192, 192, 192), 0f, Vector2.Zero, 1f, SpriteEffects.None, .951f);
                    leading += (int)TOOLTIP_FONT_BODY.MeasureString("GameplayMechanics").Y + 10;

                    for (int i = 0; i < variable3; i++) {
                        // Controller icons are spaced a full icon width apart from the panel's
                        // left padding.
                        spriteBatch.Draw(guiController, new Vector2(textPosition.X + 10 + guiController.Width * i, (int)textPosition.Y + leading - 10),
                                         null, new Color(230, 230, 230), 0f, new Vector2(0, 0), 1f, SpriteEffects.None, .951f);
                    }
                }
            }
            //NORMAL TOOL TIPS FOLLOW
            else if (!blankToolTip && (!toolTipRequiresTrigger || hasBeenTriggered) && toolTipDisplayTime <= 0f) {
              // A triggered tip whose time has run out is hidden, which resets the timer and
              // clears the trigger.
              hide();
            }

            //everything else
            if (toolTipDisplayTime <= 0f) {
                // This catches tips that missed every branch above, such as an untriggered tip
                // whose timer ran down in Update.
                hide();
            }
        }

    /// <summary>
    /// Returns the left edge for text of width textSize next to xPosition. Example: x 1200, text
    /// 200, edge 1152: 1410 &gt; 1152 moves it to 985, and the left test 990 passes, so the result
    /// is 990.
    /// </summary>
    public float getTextXPosition(float xPosition, float textSize, TOOLTIP_DIRECTION direction)
    {
      float newPosition = xPosition;

      if (direction == TOOLTIP_DIRECTION.DEFAULT || direction == TOOLTIP_DIRECTION.LEFT_LOW ||
        direction == TOOLTIP_DIRECTION.LEFT_UP) {
        if (xPosition + 10f + textSize > pixelLevelWidth || direction == TOOLTIP_DIRECTION.LEFT_LOW ||
          direction == TOOLTIP_DIRECTION.LEFT_UP) {
                    newPosition -= textSize + 15f;
                }

        // If the left-shifted text would start before the safe area, it is clamped between the
        // safe area's X and its width.
        if (xPosition - (10f + textSize) < toolTipLevel.globalSafeArea.X) {
          newPosition = MathHelper.Clamp(newPosition, (float)toolTipLevel.globalSafeArea.X, (float)toolTipLevel.globalSafeArea.Width);
        }
      }

      else {
        // Right-hand directions keep the text inside the safe area so that its right edge stays
        // within X + Width.
        newPosition = MathHelper.Clamp(newPosition, (float)toolTipLevel.globalSafeArea.X, toolTipLevel.globalSafeArea.Width + toolTipLevel.globalSafeArea.X - textSize);
      }

      return newPosition + 5f;
    }

    /// <summary>
    /// LOW directions get 170 pixels when yPosition is greater than Level.GROUNDLEVEL, otherwise
    /// 140. DEFAULT and UP get 250 either way, and any other direction gets 0.
    /// </summary>
    public int getBarHeight(float yPosition, TOOLTIP_DIRECTION direction)
    {
      int height = 0;

      if (yPosition > Level.GROUNDLEVEL) {
        switch (direction) {
          case TOOLTIP_DIRECTION.DEFAULT:
          case TOOLTIP_DIRECTION.LEFT_UP:
          case TOOLTIP_DIRECTION.RIGHT_UP:
                        height = 250;
                        break;

          case TOOLTIP_DIRECTION.LEFT_LOW:
          case TOOLTIP_DIRECTION.RIGHT_LOW:
                        height = 170;
                        break;
                }
            }
      else {
        switch (direction) {
          case TOOLTIP_DIRECTION.DEFAULT:
          case TOOLTIP_DIRECTION.LEFT_UP:
          case TOOLTIP_DIRECTION.RIGHT_UP:
                        height = 250;
                        break;

          case TOOLTIP_DIRECTION.LEFT_LOW:
          case TOOLTIP_DIRECTION.RIGHT_LOW:
                        height = 140;
                        break;
                }
            }
        return height;
    }

    /// <summary>
    /// Called each Update while GROWING. It sets the scale from the animation timer and raises the
    /// connector until the tip switches to DISPLAYING.
    /// </summary>
    public void grow(float elapsedTime, Vector2 position)
    {
      barHeight = getBarHeight(position.Y, tooltipDirection);
      if (toolTipAnimationTime > 0f) {
        // Example: at t = 0.2 the scale is 1 - 0.8 = 0.2, at t = 0.1 it is 0.6, below t = 0.075 it
        // holds at 1.2, and after t reaches 0 it is 1.
        if (toolTipAnimationTime * 4f < .3) tooltipScale = 1.2f;
        else tooltipScale = 1f - (toolTipAnimationTime * 4f);
      }
      else tooltipScale = 1f;

      // Example: with barHeight 250, thirteen calls reach 260, and the fourteenth switches to
      // DISPLAYING. If barHeight is 0 the switch happens on the first call.
      if (transitionBarHeight < barHeight) {
        transitionBarHeight += 20;
      }

      else if (transitionBarHeight >= barHeight) {
        tooltipScale = 1f;
        currentState = TOOLTIPSTATE.DISPLAYING;
      }
    }
  }
}
