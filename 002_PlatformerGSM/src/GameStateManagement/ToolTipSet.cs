using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using MimeNex;
namespace GameStateManagement
{
    /// <summary>
    /// An ordered list of tooltips shown one at a time. toolTipShowing is the current entry and
    /// toolTipToShow the one queued next; both wrap round the list.
    /// </summary>
    public class ToolTipSet
    {
        #region Private and Protected Variables
        protected Texture2D toolTipButton;
        protected Texture2D toolTipImportantButton;
        /// <summary>
        /// Becomes true when any important tooltip is added and stays true. clear does not reset
        /// it.
        /// </summary>
        protected bool isImportant = false;
        protected List<ToolTip> theToolTips = new List<ToolTip>();
        protected int toolTipShowing = 0;
        protected int toolTipToShow = 0;
        protected bool hasBeenProximityTriggered = false;
        protected float tooltipBubbleAnimationProgress = 0.0f;
        protected float tooltipBubbleAnimationTarget = 0.0f;
        private bool oldTriggerState;
        private bool isInflating = false;
        #endregion

        #region Variables
        public bool IsImportant
        {
            get { return isImportant; }
            set { isImportant = value; }
        }
        
        public int ToolTipCount
        {
            get { return theToolTips.Count;}
        }

        #endregion
        /// <summary>
        /// Constructor; Load the tooltip icons.
        /// </summary>
        /// <param name="Content"></param>
        public ToolTipSet(ContentManager Content)
        {
            toolTipButton = Content.Load<Texture2D>("Sprites/ButtonIcon");
            toolTipImportantButton = Content.Load<Texture2D>("Sprites/ButtonIconImportant");
        }

        /// <summary>
        /// Returns false if the current Tool-Tip is hiding, else returns true. 
        /// </summary>
        /// <returns></returns>
        public bool IsShowing()
        {
            // Needs a non-empty list with toolTipShowing in range, or the index throws.
            if (theToolTips[toolTipShowing].currentState == TOOLTIPSTATE.HIDING) //If none are showing return false
                return false;
            else
                return true;
        }


        /// <summary>
        /// Hide the tooltip showing
        /// </summary>
        public void hide()
        {
            theToolTips[toolTipShowing].hide();
        }

        public void clear()
        {
            // Both indices go back to the start, so the next tooltip added is the one shown.
            theToolTips.Clear();
            toolTipShowing = toolTipToShow = 0;
        }

        /// <summary>
        /// Add a new tooltip to the Tooltip set, marking the set as important if the tooltip is important.
        /// </summary>
        /// <param name="newTooltip"> The new tooltip to be added</param>
        public void add(ToolTip newTooltip)
        {
            if (newTooltip.isImportant == true)
            {
                IsImportant = true;
            }
            theToolTips.Add(newTooltip);
        }

        public bool shouldIShowTooltipIcon()
        {
            // Clicked tooltips always show the icon. Proximity ones show it only after being
            // displayed at least once.
            if (!(theToolTips.Count > 0))
                return false;
            else if (theToolTips[toolTipShowing].typeOfTrigger == TOOLTIPTRIGGER.PROXIMITY_STARTED && theToolTips[toolTipShowing].numberTimesDisplayed > 0)
                return true;
            else if (theToolTips[toolTipShowing].typeOfTrigger == TOOLTIPTRIGGER.CLICKED)
                return true;

            return false;
        }

        /// <summary>
        /// Trigger the next tooltip if the player is either clicking and the tooltip is a tooltip that waits for click; or if he is not clicking; and the tooltip has not yet been displayed.
        /// </summary>
        /// <param name="isClicking"> if the user has clicked</param>
        public void triggerNextTooltip(bool isClicking)
        {
            // Wrap back to 0 when the list has shrunk below the current index.
            if (!(toolTipShowing < theToolTips.Count))
            {
                toolTipShowing = 0;
            }

            // A clicked tooltip proceeds only on a click. An unseen proximity tooltip proceeds on
            // any call, and a seen one only on a click.
            if ((theToolTips.Count > 0) && ((isClicking == true && theToolTips[toolTipShowing].typeOfTrigger == TOOLTIPTRIGGER.CLICKED)
                || (theToolTips[toolTipShowing].typeOfTrigger == TOOLTIPTRIGGER.PROXIMITY_STARTED && theToolTips[toolTipShowing].numberTimesDisplayed == 0)
                || ((theToolTips[toolTipShowing].typeOfTrigger == TOOLTIPTRIGGER.PROXIMITY_STARTED && theToolTips[toolTipShowing].numberTimesDisplayed > 0) && isClicking == true)))
            {
                
                // While the current tooltip is animating it is left alone; only the queue moves
                // on.
                if (theToolTips[toolTipShowing].currentState == TOOLTIPSTATE.GROWING || theToolTips[toolTipShowing].currentState == TOOLTIPSTATE.SHRINKING)
                {
                    //Cycle to the next tooltip if another one is in the queue
                    toolTipToShow = nextTooltip(toolTipShowing);
                }
                else if (theToolTips[toolTipShowing].currentState == TOOLTIPSTATE.HIDING || theToolTips[toolTipShowing].currentState == TOOLTIPSTATE.DISPLAYING)
                {

                    // A single tooltip is redisplayed only if it is hidden; one already displaying
                    // stays as it is.
                    if (theToolTips.Count == 1 && theToolTips[toolTipShowing].currentState == TOOLTIPSTATE.HIDING)
                    {
                        theToolTips[toolTipShowing].Display();
                    }
                    else if (theToolTips.Count > 1)
                    {
                        // Promote the queued entry, show it and queue the one after it.
                        toolTipShowing = toolTipToShow;
                        theToolTips[toolTipShowing].Display();
                        toolTipToShow = nextTooltip(toolTipShowing);
                    }
                }
            }
        }

