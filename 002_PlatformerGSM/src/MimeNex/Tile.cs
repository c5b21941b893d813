using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MimeNex
{
    /// <summary>
    /// Stores the appearance and collision behavior of a tile. A struct, so the level's tile
    /// grid holds the values themselves and fields can be set through tiles[x, y].
    /// </summary>
    public struct Tile
    {
        /// <summary>
        /// Null for a tile with nothing to draw, or one whose texture is not loaded yet.
        /// </summary>
        public Texture2D Texture;
        /// <summary>
        /// Name under Content/Tiles the texture is (or will be) loaded from; "" for none.
        /// </summary>
        public string TextureName;
        /// <summary>
        /// False until the level has loaded the texture named by TextureName; Level.LoadTiles
        /// rebuilds every tile still false.
        /// </summary>
        public bool TextureWasLoaded;
        public TileCollision Collision;
        public TileType TileFormat;

        public const int Width = 64;
        public const int Height = 48;

        public static readonly Vector2 Size = new Vector2(Width, Height);

        /// <summary>
        /// Constructs a tile whose texture is already known (null when it has none), so it counts
        /// as loaded.
        /// </summary>
        public Tile(Texture2D texture, string textureName, TileCollision collision, TileType tileFormat)
        {
            Texture = texture;
            TextureName = textureName;
            TextureWasLoaded = true;
            Collision = collision;
            TileFormat = tileFormat;
        }

        /// <summary>
        /// Constructs a tile that only names its texture, for loading later; textureWasLoaded
        /// false leaves it to Level.LoadTiles.
        /// </summary>
        public Tile(string textureName, bool textureWasLoaded, TileCollision collision, TileType tileFormat)
        {
            Texture = null;
            TextureName = textureName;
            TextureWasLoaded = textureWasLoaded;
            Collision = collision;
            TileFormat = tileFormat;
        }
    }
}
