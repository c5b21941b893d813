/*
 * Builds a fixed traffic script for a city: the constructor creates two vehicles, a subway and a
 * van, each paired with its own list of scripted actions. The vehicle at index i in
 * vehiclesInTraffic and the schedule at index i in trafficSchedule belong together, and each
 * vehicle starts on its schedule's first action. The getters hand out the live lists, so callers
 * read and change the same objects this script holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using PlatformerGSM;

namespace MimeNex
{
    public class CityTrafficScript
    {
        /// <summary>
        /// One action list per vehicle, in the same order as vehiclesInTraffic.
        /// </summary>
        public List<List<ScriptAction>> trafficSchedule = new List<List<ScriptAction>>();
        public List<VehicleStatus> vehiclesInTraffic = new List<VehicleStatus>();
        public List<ScriptAction> vehicleSchedule;
        public VehicleStatus myTEMP;
        /// <summary>
        /// Id given to the vehicle being created: 0 for the subway, then 1 for the van.
        /// </summary>
        public Int32 vehicleCounter;

        public CityTrafficScript(ref CityMap theCity)
        {
            Collectible c;
            vehicleCounter = 0;            
            
            vehicleSchedule = new List<ScriptAction>();
            vehicleSchedule.Add( new ScriptAction(Motion.TRAIN_GOTOLEVEL, 0, TimeSpan.FromSeconds(5)));
            // Four passes of unload-and-move steps whose move times grow by 126 s a pass, so the
            // second pass (i = 1) gives levels 9, 22, 30 and 0 the times 156, 193, 215 and 244 s;
            // the finished list holds 33 actions.
            for (int i = 0; i < 4; i++)
            {
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GATED_UNLOAD, TimeSpan.FromSeconds(8)));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 9, TimeSpan.FromSeconds(30+(126*i))));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GATED_UNLOAD, TimeSpan.FromSeconds(8)));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 22, TimeSpan.FromSeconds(67+(126*i))));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GATED_UNLOAD, TimeSpan.FromSeconds(8)));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 30, TimeSpan.FromSeconds(89+(126*i))));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GATED_UNLOAD, TimeSpan.FromSeconds(8)));
                vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 0, TimeSpan.FromSeconds(118+(126*i))));
            }
            // The subway starts at x 0 on the subway level and is given the city's last level
            // index (level count minus one) and its first action.
            vehiclesInTraffic.Add(new VehicleStatus(new Vector2(0, Level.SUBWAYLEVEL), (theCity.getNumLevels() - 1), vehicleSchedule.ElementAt(0), "Subway", vehicleCounter));
            trafficSchedule.Add(vehicleSchedule);

            vehicleCounter = 1;

            // One collectible object is shared by the add and drop actions below, so both act on
            // the same bomb bag, placed on the level at index 3.
            c = new Collectible(theCity.setOfLevels.ElementAt(3), new Vector2(992, 600), TypeOfObject.aBombBag);
            vehicleSchedule = new List<ScriptAction>();
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 3, TimeSpan.FromSeconds(20)));
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GATED_UNLOAD, TimeSpan.FromSeconds(113)));
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_CONDITIONAL_ADD, c));
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 10, TimeSpan.FromSeconds(158)));
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_DROP_PAYLOAD_LEFT, c));
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GATED_UNLOAD, TimeSpan.FromSeconds(113)));
            vehicleSchedule.Add(new ScriptAction(Motion.TRAIN_GOTOLEVEL, 30, TimeSpan.FromSeconds(301)));

            vehiclesInTraffic.Add(new VehicleStatus(new Vector2(576, Level.GROUNDLEVEL), (theCity.getNumLevels() - 1), vehicleSchedule.ElementAt(0), "AVan", vehicleCounter));
            trafficSchedule.Add(vehicleSchedule);
        }

        public Int32 getNumberOfVehicles()
        {
            return vehiclesInTraffic.Count();
        }

        public VehicleStatus getVehicle(Int32 vehicleNum)
        {
            // ElementAt on a list throws ArgumentOutOfRangeException for an index below 0 or not
            // less than the vehicle count.
            return vehiclesInTraffic.ElementAt<VehicleStatus>(vehicleNum);
        }

        public List<VehicleStatus> getAllVehicles()
        {
            return vehiclesInTraffic;
        }

        public List<List<ScriptAction>> getTrafficSchedule()
        {
            return trafficSchedule;
        }
    }
}
