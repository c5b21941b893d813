/*
 * Drives every scripted vehicle in the city frame by frame. The constructor builds a
 * CityTrafficScript from the map's level set and takes from it one queue of ScriptActions per
 * vehicle, indexed in step with theVehicles and pauseTime. Each Update call treats the head of a
 * vehicle's queue as its current step, runs the start branch once and then marks the step started,
 * and runs the continue branch on later frames. CompleteStep removes the head when the step
 * finishes, so the next step begins on the following call. For train travel, CalculateSpeed turns
 * the remaining distance and the step's deadline into pixels for this frame, and MoveTrain
 * advances the vehicle along levels that wrap from the last back to level 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;

namespace MimeNex
{
	public class Traffic
	{
    public Vector2 moveToDestination;

    public CityTrafficScript trafficSchedule;

    /// <summary>
    /// One queue per vehicle, at the same index as theVehicles; element 0 is the current step, and
    /// an empty queue means the vehicle has nothing to do.
    /// </summary>
    public List<List<ScriptAction>> trafficScript;
    double waitTime=0;
        /// <summary>
        /// Seconds left for each vehicle's WAIT or TRAIN_GATED_UNLOAD step; filled in when the step
        /// starts and counted down by Update.
        /// </summary>
        List<float> pauseTime;

    /// <summary>
    /// Working values for CalculateSpeed; all vehicles share them, so they hold only the figures
    /// from the most recent call.
    /// </summary>
    int totalNumberLevels;
    int pixelLevelWidth;
    double trainSpeed;
    int lengthOfTrip;
    int pixelLengthOfTrip;
    double timeOfTrip;

    ScriptAction latestMove;

    public List<VehicleStatus> theVehicles;
    CityMap theLevelSet;
    double deltaTime;

    public Traffic(ref MapList theMap)
    {
      theLevelSet = theMap.theLevelSet;

      trafficSchedule = new CityTrafficScript(ref theLevelSet);

      trafficScript = trafficSchedule.getTrafficSchedule();
      theVehicles = trafficSchedule.getAllVehicles();

            // One zero per vehicle, so that indices line up with theVehicles and trafficScript.
            pauseTime = new List<float>(theVehicles.Count);
      for (int vehicleID = 0; vehicleID < theVehicles.Count; vehicleID++)
      {
            pauseTime.Add( 0.0f );
      }

      // Level 0's pixel width is used for every level in the distance and wrap calculations.
      pixelLevelWidth = theMap.GetLevel(0).pixelLevelWidth;
      totalNumberLevels = theMap.totalNumberLevels;

            // addObject has an empty body, so this event causes no change in this class.
            EventRouter.Subscribe(PlatformerGSM.LevelEvent.object_put_in_vehicle, addObject);
    }

    public void addObject(EventRouter.Event evt)
    {
    }

    public void resetTraffic()
    {
      trafficSchedule = new CityTrafficScript(ref theLevelSet);
      trafficScript = trafficSchedule.getTrafficSchedule();
      theVehicles= trafficSchedule.getAllVehicles();
    }

    //this method will execute for ever, after the game has loaded
    public void Update( TimeSpan gameTime, TimeSpan elapsedTime )
    {
      // getNextAction runs once per vehicle per call, so a step completed during this pass is
      // replaced by the next queued step only on the next call.
      for( int vehicleID=0; vehicleID<theVehicles.Count; vehicleID++)
      {
      theVehicles[vehicleID].thingToDo = getNextAction(vehicleID);
      if (theVehicles[vehicleID].thingToDo == null)
      {
        // No branch below reads this value while the queue stays empty, and a WAIT or unload step
        // that starts later overwrites it.
        pauseTime[ vehicleID ]=100000.0f;
      }
      else if (!theVehicles[vehicleID].thingToDo.IsItStarted)
      {
        switch (theVehicles[vehicleID].thingToDo.WhatToDo)
        {
          case PlatformerGSM.Motion.TRAIN_GOTOLEVEL:
              // determines the desired speed of the train
            trainSpeed = CalculateSpeed(theVehicles[vehicleID].currentLevel, theVehicles[vehicleID].thingToDo.LevelToGoTo, theVehicles[vehicleID].thingToDo.WhenToBeThere, theVehicles[vehicleID].position, gameTime, elapsedTime);
            // The first move rounds the speed before MoveTrain truncates it, while later frames
            // pass the raw value: 2.6 moves 3 pixels here but 2 pixels afterwards.
            theVehicles[vehicleID] = MoveTrain(theVehicles[vehicleID].thingToDo.LevelToGoTo, (int)Math.Round(trainSpeed), theVehicles[vehicleID]);
            // Arrival means being on the target level at x = 650, the spot MoveTrain snaps to; the
            // continue branch repeats the same test.
            if (theVehicles[vehicleID].currentLevel == theVehicles[vehicleID].thingToDo.LevelToGoTo && theVehicles[vehicleID].position.X == 650)
            {
              CompleteStep(vehicleID);
            }

            break;
          case PlatformerGSM.Motion.TRAIN_GATED_UNLOAD:
              // Only loads the countdown; time starts running down on the next call.
              pauseTime[vehicleID] = (float)theVehicles[vehicleID].thingToDo.HowLong.TotalSeconds;
              break;
          case PlatformerGSM.Motion.WAIT:
            pauseTime[vehicleID] = (float)theVehicles[vehicleID].thingToDo.HowLong.TotalSeconds;
            break;
          case PlatformerGSM.Motion.TRAIN_DROP_PAYLOAD_LEFT:
            // Marks the carried object as part of the payload and not obtainable, publishes the
            // drop with the vehicle and the object, then empties the vehicle's own list of held
            // objects. The step finishes in the same frame.
            theVehicles[vehicleID].thingToDo.ObjectHolding.inPayload = true;
            theVehicles[vehicleID].thingToDo.ObjectHolding.IsObtainable = false;
            EventRouter.Publish(PlatformerGSM.LevelEvent.train_drop_payload_left, theVehicles[vehicleID], theVehicles[vehicleID].thingToDo.ObjectHolding);
            theVehicles[vehicleID].ObjectHolding.Clear();
            CompleteStep(vehicleID);
            break;
          case PlatformerGSM.Motion.TRAIN_DROP_PAYLOAD_RIGHT:
            theVehicles[vehicleID].thingToDo.ObjectHolding.inPayload = true;
            theVehicles[vehicleID].thingToDo.ObjectHolding.IsObtainable = false;
            EventRouter.Publish(PlatformerGSM.LevelEvent.train_drop_payload_right, theVehicles[vehicleID], theVehicles[vehicleID].thingToDo.ObjectHolding);
            theVehicles[vehicleID].ObjectHolding.Clear();
            CompleteStep(vehicleID);
            break;
          case PlatformerGSM.Motion.TRAIN_CONDITIONAL_ADD:
              // Hands the object to the vehicle's conditionalAdd and finishes the step at once.
              theVehicles[vehicleID].conditionalAdd(theVehicles[vehicleID].thingToDo.ObjectHolding);
              CompleteStep(vehicleID);
              break;
          case PlatformerGSM.Motion.TRAIN_GATED_MOVE:
            break;
        }
        // Also runs when CompleteStep has already removed the step above; thingToDo still refers
        // to the removed action, so only that object gets the flag.
        theVehicles[vehicleID].thingToDo.IsItStarted = true;
      }
      else
      {
        switch (theVehicles[vehicleID].thingToDo.WhatToDo)
        {
          case PlatformerGSM.Motion.TRAIN_GOTOLEVEL:
            // determines the desired speed of the train
            trainSpeed = CalculateSpeed(theVehicles[vehicleID].currentLevel, theVehicles[vehicleID].thingToDo.LevelToGoTo, theVehicles[vehicleID].thingToDo.WhenToBeThere, theVehicles[vehicleID].position, gameTime, elapsedTime);

            theVehicles[vehicleID] = MoveTrain(theVehicles[vehicleID].thingToDo.LevelToGoTo, trainSpeed, theVehicles[vehicleID]);
            if (theVehicles[vehicleID].currentLevel == theVehicles[vehicleID].thingToDo.LevelToGoTo && theVehicles[vehicleID].position.X == 650)
            {
              CompleteStep(vehicleID);
            }
            

            break;
          case PlatformerGSM.Motion.TRAIN_GATED_UNLOAD:
            // The countdown is clamped at zero, so the step completes on the call after it reaches
            // zero. A 1 s WAIT with 0.5 s frames loads 1.0, then reads 0.5, then 0, and completes
            // on the fourth call.
            if (pauseTime[vehicleID] <= 0)
            {
              CompleteStep(vehicleID);
            }
            else
            {
              pauseTime[vehicleID] = Math.Max(0, pauseTime[vehicleID] - (float)elapsedTime.TotalSeconds);
            }

            break;
          case PlatformerGSM.Motion.WAIT:
            if (pauseTime[vehicleID] <= 0)
            {
              CompleteStep(vehicleID);

            }
            else
            {
              pauseTime[vehicleID] = Math.Max(0, pauseTime[vehicleID] - (float)elapsedTime.TotalSeconds);
            }
            break;
          case PlatformerGSM.Motion.TRAIN_GATED_MOVE:
            break;

        }
      }
      }
    }

    /// <summary>
    /// Returns how far to move this frame: pixels left to reach x = 650 on the end level, divided
    /// by the seconds left before whenToBeThere, times the frame's elapsed seconds. With width
    /// 1000, a train at x = 400 on level 2 bound for level 4 has 1000 + 600 + 650 = 2250 pixels
    /// left; 9 s left gives 250 px/s, or 5 pixels in a 0.02 s frame.
    /// </summary>
    public double CalculateSpeed(int start, int end, TimeSpan whenToBeThere, Vector2 currentPosition, TimeSpan gameTime, TimeSpan elapsedTime)
    {
      deltaTime = elapsedTime.TotalSeconds;
      // this calculates the length of the trip
      lengthOfTrip = numLevelsBetween(start, end);
      if (lengthOfTrip > 0)
      {
        pixelLengthOfTrip = (lengthOfTrip - 1) * pixelLevelWidth + (pixelLevelWidth - (int)currentPosition.X) + 650;
      }
      else
      {
        // On the end level only the gap to x = 650 counts; it is negative when the train is
        // already past that point.
        pixelLengthOfTrip = 650 - (int)currentPosition.X;
      }
      // this calculates the remaining amount of time
      timeOfTrip = whenToBeThere.TotalSeconds - gameTime.TotalSeconds;
      if (timeOfTrip <= 0)
      {
        // No time left: cover the rest of the trip this frame.
        trainSpeed = pixelLengthOfTrip;
        return trainSpeed;
      }

      // This determines the speed that the train should be at
      trainSpeed = pixelLengthOfTrip / timeOfTrip;
      // With zero elapsed time, the unscaled pixels-per-second figure is returned instead of a
      // per-frame distance.
      if (deltaTime > 0)
      {
        return trainSpeed * deltaTime;
      }
      return trainSpeed;
    }

    // determines the number of levels between the start and end level
    private int numLevelsBetween(int start, int end)
    {
      // Counts forward with wrap-around: with 5 levels, level 4 to level 1 gives 5 - 4 + 1 = 2,
      // and a start equal to the end gives 0.
      if (start > end)
      {
        return totalNumberLevels - start + end;
      }
      else
      {
        return end - start;
      }
    }

    public VehicleStatus MoveTrain(int destinationLevel, double trainSpeed, VehicleStatus inputVehicle)
    {
      // The returned value is what Update stores back into theVehicles.
      VehicleStatus destination = inputVehicle;

      // if we're on the proper level, simply move until we're in the right place
      if (destinationLevel == destination.currentLevel)
      {
        // Snaps to x = 650 at speeds of 1000 or more, or within 5 pixels of that point or past it.
        // Otherwise it advances by the truncated speed, so a train at 640 moving 20 reaches 660
        // and is pulled back to 650 on the next call.
        if (trainSpeed >= 1000 || destination.position.X >= (650 - 5))
        {
          destination.position.X = 650;
        }
        else
        {
          destination.position.X += (int)trainSpeed;
        }
      }
      // otherwise travel to the end of the level
      else
      {
        // if we're at the end of the level, jump to the next level
        if (destination.position.X >= pixelLevelWidth)
        {
          if (destination.currentLevel == totalNumberLevels - 1)
          {
            destination.position.X = 0;
            destination.currentLevel = 0;
          }
          else
          {
            destination.position.X = 0;
            destination.currentLevel++;
          }
        }
        // otherwise move at the desired speed
        else
        {
          destination.position.X += (int)trainSpeed;
        }
      }
      return destination;
    }

    public List<VehicleStatus> getLocationOfVehicles()
    {
      // Returns the same list that Update writes into, not a copy.
      return theVehicles;
    }

    // returns the script action from the Train's todo list
    public ScriptAction getNextAction(int vehicleID)
    {
      // Null marks an empty queue, which Update handles as having nothing to do.
      if (trafficScript[vehicleID].Count > 0)
      {
        return trafficScript[vehicleID][0];
      }
      else
      {
        return null;
      }
    }
    //completes the trains action and goes to the next
    public void CompleteStep(int vehicleID)
    {
      // Drops the head step. Update calls this only after reading a non-null head, since
      // RemoveAt(0) on an empty list throws.
      trafficScript[vehicleID].RemoveAt(0);
    }



	}
}
