using System.Collections.Generic;
using Microsoft.Xna.Framework;


namespace MimeNex
{
    // POD class to hold the vehicle status.
    // can be subclassed for special things as necessary
    public class VehicleStatus
    {

        // Where it is currently.
        public Vector2 position;

        // Which level it is on, this could not be contemplated inside the
        // position vairable.
        public int currentLevel;

        // What is the condition for it doing its next thing.
        private ScriptAction myThingToDo;

        // this is the key to figure out which art to use.
        private string mySpriteSet;

        public ScriptAction thingToDo
        {
            get
            {
                return myThingToDo;
            }
            set
            {
                myThingToDo = value;
            }
        }

        /// <summary>
        /// Read-only. Only the constructor sets it.
        /// </summary>
        public string spriteSet
        {
            get
            {
                return mySpriteSet;
            }
        }

        public int vehicleID;

        protected List<Collectible> objectHolding;
        public List<Collectible> ObjectHolding
        {
            get
            {
                return objectHolding;
            }
        }

        // The constructor.
        public VehicleStatus(Vector2 startPosition, int startLevel, ScriptAction firstThingToDo, string spriteSetName, int id)
        {
            position = startPosition;
            currentLevel = startLevel;
            myThingToDo = firstThingToDo;
            mySpriteSet = spriteSetName;
            vehicleID = id;
            // Starts empty, so the add methods never see null.
            objectHolding = new List<Collectible>();
        }

        public void AddObject(Collectible newCollectible)
        {
            // Unlike conditionalAdd, this adds without checking for a duplicate serial number.
            newCollectible.inPayload = true;
            newCollectible.CanBePickedUp = false;
            objectHolding.Add(newCollectible);
        }

        public bool conditionalAdd(Collectible newObject)
        {
            foreach (Collectible old in objectHolding)
            {
                // Duplicates are matched by SerialNumber, not reference. On a match, newObject's
                // flags stay unchanged.
                if (old.SerialNumber == newObject.SerialNumber)
                {
                    // No change made.
                    return false;
                }
            }
            // Only a newly held item is marked as carried and not able to be picked up.
            newObject.inPayload = true;
            newObject.CanBePickedUp = false;
            objectHolding.Add(newObject);
            return true;
        }


        public void setPosition(Vector2 newPosition)
        {
            position = newPosition;
        }

        public void setThingToDo(ScriptAction theThing)
        {
            myThingToDo = theThing;
        }
    }
}
