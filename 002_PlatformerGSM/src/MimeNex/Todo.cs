/*
 * Holds one scheduled job: when it should happen, on which level number, what kind of job it is
 * and the object it acts on. The constructors put that object into the field that matches the Job
 * value, so at most one target field is set and the others keep their defaults. Complete only sets
 * a flag; acting at the stored time is left to whoever reads the job.
 */
using System;
using Microsoft.Xna.Framework;
using MimeNex;
using PlatformerGSM;

namespace MimeNex
{
    public class Todo
    {
        /// <summary>
        /// Stays at zero unless the second constructor supplies a position.
        /// </summary>
        private Vector2 positionToDo = Vector2.Zero;
        private ObstacleEventReactions reactionToHave;
        public Vector2 PositionToDo 
        { 
            get { return positionToDo; }
            set { positionToDo = value; }
        }
        /// <summary>
        /// Level number from the constructor, exposed read-only through WhereToDoIt.
        /// </summary>
        private int where;
        /// <summary>
        /// Public, so it can be set directly as well as through Complete, while the IsItDone
        /// property is read-only.
        /// </summary>
        public bool isItDone=false;
        public TimeSpan whenTodoHappens;
        public Job jobToDo;
        public Enemy theEnemy;
        public NPC theNPC;
        public Vehicle theVehicle;
        public Obstacle theObstacle;
        public ObstacleEventReactions ReactionToHave
        { get { return reactionToHave; } set { reactionToHave = value; } }
        public bool IsItDone
        {
            get { return isItDone; }
        }
        public int WhereToDoIt
        {
            get { return where; }
        }
        public Job JobToDo
        {
            get { return jobToDo; }
        }

        public Enemy TheEnemy
        {
            get { return theEnemy; }
        }
        public NPC TheNPC
        {
            get { return theNPC; }
        }
        public Vehicle TheVehicle
        {
            get { return theVehicle; }
        }
        public Obstacle TheObstacle
        {
            get { return theObstacle; }
        }

        public Todo (TimeSpan timeToStart, int levelNumber, Job theJobToDo, object todoObject)
        {
            whenTodoHappens = timeToStart;
            where = levelNumber;
            jobToDo = theJobToDo;

            // The object must match the job kind, or the cast throws InvalidCastException; a Job
            // value not listed here stores no target at all.
            switch (theJobToDo)
            {
                case (Job.ENEMY):
                    theEnemy = (Enemy)todoObject;
                    break;
                case (Job.NPC):
                    theNPC = (NPC)todoObject;
                    break;
                case (Job.VEHICLE):
                    theVehicle = (Vehicle)todoObject;
                    break;
                case (Job.OBSTACLE):
                    theObstacle = (Obstacle)todoObject;
                    break;
               // Barricades and obstacles share theObstacle, so TheObstacle returns the target for
               // both kinds.
               case (Job.BARRICADE):
                    theObstacle = (Obstacle)todoObject;
                    break;
                // Tile changes and level switches carry an ObstacleEventReactions value in place
                // of a game object.
                case (Job.TILE_MODIFICATION):
                    reactionToHave = (ObstacleEventReactions)todoObject;
                    break;
                case (Job.LEVEL_SWITCH):
                    reactionToHave = (ObstacleEventReactions)todoObject;
                    break;
            }
        }
        /// <summary>
        /// Same as the first constructor, plus a position that is stored in PositionToDo.
        /// </summary>
        public Todo(TimeSpan timeToStart, int levelNumber, Job theJobToDo, object todoObject, Vector2 theTileToChange)
        {
            whenTodoHappens = timeToStart;
            where = levelNumber;
            jobToDo = theJobToDo;
            positionToDo = theTileToChange;
            switch (theJobToDo)
            {
                case (Job.ENEMY):
                    theEnemy = (Enemy)todoObject;
                    break;
                case (Job.NPC):
                    theNPC = (NPC)todoObject;
                    break;
                case (Job.VEHICLE):
                    theVehicle = (Vehicle)todoObject;
                    break;
                case (Job.OBSTACLE):
                    theObstacle = (Obstacle)todoObject;
                    break;
                case (Job.BARRICADE):
                    theObstacle = (Obstacle)todoObject;
                    break;
                case (Job.TILE_MODIFICATION):
                    reactionToHave = (ObstacleEventReactions)todoObject;
                    break;
                case (Job.LEVEL_SWITCH):
                    reactionToHave = (ObstacleEventReactions)todoObject;
                    break;
            }
        }

        public TimeSpan GetWhenTodoHappens()
        {
            return whenTodoHappens;
        }

        /// <summary>
        /// One-way here: only the public field itself can set the flag back to false.
        /// </summary>
        public void Complete()
        {
            isItDone = true;
        }
    }
}
