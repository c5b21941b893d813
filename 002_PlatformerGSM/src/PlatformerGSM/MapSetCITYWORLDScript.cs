using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PlatformerGSM
{
    partial class MapSetCITYWORLDScript
    {
        //Base Stuff.
        public MimeNex.Schedule theScript;
        /// <summary>
        /// Shared random source for this map script; the declaration alone does not show where it
        /// is seeded.
        /// </summary>
        public Random random;
        public MimeNex.NPC theNPC;
        /// <summary>
        /// Objects, vehicles and obstacles waiting to be placed on the map are held here until
        /// added.
        /// </summary>
        public MimeNex.Collectible addInObject;
        public MimeNex.Vehicle addInVehicle;
        public MimeNex.Obstacle addInObstacle;
        public string characterName;
        public MimeNex.NPC addInCharacter;
        /// <summary>
        /// Kept apart from theNPC so a second character can be referenced.
        /// </summary>
        public MimeNex.NPC relayCharacter;
        public List<string> toolTipText;
        public List<string> newsText;

        // Tooltips.
        MimeNex.ToolTip characterToolTip;

        /// <summary>
        /// Sizes the schedule to the city's levels, as the other worlds do. The city's characters
        /// and events are not part of this version, so every level's schedule stays empty.
        /// </summary>
        public MapSetCITYWORLDScript(ref MimeNex.CityMap theCity)
        {
            theScript = new MimeNex.Schedule(theCity.getNumLevels());
        }
    }
}
