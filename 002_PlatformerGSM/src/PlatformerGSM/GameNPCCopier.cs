/*
 * Builds a deep copy of a Spoiler. Clone picks a constructor by spoilerType, then copies
 * direction, name, trigger state, carried items and riders. Clone and CloneList call each other,
 * so riders of riders are copied as well, down each rider's own tree. Every copy is constructed
 * with TimeSpan.Zero, not with a time taken from the source.
 */
using MimeNex;
using System;
using System.Collections.Generic;

namespace PlatformerGSM
{
    public static class GameNPCCopier
    {
        public static Spoiler Clone(Spoiler source)
        {
            Spoiler spoiler;
            // Only an NPC source gets an NPC copy with its talking flags; ENEMY, VEHICLE and any
            // other type all get a Vehicle built from the same fields, including isSquare and
            // currentSpeed.
            switch (source.spoilerType)
            {
                case SpoilerType.NPC:
                    // Casting source to NPC relies on spoilerType NPC meaning the object is an
                    // NPC; if it is not, the cast throws InvalidCastException.
                    spoiler = new NPC(source.level, source.position, source.publicSpriteName, source.theScript, TimeSpan.Zero);
                    (spoiler as NPC).talkingLeft = ((NPC)source).talkingLeft;
                    (spoiler as NPC).talkingRight = ((NPC)source).talkingRight;
                    break;
                case SpoilerType.ENEMY:
                    spoiler = new Vehicle(source.level, source.position, source.publicSpriteName, source.isSquare, source.currentSpeed, source.theScript, TimeSpan.Zero);
                    break;
                case SpoilerType.VEHICLE:
                    spoiler = new Vehicle(source.level, source.position, source.publicSpriteName, source.isSquare, source.currentSpeed, source.theScript, TimeSpan.Zero);
                    break;

                default:
                    spoiler = new Vehicle(source.level, source.position, source.publicSpriteName, source.isSquare, source.currentSpeed, source.theScript, TimeSpan.Zero);
                    break;

            }
            // These fields are not constructor arguments, so they are set after whichever branch
            // ran.
            spoiler.direction = source.direction;
            spoiler.Name = source.Name;
            spoiler.wasTriggered = source.wasTriggered;

            // Carried items are copied through GameCollectibleCopier, riders by CloneList below.
            spoiler.objectHolding = GameCollectibleCopier.CloneList(source.objectHolding);
            spoiler.tentativeObjectHolding = GameCollectibleCopier.CloneList(source.tentativeObjectHolding);

            spoiler.tentativeRiders = CloneList(source.tentativeRiders);
            spoiler.riders = CloneList(source.riders);

            return spoiler;
        }
        /// <summary>
        /// The new list holds a Clone of each rider, so changing a rider through either list leaves
        /// the other alone. A null list throws in the foreach.
        /// </summary>
        public static List<NPC> CloneList(List<NPC> source)
        {
            List<NPC> output = new List<NPC>();

            foreach(NPC s in source)
            {
                // This cast holds only when Clone returns an NPC, which happens when the rider's
                // spoilerType is NPC.
                output.Add((NPC)Clone(s));
            }

            return output;
        }
    }
}
