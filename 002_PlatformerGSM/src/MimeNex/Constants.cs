namespace MimeNex
{
    /// <summary>
    /// Sizes shared by the world scripts.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Height of a tile row in pixels (Tile.Height), so Level.SUBWAYLEVEL / TILESIZE is the
        /// subway floor's row, 13.
        /// </summary>
        public const int TILESIZE = 48;
    }
}
