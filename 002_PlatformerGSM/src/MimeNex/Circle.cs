using Microsoft.Xna.Framework;

namespace MimeNex
{
    public struct Circle
    {
        public Vector2 Center;
        public float Radius;

        public Circle(Vector2 position, float radius)
        {
            Center = position;
            Radius = radius;
        }

        /// <summary>
        /// A centre inside or on the rectangle gives distance 0, an intersection. The test is
        /// strict: a rectangle exactly Radius away does not intersect.
        /// </summary>
        public bool Intersects(Rectangle rectangle)
        {
            // Find the closest point to the circle within the rectangle

            var closestPointToCircle = new Vector2(
                MathHelper.Clamp(Center.X, rectangle.Left, rectangle.Right),
                MathHelper.Clamp(Center.Y, rectangle.Top, rectangle.Bottom));

            // Example: centre (10,0), radius 5, right edge at 6 gives distance² 16 < 25, a hit.
            var differenceBetweenClosestAndCenter = Center - closestPointToCircle;

            var distanceSquared = differenceBetweenClosestAndCenter.LengthSquared();

            return distanceSquared < (Radius * Radius);
        }
    }
}
