using System;



using Microsoft.Xna.Framework;





namespace PlatformerGSM

{

    /// <summary>

    /// Provides access to the device accelerometer.

    /// </summary>

    public static class Accelerometer

    {

        private static bool isInitialized = false;

        private static bool isActive = false;



        /// <summary>

        /// Initializes the accelerometer. This method must be called before any calls

        /// to GetState, or your application will throw an exception.

        /// </summary>

        public static void Initialize()

        {

            // A second call throws, so callers must guard against initializing twice.
            if (isInitialized)

            {

                throw new InvalidOperationException("Initialize can only be called once");

            }

            

            isInitialized = true;

        }



        /// <summary>

        /// Gets the current state of the accelerometer. This method requires that

        /// Initialize has been called, or your application will throw

        /// an exception.

        /// </summary>

        public static AccelerometerState GetState()

        {

            if (!isInitialized)

            {

                throw new InvalidOperationException("You must Initialize before you can call GetState");

            }



            // Always returns a zero vector with isActive still false, since nothing here sets
            // isActive or reads a sensor.
            return new AccelerometerState(new Vector3(), isActive);

        }

    }

}
