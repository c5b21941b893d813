using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;


namespace PlatformerGSM
{
    // Controller rumble support....
    class Rumble
    {
        /// <summary>
        /// Seconds left before a non-looped rumble stops itself in Update.
        /// </summary>
        private float rumbleTimer;      //the amount of time for the rumble
        private bool enableRumble;      //enables the values when the value of true until the timer dies out
        private bool isLooped = false;  

        public Rumble()
        {
            enableRumble = false;
            isLooped = false;
        }

        //Main update for the timer.  
        public void Update(float elapsed, PlayerIndex playerIndex)
        {
            if (enableRumble == true)
            {
                // One-shot effects count down and stop on the Update after the timer reaches zero;
                // looped effects keep vibrating until stopRumble is called.
                if ((isLooped == false) && (rumbleTimer > 0.0f))
                {
                    rumbleTimer -= (float)(elapsed);
                }
                else if (isLooped == true)
                {
                    // Looped effects leave the timer untouched.
                    rumbleTimer -= 0.0f;
                }
                else
                {
                    stopRumble(playerIndex);
                }
            }
        }

        // This FF of a tape motor GamePad setting
        public void Rumble_FFTape(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.15f;
            enableRumble = true;
            isLooped = true;

            GamePad.SetVibration(playerIndex, 0.1f, 0.3f);
        }

        // This FF of a tape motor GamePad setting for a Fast-FF
        public void Rumble_FFTapeFast(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.15f;
            enableRumble = true;
            isLooped = true;

            GamePad.SetVibration(playerIndex, 0.1f, 0.4f);
        }

        public void Light_Shake(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.15f;
            enableRumble = true;
            isLooped = false;

            GamePad.SetVibration(playerIndex, 0.15f, 0.15f);
        }

        //The rumble effect for hit the ground.
        public void Rumble_QuickShake(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.15f;
            enableRumble = true;
            isLooped = false;

            GamePad.SetVibration(playerIndex, 0.7f, 0.3f);
        }


        //The rumble effect for bomb detection.
        public void Rumble_BombFound(PlayerIndex playerIndex)
        {
            rumbleTimer = 0.15f;
            enableRumble = true;
            isLooped = false;

            GamePad.SetVibration(playerIndex, 0.4f, 0.4f);
        }


        //The rumble effect for killing character.
        public void Rumble_Killed(PlayerIndex playerIndex)
        {
            rumbleTimer = 2.0f;
            enableRumble = true;
            isLooped = false;

            GamePad.SetVibration(playerIndex, 0.75f, 0.75f);
        }


        //In case you have to stop rumbling
        public void stopRumble(PlayerIndex playerIndex)
        {
            enableRumble = false;
            rumbleTimer = 0.0f;

            // SetVibration must be sent with zeros; only clearing the flags would leave the motors
            // running.
            GamePad.SetVibration(playerIndex, 0.0f, 0.0f);
        }


    }
}
