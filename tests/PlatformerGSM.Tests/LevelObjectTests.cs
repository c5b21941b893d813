using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameStateManagement;
using MimeNex;
using Xunit;

namespace PlatformerGSM.Tests
{
    /// <summary>
    /// Rules of the level's objects, each group through the game's own classes on a small level of
    /// its own: ground row 7, subway row 13, a floor row 14 below it, stairs tops ('S') on rows
    /// 6, 8 and 12, and gems ('G') in column 15 on rows 2 and 11.
    /// </summary>
    [Collection("game")]
    public class LevelObjectTests
    {
        static readonly string[] Rows =
        {
            "....................", "....................", "...............G....", "....................",
            "....................", "....................", "..........S.........", "####################",
            "..S.................", "....................", "....................", "...............G....",
            "........S...s.......", "####################", "####################",
        };

        static LevelObjectTests()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Content", "Levels", "LevelObjectTests");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "0.txt"), Rows);
            File.WriteAllLines(Path.Combine(folder, "1.txt"), Rows);
        }

        static Level NewLevel(PlatformerGSMGame g)
        {
            return new Level(g.Services, "LevelObjectTests", 0, false, WorldMapConfiguration.HUBWORLD, new Rectangle(0, 0, 1280, 720), PlayerIndex.One);
        }

        /// <summary>Counts the eventFiring events a sender publishes while the action runs.</summary>
        static int Firings(object sender, Action action)
        {
            int count = 0;
            EventRouter.Handler h = e => { if (e.Sender == sender) count++; };
            EventRouter.Subscribe(LevelEvent.eventFiring, h);
            try { action(); }
            finally { EventRouter.Unsubscribe(LevelEvent.eventFiring, h); }
            return count;
        }

        /// <summary>Runs the action with an empty world schedule, so stepping the test level starts nobody.</summary>
        static void WithEmptySchedule(Action action)
        {
            Schedule kept = MapList.levelSchedule;
            MapList.levelSchedule = new Schedule(1);
            try { action(); }
            finally { MapList.levelSchedule = kept; }
        }

        // The player at the edge of a touch plate sets it off, but not while the level is caught up
        // to the present (that moves the level, not the player); a plate with no event id stays
        // silent.
        [Fact]
        public void TouchPlateFiresForThePlayerOnItOnlyWithAnIdAndNotInACatchUp()
        {
            GameDriver.On(g =>
            {
                Level level = NewLevel(g);
                Obstacle plate = new Obstacle(level, new Vector2(640, Level.GROUNDLEVEL), "eventTouchPlate");
                plate.setEventNoClickTrigger(7001);
                Obstacle silent = new Obstacle(level, new Vector2(640, Level.GROUNDLEVEL), "eventTouchPlate");
                silent.setEventNoClickTrigger(0);
                level.DoTheJob(new List<Todo> { new Todo(TimeSpan.Zero, 0, Job.OBSTACLE, plate) });
                level.PlayerLocation = new Vector2(605, Level.GROUNDLEVEL);

                Assert.Equal(0, Firings(plate, () => WithEmptySchedule(() => level.UpdateToCurrentTime(0, 0.5f, 0.1))));
                Assert.True(level.Player.IsAlive);
                Assert.Equal(1, Firings(plate, () => plate.RanInTo(level.Player)));
                Assert.Equal(0, Firings(silent, () => silent.RanInTo(level.Player)));
            });
        }

        // A vehicle scheduled as a VEHICLE job is found on its cell, stays triggerable after that
        // lookup, and lets each rider off once.
        [Fact]
        public void ScheduledVehicleIsFoundStaysTriggerableAndDropsEachRider()
        {
            GameDriver.On(g =>
            {
                Level level = NewLevel(g);
                Vehicle van = new Vehicle(level, new Vector2(640, Level.GROUNDLEVEL), "AVan", false, 200f, new GameScript(), TimeSpan.Zero);
                van.setEventNoClickTrigger(7002);
                level.DoTheJob(new List<Todo> { new Todo(TimeSpan.Zero, 0, Job.VEHICLE, van) });

                Assert.Same(van, level.vehicleHere(10, 6));
                level.PlayerLocation = new Vector2(640, Level.GROUNDLEVEL);
                Assert.Equal(1, Firings(van, () => van.RanInTo(level.Player)));

                van.riders.Add(new NPC(level, van.Position, "Ghost", new GameScript(), TimeSpan.Zero));
                van.riders.Add(new NPC(level, van.Position, "Ghost", new GameScript(), TimeSpan.Zero));
                van.theScript = new GameScript(new List<ScriptAction> { new ScriptAction(Motion.TENTATIVE_REMOVE_SPOILER), new ScriptAction(Motion.TENTATIVE_REMOVE_SPOILER) });
                van.Update(0.01f);
                van.Update(0.01f);
                Assert.Empty(van.riders);
            });
        }

