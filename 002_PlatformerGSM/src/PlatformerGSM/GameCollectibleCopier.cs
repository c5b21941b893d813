/*
 * Copies collectibles for callers that need a separate set. Clone builds a new Collectible from
 * the source's level, position and type, then copies its serial number, its collected flags and
 * its payload flag. CloneList applies Clone to each item of a list.
 */
using System.Collections.Generic;
using MimeNex;

namespace PlatformerGSM
{
    public static class GameCollectibleCopier
    {
        public static Collectible Clone(Collectible source)
        {
            Collectible returnValue = new Collectible(source.Level, source.Position, source.TheObjectType);
            returnValue.SerialNumber = source.SerialNumber;
            returnValue.WasCollected = source.WasCollected;
            returnValue.WasCollectedThisRound = source.WasCollectedThisRound;
            returnValue.inPayload = source.inPayload;
            // Contents are copied through Clone as well, so nested containers are copied at every
            // depth.
            if (source.IsContainer)
            {
                returnValue.Contents = Clone(source.Contents);
            }
            return returnValue;
        }
        
        /// <summary>
        /// The new list holds a Clone of each item, so changing an item through either list leaves
        /// the other alone.
        /// </summary>
        public static List<Collectible> CloneList(List<Collectible> source)
        {
            List<Collectible> returnValue = new List<Collectible>();
            foreach (Collectible item in source)
            {
                returnValue.Add(Clone(item));
            }
            return returnValue;
        }
    }
}
