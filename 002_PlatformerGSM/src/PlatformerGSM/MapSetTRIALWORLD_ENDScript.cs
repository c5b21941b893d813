using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MimeNex;

namespace PlatformerGSM
{
	class MapSetTRIALWORLD_ENDScript
	{        
		public Schedule theScript;						// all one schedule for whole set
		public List<Todo> setOfTodos = new List<Todo>();
		public List<ScriptAction> tempActions = new List<ScriptAction>();
		public NPC theNPC;
		public Collectible addInObject;
		public Vehicle addInVehicle;
		public Obstacle addInObstacle;
		public string characterName;
		public NPC addInCharacter;
		public NPC relayCharacter;
		public List<string> toolTipText;
		public List<string> newsText;
		public Job addInReaction;
		
		public MapSetTRIALWORLD_ENDScript(ref CityMap theCity)
		{
			int levelIndex = 0;
			
			//---------------------------------------
			theScript = new Schedule(theCity.getNumLevels());			                //--> !!!!!!! CAREFUL TO CHANGE !!!!!!!!!!
			levelIndex = 0;
			tempActions = new List<ScriptAction>();
			// characterName is kept because the final exit NPC reuses this name. Renaming it here
			// also renames that NPC.
			characterName = "Runner1";
			// A ghost NPC that only sets a checkpoint and then idles for three minutes. It gives
			// the level a checkpoint at start without a visible actor.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(64, Level.SUBWAYLEVEL-48),						    // the default position of the Person
				"Ghost",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
            // The checkpoint action comes first so it is recorded before any other actor has
            // moved.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));      // wait a little bit
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
			
			tempActions = new List<ScriptAction>();
			addInVehicle = new Vehicle(theCity.setOfLevels[levelIndex],		                                               // the level that the vehicle should live on
				new Vector2( -516.5f, (float)Level.SUBWAYLEVEL ),  // the default position of the vehicle
				"Subway",                                  
				false,                                      // true if the vehicle is meant to appear from the perspective of someone on the street
				200.0f,                                         // will run at 200 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInVehicle.Name = "Train 101";
            // Train 101 arrives at 30 s. Its arrival trigger is the one the phone-booth caller
            // reacts to, so moving this wait shifts his whole routine.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30.0 )));      // wait a little bit
            // RUNTO with 400 overrides the 200 px/s base speed for the run into the station.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2( 650.0f,(float)Level.SUBWAYLEVEL), 400));      // get up to speed
            // The trigger is published only after the train reaches x = 650, so listeners react to
            // a stopped train rather than one entering the screen.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3000105));                           // the train has arrived
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(6.0 )));      // wait a little bit
            // Moving to level width plus the vehicle's spoilerWidth puts the whole sprite past the
            // right edge before it is considered gone.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2( (float)theCity.setOfLevels[levelIndex].pixelLevelWidth+(float)addInVehicle.spoilerWidth,(float)Level.SUBWAYLEVEL) ));                           // leave the station
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3.0 )));      // wait a little bit
			theScript.AddTodo( new Todo(addInVehicle.startTime, levelIndex, Job.NPC, addInVehicle) );  // all NPCs start right away and stay on the same floor.    

			tempActions = new List<ScriptAction>();
			addInVehicle = new Vehicle(theCity.setOfLevels[levelIndex],		                                               // the level that the vehicle should live on
				new Vector2( -516.5f, (float)Level.SUBWAYLEVEL ),  // the default position of the vehicle
				"Subway",                                  
				false,                                      // true if the vehicle is meant to appear from the perspective of someone on the street
				200.0f,                                         // will run at 200 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInVehicle.Name = "Train 201";
            // Train 201 arrives at 160 s and publishes no trigger, so nothing in the scene reacts
            // to it.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(160.0 )));      // wait a little bit
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2( 650.0f,(float)Level.SUBWAYLEVEL), 400));      // get up to speed
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(6.0 )));      // wait a little bit
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2( (float)theCity.setOfLevels[levelIndex].pixelLevelWidth+(float)addInVehicle.spoilerWidth,(float)Level.SUBWAYLEVEL) ));                           // leave the station
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3.0 )));      // wait a little bit
			theScript.AddTodo( new Todo(addInVehicle.startTime, levelIndex, Job.NPC, addInVehicle) );  // all NPCs start right away and stay on the same floor.    

			tempActions = new List<ScriptAction>();
			// The van starts at ground level. Its RUNTO and MOVETO targets use SUBWAYLEVEL as the
			// y value, and this pairing is what the movement code receives.
			addInVehicle = new Vehicle(theCity.setOfLevels[levelIndex],		                                               // the level that the vehicle should live on
				new Vector2( -155.0f,(float)Level.GROUNDLEVEL  ),  // the default position of the vehicle
				"AVan",                                  
				false,                                      // true if the vehicle is meant to appear from the perspective of someone on the street
				200.0f,                                         // will run at 200 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInVehicle.Name = "Train 101";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(70.0 )));      // wait a little bit
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2( 832.0f,(float)Level.SUBWAYLEVEL), 400));      // get up to speed
            // The van's arrival trigger is the event the security guard reacts to. The guard stays
            // hidden until this fires, 70 s plus travel time into the level.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30000107));                           // the van has arrived
            // The van waits 40 s. The guard's round trip to the booth and back runs in this window
            // and can overlap the van leaving.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(40.0 )));      // wait a little bit
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2( (float)theCity.setOfLevels[levelIndex].pixelLevelWidth+(float)addInVehicle.spoilerWidth,(float)Level.SUBWAYLEVEL) ));                           // drive off
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3.0 )));      // wait a little bit
			theScript.AddTodo( new Todo(addInVehicle.startTime, levelIndex, Job.NPC, addInVehicle) );  // all NPCs start right away and stay on the same floor.    

            // INFO screed:
			ToolTip aToolTip;
			Obstacle anObstacle;
            // btT and harpT are in seconds. They set the length of each busker's performance, the
            // progress bar and the crowd's wait, so all of these stay in step when one value
            // changes.
            int btT = 30;
            // harpT does the same job for the harpist as btT does for the beat busker. The
            // bomber's flashing reaction for the harp payment still uses btT.
            int harpT = 30;
			
			//buskers:
			tempActions = new List<ScriptAction>();
			// The beat busker. Any object dropped on him fires his trigger and starts his
			// performance. His name is also the key his tooltips attach to.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(192, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "JD Dyslexic";
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"Yo these beats aren't free.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);            
			// isImportant is set only on the busker placards and the unlock pitch. This sets them
			// apart from the flavour text of the bystanders.
			aToolTip.isImportant = true;
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			// This registers the busker's trigger so that any object, not only the player's, can
			// fire it. Every reaction keyed to this id below depends on this line.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT, 3000102));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
			// addInReactionScript is created but never given actions or attached.
			GameScript addInReactionScript = new GameScript();
			GameScript reactionScript = new GameScript();
            // This second placard is built but never shown, because no action below takes it.
            aToolTip = new ToolTip(                     // another placard
				TimeSpan.FromSeconds(10.0 ), 
				"Don't rock the jukebox.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);            
			// The "aren't free" placard is cleared first so it does not stay on screen during the
			// performance.
			reactionScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));  	// clear the placard
			// Sounds must be loaded into the level before any PLAY_SOUND_LOOP names them. Loading
			// happens now, at build time, not when the reaction runs.
			theCity.setOfLevels[levelIndex].LoadThisSound("buskBeats");
			reactionScript.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "buskBeats" ));  // start the music
            // The progress bar and the WAIT below both use btT, so the bar fills exactly as the
            // music stops.
            reactionScript.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Beats delivered:", TimeSpan.FromSeconds(btT) ));
            reactionScript.AddAction(new ScriptAction(Motion.PLAY_CUSTOM_ANIMATION, CurrentSpoilerAction.dancing));
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT )));  // wait a little more
			reactionScript.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "buskBeats", "" ));  // stop the music
			// This end-of-performance trigger is what the bomber counts down on. It must come
			// after STOP_SOUND_LOOP so the counter drops only once the music has ended.
			reactionScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30001023));  // let the people know we're done
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			// The reaction is keyed to the busker's own trigger, so it runs each time that trigger
			// fires while it is still registered.
			addInCharacter.AddReactionToEvent(3000102, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
			    //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			// The crowd NPCs each keep a fixed home x. They walk to a spot near the busker on his
			// trigger, wait btT or harpT, then return to it.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(448, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "The Pattersons";
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"Just in from up-state", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW);            
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			// x = 128 stands near the beat busker at 192. Each bystander gets its own spot so they
			// do not stack on one pixel.
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(128, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			// The crowd waits the same btT as the busker plays, so they leave when the music
			// stops. They do not listen for the end trigger.
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(448, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000102, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(419, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"Child",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "child2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(163, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(419, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000102, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(320, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"Child",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "man2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(355, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000102, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			// This NPC has no Name set, so it relies on whatever default the NPC type gives. No
			// tooltip is tied to it.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(355, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"Woman",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(355, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000102, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            
            //--------------------- harpist -----------------------------------------
			tempActions = new List<ScriptAction>();
			// The harpist follows the same pattern as the beat busker, using trigger 3000115 and
			// harpT.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(1024, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Fred Penny";
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"Spare a dime?", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_UP);            
			aToolTip.isImportant = true;
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			// This trigger id must match the harpist's reaction, his crowd's reactions and the
			// bomber's payment reaction below.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT, 3000115));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            // The harpist's idle wait is 120 s where the others wait 50 s, so his loop cycles more
            // slowly.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(120.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));  	// clear the placard
			theCity.setOfLevels[levelIndex].LoadThisSound("buskHarp");
			reactionScript.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "buskHarp" ));  // start the music
            reactionScript.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Enchantment bestowed:", TimeSpan.FromSeconds(harpT) ));
            reactionScript.AddAction(new ScriptAction(Motion.PLAY_CUSTOM_ANIMATION, CurrentSpoilerAction.harp_playing));
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(harpT )));  // wait a little more
            reactionScript.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "buskHarp", "" ));  // stop the music
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			// The end trigger is published after IDLE here, while the beat busker publishes it
			// before IDLE. For the bomber's counter only the order against STOP_SOUND_LOOP
			// matters.
			reactionScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 300011503));  // let the people know we're done
			addInCharacter.AddReactionToEvent(3000115, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(704, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"Woman",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "woman3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(960, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(harpT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000115, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(739, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			// This reuses the name "child2" from the beat crowd. Name-keyed tooltips or lookups
			// cannot tell the two apart.
			addInCharacter.Name = "child2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(931, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(harpT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(739, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000115, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(797, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"Woman",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "woman1";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(925, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(harpT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(797, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000115, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
            //----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(832, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "man3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
            reactionScript = new GameScript();
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(995, (float)(Level.GROUNDLEVEL)) ) );  // walk over to the guy	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(harpT)));  // wait a little more			
			reactionScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(832, (float)(Level.GROUNDLEVEL)) ) );  // walk back	
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));  
			addInCharacter.AddReactionToEvent(3000115, reactionScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

            
            
			//----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			// The bomber holds a bomb from the start. He acts only when his counter reaches
			// exactly 2.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(576, (float)(Level.GROUNDLEVEL)),						    // the default position of the Person
				"MonsterD",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Mr. Barium";
			// The held object is placed at Vector2.Zero because its position follows the holder
			// while held.
			addInCharacter.setObjectHolding(new Collectible(theCity.setOfLevels[levelIndex],
			    Vector2.Zero, TypeOfObject.aBomb));
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"Black Fang Rule #112:\nYou shall not plant the device "+
				"until all the targets are distracted.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_LOW);            
			// This registers the count-match trigger before anything can change the counter, so
			// the first increment is already seen. Each payment adds 1 and each finished
			// performance subtracts 1, so the count reaches 2 only while both buskers are paid and
			// still playing. With btT = harpT = 30, the two paid windows must overlap within 30 s.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_COUNT_MATCHES, WAITING_FOR_THIS.EQUAL_TO_COUNT, 2, 30000111 ));
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
			// every musician gets the same reaction:
			GameScript carrierReactionScript = new GameScript();
			carrierReactionScript.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
			// The busker's trigger is cleared from the bomber after the first payment, so paying
			// the same busker twice cannot push the count to 2 by itself.
			carrierReactionScript.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3000102));
			theCity.setOfLevels[levelIndex].LoadThisSound("successfulChime");
			carrierReactionScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            // The increment comes after the trigger is cleared, so one payment adds exactly 1.
            carrierReactionScript.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
			carrierReactionScript.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "TERRORIST: JD DYSLEXIC  GOT MONEY "));
			// btT/3.0f splits 30 s into three 10 s steps, so the bomb flashes show, hide, show,
			// hide across one performance.
			carrierReactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT/3.0f )));
			carrierReactionScript.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
			carrierReactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT/3.0f )));
			carrierReactionScript.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
			carrierReactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT/3.0f )));
			carrierReactionScript.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
			addInCharacter.AddReactionToEvent(3000102, carrierReactionScript); 
			carrierReactionScript = new GameScript();
			carrierReactionScript.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
			carrierReactionScript.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3000115));
			carrierReactionScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            carrierReactionScript.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
			carrierReactionScript.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "TERRORIST: HARPIST GOT MONEY"));
			carrierReactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT/3.0f )));
			carrierReactionScript.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
			carrierReactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT/3.0f )));
			carrierReactionScript.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
			carrierReactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(btT/3.0f )));
			carrierReactionScript.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
			addInCharacter.AddReactionToEvent(3000115, carrierReactionScript); 
			reactionScript = new GameScript();
			// All triggers are cleared first so further payments or end-of-show decrements cannot
			// move the counter while he plants and runs.
			reactionScript.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
			reactionScript.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "BOTH GOT MONEY"));
			reactionScript.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
			reactionScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3.0 )));
			// The bomb is shown for 3 s and then dropped where he stands, between the two buskers.
			// After that he runs to door 4 at speed 230 and disappears.
			reactionScript.AddAction(new ScriptAction(Motion.DROP_RIGHT));
			reactionScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2((float)Level.DOOR_NUMBER_4, (float)(Level.GROUNDLEVEL)), 230 ) );
			reactionScript.AddAction(new ScriptAction(Motion.IDLE));
			reactionScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
			addInCharacter.AddReactionToEvent(30000111, reactionScript);
			carrierReactionScript = new GameScript();
			// Each end trigger is cleared after its first use, so a busker can lower the count
			// only once.
			carrierReactionScript.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 30001023));
			carrierReactionScript.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "JD DONE PLAYING" ));
            // This decrement undoes that busker's payment increment. A show that ends before the
            // other busker is paid keeps the count below 2.
            carrierReactionScript.AddAction(new ScriptAction(Motion.DECREMENT_COUNTER));
			carrierReactionScript.AddAction(new ScriptAction(Motion.IDLE));
			addInCharacter.AddReactionToEvent(30001023, carrierReactionScript); 
			carrierReactionScript = new GameScript();
			carrierReactionScript.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 300011503));
			carrierReactionScript.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "HARP DONE PLAYING" ));
            carrierReactionScript.AddAction(new ScriptAction(Motion.DECREMENT_COUNTER));
			carrierReactionScript.AddAction(new ScriptAction(Motion.IDLE));
			addInCharacter.AddReactionToEvent(300011503, carrierReactionScript); 
			
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

			// now, a vending machine and a phone booth
			anObstacle = new Obstacle(theCity.setOfLevels[levelIndex],
				new Vector2(256,(float)Level.SUBWAYLEVEL), 
				"Vending");
			// Both the vending machine and the phone booth use click trigger 123. This matches the
			// serial number on Navo's coin, so that coin works either one.
			anObstacle.setEventClickTrigger( 123 );			
			theScript.AddTodo(new Todo(TimeSpan.Zero, levelIndex ,						// the level number
				Job.OBSTACLE,						                            // again, an obstacle
				anObstacle));                                                 // the object to be added
			
			anObstacle = new Obstacle(theCity.setOfLevels[levelIndex],
				new Vector2(1024,(float)Level.SUBWAYLEVEL), 
				"PhoneBooth");
			anObstacle.setEventClickTrigger( 123 );			
			theScript.AddTodo(new Todo(TimeSpan.Zero, levelIndex ,						// the level number
				Job.OBSTACLE,						                            // again, an obstacle
				anObstacle));                                                 // the object to be added
			
			//----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			// This NPC starts hidden at door 3 and appears after 10 s. He is on the street, so he
			// needs the stairs to reach the vending machine underground.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
			    new Vector2((float)Level.DOOR_NUMBER_3,(float)Level.GROUNDLEVEL),						    // the default position of the Person
			    "MonsterA",                                  // the texture for the Person
			    150.0f,                                         // will run at 150 pixels/sec
			    new GameScript(tempActions),							// that's where the actions come in.
			    TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Navo Visago";
            Collectible navoStash = new Collectible(theCity.setOfLevels[levelIndex],Vector2.Zero, TypeOfObject.coin);
            // The serial "123" pairs the coin with the click trigger 123 set on the vending
            // machine and phone booth.
            navoStash.SerialNumber = "123";
            addInCharacter.setObjectHolding(navoStash);
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"His purchase will crown\n"+
				"the massive ziggurat of soda cans in his office.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_UP);            
		    Collectible sodaCan = new Collectible(theCity.setOfLevels[levelIndex], Vector2.Zero, TypeOfObject.sodaCan);
			// DISAPPEAR comes first so he is never seen at the door before his entrance.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));                           // hidden until it's time
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10.0 )));      // wait a little bit
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.REAPPEAR));                           
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[levelIndex].STAIR_ENTRANCE, (float)Level.GROUNDLEVEL))); // saunter over to stairs
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));  //  use the stairs
    		// The tooltip is shown only after he reaches the subway, so clicking him on the street
    		// shows nothing.
    		addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player  

			addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, (float)Level.SUBWAYLEVEL))); // saunter over to vending machine
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3.0 )));      // wait a little bit
			theCity.setOfLevels[levelIndex].LoadThisSound("action_coin_drop");
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_coin_drop"));
			// The coin is dropped before CLICK_OBJECT, so the machine already holds it when
			// clicked. Alan Fung picks this coin up later at the same x = 320.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.DROP_LEFT));
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2.0 )));      // wait a little bit
			// The soda can is given only after the 2 s wait, so it appears as the machine's output
			// rather than at the moment the coin falls.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, sodaCan));
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_LEFT));
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[levelIndex].STAIR_EXIT, (float)Level.SUBWAYLEVEL))); // saunter over to other stairs
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));  //  use the stairs
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));  	// clear the tooltip on exiting
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2((float)Level.DOOR_NUMBER_3, (float)Level.GROUNDLEVEL))); // wander off
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1.0 )));      // wait a little bit
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));                           
			
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

			//----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			// Alan Fung waits 40 s, then collects from the vending machine at x = 320. If Navo has
			// not dropped his coin by then, PICKUP_LEFT has nothing to take.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
			    new Vector2((float)Level.DOOR_NUMBER_4,(float)Level.SUBWAYLEVEL),						    // the default position of the Person
			    "Child",                                  // the texture for the Person
			    150.0f,                                         // will run at 150 pixels/sec
			    new GameScript(tempActions),							// that's where the actions come in.
			    TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Alan Fung";
			// The ledger figures tell a story: 8.25 before the pickup and 8.75 after, 50 cents
			// more.
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(5.0), // because this is a ledger, it's short!
				"Total extracted today: $8.25", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW);            
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(40.0 )));      // wait a little bit
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, (float)Level.SUBWAYLEVEL))); // saunter over to vending machine
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3.0 )));      // wait a little bit
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.PICKUP_LEFT));
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2.0 )));      // wait a little bit
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));            
			// The placard is cleared and then replaced, so the updated ledger does not sit beside
			// the old one.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, 
			    new ToolTip(                     // the updated ledger
				TimeSpan.FromSeconds(5.0), // because this is a ledger, it's short!
				"Total extracted today: $8.75", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW)));            
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, (float)Level.SUBWAYLEVEL))); // walk away from the vending machine
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           
	        addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1.0 )));      // wait a little bit
			// REMOVE_ITEM runs after he walks away to x = 896, so the coin vanishes off to the
			// side rather than at the machine.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

			//----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(428, (float)Level.SUBWAYLEVEL),								// the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Franklin Stophers";
			Collectible juliusRosenbergStash = new Collectible(theCity.setOfLevels[levelIndex],
			    Vector2.Zero, TypeOfObject.coin);
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"Cell phones are corporate servitude. Man.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);                        
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			// The coin is given right after the tooltip is queued. Unlike the other holders it
			// keeps the default serial, and his phone-booth click depends on the booth's own
			// trigger.
			addInCharacter.setObjectHolding(juliusRosenbergStash);
			// He hides at once and stays hidden until the train's arrival trigger runs his
			// reaction.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));                           // always ready to disappear
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            
            // addInWaitTime sets the length of the first call and its progress bar. sitDownTime
            // sets the sit-down, the second call and its bar. Each WAIT uses the same value as its
            // bar, so the bar and the action end together.
            int addInWaitTime = 30;
            int sitDownTime = 30;
            // The caller's whole routine is this one reaction to the train's arrival trigger, so
            // he stays hidden and idle if the train never publishes it.
            GameScript aWhollyNewScript = new GameScript(); // small revision to the next sequence of scripts
			aWhollyNewScript.AddAction(new ScriptAction(Motion.REAPPEAR));                           // back from phone call
			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(4.0))); 
			aWhollyNewScript.AddAction(new ScriptAction(Motion.MOVETO, 
				new Vector2(1024,(float)Level.SUBWAYLEVEL) ));  // go to the phone booth
			aWhollyNewScript.AddAction(new ScriptAction(Motion.IDLE));
			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3.0)));  // wait a little more			
			// BECOME_AGRO and STOP_BEING_AGRO bracket each call, so the aggressive state lasts
			// only as long as he is on the phone.
			aWhollyNewScript.AddAction(new ScriptAction(Motion.BECOME_AGRO));  

            aWhollyNewScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));  	// clear current placard
            aWhollyNewScript.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Regrets aired:", TimeSpan.FromSeconds(addInWaitTime)));


			theCity.setOfLevels[levelIndex].LoadThisSound("action_coin_drop");
			aWhollyNewScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_coin_drop"));
			// He drops his coin into the booth before clicking. The guard later picks up at the
			// booth's x = 1024, so his collection depends on this drop.
			aWhollyNewScript.AddAction(new ScriptAction(Motion.DROP_RIGHT));            
			aWhollyNewScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));                           

			aWhollyNewScript.AddAction(new ScriptAction(Motion.IDLE));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.TALK_LEFT));  // talk on the phone
			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(addInWaitTime )));  // wait a little more
			aWhollyNewScript.AddAction(new ScriptAction(Motion.STOP_BEING_AGRO));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.STOPTALKING));
			aWhollyNewScript.AddAction(new ScriptAction(Motion.MOVETO, 
    			new Vector2(492, (float)Level.SUBWAYLEVEL) ));  // find some spot
			// FLIP before SIT turns him to face the other way after walking back from the booth.
			aWhollyNewScript.AddAction(new ScriptAction(Motion.FLIP));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.SIT));  // sit down
			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(sitDownTime)));  // wait a little more			
			aWhollyNewScript.AddAction(new ScriptAction(Motion.IDLE));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.MOVETO, 
    			new Vector2(1024,(float)Level.SUBWAYLEVEL) ));  // back to the phone booth
			aWhollyNewScript.AddAction(new ScriptAction(Motion.IDLE));
			aWhollyNewScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));  	// clear current placard
            aWhollyNewScript.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Apologies administered:", TimeSpan.FromSeconds(sitDownTime)));

			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3.0)));  // wait a little more			
			aWhollyNewScript.AddAction(new ScriptAction(Motion.BECOME_AGRO));  

            theCity.setOfLevels[levelIndex].LoadThisSound("successfulChime");
			// The second call drops no new coin, because his only coin was used on the first call.
			// The click and sound repeat with nothing added.
			aWhollyNewScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_coin_drop"));
			aWhollyNewScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));                           
			aWhollyNewScript.AddAction(new ScriptAction(Motion.IDLE));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.TALK_LEFT));  // talk on the phone
			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(sitDownTime )));  // wait a little more
			aWhollyNewScript.AddAction(new ScriptAction(Motion.STOP_BEING_AGRO));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.STOPTALKING));
			aWhollyNewScript.AddAction(new ScriptAction(Motion.MOVETO, 
    			new Vector2(492, (float)Level.SUBWAYLEVEL) ));  // find some spot
			aWhollyNewScript.AddAction(new ScriptAction(Motion.FLIP));  
			aWhollyNewScript.AddAction(new ScriptAction(Motion.SIT));  // sit down
			aWhollyNewScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(sitDownTime)));  // wait a little more			

			// The routine keeps no loop back to hiding, so he stays seated at 492 after it ends.
			addInCharacter.AddReactionToEvent(3000105, aWhollyNewScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

			//----- we just used that guy's brain a bit, get a new one ------------------------------
			tempActions = new List<ScriptAction>();
			// The guard is hidden until the van's arrival trigger, then collects from the booth.
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                  
				new Vector2(896, (float)Level.GROUNDLEVEL),						    // the default position of the Person
				"SecurityG",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Trevor Rickels";
			aToolTip = new ToolTip(                     // first make a placard in case the guy gets bothered
				TimeSpan.FromSeconds(10.0 ), 
				"Monroe Security Co. Route #234:\nPublic phone coin collection", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);                        
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));                           // always ready to dissappear
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
			GameScript ticketLadySAndWich = new GameScript();
			// He is set behind vehicles so he is drawn behind the van he arrives with.
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES ));                           
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.REAPPEAR));                           
	        ticketLadySAndWich.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5.0 )));      // wait a little bit
			// The stairs are walked to at SUBWAYLEVEL although he starts at ground level. His
			// start x = 896 and this target are what the move code receives.
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[levelIndex].STAIR_ENTRANCE, (float)Level.SUBWAYLEVEL))); // saunter over to stairs
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));  //  use the stairs
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player  
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, (float)Level.SUBWAYLEVEL))); // go to the phone booth
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.IDLE));                           
	        ticketLadySAndWich.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3.0 )));      // wait a little bit
			// He picks up what is in the booth, removes it and is handed a money bag. The bag
			// stands for the booth's takings whatever coin count was inside.
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.PICKUP_RIGHT));
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, 
				new Collectible(theCity.setOfLevels[levelIndex], Vector2.Zero, TypeOfObject.aMoneyBag)));
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[levelIndex].STAIR_EXIT, (float)Level.SUBWAYLEVEL))); // saunter over to other stairs
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));  //  use the stairs
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));  	// clear the tooltip on exiting
			// He is set behind vehicles again after climbing, so he leaves behind the van.
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES ));                           
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, (float)Level.SUBWAYLEVEL)) ); // wander off
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.IDLE));                           
	        ticketLadySAndWich.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1.0 )));      // wait a little bit
			ticketLadySAndWich.AddAction(new ScriptAction(Motion.DISAPPEAR));                           
			addInCharacter.AddReactionToEvent(30000107, ticketLadySAndWich);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

			//---------------- Final guy in 
			GameScript sayByeScript = new GameScript();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                  
			     new Vector2(960,(float)Level.SUBWAYLEVEL-25), 
                 "Ghost",                                  // the texture for the Person
                 150.0f,                                 // will run at 150 pixels/sec
                 new GameScript(new List<ScriptAction>()),							// that's where the actions come in.
                 TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = characterName;                        
			aToolTip = new ToolTip(                     // the exit placard
				TimeSpan.FromSeconds(5.0), 
                "Testing", 
                TOOLTIPTYPE.EXIT_HERE_RIGHT,
                TOOLTIPTRIGGER.IMMEDIATE, 
                theCity.setOfLevels[levelIndex], addInCharacter.Name, 
                "ExitTooltip",
                TOOLTIP_DIRECTION.DEFAULT);            
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3.0 )));      // wait a little bit
			sayByeScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			// Event 999001 is raised from outside this scene. The same id also drives the two tile
			// openings below, so the exit marker and the opened wall appear together.
			addInCharacter.AddReactionToEvent(999001, sayByeScript);
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    
			// The tile coordinates are in 48-pixel tiles. Column 17, with rows SUBWAYLEVEL/48 - 1
			// and - 2, opens the two tiles directly above the subway floor, a doorway two tiles
			// high.
			theScript.AddEvent(999001, ref theCity.setOfLevels, levelIndex,
				new Todo(TimeSpan.Zero,levelIndex,Job.TILE_MODIFICATION,
				ObstacleEventReactions.OPEN, 
				new Vector2(17.0f,(float)(Level.SUBWAYLEVEL/48-1))));
			theScript.AddEvent(999001, ref theCity.setOfLevels, levelIndex, 
				new Todo(TimeSpan.Zero,levelIndex,Job.TILE_MODIFICATION,
				ObstacleEventReactions.OPEN, 
				new Vector2(17.0f,(float)(Level.SUBWAYLEVEL/48-2))));

			//---------------- next level: ask the player to unlock the game
			levelIndex = 1;
			tempActions = new List<ScriptAction>();
			addInCharacter = new NPC(theCity.setOfLevels[levelIndex],                   // the level that the Person should live on
				new Vector2(448, (float)Level.SUBWAYLEVEL),						    // the default position of the Person
				"MonsterA",                                  // the texture for the Person
				150.0f,                                         // will run at 150 pixels/sec
				new GameScript(tempActions),							// that's where the actions come in.
				TimeSpan.FromSeconds(0.0 ));                        // Start imediately
			addInCharacter.Name = "Dana Whitfield";
			aToolTip = new ToolTip(                     // first make a placard
				TimeSpan.FromSeconds(10.0 ), 
				"Thanks for trying out my game.\n"+
				"You can unlock it by opening that box.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);            
			aToolTip.isImportant = true;
			// Two placards are queued in order. The second replaces the first only after the
			// first's 10 s run, with the exact handoff set by the tooltip system.
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player
			aToolTip = new ToolTip(                     // then a second placard
				TimeSpan.FromSeconds(10.0 ), 
				"It's only a dollar.\n"+
				"I am sure you could afford it.\n"+
				"You can't even get a cup of coffee for this price.", 
				TOOLTIPTYPE.PERSONAL, 
				TOOLTIPTRIGGER.CLICKED, 
				theCity.setOfLevels[levelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);            
			aToolTip.isImportant = true;
			addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, aToolTip));  	// tell the player again
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));                           // this guy is always idle
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50.0 )));      // wait a little bit
			theScript.AddTodo( new Todo(addInCharacter.startTime, levelIndex, Job.NPC, addInCharacter) );  // all NPCs start right away and stay on the same floor.    

			// the box that unlocks the game
			anObstacle = new Obstacle(theCity.setOfLevels[levelIndex],
				new Vector2(768,(float)Level.SUBWAYLEVEL), 
				"MysteryBox");
			// The box uses the same click trigger 123 as the coin-operated props, so any handler
			// for 123 responds to it as well.
			anObstacle.setEventClickTrigger( 123 );			
			theScript.AddTodo(new Todo(TimeSpan.Zero, levelIndex ,						// the level number
				Job.OBSTACLE,						                            // again, an obstacle
				anObstacle));                                                 // the object to be added
		}
				
	}
}