        // A bomb collected in an earlier round and held again by a spoiler is not left to find; a
        // wait for more than one bomb of a world fires at the second.
        [Fact]
        public void BombCountsLeaveOutBombsCollectedBeforeAndWaitForMoreThanOne()
        {
            GameDriver.On(g =>
            {
                Level level = NewLevel(g);
                NPC mummy = new NPC(level, new Vector2(200, Level.GROUNDLEVEL), "Ghost", new GameScript(), TimeSpan.Zero);
                Collectible bomb = new Collectible(level, Vector2.Zero, TypeOfObject.aBomb);
                bomb.WasCollected = true;
                mummy.objectHolding.Add(bomb);
                level.DoTheJob(new List<Todo> { new Todo(TimeSpan.Zero, 0, Job.NPC, mummy) });
                List<object> fired = new List<object>();
                EventRouter.Handler h = e => { if (e.Sender == level) fired.Add(e.Data[0]); };
                EventRouter.Subscribe(LevelEvent.eventFiring, h);
                try { WithEmptySchedule(() => level.UpdateToCurrentTime(0, 0.3f, 0.1)); }
                finally { EventRouter.Unsubscribe(LevelEvent.eventFiring, h); }
                Assert.Equal(new object[] { LEVEL_EVENTS.ALL_BOMBS_COLLECTED }, fired);

                ScoreKeeper keptStats = GameplayScreen.GAME_STATS;
                bool keptSaving = ScoreKeeper.AllowSaving;
                try
                {
                    ScoreKeeper stats = new ScoreKeeper(new Dictionary<WorldMapConfiguration, int> { { WorldMapConfiguration.CITYWORLD, 4 } },
                        new Dictionary<WorldMapConfiguration, int> { { WorldMapConfiguration.CITYWORLD, 18 } }, false);
                    GameplayScreen.GAME_STATS = stats;
                    mummy.setEventBombsMoreThanInAWorldTrigger(WorldMapConfiguration.CITYWORLD, 7004);
                    Func<int> check = () => Firings(mummy, () => mummy.triggerObjectActionBasedOnPlayerStats(level.Player, WAITING_FOR_THIS.MORE_THAN_ONE_BOMB));
                    stats.foundThisBomb("first", WorldMapConfiguration.CITYWORLD);
                    Assert.Equal(0, check());
                    stats.foundThisBomb("second", WorldMapConfiguration.CITYWORLD);
                    Assert.Equal(1, check());
                }
                finally
                {
                    GameplayScreen.GAME_STATS = keptStats;
                    ScoreKeeper.AllowSaving = keptSaving;
                }
            });
        }