        public bool canTrigger()
        {
            bool toReturn = false;

            return toReturn;
        }


        /// <summary>
        /// Assumes that The list is sorted properly.
        /// </summary>
        /// <param name="tooltipNumber"> The number for the tooltip to find the previous on the list for.</param>
        /// <returns></returns>
        protected int prevTooltip(int tooltipNumber)
        {
            // Wraps 0 to the last index. An empty list gives -1.
            if (tooltipNumber == 0)
            {
                return theToolTips.Count - 1;
            }
            return tooltipNumber - 1;
        }

        protected int nextTooltip(int tooltipNumber)
        {
            // With three tooltips: 0→1, 1→2, 2→0. Any negative index restarts at 0.
            if (tooltipNumber == theToolTips.Count - 1)
            {
                return 0;
            }
            else if (tooltipNumber < 0)
            {
                return 0;
            }

            return tooltipNumber + 1;
        }
  

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="elapsed">Elapsed game time</param>
        /// <param name="position">position of host object</param>
        public void Update(float elapsed, Vector2 position)
        {
            //Make sure the tooltip showing isn't higher than the number of tooltips
            if (toolTipShowing < theToolTips.Count())
            {
                // Only the current tooltip is updated.
                theToolTips[toolTipShowing].Update(elapsed, position);
            }
        }

        public void trigger(bool hasBeenTriggered)
        {
            this.oldTriggerState = this.hasBeenProximityTriggered;
            this.hasBeenProximityTriggered = hasBeenTriggered;
            // isInflating flips on every change of the flag. Both start false, so it tracks the
            // proximity state as long as every change passes through here.
            if(!(this.oldTriggerState == this.hasBeenProximityTriggered))
            {
                this.isInflating = !isInflating;
            }

            this.tooltipBubbleAnimationTarget = (this.isInflating) ? 1.0f : 0.0f;
        }

        float magicBounce(float targetSize, float progress)
        {
            // Moves 20% of the remaining gap per call, e.g. 0 → 0.2 → 0.36 → 0.488 toward 1.
            progress += (targetSize - progress) * .2f;
            return MathHelper.Clamp(progress, 0.0f, 1.0f);
        }
        
        public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, Vector2 position, int frameHeight, bool hasBeenProximityTriggered, float placeOnStage)
        {
            trigger(hasBeenProximityTriggered);
            if (shouldIShowTooltipIcon())
            {
                Texture2D icon; 
                if(IsImportant == true)
                {
                    icon = toolTipImportantButton;
                } else
                {
                    icon = toolTipButton;
                }
                // Advanced once per Draw, so every icon pops in at the same size.
                tooltipBubbleAnimationProgress = magicBounce(tooltipBubbleAnimationTarget, tooltipBubbleAnimationProgress);
                for (int i = 0; i < this.ToolTipCount; i++)
                {
                    // Each icon is offset 10 pixels right and 6 up from the previous one, at a
                    // layer depth 0.01 lower. The origin always uses the plain icon's size.
                    spriteBatch.Draw(icon, new Vector2(position.X + (10 * i), (position.Y - (frameHeight + 30)) - 6 * i), null, Color.White, 0f, new Vector2((float)toolTipButton.Width / 2, (float)toolTipButton.Height / 2), tooltipBubbleAnimationProgress, SpriteEffects.None, placeOnStage - 0.01f * (i));
                }
            }
            if(!(toolTipShowing < 0))
            {
                theToolTips[toolTipShowing].Draw(gameTime, elapsedTime, spriteBatch, position, frameHeight, hasBeenProximityTriggered);
            }
        }
    }
}
