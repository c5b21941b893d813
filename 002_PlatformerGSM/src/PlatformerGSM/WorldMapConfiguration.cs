using GameStateManagement;
using Microsoft.Xna.Framework;

using System.Xml.Serialization;

namespace PlatformerGSM
{
    /// <summary>
    /// Save data stores these as ints and uses them as indexes into the level list. Reordering the
    /// values changes what existing saves mean.
    /// </summary>
    public enum WorldMapConfiguration { HUBWORLD, TRAININGWORLD, COUNTRYWORLD, CITYWORLD, TO_BE_DETERMINED };
 
}
