using GameStateManagement;
using Microsoft.Xna.Framework;

using System.Xml.Serialization;

namespace PlatformerGSM
{
    /// <summary>
    /// Save data stores these as ints and uses them as indexes into the level list. Reordering the
    /// values changes what existing saves mean. TRIALWORLD_END sits right after TRIALWORLD; keep
    /// the two adjacent.
    /// </summary>
    public enum WorldMapConfiguration
    {
        HUBWORLD,
        TRAININGWORLD,
        CITYWORLD,
        COUNTRYWORLD,
        RURALWORLD,
        DEMOWORLD,
        TRIALWORLD,
        TRIALWORLD_END,
        TO_BE_DETERMINED,
    }
 
}
