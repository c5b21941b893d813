using Microsoft.Xna.Framework.Input.Touch;



namespace PlatformerGSM

{

    /// <summary>

    /// Helpful extensions to TouchCollection

    /// </summary>

    public static class TouchCollectionExtensions

    {

        /// <summary>

        /// Returns true if there are any touches in the TouchCollection that are in either

        /// the Pressed or Moved states.

        /// 

        /// If there are no touches, or if all the available touches are in a state other than

        /// Pressed or Moved, then this method returns false.

        /// </summary>

        public static bool AnyTouch(this TouchCollection touchState)

        {

            foreach (TouchLocation touch in touchState)

            {

                // Released and Invalid touches are ignored, so a finger lifting this frame does
                // not count as a touch.
                if (touch.State == TouchLocationState.Pressed || touch.State == TouchLocationState.Moved)

                {

                    return true;

                }

            }



            return false;

        }

    }

}
