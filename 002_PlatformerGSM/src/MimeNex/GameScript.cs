using System.Collections.Generic;

namespace MimeNex
{
    /// <summary>
    /// Pending steps run front first, from index 0. Finished steps move in order into
    /// theActionsHistory.
    /// </summary>
    public class GameScript
    {
        // The XML-ized file listing all the structures and announcements and all the
        // other shenanigans that take place in order, which the player then does.
        public List<ScriptAction> theActionsToTake;

        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        public List<Dictionary<int, Todo>> LevelSchedules;

        public int nextItem = 0;
        public int NextItem
        {
            get
            {
                return nextItem;
            }
            set
            {
                nextItem = value;
            }
        }

        private bool hasBeenPlaced = false;

        // The record of the action sequence to date.

        public List<ScriptAction> theActionsHistory = new List<ScriptAction>();

        public bool canBeInterrupted = true;

        // Constructor.
        public GameScript(List<ScriptAction> inputScript)
        {
            // The caller's list is kept, not copied, so completing steps also shrinks it.
            theActionsToTake = inputScript;
        }

        public GameScript()
        {
            theActionsToTake = new List<ScriptAction>();
        }

        public ScriptAction getNextAction()
        {
            // Looks at the front step without removing it. Returns null when nothing is pending.
            if (theActionsToTake.Count > 0) return (theActionsToTake[0]);
            else return null;
        }

        // A routine to check what kind of motion the most recent action
        // item is having, in case we want to feed the result into an animation
        // routine, for example.

        public ScriptAction peekLastMotion()
        {
            // Scans from the back so the most recently queued movement wins. Only pending steps
            // are searched, never history.
            for (int i = theActionsToTake.Count - 1; i >= 0; i--)
            {
                if (theActionsToTake[i].whatToDo == PlatformerGSM.Motion.MOVETO || theActionsToTake[i].whatToDo == PlatformerGSM.Motion.RUNTO
                    || theActionsToTake[i].whatToDo == PlatformerGSM.Motion.AUTO_SCREENCROSS_RUNTO
                    || theActionsToTake[i].whatToDo == PlatformerGSM.Motion.AUTO_SCREENCROSS_MOVETO)
                {
                    return (theActionsToTake[i]);
                }
            } // end of for...
            return null;
        }

        public ScriptAction peekLastTentativeObject()
        {
            for (int i = theActionsToTake.Count - 1; i >= 0; i--)
            {
                if (theActionsToTake[i].whatToDo == PlatformerGSM.Motion.TENTATIVE_SPAWN_OBJECT
                    || theActionsToTake[i].whatToDo == PlatformerGSM.Motion.TENTATIVE_REMOVE_OBJECT)
                {
                    return (theActionsToTake[i]);
                }
            } // end of for...
            return null;

        }

        public ScriptAction peekLastTentativeRider()
        {
            for (int i = theActionsToTake.Count - 1; i >= 0; i--)
            {
                if (theActionsToTake[i].whatToDo == PlatformerGSM.Motion.TENTATIVE_SPAWN_SPOILER
                     || theActionsToTake[i].whatToDo == PlatformerGSM.Motion.TENTATIVE_REMOVE_SPOILER
                    )
                {
                    return (theActionsToTake[i]);
                }
            } // end of for...
            return null;

        }

        public ScriptAction peekLast()
        {
            if (theActionsToTake.Count > 0) return (theActionsToTake[theActionsToTake.Count - 1]);
            else  return (null);
        }


        // A function to move us along in the thing. Shold only be called ater
        // we have had the current thing confirmed as done. You can still go 
        // get the history if you feel like it.

        public void CompleteStep()
        {
            // The queue must not be empty: index 0 throws before history changes. The step is
            // added to history before removal, so it is never lost.
            theActionsHistory.Add(theActionsToTake[0]);
            theActionsToTake.RemoveAt(0);
            
        }


        public List<ScriptAction> getHistory()
        {
            // This is the live list, so changes to it alter this script's history.
            return theActionsHistory;
        }

        // A function to cancel the game and start over. 

        public List<ScriptAction> resetTheActions()
        {
            // History goes first, then pending steps, which restores the full order. For example,
            // history [A,B] and pending [C] give [A,B,C]. The same objects are reused with their
            // flags cleared.
            List<ScriptAction> updateList = new List<ScriptAction>();
            foreach (ScriptAction item in theActionsHistory)
            {
                item.isItDone = false;
                item.IsItStarted = false;
                updateList.Add(item);
            }
            foreach (ScriptAction toDo in theActionsToTake)
            {
                toDo.isItDone = false;
                toDo.IsItStarted = false;
                updateList.Add(toDo);
            }

            // Cleared only after copying. theActionsToTake is left as is, so its steps appear in
            // both it and the returned list.
            theActionsHistory.Clear();

            return updateList;
        }

        public void AddAction(ScriptAction thingToAdd)
        {
            theActionsToTake.Add(thingToAdd);
        }
    }
}
