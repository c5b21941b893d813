using Microsoft.Xna.Framework;





namespace PlatformerGSM

{
    /// <summary>

    /// Represents the state of the accelerometer on the phone. The Acceleration member

    /// indicates the accelerometer reading in terms of X, Y, and Z coordinates. The IsActive

    /// member indicates whether the accelerometer data has been initialized

    /// and is running.

    /// </summary>

    public struct AccelerometerState

    {

        /// <summary>
        /// Private setters make the struct read-only outside; the constructor chains to this() so
        /// the auto-properties are assigned before use.
        /// </summary>
        public Vector3 Acceleration { get; private set; }

        public bool IsActive { get; private set; }



        public AccelerometerState(Vector3 acceleration, bool isActive) : this()

        {

            Acceleration = acceleration;

            IsActive = isActive;

        }



        public override string ToString()

        {

            // Used for debugging output; Vector3 formats itself with its own ToString.
            return string.Format("Acceleration: {0}, IsActive: {1}", Acceleration, IsActive);

        }

    }

}