        // A script's freeze step shows the animation of the action it names, at the frame it names.
        [Fact]
        public void FreezeStepShowsTheAskedFrameOfTheActionsAnimation()
        {
            GameDriver.On(g =>
            {
                Level level = NewLevel(g);
                NPC carrier = new NPC(level, new Vector2(200, Level.GROUNDLEVEL), "MonsterA",
                    new GameScript(new List<ScriptAction> { new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.walking_holding) }), TimeSpan.Zero);
                carrier.Update(0.01f);
                Assert.Same(carrier.walkHold, carrier.sprite.Animation);
                Assert.Equal(0, carrier.sprite.FrameIndex);
            });
        }

        // Tile lookups stay inside the grid and read the rows they mean; a dropped gem is picked up
        // once, as itself, and its circle meets a rectangle round its centre; the map's gems of one
        // column, fallen onto the street and the subway floor, are each taken from their own tile.
        [Fact]
        public void LevelLookupsUseTheirRowsAndStayInsideTheGrid()
        {
            GameDriver.On(g =>
            {
                Level level = NewLevel(g);

                Assert.False(level.areStairsHere(new Vector2(10, Level.GROUNDLEVEL)));
                Assert.False(level.areStairsHere(new Vector2(20 * 64 - 10, Level.SUBWAYLEVEL + 10)));
                Assert.True(level.areStairsHere(new Vector2(7 * 64 + 10, Level.SUBWAYLEVEL + 10)));
                Assert.False(level.areStairsHere(new Vector2(3 * 64 + 10, 9 * 48 + 10)));

                Assert.Equal(TileCollision.Impassable, level.GetCollision(level.Width, 14));

                Collectible gem = new Collectible(level, Vector2.Zero, TypeOfObject.aGem);
                level.DropObjectAt(5, 5, gem);
                Assert.Same(gem, level.GetObjectAt(5, 5, null));
                Assert.Null(level.GetObjectAt(5, 5, null));
                Assert.True(gem.BoundingCircle.Intersects(new Rectangle((int)gem.Position.X - 8, (int)gem.Position.Y - 8, 16, 16)));

                WithEmptySchedule(() => level.UpdateToCurrentTime(0, 1f, 1 / 60.0));
                Assert.Equal(12, level.GetObjectAt(15, 11, null).TileYPosition);
                Assert.Equal(6, level.GetObjectAt(15, 2, null).TileYPosition);
            });
        }

        // A spoiler carried on to the next level holds its own copy of its items and riders and,
        // having climbed the stairs, comes in on the ground row.
        [Fact]
        public void SpoilerMovedToTheNextLevelKeepsItsRowAndCopiesItsItemsAndRiders()
        {
            GameDriver.On(g =>
            {
                CityMap city = new CityMap(g.Services, 2, "LevelObjectTests", null, WorldMapConfiguration.HUBWORLD, false, new Rectangle(0, 0, 1280, 720), PlayerIndex.One);
                Schedule schedule = new Schedule(2);
                NPC walker = new NPC(city.setOfLevels[0], new Vector2(600, Level.SUBWAYLEVEL), "Ghost", 150f,
                    new GameScript(new List<ScriptAction> { new ScriptAction(Motion.CLIMBSTAIRS), new ScriptAction(Motion.MOVETO, new Vector2(1400, Level.GROUNDLEVEL)) }), TimeSpan.Zero);
                Collectible mail = new Collectible(city.setOfLevels[0], Vector2.Zero, TypeOfObject.mail);
                mail.SerialNumber = "letter";
                walker.objectHolding.Add(mail);
                NPC rider = new NPC(city.setOfLevels[0], walker.Position, "Ghost", new GameScript(), TimeSpan.Zero);
                rider.Name = "Tester";
                walker.riders.Add(rider);

                Spoiler moved = GameMoveToLevel.MoveToLevel(ref schedule, ref city, 1, new Vector2(600, Level.GROUNDLEVEL), 150f, walker);

                Assert.Equal(Level.GROUNDLEVEL, moved.Position.Y);
                Assert.Equal("letter", moved.objectHolding.Single().SerialNumber);
                Assert.NotSame(mail, moved.objectHolding.Single());
                Assert.Equal("Tester", moved.riders.Single().Name);
                Assert.NotSame(rider, moved.riders.Single());
            });
        }

        /// <summary>The people and vehicles a world's script schedules on each level.</summary>
        static List<List<NPC>> People(PlatformerGSMGame g, WorldMapConfiguration world, Func<CityMap, Schedule> script)
        {
            WorldRules rules = new WorldRules(world);
            CityMap city = new CityMap(g.Services, rules.totalNumberOfLevels, rules.levelFileFolder, null, world, false, new Rectangle(0, 0, 1280, 720), PlayerIndex.One);
            return script(city).LevelSchedules.Select(level => level.Values.SelectMany(t => t).Select(t => t.TheNPC).Where(n => n != null).ToList()).ToList();
        }

        /// <summary>The x a reaction of the person last walks to.</summary>
        static float WalksBackTo(NPC person, int eventId)
        {
            return person.theTriggeredScripts[eventId].theActionsToTake.Last(a => a.WhatToDo == Motion.MOVETO).WhereToDoIt.X;
        }

        // Michael Ibres's delivery moves him behind the vehicles; man3 walks back to where he stood
        // after the harp; everyone in the country has steps of their own; the demo's cars all drive
        // on into the street. Building a world subscribes its levels and people to the router; the
        // router is put back as it was after.
        [Fact]
        public void WorldScriptsPlaceTheirPeopleAndGiveEachTheirOwnSteps()
        {
            GameDriver.On(g =>
            {
                var router = (Dictionary<string, Delegate>)typeof(EventRouter).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var saved = new Dictionary<string, Delegate>(router);
                try
                {
                    List<List<NPC>> country = People(g, WorldMapConfiguration.COUNTRYWORLD, city => new MapSetCOUNTRYWORLDScript(ref city).theScript);
                    NPC ibres = country[3].First(n => n.Name == "Michael Ibres");
                    ScriptAction step = ibres.theTriggeredScripts[3030110].theActionsToTake.Single(a => a.WhatToDo == Motion.CHANGE_PLACE_ON_STAGE);
                    Assert.Equal(StageLocation.BEHIND_VEHICLES, step.PlaceOnStage);

                    List<NPC> everyone = country.SelectMany(level => level).ToList();
                    Assert.Equal(everyone.Count, everyone.Select(n => n.theScript.theActionsToTake).Distinct().Count());

                    NPC man3 = country[0].Single(n => n.Name == "man3");
                    Assert.Equal(man3.Position.X, WalksBackTo(man3, 3000115));
                    man3 = People(g, WorldMapConfiguration.TRIALWORLD_END, city => new MapSetTRIALWORLD_ENDScript(ref city).theScript)
                        .SelectMany(level => level).Single(n => n.Name == "man3");
                    Assert.Equal(man3.Position.X, WalksBackTo(man3, 3000115));

                    foreach (NPC car in People(g, WorldMapConfiguration.DEMOWORLD, city => new MapSetDEMOWORLDScript(ref city).theScript)[0].OfType<Vehicle>())
                        Assert.All(car.theScript.theActionsToTake.Where(a => a.WhatToDo == Motion.RUNTO), a => Assert.True(a.WhereToDoIt.X > car.Position.X));
                }
                finally
                {
                    router.Clear();
                    foreach (var kv in saved) router[kv.Key] = kv.Value;
                }
            });
        }

        // A tooltip set hides the tip showing and can show again after a clear; each tooltip plays
        // its own sound; the blank tooltip of the purchase popup works.
        [Fact]
        public void TooltipsHideShowAndSoundAsTheirOwn()
        {
            GameDriver.On(g =>
            {
                Level level = NewLevel(g);
                Func<TOOLTIPTYPE, TOOLTIPTRIGGER, string, ToolTip> tip = (type, trigger, path) =>
                    new ToolTip(TimeSpan.FromSeconds(5), "tip", type, trigger, level, "Tester", path, TOOLTIP_DIRECTION.DEFAULT);
                ToolTip news = tip(TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, "News/0");
                ToolTipSet set = new ToolTipSet(level.Content);
                set.add(tip(TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, "Default"));
                set.add(tip(TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, "Default"));
                using SpriteBatch batch = new SpriteBatch(g.GraphicsDevice);
                Action<bool> draw = near =>
                {
                    batch.Begin();
                    set.Draw(TimeSpan.Zero, TimeSpan.Zero, batch, new Vector2(300, 300), 96, near, 0.5f);
                    batch.End();
                };
                // The icons of a set pop in together, one step of the bounce a Draw.
                draw(true);
                Assert.Equal(0.2f, GameDriver.Field<float>(set, "tooltipBubbleAnimationProgress"), 3);

                List<string> sounds = new List<string>();
                EventRouter.Handler h = e => { if (e.Sender == news) sounds.Add(((List<string>)e.Data[0])[0]); };
                EventRouter.Subscribe(LevelEvent.playSound, h);
                news.Display();
                news.Update(0.01f, Vector2.Zero);
                EventRouter.Unsubscribe(LevelEvent.playSound, h);
                Assert.Equal(new[] { "newsalert" }, sounds);

                set.triggerNextTooltip(true);
                set.hide();
                Assert.False(set.IsShowing());
                set.triggerNextTooltip(true);
                set.clear();
                set.add(news);
                draw(false);

                ToolTip blank = new ToolTip();
                TooltipScreen popup = new TooltipScreen(blank, "You do not have the permissions to purchase this game.", blank.SpritePath);
                g.screenManager.AddScreen(popup, PlayerIndex.One);
                try
                {
                    g.RunOneFrame();
                    Assert.Contains(popup, g.screenManager.GetScreens());
                }
                finally { g.screenManager.RemoveScreen(popup); }
            });
        }
    }
}
