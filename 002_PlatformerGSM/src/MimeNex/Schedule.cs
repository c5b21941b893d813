using System;

using System.Collections.Generic;

using System.Linq;




namespace MimeNex

{
    /// <summary>
    /// This is a class managing a level's entire timeline schedule of events
    /// It encompasses all "Todo"s and has the dictionary mapping of them
    /// </summary>
    public class Schedule
    {
        public List<Dictionary<int, List<Todo>>> LevelSchedules;
        public List<Dictionary<int, List<Todo>>> LevelEventTriggers;
        
        private List<Todo> theThingsToDo;
        private List<Todo> theThingsToDoWhenTriggered;
        private List<Todo> tempTodoList;
        public int NextItem
        {
            set { nextItem = value; }
            get { return nextItem; }
        }
        /// <summary>
        /// Public field and property share the same value; writing either changes the other.
        /// </summary>
        public int nextItem = 0;



        private bool hasBeenPlaced = false;
        /// <summary>
        /// Lists are filled up front so every level index below numberOfLevels has an empty
        /// dictionary rather than a missing entry.
        /// </summary>
        public Schedule(int numberOfLevels)
        {
            // Initialize this schedule for a certain number of levels
            LevelSchedules = new List<Dictionary<int, List<Todo>>>(numberOfLevels);
            LevelEventTriggers = new List<Dictionary<int, List<Todo>>>(numberOfLevels);
            for(int i = 0; i < numberOfLevels; i++)
            {
                LevelSchedules.Insert(i, new Dictionary<int, List<Todo>>());
                LevelEventTriggers.Insert(i, new Dictionary<int, List<Todo>>());
            }
        }
        /// <summary>
        /// Edited version of Check Schedule to work with TimeSpans passed from game loop
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="levelToCheck"></param>
        /// <returns></returns>
        public List<Todo> CheckSchedule(TimeSpan gameTime, int levelToCheck)
        {
            // Truncates to seconds through the float overload, so 2.9s checks the key 2.
            return CheckSchedule((float)gameTime.TotalSeconds, levelToCheck);
        }
        /// <summary>
        /// Returns True if there's work to do on this
        /// </summary>
        /// <param name="todoList"></param>
        /// <returns></returns>
        private bool AnythingToDo(List<Todo> todoList)
        {
            foreach(Todo yes in todoList)
            {
                if (!yes.isItDone)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Should Mark the whole list as Completed
        /// </summary>
        private void CompleteTheList(List<Todo> todoList)
        {
            foreach(Todo yes in todoList)
            {
                yes.isItDone = true;
            }
        }
        /// <summary>
        /// This is the guts of this class
        /// 
        /// Returns the list of Todos scheduled at the given whole second on the given level,
        /// marking them as done, or null if there is nothing left to do there
        /// </summary>
        /// <param name="gameTimeSeconds"></param>
        /// <param name="levelToCheck"></param>
        /// <returns></returns>
        public List<Todo> CheckSchedule(float gameTimeSeconds, int levelToCheck)
        {
            // First, lets see if this level's schedule has the given key
            if (LevelSchedules[levelToCheck].ContainsKey((int)gameTimeSeconds))
            {
                // Lookups truncate the time, so the check matches on every frame within that
                // second; only the isItDone flags stop the list being returned again.
                theThingsToDo = LevelSchedules[levelToCheck][(int)gameTimeSeconds];
                if (!AnythingToDo(theThingsToDo))
                {
                    return null;
                }
                else
                {
                    CompleteTheList(theThingsToDo);
                    return theThingsToDo;
                }
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// This function checks the event triggers on this level for the given event id
        /// and returns the Todos waiting on it, marking them as done, or null if there are none left
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="levelToCheck"></param>
        /// <returns></returns>
        public List<Todo> CheckTriggeredEvents(int eventId, int levelToCheck)
        {
            // First, lets see if this level's schedule has an expected event to do something with
            if (LevelEventTriggers[levelToCheck].ContainsKey(eventId))
            {
                theThingsToDoWhenTriggered = LevelEventTriggers[levelToCheck][eventId];
                if(!AnythingToDo(theThingsToDoWhenTriggered))
                {
                    return null;
                }
                else
                {
                    CompleteTheList(theThingsToDoWhenTriggered);
                    return theThingsToDoWhenTriggered;
                }


            }
            else
            {
                return null;
            }

        }



        #region Adding the Content to the Schedule
        // All of the LevelSchedules are managed in this schedule class
        // You can have as many todos at the same second, and the game will do all of them

        public void AddEvent(int eventId, ref List<Level> theLevels, int levelNum, Todo whatTodoWhenTriggered)
        {
            // Lets ask the level to listen for that event id, designers should know when events happen
            // And be able to trigger them as well
            if (whatTodoWhenTriggered.WhereToDoIt < LevelEventTriggers.Capacity)
            {
                // The level starts listening even if this event id already has listeners from an
                // earlier call.
                theLevels[levelNum].addListenerForEvent(eventId);
                
                // If this level already has a todo that exists with this event
                // then we should make sure we add the todo to the list
                if(LevelEventTriggers[whatTodoWhenTriggered.WhereToDoIt].ContainsKey(eventId))
                {
                    // "Create" a reference to the todo list rather than making a new one
                    // then add the new todo
                    tempTodoList = LevelEventTriggers[whatTodoWhenTriggered.WhereToDoIt][eventId];
                    tempTodoList.Add(whatTodoWhenTriggered);
                }
                // Otherwise we should create a new todolist and add it
                else
                {
                    tempTodoList = new List<Todo>();
                    tempTodoList.Add(whatTodoWhenTriggered);
                    LevelEventTriggers[whatTodoWhenTriggered.WhereToDoIt].Add(eventId, tempTodoList);
                }
                


            }        
        }
        /// <summary>
        /// this Method takes a generic Todo, Todo child object, of any type, and places it onto
        /// the Schedule at the whole second it should happen.
        /// </summary>
        /// <param name="thingToAdd"></param>
        public void AddTodo(Todo thingToAdd)
        {
            // sanity check to make sure the given level # is countable from the number of levels
            // initialized to this schedule
            if (thingToAdd.WhereToDoIt < LevelSchedules.Capacity)
            {
                // Similar to above method, we should check if there's levelschedule element set to this
                // timestamp
                if (LevelSchedules[thingToAdd.WhereToDoIt].ContainsKey((int)thingToAdd.GetWhenTodoHappens().TotalSeconds))
                {
                    tempTodoList = LevelSchedules[thingToAdd.WhereToDoIt][(int)thingToAdd.GetWhenTodoHappens().TotalSeconds];
                    tempTodoList.Add(thingToAdd);
                }
                // Otherwise we should create a new todolist and add it
                else
                {
                    tempTodoList = new List<Todo>();
                    tempTodoList.Add(thingToAdd);
                    LevelSchedules[thingToAdd.WhereToDoIt].Add((int)thingToAdd.GetWhenTodoHappens().TotalSeconds, tempTodoList);
                }

            }
        }

        #endregion


    }
}
