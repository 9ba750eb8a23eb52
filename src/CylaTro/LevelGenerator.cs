/*
 * Builds the game's fixed catalogue of levels in memory. LoadLevels calls one private builder per
 * sector and concatenates their lists. Each builder creates Level objects from string literals,
 * fills their text and configuration names, and links them by Name through prerequisiteLevels. No
 * fields are kept and nothing is read from outside, so every call produces new Level instances in
 * the same order. A prerequisite is only a Name string, so an unlock chain holds together only
 * while those strings match the Name values set elsewhere in this file.
 */
using System.Collections.Generic;

namespace CylaTro
{
    /// <summary>
    /// Declares no fields, so the builders share no state and may run in any order; each one's
    /// output depends only on the literals inside it.
    /// </summary>
    public static class LevelGenerator
    {
        /// <summary>
        /// The combined list has 78 entries in a fixed order: MammothSchool 12, TargetPractice 12,
        /// mining 12, War 14, TotalWar 13, MammothGames 12, Test 1, Demo 2. The order of these
        /// calls sets list positions only. Unlock order comes from each entry's prerequisiteLevels,
        /// and every prerequisite names a level built by the same builder, so moving a call does
        /// not change any dependency.
        /// </summary>
        public static List<Level> LoadLevels()
        {
            // A new list is created on every call and handed to the caller. Every builder also
            // constructs its Level objects anew, so changes a caller makes to one result do not
            // appear in the next call's result.
            List<Level> levels = new List<Level>();

            // AddRange appends the builder's entries in the order the builder added them, so
            // MammothSchool.1 ends up at index 0 and MammothSchool.12 at index 11.
            levels.AddRange(MammothSchool());
            // TargetPractice takes indexes 12 to 23, because MammothSchool contributed exactly
            // twelve entries before it; adding a MammothSchool entry would shift every later index
            // by one.
            levels.AddRange(TargetPractice());
            // Mining entries take indexes 24 to 35. Their Names start with "Mining.", and they set
            // neither SectorName nor SettingsName, so both properties keep whatever defaults Level
            // gives them.
            levels.AddRange(DeepSpaceMiningCorp());
            // War takes indexes 36 to 49. Like the mining entries, it sets neither SectorName nor
            // SettingsName.
            levels.AddRange(War());
            // TotalWar takes indexes 50 to 62. It is the only builder whose entries list two
            // prerequisites each, from TotalWar.9 onward.
            levels.AddRange(TotalWar());
            // MammothGames takes indexes 63 to 74. None of its entries sets WeaponsName, and the
            // same is true of TotalWar.
            levels.AddRange(MammothGames());
            // Test.1 lands at index 75 and lists no prerequisite.
            levels.AddRange(Test());
            // Demo adds indexes 76 and 77, also without prerequisites. Because Test and Demo come
            // last, adding entries to them leaves the index of every earlier entry unchanged.
            levels.AddRange(Demo());
            // Every Name in the returned list is distinct, and each prerequisite string equals one
            // of those Names exactly. Renaming a level therefore means updating every
            // prerequisiteLevels.Add that quotes the old Name.
            return levels;
        }

        /// <summary>
        /// Builds a one-entry list for Test.1. The entry sets all five configuration names (layout,
        /// event set, settings, goal and weapons) and has no prerequisite. Its WeaponsName
        /// "BasicGrenadeOnly" also appears on MammothSchool.6, TargetPractice.3 and
        /// TargetPractice.9. Its SettingsName "campaign" also appears on several MammothSchool and
        /// TargetPractice entries.
        /// </summary>
        private static List<Level> Test()
        {
            List<Level> levels = new List<Level>();

            // The object initializer assigns these properties after Level's constructor has run.
            // InGameBriefing is not listed, so it keeps whatever default Level gives it rather
            // than an empty string.
            Level level = new Level
                              {
                                  Name = "Test.1",
                                  SectorName = "Test",
                                  Title = "Test1",
                                  SubTitle = "Test",
                                  Description = "Test test test.",
                                  StartGameBriefing = "This is a test.",
                                  WinMessage = "You win, well done.Y.",
                                  FailMessage = "Tough battle, better luck next time.",
                                  LayoutName = "test1",
                                  SingleEventSet = "Min2Targets2Turns",
                                  SettingsName = "campaign",
                                  SingleGoal = "2hits",
                                  WeaponsName = "BasicGrenadeOnly"

                              };
            // Adding to levels is what keeps the entry: the list is the only place the new object
            // is stored before the method returns.
            levels.Add(level);

            // The returned list holds exactly one entry, and LoadLevels places it after all of
            // MammothGames.
            return levels;
        }

        /// <summary>
        /// Builds Demo.2 and then Demo.3, neither with prerequisites. They share SingleEventSet
        /// "default", SingleGoal "3to20turns" and WeaponsName "CannonPlus", and differ in
        /// LayoutName, SettingsName and text.
        /// </summary>
        private static List<Level> Demo()
        {
            List<Level> levels = new List<Level>();

            // Demo.2 pairs LayoutName "duel1" with SettingsName "2way2dbattle". This file stores
            // such strings exactly as written and does not check that a layout or settings entry
            // of that name exists.
            Level level = new Level
            {
                Name = "Demo.2",
                SectorName = "Demo",
                Title = "2D Duel",
                SubTitle = "Fight to the death",
                Description = "Fight an enemy in a deadly dual to the death.",
                StartGameBriefing = "There can be only one - fight to the death.",
                WinMessage = "That'll show 'em, nice work Mammoth",
                FailMessage = "He out played you, this time.",
                LayoutName = "duel1",
                SingleEventSet = "default",
                SettingsName = "2way2dbattle",
                SingleGoal = "3to20turns",
                WeaponsName = "CannonPlus"

            };
            // Demo.2 is added first, so it comes before Demo.3 both in this list and in the
            // combined list, at index 76.
            levels.Add(level);

            // Reusing the level variable is safe here because Demo.2 is already in the list. From
            // this point, anything set through level applies only to Demo.3.
            level = new Level
            {
                Name = "Demo.3",
                SectorName = "Demo",
                Title = "2D Battle",
                SubTitle = "Chaos",
                Description = "Fight a three way battle around a rocky planet.",
                StartGameBriefing = "Three way battle, its going to get messy.",
                WinMessage = "Quite a scrap, but you won. Well done",
                FailMessage = "Tough battle, better luck next time.",
                LayoutName = "demo3",
                SingleEventSet = "default",
                SettingsName = "3way2dbattle",
                SingleGoal = "3to20turns",
                WeaponsName = "CannonPlus"

            };
            // Demo.3 becomes the last entry of the combined list, at index 77.
            levels.Add(level);

            // The returned list always holds two entries.
            return levels;
        }

        /// <summary>
        /// Builds 13 entries linked into a branching graph rather than a single line. Trace: .1 →
        /// .2 → .3. .3 is the prerequisite of both .4 and .5. .5 → .6 → .7 → .8. .9 needs .6 and
        /// .8. .10 needs .5 and .9. .11 needs .9 and .10. .12 needs .8 and .9. .13 needs .11 and
        /// .12. Every entry gives SingleEventSet, SettingsName and SingleGoal as string.Empty and
        /// sets no WeaponsName.
        /// </summary>
        private static List<Level> TotalWar()
        {
            List<Level> levels = new List<Level>();

            // TotalWar.1 starts the sector and is the only TotalWar entry whose prerequisite list
            // gets nothing added. The three configuration names are set to string.Empty explicitly
            // rather than left at Level's defaults, so code reading them sees "" whatever those
            // defaults are.
            Level level = new Level
                {
                    Name = "TotalWar.1",
                    SectorName = "TotalWar",
                    Title = "Solar Scrap",
                    SubTitle = "Three way fighting",
                    Description = "The Yellow Mammoths have mobilised and look to be meeting the Blues at Xyler 563, meet them both there.",
                    StartGameBriefing =
                        "Destroy both the Blue and Yellow Mammoths, and survive with at least one ship.",
                    WinMessage = "Nice one, this wars going to get messy with more mammoth tribes involved.",
                    FailMessage = "Tough battle, try to let the Red and Yellow mammoths kill each other, then step in and mop up survivors.",
                    LayoutName = "Sol1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // This entry sits at index 50 in the combined list, right after the last War entry.
            levels.Add(level);

            // TotalWar.2 is attached to TotalWar.1 after the initializer by calling Add. That
            // relies on the new Level already holding a prerequisiteLevels collection when it is
            // constructed.
            level = new Level
                {
                    Name = "TotalWar.2",
                    SectorName = "TotalWar",
                    Title = "Outnumbered",
                    SubTitle = "Pick your targets carefully",
                    Description = "Sensors detect a battle in progress, engage with a small unit and clean up.",
                    StartGameBriefing = "There is more of them, but they are wounded and distracted. Survive with at least one ship.",
                    WinMessage = "Well done, that'll show them, this war is spiralling out of control.",
                    FailMessage = "Bad luck, think about which ships you target.",
                    LayoutName = "asteroidstrip1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // This Add must run before level is reassigned for TotalWar.3 below. Placed after that
            // point, it would attach TotalWar.1 to the wrong entry.
            level.prerequisiteLevels.Add("TotalWar.1");
            levels.Add(level);

            // TotalWar.3 follows TotalWar.2 and is itself the prerequisite of both TotalWar.4 and
            // TotalWar.5. This is where the sector's chain first splits into two.
            level = new Level
                {
                    Name = "TotalWar.3",
                    SectorName = "TotalWar",
                    Title = "Triple trouble",
                    SubTitle = "Its getting tricky",
                    Description = "Gransts's star is a Class IV triple system, a totally inhospitable place, the centre of which is now being fought over by all three tribes, crazy!",
                    StartGameBriefing = "Destroy all enemy ships, and survive. Simple?",
                    WinMessage = "Good work Commander Mammoth. This worthless region of space is now under our command.",
                    FailMessage = "Bad Mammoth. We really needed this worthless solar real estate, what for you say? I don't need to justify my plans to you.",
                    LayoutName = "TripleGiant",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // The single prerequisite keeps TotalWar.3 behind TotalWar.2, which in turn sits
            // behind TotalWar.1, giving a three-step chain before the branch.
            level.prerequisiteLevels.Add("TotalWar.2");
            levels.Add(level);

            // TotalWar.4 requires TotalWar.3, and no other TotalWar entry lists TotalWar.4 as a
            // prerequisite, so it sits on a side branch off the path to TotalWar.13.
            level = new Level
                {
                    Name = "TotalWar.4",
                    SectorName = "TotalWar",
                    Title = "Cruiser conflict",
                    SubTitle = "I'd stay out of it, if I were you.",
                    Description = "Blue and Yellow heavy missile cruisers are on an intercept course, this is going to be worth watching, surely?",
                    StartGameBriefing = "Destroy all enemies, you are heavily outnumbered, good luck.",
                    WinMessage = "Truly mammoth. This is getting out of hand, report for your next mission ASAP, we have a plan to slow down this conflict. ",
                    FailMessage = "Not surprising, two mammoth cruisers are a force to be reckoned with",
                    LayoutName = "Dwarfs1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // Requiring TotalWar.3 here puts TotalWar.4 level with TotalWar.5, which names the
            // same prerequisite.
            level.prerequisiteLevels.Add("TotalWar.3");
            levels.Add(level);

            // TotalWar.5 also requires TotalWar.3, not TotalWar.4, so it does not depend on
            // TotalWar.4. Two later entries, TotalWar.6 and TotalWar.10, list TotalWar.5 as a
            // prerequisite.
            level = new Level
                {
                    Name = "TotalWar.5",
                    SectorName = "TotalWar",
                    Title = "Surprise attack",
                    SubTitle = "its getting tricky",
                    Description = "We need to reduce the armaments in this sector, the Yellow supply outpost is a tempting, and tricky target. ",
                    StartGameBriefing = "Take out the yellow supply depot and all enemy ships.",
                    WinMessage = "With that supply depot out of action, that should slow down the yellow mammoths.",
                    FailMessage = "We need that supply depot out of action, try again Commander Mammoth.",
                    LayoutName = "base1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // Naming TotalWar.3 here rather than TotalWar.4 is what makes the two entries siblings
            // instead of steps in one chain.
            level.prerequisiteLevels.Add("TotalWar.3");
            levels.Add(level);

            // TotalWar.6 requires only TotalWar.5, and it is named in turn by TotalWar.7 and
            // TotalWar.9.
            level = new Level
                {
                    Name = "TotalWar.6",
                    SectorName = "TotalWar",
                    Title = "Green Guns",
                    SubTitle = "Not more mammoths?",
                    Description = "Someone has insulted the green mammoth tribe's matriarch. Now they are Angry.",
                    StartGameBriefing = "Four tribes all fighting, make sure you survive the chaos.",
                    WinMessage = "With the green mammoths joining the war, where will it end?",
                    FailMessage = "The greens turn up and you fall over, this is bad, it simply won't do.",
                    LayoutName = "Wormholes1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            level.prerequisiteLevels.Add("TotalWar.5");
            levels.Add(level);

            // TotalWar.7 is one of two TotalWar entries that set InGameBriefing, the other being
            // TotalWar.13. The rest leave it at Level's default.
            level = new Level
                {
                    Name = "TotalWar.7",
                    SectorName = "TotalWar",
                    Title = "Shoot-out",
                    SubTitle = "Ready aim, fire.",
                    Description = "Scout out the system of gas giants, we need somewhere to set up a remote fuel refinery.",
                    StartGameBriefing = "Eliminate any enemy scouts you encounter.",
                    InGameBriefing = "Destroy all enemy ships, and survive with at least one ship.",
                    WinMessage = "Good work, securing that system will keep our fuel flowing.",
                    FailMessage = "Commander Mammoth, I am very disappointed in you.",
                    LayoutName = "GasGiants1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // Requiring TotalWar.6 keeps TotalWar.7 on the main path that leads, through
            // TotalWar.8, to the first entry with two prerequisites.
            level.prerequisiteLevels.Add("TotalWar.6");
            levels.Add(level);

            // TotalWar.8 requires TotalWar.7, and TotalWar.9 and TotalWar.12 both list it.
            level = new Level
                {
                    Name = "TotalWar.8",
                    SectorName = "TotalWar",
                    Title = "Be Diplomatic",
                    SubTitle = "The enemy of my enemy.",
                    Description = "The yellows have had enough, a chance at a treaty. Keep the yellow diplomat alive.",
                    StartGameBriefing = "The yellow mammoth diplomatic ship must survive, keep destroying the enemy ships as they attack.",
                    WinMessage = "We needed this alliance, you did a great thing for your tribe, mammoth.",
                    FailMessage = "We needed this alliance, failure is unacceptable.",
                    LayoutName = "Asteroids1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // With this Add, the chain runs .8 → .7 → .6 → .5 → .3 → .2 → .1, so any entry needing
            // TotalWar.8 also sits behind all of those.
            level.prerequisiteLevels.Add("TotalWar.7");
            levels.Add(level);

            // TotalWar.9 is the first entry with two prerequisites, TotalWar.6 and TotalWar.8.
            // TotalWar.6 is also reached through TotalWar.8's own chain (.8 needs .7, which needs
            // .6).
            level = new Level
                {
                    Name = "TotalWar.9",
                    SectorName = "TotalWar",
                    Title = "Crush Blue",
                    SubTitle = "They didn't see this coming.",
                    Description = "With the yellows on side, we can mount an attack on the heavily fortified base at Drarg's Star.",
                    StartGameBriefing = "Wipe out the blue base station, you need to destroy the two shield generators.",
                    WinMessage = "Impressive, most impressive.",
                    FailMessage = "Not good enough. Take out the missile turrets first, they will destroy the cruiser.",
                    LayoutName = "Base2",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // Each Add appends one required mission. A level with several entries needs all of
            // them, judged by whatever reads prerequisiteLevels.
            level.prerequisiteLevels.Add("TotalWar.6");
            level.prerequisiteLevels.Add("TotalWar.8");
            // TotalWar.9 goes on to appear in three later prerequisite lists: those of .10, .11
            // and .12.
            levels.Add(level);

            // TotalWar.10 joins TotalWar.5 with TotalWar.9. TotalWar.5 is already behind
            // TotalWar.9 as well, since that chain runs .9 → .6 → .5.
            level = new Level
                {
                    Name = "TotalWar.10",
                    SectorName = "TotalWar",
                    Title = "Cruiser Battles",
                    SubTitle = "Keep well hidden",
                    Description = "Blue and Green have teamed up, with a large force, escort a yellow cruiser and take them down.",
                    StartGameBriefing = "Destroy all blue and green ships, and survive with at least one ship.",
                    WinMessage = "Nice one, the end is in sight.",
                    FailMessage = "Tough battle, we need to win this one, try again.",
                    LayoutName = "Planetary1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // Each entry's two Add calls run before it is placed in the list and before level is
            // reassigned, and that ordering is kept for every multi-prerequisite entry in this
            // builder.
            level.prerequisiteLevels.Add("TotalWar.5");
            level.prerequisiteLevels.Add("TotalWar.9");
            levels.Add(level);

            // TotalWar.11 requires TotalWar.9 and TotalWar.10. Because TotalWar.10 itself lists
            // TotalWar.9, the first entry repeats a requirement already present in TotalWar.10's
            // chain.
            level = new Level
                {
                    Name = "TotalWar.11",
                    SectorName = "TotalWar",
                    Title = "Wormhole wait",
                    SubTitle = "..the whites of their tusks..",
                    Description = "We must hold the wormhole against a strong assault. Stay alive until reinforcements get here.",
                    StartGameBriefing = "Keep the yellow cruiser alive.",
                    WinMessage = "Holding this wormhole will allow us to bring enough hardware to break the blockade and assault the blue home-base..",
                    FailMessage = "We need that wormhole, Mammoth, you are order to try again..",
                    LayoutName = "WormholeBase1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // This is the only place TotalWar.10 is named as a prerequisite, so TotalWar.10 leads
            // onward only through TotalWar.11.
            level.prerequisiteLevels.Add("TotalWar.9");
            level.prerequisiteLevels.Add("TotalWar.10");
            levels.Add(level);

            // TotalWar.12 requires TotalWar.8 and TotalWar.9. Together with TotalWar.11, it is one
            // of the two prerequisites of TotalWar.13.
            level = new Level
                {
                    Name = "TotalWar.12",
                    SectorName = "TotalWar",
                    Title = "Blockade",
                    SubTitle = "Next stop blue home base",
                    Description = "An insane assault on the blockade around the blue home-world. Destroy all enemy hardware.",
                    StartGameBriefing =
                        "Destroy all enemy ships, turrets and cruisers, and survive with at least one ship.",
                    WinMessage = "Amazing, I wasnâ€™t sure it was possible, proceed to the fortress.",
                    FailMessage = "What are you waiting for, we need you to step back out there, try again.",
                    LayoutName = "Blockade1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            // Both names are earlier entries in this builder, so this list refers to nothing
            // outside the TotalWar sector.
            level.prerequisiteLevels.Add("TotalWar.8");
            level.prerequisiteLevels.Add("TotalWar.9");
            levels.Add(level);

            // TotalWar.13 is the last TotalWar entry and needs both TotalWar.11 and TotalWar.12.
            // Apart from TotalWar.4, it is the only TotalWar entry that no other entry lists as a
            // prerequisite.
            level = new Level
                {
                    Name = "TotalWar.13",
                    SectorName = "TotalWar",
                    Title = "Final assault",
                    SubTitle = "A mammoth moment of glory",
                    Description = "Assault the blue fortress, take out the shield generators, then hit the bases weak spots on the top and bottom simultaneously with two shots!",
                    StartGameBriefing = "Destroy the shield generators to be able to fire on the base. To destroy it, you need to hit BOTH the top and bottom orbs at the same time.",
                    InGameBriefing = "Destroy both the Red and Yellow Mammoths, and survive with at least one ship.",
                    WinMessage = "We have won, they have agreed to peace, you will be sung about in mammoth legends for centuries.",
                    FailMessage = "Really hard, you may need to destroy the fortress turrets to give you a chance to get the aim right.",
                    LayoutName = "Fortress1",
                    SingleEventSet = string.Empty,
                    SettingsName = string.Empty,
                    SingleGoal = string.Empty,
                    
                };
            level.prerequisiteLevels.Add("TotalWar.11");
            level.prerequisiteLevels.Add("TotalWar.12");
            // This puts the final entry at index 62 of the combined list, just before
            // MammothGames.1.
            levels.Add(level);

            // The returned list holds 13 entries, in Name order from TotalWar.1 to TotalWar.13.
            return levels;
        }

        /// <summary>
        /// Builds 14 entries that set neither SectorName nor SettingsName and give SingleEventSet
        /// as string.Empty. Prerequisites trace: .1 → .2 → .3. .3 is needed by both .4 and .5. .5 →
        /// .6 → .7 → .8 → .9. .9 is needed by both .10 and .11. .10 → .12 → .13 → .14. No entry
        /// lists War.4 or War.11.
        /// </summary>
        private static List<Level> War()
        {
            List<Level> levels = new List<Level>();

            // War.1 starts the sector with no prerequisite. It is the only entry using SingleGoal
            // "War1" and WeaponsName "CannonBomb".
            Level level = new Level
            {
                Name = "War.1",
                Title = "Incoming",
                SubTitle = "A hard hat would be useful",
                Description = "Rocket asteroids on an attack trajectory are set to obliterate and important outpost, destroy those asteroids!",
                StartGameBriefing = "Rocket asteroids on an attack trajectory are set to obliterate and important outpost, destroy those asteroids!",
                WinMessage = "That was close, there are more asteroids on long range scanners, but we are safe for now. Nice one.",
                FailMessage = "The base falls, many good mammoths were lost today, I expect better.",
                LayoutName = "Base1",
                SingleEventSet = string.Empty,               
                SingleGoal = "War1",
                WeaponsName = "CannonBomb"
            };
            // Added at index 36 of the combined list, directly after the last mining entry.
            levels.Add(level);

            // War.2 requires War.1. Its SingleGoal "TurretEscort" and WeaponsName
            // "CannonBombRocket" are the same strings Mining.2 uses.
            level = new Level
            {
                Name = "War.2",
                Title = "Rocket Defence",
                SubTitle = "Rocket turret escort",
                Description = "Escort the three rocket turrets to their set-up positions",
                StartGameBriefing = "Keep the rocket turrets alive long enough to set up. Take out any rocket asteroids for extra points.",
                WinMessage = "With the turrets in position, we can regroup. Well done Commander Mammoth.",
                FailMessage = "Get back out there and put up those turrets, we cant stay undefended any longer!",
                LayoutName = "AsteroidEdge",
                SingleEventSet = string.Empty,               
                SingleGoal = "TurretEscort",
                WeaponsName = "CannonBombRocket"
            };
            // The prerequisite is added before levels.Add and before level is reassigned, which is
            // the order every entry in this builder follows.
            level.prerequisiteLevels.Add("War.1");
            levels.Add(level);

            // War.3 requires War.2 and is the shared prerequisite of War.4 and War.5, the first
            // split in this sector's chain.
            level = new Level
                {
                    Name = "War.3",
                    Title = "Piracy",
                    SubTitle = "Cargo capture",
                    Description = "Intel reports a convoy carrying advanced rockets. Destroy the armed escort and space barges, leaving the cargo unharmed.",
                    StartGameBriefing = "Hit the barges pulling the cargo, and the armed escort, then out own barges can moved in.",
                    WinMessage = "We needed those rockets, well done Commander Mammoth.",
                    FailMessage = "Get back out there and capture another convoy, we need those rockets!",
                    LayoutName = "Binary",
                    SingleEventSet = string.Empty,
                    SingleGoal = "RocketConvoy",
                    WeaponsName = "AllBasic"
                };
            // Requiring War.2 gives War.3 the two-step chain .3 → .2 → .1.
            level.prerequisiteLevels.Add("War.2");
            levels.Add(level);

            // War.4 requires War.3, and no later War entry lists it, so it sits on a side branch.
            // Its LayoutName "AsteroidsMoons" also appears on War.5 and Mining.5.
            level = new Level
                {
                    Name = "War.4",
                    Title = "Rocket Surprise",
                    SubTitle = "Take that, and don't come back",
                    Description = "Patrols are getting close to the defence turrets, surprise them and take them out.",
                    StartGameBriefing = "With the element of surprise, they wont be shooting back turn 1, so make the most of it.",
                    WinMessage = "Good, they won't even get to report back to base, Textbook operation.",
                    FailMessage = "The patrols are nearing our base - go back and show them what you are made off",
                    LayoutName = "AsteroidsMoons",
                    SingleEventSet = string.Empty,               
                    SingleGoal = string.Empty,
                    WeaponsName = "RocketRocketPod"
                };
            // This is the only prerequisite War.4 receives. Removing it would make War.4 a second
            // entry point to the sector next to War.1.
            level.prerequisiteLevels.Add("War.3");
            levels.Add(level);

            // War.5 requires War.3 rather than War.4, so War.4 and War.5 are siblings and the main
            // path continues from here through War.6.
            level = new Level
                {
                    Name = "War.5",
                    Title = "Listen In",
                    SubTitle = "Sneaky, very sneaky",
                    Description = "We need to hear what they are up to. Tag three comm-stations with listening probes.",
                    StartGameBriefing = "Hit the comm-stations with listening probes, do not hit the turrets. Stay hidden behind the moon.",
                    WinMessage = "Great job. With the devices in place, we will know their plans when they do.",
                    FailMessage = "We are blind, try again, we need this intelligence.",
                    LayoutName = "AsteroidsMoons",
                    SingleEventSet = string.Empty,                
                    SingleGoal = "HitStations",
                    WeaponsName = "Probes"
                };
            // The same string "War.3" also appears in War.4's list, which is how the branch at
            // War.3 is formed.
            level.prerequisiteLevels.Add("War.3");
            levels.Add(level);

            // War.6 requires War.5 and is the only entry in the catalogue with WeaponsName
            // "Firearms".
            level = new Level
                {
                    Name = "War.6",
                    Title = "Shoot-out",
                    SubTitle = "Bang bang bang",
                    Description = "Take a squad armed with pistols and go and show those Blue Mammoths how its done, old school.",
                    StartGameBriefing = "Using only firearms, you must defeat the enemy, power crystals may give you the edge.",
                    WinMessage = "Good shooting, that'll teach them.",
                    FailMessage = "Do I need to send you back to training camp for basic firearms practice?",
                    LayoutName = "Asteroids",
                    SingleEventSet = string.Empty,                
                    SingleGoal = string.Empty,
                    WeaponsName = "Firearms"
                };
            // This Add keeps War.6 behind the War.5 branch and not behind War.4.
            level.prerequisiteLevels.Add("War.5");
            levels.Add(level);

            // War.7 requires War.6 and is the only entry with WeaponsName "Rockets".
            level = new Level
                {
                    Name = "War.7",
                    Title = "Rocket fun",
                    SubTitle = "Whoosh whoosh",
                    Description = "Defend the Rigar system, it has fuels we need for the war effort.",
                    StartGameBriefing = "Remember you can shoot through gas giants, rockets sometimes need to be aimed away to get tricky targets.",
                    WinMessage = "Congratulations Commander Mammoth - top work..",
                    FailMessage = "Do I need to send you back to training camp for basic rocket practice?",
                    LayoutName = "GasGiants",
                    SingleEventSet = string.Empty,                
                    SingleGoal = string.Empty,
                    WeaponsName = "Rockets"
                };
            // The chain from here back to the start is .7 → .6 → .5 → .3 → .2 → .1, skipping
            // War.4.
            level.prerequisiteLevels.Add("War.6");
            levels.Add(level);

            // War.8 requires War.7. WeaponsName "AllBasic" is shared with War.3, War.9 and War.11
            // to War.14.
            level = new Level
                {
                    Name = "War.8",
                    Title = "Solar sanity",
                    SubTitle = "Its getting hot in here",
                    Description = "Clear out the pass between the twin giant stars of Berg Z876",
                    StartGameBriefing = "Destroy the enemy, before they can kill you.",
                    WinMessage = "Ideal, we need to move heavy weapons to the jump point beyond.",
                    FailMessage = "Not an easy encounter, but one we need to win, better luck next time.",
                    LayoutName = "GiantBinary",
                    SingleEventSet = string.Empty,                
                    SingleGoal = string.Empty,
                    WeaponsName = "AllBasic"
                };
            // Single prerequisite; this builder never lists two, unlike TotalWar.
            level.prerequisiteLevels.Add("War.7");
            levels.Add(level);

            // War.9 requires War.8 and is the shared prerequisite of War.10 and War.11, the second
            // split in this sector.
            level = new Level
                {
                    Name = "War.9",
                    Title = "Convoy Care",
                    SubTitle = "They are coming from every direction.",
                    Description = "Escort the convoy with a secret weapon, do not let the enemy capture or destroy it.",
                    StartGameBriefing = "Keep the convoy alive. At least one container must escape.",
                    WinMessage = "Thank the matriarch for that, the convoy made it, well done, but no time to rest.",
                    FailMessage = "The convoy is vulnerable, but careful shooting should allow you to keep it safe - try again.",
                    LayoutName = "BinaryAndWormhole",
                    SingleEventSet = string.Empty,               
                    SingleGoal = string.Empty,
                    WeaponsName = "AllBasic"
                };
            // Requiring War.8 makes War.9 the last step of the single path that runs from War.5 to
            // this entry.
            level.prerequisiteLevels.Add("War.8");
            levels.Add(level);

            // War.10 requires War.9. It is the only entry with SingleGoal "DefendBase" or
            // WeaponsName "AllBasicAntimatterCannon", and it shares LayoutName
            // "PlanetaryMoonsBase" with War.11.
            level = new Level
                {
                    Name = "War.10",
                    Title = "Outpost defence",
                    SubTitle = "They keep coming.",
                    Description = "The convoy reaches the outpost, but we remain under attack, use the secret weapon, you will need it.",
                    StartGameBriefing = "Defend the outpost until reinforcements arrive.",
                    WinMessage = "An impressive defence, I am sure we will need more of you skills, as the war continues.",
                    FailMessage = "Use normal cannon to get a good aim and not waste the antimatter cannon.",
                    LayoutName = "PlanetaryMoonsBase",
                    SingleEventSet = string.Empty,                
                    SingleGoal = "DefendBase",
                    WeaponsName = "AllBasicAntimatterCannon"
                };
            // War.10 is the branch that continues: War.12 names it as its prerequisite.
            level.prerequisiteLevels.Add("War.9");
            levels.Add(level);

            // War.11 requires War.9, and no later entry lists it, so it sits on a side branch. The
            // main path goes on through War.10 to War.12.
            level = new Level
                {
                    Name = "War.11",
                    Title = "Cruising",
                    SubTitle = "It has bigger guns than us.",
                    Description = "A Blue Mammoth Cruiser is hiding near a black hole, we can't afford to let it get away.",
                    StartGameBriefing = "Cruisers are very strong, and fire two shots every turn, use high damage weapons.",
                    WinMessage = "A major victory for the Red Mammoths.",
                    FailMessage = "The cruiser takes a lot of damage. Next time, hit it with everything you have.",
                    LayoutName = "PlanetaryMoonsBase",
                    SingleEventSet = string.Empty,                
                    SingleGoal = "DestroyCruiser",
                    WeaponsName = "AllBasic"
                };
            // Naming War.9 rather than War.10 is what keeps War.11 and War.10 level with each
            // other.
            level.prerequisiteLevels.Add("War.9");
            levels.Add(level);

            // War.12 requires War.10 and uses SingleGoal string.Empty, like most entries from
            // War.4 onward.
            level = new Level
                {
                    Name = "War.12",
                    Title = "Major Battle",
                    SubTitle = "Its getting crowded out here.",
                    Description = "Their patrols are getting bigger, meet them with an equally large force.",
                    StartGameBriefing = "Four vs Four, seems fair, but they have some heavy weapons, good luck.",
                    WinMessage = "Another one bites the dust, well done.",
                    FailMessage = "Bad luck, concentrate your fire, to win battles like this.",
                    LayoutName = "GasGiantAndMoons",
                    SingleEventSet = string.Empty,                
                    SingleGoal = string.Empty,
                    WeaponsName = "AllBasic"
                };
            // With this Add, War.12 sits behind the chain .10 → .9 → .8 → .7 → .6 → .5 → .3 → .2 →
            // .1.
            level.prerequisiteLevels.Add("War.10");
            levels.Add(level);

            // War.13 requires War.12 and uses its own LayoutName, "SuperBinaryWide", found on no
            // other entry.
            level = new Level
                {
                    Name = "War.13",
                    Title = "Big Battle",
                    SubTitle = "So many ships, so little space.",
                    Description = "A massive battle is building, its going to take some serious skill to win this one.",
                    StartGameBriefing = "For the Red Mammoths, for the Red Matriarch. Destroy all enemy ships.",
                    WinMessage = "A legendary battle, one we will sing about for 1000 years.",
                    FailMessage = "You lose. Not an easy one. Think about your targets to get the most out of your ships.",
                    LayoutName = "SuperBinaryWide",
                    SingleEventSet = string.Empty,                
                    SingleGoal = string.Empty,
                    WeaponsName = "AllBasic"
                };
            // Single prerequisite again, keeping the last three entries in a straight line.
            level.prerequisiteLevels.Add("War.12");
            levels.Add(level);

            // War.14 is the last War entry. It requires War.13, and no entry names it as a
            // prerequisite.
            level = new Level
                {
                    Name = "War.14",
                    Title = "Final Assault",
                    SubTitle = "The blue command post.",
                    Description = "This is it, the Blue command post, the final push to kick them out of this sector.",
                    StartGameBriefing = "Disable the generators to lower the shield and then destroy the command post.",
                    WinMessage = "Finally we have driven the Blue Mammoths back to their own space, but the wars is not yet won.",
                    FailMessage = "You lose. Not an easy one. Try again.",
                    LayoutName = "SectorBase1",
                    SingleEventSet = string.Empty,                
                    SingleGoal = string.Empty,
                    WeaponsName = "AllBasic"
                };
            // This completes the chain; the entry lands at index 49, the last War index in the
            // combined list.
            level.prerequisiteLevels.Add("War.13");
            levels.Add(level);

            // The returned list holds 14 entries, in Name order from War.1 to War.14.
            return levels;
        }

        /// <summary>
        /// Builds 12 entries in a strict line: each MammothSchool.N for N from 2 to 12 lists only
        /// MammothSchool.N−1, and MammothSchool.1 lists nothing. Every entry sets SectorName and
        /// all five configuration names. The layouts run Tutorial1 to Tutorial12, one per entry.
        /// </summary>
        private static List<Level> MammothSchool()
        {
            List<Level> levels = new List<Level>();

            // MammothSchool.1 is the first entry in the combined list, at index 0, and has no
            // prerequisite.
            Level level = new Level
            {
                Name = "MammothSchool.1",
                SectorName = "MammothSchool",
                Title = "Lesson 1",
                SubTitle = "Basic rifle training",
                Description = "Learn to use the gravity rifle, a simple weapon that only requires aiming.",
                StartGameBriefing = "Select your mammoth, aim at the three targets in turn.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial1",
                SingleEventSet = "Min3Targets12Turns",
                SettingsName = "campaign",
                SingleGoal = "3to12turns",
                WeaponsName = "VeryBasic"
            };
            // The first Add to this list; order of Adds here fixes order in the combined list.
            levels.Add(level);

            // MammothSchool.2 requires MammothSchool.1. It is the only entry with SingleGoal
            // "1to15turns" and the only one with WeaponsName "CannonAndRifle".
            level = new Level
            {
                Name = "MammothSchool.2",
                SectorName = "MammothSchool",
                Title = "Lesson 2",
                SubTitle = "Cannon training",
                Description = "Learn to use the cannon, a mammoths standard weapon. Use gravity to hit targets otherwise unreachable.",
                StartGameBriefing = "When aiming, use the power slider to adjust the speed of the cannon shot. Hit all the targets.",
                WinMessage = "You learn fast, I am impressed.",
                FailMessage = "Unlucky. Change weapon to cannon to hit difficult targets.",
                LayoutName = "Tutorial2",
                SingleEventSet = "Min3Targets15Turns",
                SettingsName = "campaign",
                SingleGoal = "1to15turns",
                WeaponsName = "CannonAndRifle"
            };
            // The quoted text has to equal the Name set on the first entry character for
            // character; a mismatch would leave this entry pointing at a Name no level carries.
            level.prerequisiteLevels.Add("MammothSchool.1");
            levels.Add(level);

            // MammothSchool.3 requires MammothSchool.2 and is the only entry with SettingsName
            // "campaignmovefast"; the entries before and after it use "campaign".
            level = new Level
            {
                Name = "MammothSchool.3",
                SectorName = "MammothSchool",
                Title = "Lesson 3",
                SubTitle = "Movement training",
                Description = "You will need to move to hit these targets.",
                StartGameBriefing = "Change mode from aim-mode to move-mode and set the speed to move the ship.",
                WinMessage = "Good work, clever positioning wins battles.",
                FailMessage = "You need to move the ship to hit the targets.",
                LayoutName = "Tutorial3",
                SingleEventSet = "Min3Targets15Turns",
                SettingsName = "campaignmovefast",
                SingleGoal = "2to15turns",
                WeaponsName = "VeryBasic"
            };
            // Each MammothSchool Add names exactly the previous entry, so the chain never
            // branches.
            level.prerequisiteLevels.Add("MammothSchool.2");
            levels.Add(level);

            // MammothSchool.4 requires MammothSchool.3 and is the only entry with WeaponsName
            // "CannonAndTeleport".
            level = new Level
            {
                Name = "MammothSchool.4",
                SectorName = "MammothSchool",
                Title = "Lesson 4",
                SubTitle = "Changing Weapons",
                Description = "Change weapon to teleporter and move large distances in an instant. Hit all the targets.",
                StartGameBriefing = "The teleporter aims like the cannon with the slider setting the distance you travel.",
                WinMessage = "Master of teleporting, this will be useful.",
                FailMessage = "Teleport to reach those targets.",
                LayoutName = "Tutorial4",
                SingleEventSet = "Min3Targets15Turns",
                SettingsName = "campaign",
                SingleGoal = "2to15turns",
                WeaponsName = "CannonAndTeleport"
            };
            // Requiring MammothSchool.3 keeps the line intact; the prerequisite strings in this
            // builder go from .1 to .11 without a gap.
            level.prerequisiteLevels.Add("MammothSchool.3");
            levels.Add(level);

            // MammothSchool.5 switches SettingsName to "campaign2", which entries .5 to .8 share,
            // and uses SingleEventSet "Min3Targets20Turns" like .6, .7 and .9.
            level = new Level
            {
                Name = "MammothSchool.5",
                SectorName = "MammothSchool",
                Title = "Lesson 5",
                SubTitle = "Damage and health",
                Description = "Face your first dangerous target, it will shoot back, you will take damage.",
                StartGameBriefing = "The turrets take more than one hit to destroy, using the cannon",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial5",
                SingleEventSet = "Min3Targets20Turns",
                SettingsName = "campaign2",
                SingleGoal = "6to20turns",
                WeaponsName = "BasicCannonOnly"
            };
            // Requires the entry directly before it, as every MammothSchool entry after the first
            // does.
            level.prerequisiteLevels.Add("MammothSchool.4");
            levels.Add(level);

            // MammothSchool.6 requires MammothSchool.5. It keeps SettingsName "campaign2" and
            // changes SingleGoal to "3to20turns", the value Demo.2, Demo.3 and MammothSchool.9
            // also use.
            level = new Level
            {
                Name = "MammothSchool.6",
                SectorName = "MammothSchool",
                Title = "Lesson 6",
                SubTitle = "Bomb training",
                Description = "Learn to use explosives, bombs and grenades can destroy multiple targets - its all a question of timing.",
                StartGameBriefing = "The slider for bombs sets the timer for the detonations, destroy all the targets.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial6",
                SingleEventSet = "Min3Targets20Turns",
                SettingsName = "campaign2",
                SingleGoal = "3to20turns",
                WeaponsName = "BasicGrenadeOnly"
            };
            // Single prerequisite; this builder never lists more than one per entry.
            level.prerequisiteLevels.Add("MammothSchool.5");
            levels.Add(level);

            // MammothSchool.7 requires MammothSchool.6 and shares SingleGoal "6to20turns" with
            // MammothSchool.5.
            level = new Level
            {
                Name = "MammothSchool.7",
                SectorName = "MammothSchool",
                Title = "Lesson 7",
                SubTitle = "Rocket training",
                Description = "Learn to aim rockets, they do more damage than cannon, but tricky to use.",
                StartGameBriefing = "Hit the targets. Rockets accelerate gradually the more fuel they have the faster then can go.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial7",
                SingleEventSet = "Min3Targets20Turns",
                SettingsName = "campaign2",
                SingleGoal = "6to20turns",
                WeaponsName = "BasicRocketOnly"
            };
            // Attaches MammothSchool.6 before the entry is added and before level is reassigned.
            level.prerequisiteLevels.Add("MammothSchool.6");
            levels.Add(level);

            // MammothSchool.8 requires MammothSchool.7. Its SingleEventSet "Min20Targets20Turns"
            // and SingleGoal "10to20turns20to40targets" appear on no other entry.
            level = new Level
            {
                Name = "MammothSchool.8",
                SectorName = "MammothSchool",
                Title = "Lesson 8",
                SubTitle = "Firearm training",
                Description = "Firearms do the least damage, but are useful when you have the most difficult shots.",
                StartGameBriefing = "The pistol is a low damage weapon, but it shoots 5 bullets, in a spread. The slider controls the spread.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial8",
                SingleEventSet = "Min20Targets20Turns",
                SettingsName = "campaign2",
                SingleGoal = "10to20turns20to40targets",
                WeaponsName = "BasicPistolOnly"
            };
            // After this Add, the chain back to the start is eight entries long, .8 through .1.
            level.prerequisiteLevels.Add("MammothSchool.7");
            levels.Add(level);

            // MammothSchool.9 requires MammothSchool.8 and switches SettingsName to "easy3d",
            // which entries .9 to .12 share.
            level = new Level
            {
                Name = "MammothSchool.9",
                SectorName = "MammothSchool",
                Title = "Lesson 9",
                SubTitle = "The third dimension",
                Description = "Space is big, and not flat. You need to master aiming shots in all three dimensions.",
                StartGameBriefing = "When you aim on a 3D level, you may aim up and down as well. This takes practice, good luck.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial9",
                SingleEventSet = "Min3Targets20Turns",
                SettingsName = "easy3d",
                SingleGoal = "3to20turns",
                WeaponsName = "BasicCannonOnly"
            };
            // Requires the entry directly before it and nothing else.
            level.prerequisiteLevels.Add("MammothSchool.8");
            levels.Add(level);

            // MammothSchool.10 requires MammothSchool.9 and is the only entry with SingleEventSet
            // "Min3plus1Targets16Turns".
            level = new Level
            {
                Name = "MammothSchool.10",
                SectorName = "MammothSchool",
                Title = "Lesson 10",
                SubTitle = "Power Crystals",
                Description = "Hitting power crystals with your shots, releases powerful weapons that can assist in your game.",
                StartGameBriefing = "Hit the crystal and destroy the target cargo containers.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial10",
                SingleEventSet = "Min3plus1Targets16Turns",
                SettingsName = "easy3d",
                SingleGoal = "3to16turns",
                WeaponsName = "BasicPistolOnly"
            };
            // Keeps the strict line: one prerequisite, the previous entry.
            level.prerequisiteLevels.Add("MammothSchool.9");
            levels.Add(level);

            // MammothSchool.11 requires MammothSchool.10. WeaponsName "TrippleCannonOnly" is used
            // nowhere else, so it is matched only as written.
            level = new Level
            {
                Name = "MammothSchool.11",
                SectorName = "MammothSchool",
                Title = "Lesson 11",
                SubTitle = "Multiple ships training",
                Description = "Learn how to control more than one ship.",
                StartGameBriefing = "Aim with each ship in turn and use them to destroy the targets as they appear.",
                WinMessage = "Not bad little mammoth, you showed promise out there today.",
                FailMessage = "Good effort, but not good enough to pass, try again.",
                LayoutName = "Tutorial11",
                SingleEventSet = "Min12of20Targets10Turns",
                SettingsName = "easy3d",
                SingleGoal = "5to10turns12to20targets",
                WeaponsName = "TrippleCannonOnly"
            };
            // Single prerequisite, again the previous entry.
            level.prerequisiteLevels.Add("MammothSchool.10");
            levels.Add(level);

            // MammothSchool.12 is the last entry of the sector. It requires MammothSchool.11, and
            // no entry lists it as a prerequisite.
            level = new Level
            {
                Name = "MammothSchool.12",
                SectorName = "MammothSchool",
                Title = "Lesson 12",
                SubTitle = "Final Exam",
                Description = "Your final exam, use all that you ahve learned; destroy those enemy ships.",
                StartGameBriefing = "Destroy the two enemy ships.",
                WinMessage = "You have graduated from Mammoth School with honours.",
                FailMessage = "Failure, go back and practce some more, we need skilled mammoths.",
                LayoutName = "Tutorial12",
                SingleEventSet = "Destroy2Targets20turns",
                SettingsName = "easy3d",
                SingleGoal = "20turnsBattle",
                WeaponsName = "CannonPlus"
            };
            // This final Add completes a chain of twelve, so every MammothSchool entry after the
            // first depends, through its predecessors, on MammothSchool.1.
            level.prerequisiteLevels.Add("MammothSchool.11");
            levels.Add(level);

            // The returned list holds 12 entries, in Name order from MammothSchool.1 to
            // MammothSchool.12.
            return levels;
        }

        /// <summary>
        /// Builds 12 entries that set no WeaponsName. Prerequisites trace: .1 → .1a → .2 → .3 → .4
        /// → .5. .5 is needed by both .6 and .7. .7 → .8 → .9 → .10 → .11. No entry lists
        /// MammothGames.6. From .2 onward every LayoutName is "Random1", and only .5 to .8 set a
        /// non-empty SettingsName.
        /// </summary>
        private static List<Level> MammothGames()
        {

            List<Level> levels = new List<Level>();

            // MammothGames.1 starts the sector with no prerequisite. Its LayoutName "Sol1" is
            // shared with MammothGames.1a and TotalWar.1.
            Level level = new Level
                              {
                                  Name = "MammothGames.1",
                                  SectorName = "MammothGames",
                                  Title = "Try-outs",
                                  SubTitle = "Prove your worth",
                                  Description =
                                      "Pass this to prove you're mammoth enough to join Ranalf's famous team of mammoth gladiators, The Thundertusks, in the 96th Universal Mammoth Games.",
                                  StartGameBriefing =
                                      "Targets will appear each round for 20 rounds, hit as many as you can, as accurately as possible to pass.",
                                  WinMessage =
                                      "Not bad little mammoth, you showed promise out there today; a real killer instinct, we need that.",
                                  FailMessage =
                                      "Good try, but Granny Mammoth shoots better than you do, so she'll be taking your place on the team.",
                                  LayoutName = "Sol1",
                                  SingleEventSet = string.Empty,
                                  SettingsName = string.Empty,
                                  SingleGoal = string.Empty,
                              };
            // Added at index 63 of the combined list, directly after TotalWar.13.
            levels.Add(level);

            // MammothGames.1a requires MammothGames.1. Its Name is compared as a whole string by
            // MammothGames.2's prerequisite, so the "1a" suffix needs no numeric meaning in this
            // file.
            level = new Level
                        {
                            Name = "MammothGames.1a",
                            SectorName = "MammothGames",
                            Title = "Team Qualifier",
                            SubTitle = "Team Thundertusks Qualification",
                            Description =
                                "The whole Thundertusks team must qualify, everyone must pull their weight, which is a lot when you think how big these mammoths are.",
                            StartGameBriefing =
                                "Multiple targets will appear each round for 20 rounds, hit as many as you can, as accurately as possible to pass.",
                            WinMessage =
                                "Not bad team Thundertusks, you have won a spot in the games, lets see how you do against targets that fight back.",
                            FailMessage = "Try again next year, you simply don't have the tusk for it.",
                            LayoutName = "Sol1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // This Add slots MammothGames.1a between .1 and .2 in the chain.
            level.prerequisiteLevels.Add("MammothGames.1");
            levels.Add(level);


            // MammothGames.2 requires MammothGames.1a, not MammothGames.1, so the qualifier entry
            // cannot be bypassed along this chain. It is the first entry to use LayoutName
            // "Random1".
            level = new Level
                        {
                            Name = "MammothGames.2",
                            SectorName = "MammothGames",
                            Title = "Heats Round 1",
                            SubTitle = "Thundertusks vs Stonehoofs vs Dangerphants",
                            Description =
                                "The first battle of what promises to be an outstanding 96th Games. As always the heats are frantic three way fights, may the best team win.",
                            StartGameBriefing =
                                "Be the last surviving team to win, get plenty of accurate kills and keep both team members alive for maximum score.",
                            WinMessage = "Our first victor of the games, a great start.",
                            FailMessage =
                                "Not enough. Better luck next time, Team Thundertusks. In large battles, positioning is critical, in early rounds, move to higher ground, and quickly eliminate enemies best positioned to hit you.",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // The string must read "MammothGames.1a" exactly to match the Name given above.
            level.prerequisiteLevels.Add("MammothGames.1a");
            levels.Add(level);

            // MammothGames.3 requires MammothGames.2 and keeps all three configuration names as
            // string.Empty.
            level = new Level
                        {
                            Name = "MammothGames.3",
                            SectorName = "MammothGames",
                            Title = "Heats Round 2",
                            SubTitle = "Thundertusks vs longtrunks vs Darkbeards",
                            Description = "New opponents, a new chance to fail. Show no mercy, destroy all enemies and survive battles to win the match.",
                            StartGameBriefing = "Destroy both the Red and Yellow Mammoths, and survive with at least one ship.",
                            WinMessage = "Hardened mammoth hero, you are victorious again, but don't let it go to your head.",
                            FailMessage =
                                "Not the way your parents taught you to fight, you should know better. Score kills when you can by concentrating fire from both your ships.",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // Single prerequisite; every MammothGames entry lists at most one.
            level.prerequisiteLevels.Add("MammothGames.2");
            levels.Add(level);

            // MammothGames.4 requires MammothGames.3. Its StartGameBriefing is the same text as
            // MammothGames.3's.
            level = new Level
                        {
                            Name = "MammothGames.4",
                            SectorName = "MammothGames",
                            Title = "Heats 3",
                            SubTitle = "Thundertusks vs Razormooths vs Flaming OOOks",
                            Description =
                                "The final heats, only great teams remain, so this won't be easy. Destroy all enemies and ensure one Mammoth survives to build a winning score.",
                            StartGameBriefing = "Destroy both the Red and Yellow Mammoths, and survive with at least one ship.",
                            WinMessage =
                                "Victory. You made the heats look easy, but it gets tougher still from here, are you mammoth enough?",
                            FailMessage = "Tough battle, try to let the Red and Yellow mammoths kill each other, then step in and mop up survivors.",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // Requiring MammothGames.3 keeps the heats in one straight line up to MammothGames.5.
            level.prerequisiteLevels.Add("MammothGames.3");
            levels.Add(level);

            // MammothGames.5 requires MammothGames.4 and is the first entry here with a non-empty
            // SettingsName, "Rockets1". It also sets InGameBriefing to string.Empty explicitly. It
            // is the shared prerequisite of MammothGames.6 and MammothGames.7.
            level = new Level
                        {
                            Name = "MammothGames.5",
                            SectorName = "MammothGames",
                            Title = "Rocket Round",
                            SubTitle = "Thundertusks vs Mander's Mammoths",
                            Description = "Rockets only in this round, the first of the single weapon rounds. May the best team win.",
                            StartGameBriefing = string.Empty,
                            InGameBriefing = string.Empty,
                            WinMessage = "Rocket-tastic. Well done Thundertusks.",
                            FailMessage = "Not good enough, light a rocket under it and get moving.",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = "Rockets1",
                            SingleGoal = string.Empty,
                        };
            // This is the last straight step before the branch at MammothGames.5.
            level.prerequisiteLevels.Add("MammothGames.4");
            levels.Add(level);

            // MammothGames.6 requires MammothGames.5 and uses SettingsName "Bombs1". No later
            // entry lists it, so it sits on a side branch.
            level = new Level
                        {
                            Name = "MammothGames.6",
                            SectorName = "MammothGames",
                            Title = "Bomb Round",
                            SubTitle = "Thundertusks vs Vord's Warriors",
                            Description = "Bombs and Grenades only here. Win with a bang to proceed.",
                            StartGameBriefing = string.Empty,
                            InGameBriefing = string.Empty,
                            WinMessage = "Wonderfully explosive, I love it - well done.",
                            FailMessage = "Blown up, very sad.",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = "Bombs1",
                            SingleGoal = string.Empty,
                        };
            // Naming MammothGames.5 here, as MammothGames.7 also does, makes .6 and .7 siblings.
            level.prerequisiteLevels.Add("MammothGames.5");
            levels.Add(level);

            // MammothGames.7 requires MammothGames.5 rather than MammothGames.6, so it does not
            // depend on MammothGames.6. It uses SettingsName "Guns1".
            level = new Level
                        {
                            Name = "MammothGames.7",
                            SectorName = "MammothGames",
                            Title = "Guns Round",
                            SubTitle = "Thundertusks vs Gary's Gunslingers",
                            Description = "Only firearms are permitted, so grab your side-arm, and hope you can get to the shotgun before them.",
                            StartGameBriefing = string.Empty,
                            InGameBriefing = string.Empty,
                            WinMessage =
                                "Well shoot me down, wasn't that exciting. Move on to the next round.",
                            FailMessage = "Shot down in flames",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = "Guns1",
                            SingleGoal = string.Empty,
                        };
            // The path continues from this entry: MammothGames.8 names MammothGames.7 below.
            level.prerequisiteLevels.Add("MammothGames.5");
            levels.Add(level);

            // MammothGames.8 requires MammothGames.7. It is the last entry with a non-empty
            // SettingsName, "CannonGames1".
            level = new Level
                        {
                            Name = "MammothGames.8",
                            SectorName = "MammothGames",
                            Title = "Cannon Round",
                            SubTitle = "Thundertusks vs Elephants breath.",
                            Description = "Back to the trusty Cannon for the final, weapon round. Next stop quarter finals.",
                            StartGameBriefing = string.Empty,
                            InGameBriefing = string.Empty,
                            WinMessage = "Thatâ€™s the way to do it.",
                            FailMessage = "Bad, very bad. You can do better than that team Thundertusks.",
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = "CannonGames1",
                            SingleGoal = string.Empty,
                        };
            // After this Add, the chain back to the start runs .8 → .7 → .5 → .4 → .3 → .2 → .1a →
            // .1.
            level.prerequisiteLevels.Add("MammothGames.7");
            levels.Add(level);

            // MammothGames.9 requires MammothGames.8. From here to .11, WinMessage and FailMessage
            // are string.Empty, so code reading them gets "" rather than Level's default.
            level = new Level
                        {
                            Name = "MammothGames.9",
                            SectorName = "MammothGames",
                            Title = "Quarter Finals",
                            SubTitle = "Thundertusks vs Dragonkillers",
                            Description = "The quarter finals, wow, what an honour. Larger teams, and a more deadly opponent.",
                            StartGameBriefing = string.Empty,
                            InGameBriefing = string.Empty,
                            WinMessage = string.Empty,
                            FailMessage = string.Empty,
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // Single prerequisite; the last three entries form a straight line.
            level.prerequisiteLevels.Add("MammothGames.8");
            levels.Add(level);

            // MammothGames.10 requires MammothGames.9 and, unlike .9 and .11, has a non-empty
            // StartGameBriefing.
            level = new Level
                        {
                            Name = "MammothGames.10",
                            SectorName = "MammothGames",
                            Title = "Semi Final",
                            SubTitle = "Thundertusks vs Arno's Armoured Corp",
                            Description = "One final round before you finally reach the err, final. Good luck.",
                            StartGameBriefing = "Known for cheating, Arno's team will have extra weapons and worse.",
                            InGameBriefing = string.Empty,
                            WinMessage = string.Empty,
                            FailMessage = string.Empty,
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // Requires the entry directly before it.
            level.prerequisiteLevels.Add("MammothGames.9");
            levels.Add(level);

            // MammothGames.11 is the last MammothGames entry. It requires MammothGames.10, and no
            // entry lists it.
            level = new Level
                        {
                            Name = "MammothGames.11",
                            SectorName = "MammothGames",
                            Title = "Final",
                            SubTitle = "XCVI Mammoth Games",
                            Description =
                                "Thundertusks vs the unbeaten Death Mammoths. They cheat and nobody argues with them, How can you possibly win?",
                            StartGameBriefing = string.Empty,
                            InGameBriefing = string.Empty,
                            WinMessage = string.Empty,
                            FailMessage = string.Empty,
                            LayoutName = "Random1",
                            SingleEventSet = string.Empty,
                            SettingsName = string.Empty,
                            SingleGoal = string.Empty,
                        };
            // This entry lands at index 74 of the combined list, just before Test.1.
            level.prerequisiteLevels.Add("MammothGames.10");
            levels.Add(level);

            // The returned list holds 12 entries, from MammothGames.1 to MammothGames.11 with
            // MammothGames.1a second.
            return levels;
        }

        /// <summary>
        /// Builds 12 entries in a strict line, each TargetPractice.N for N from 2 to 12 listing
        /// only TargetPractice.N−1. Entries 7 to 12 reuse the LayoutName of entries 1 to 6
        /// (Targets1 to Targets6), with SettingsName "campaign3d" in place of "campaign", and
        /// "campaignmovingplanets3d" in place of "campaignmovingplanets" for the sixth pair.
        /// </summary>
        private static List<Level> TargetPractice()
        {
            List<Level> levels = new List<Level>();


            // TargetPractice.1 has no prerequisite and sits at index 12 of the combined list. Its
            // layout, event set, goal and weapons are repeated by TargetPractice.7.
            Level level = new Level
                {
                    Name = "TargetPractice.1",
                    SectorName = "TargetPractice",
                    Title = "Target 1",
                    SubTitle = "Cannon practice",
                    Description = "2D Practice aiming the cannon. Score as high as you can.",
                    StartGameBriefing = "Targets will keep appearing, hit at least four.",
                    WinMessage = "Not bad little mammoth, you showed promise out there today.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets1",
                    SingleEventSet = "Min4Targets12Turns",
                    SettingsName = "campaign",
                    SingleGoal = "12destroyed",
                    WeaponsName = "BasicCannonOnly"
                };
            // The first entry is added before any prerequisite string refers to it.
            levels.Add(level);

            // TargetPractice.2 requires TargetPractice.1 and shares SingleEventSet
            // "Min6Targets12Turns" with entries 5, 6, 8, 11 and 12.
            level = new Level
                {
                    Name = "TargetPractice.2",
                    SectorName = "TargetPractice",
                    Title = "Target 2",
                    SubTitle = "Rocket targets",
                    Description = "2D Practice aiming the Rocket. Score as high as you can.",
                    StartGameBriefing = "Rockets: hit as many targets in 12 turns as you can.",
                    WinMessage = "You learn fast, I am impressed.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets2",
                    SingleEventSet = "Min6Targets12Turns",
                    SettingsName = "campaign",
                    SingleGoal = "12destroyed",
                    WeaponsName = "BasicRocketOnly"
                };
            // Names exactly the previous entry, as every later Add in this builder does.
            level.prerequisiteLevels.Add("TargetPractice.1");
            levels.Add(level);

            // TargetPractice.3 requires TargetPractice.2 and switches SingleGoal to "25destroyed",
            // the value entries 3 to 6 and 9 to 12 all use.
            level = new Level
                {
                    Name = "TargetPractice.3",
                    SectorName = "TargetPractice",
                    Title = "Target 3",
                    SubTitle = "Explosive practice",
                    Description = "2D Practice aiming grenades. Score as high as you can.",
                    StartGameBriefing = "50 targets, clear at least 25.",
                    WinMessage = "Good work, first class result.",
                    FailMessage = "Working with explosives is tricky and dangerous, try again.",
                    LayoutName = "Targets3",
                    SingleEventSet = "Min25Targets10Turns",
                    SettingsName = "campaign",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicGrenadeOnly"
                };
            // Single prerequisite; the chain back to the start is now .3 → .2 → .1.
            level.prerequisiteLevels.Add("TargetPractice.2");
            levels.Add(level);

            // TargetPractice.4 requires TargetPractice.3 and repeats its SingleEventSet
            // "Min25Targets10Turns" and SingleGoal "25destroyed", changing only the layout,
            // weapons and text.
            level = new Level
                {
                    Name = "TargetPractice.4",
                    SectorName = "TargetPractice",
                    Title = "Target 4",
                    SubTitle = "Pistol practice",
                    Description = "2D Practice aiming the Pistol. Score as high as you can.",
                    StartGameBriefing = "Targets will keep appearing, hit at least 25.",
                    WinMessage = "Not bad little mammoth, you showed promise out there today.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets4",
                    SingleEventSet = "Min25Targets10Turns",
                    SettingsName = "campaign",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicPistolOnly"
                };
            // Requiring the previous entry keeps this builder's chain without branches.
            level.prerequisiteLevels.Add("TargetPractice.3");
            levels.Add(level);

            // TargetPractice.5 requires TargetPractice.4. It pairs SingleGoal "25destroyed" with
            // SingleEventSet "Min6Targets12Turns", a different pairing from .3 and .4.
            level = new Level
                {
                    Name = "TargetPractice.5",
                    SectorName = "TargetPractice",
                    Title = "Target 5",
                    SubTitle = "Movsing targets",
                    Description = "Aim across a cluster of white dwarfs at moving target. Not easy.",
                    StartGameBriefing = "Aim at the targets which will be moving slowly. Hit as many as you can.",
                    WinMessage = "Not bad little mammoth, you showed promise out there today.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets5",
                    SingleEventSet = "Min6Targets12Turns",
                    SettingsName = "campaign",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicCannonOnly"
                };
            // Same single-step rule as the entries before it.
            level.prerequisiteLevels.Add("TargetPractice.4");
            levels.Add(level);

            // TargetPractice.6 requires TargetPractice.5. It sets no StartGameBriefing, so that
            // property keeps Level's default, and it uses SettingsName "campaignmovingplanets".
            level = new Level
                {
                    Name = "TargetPractice.6",
                    SectorName = "TargetPractice",
                    Title = "Target 6",
                    SubTitle = "Crazy Targets",
                    Description = "In a system of wormholes, use all your skill to hit as many targets as you can.",
                    WinMessage = "Not bad little mammoth, you showed promise out there today.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets6",
                    SingleEventSet = "Min6Targets12Turns",
                    SettingsName = "campaignmovingplanets",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicCannonOnly"
                };
            // This is the last entry of the first six; the next entry starts the repeated layouts.
            level.prerequisiteLevels.Add("TargetPractice.5");
            levels.Add(level);

            // TargetPractice.7 requires TargetPractice.6 and reuses LayoutName "Targets1",
            // SingleEventSet, SingleGoal and WeaponsName from TargetPractice.1, with SettingsName
            // "campaign3d".
            level = new Level
                {

                    Name = "TargetPractice.7",
                    SectorName = "TargetPractice",
                    Title = "Target 7",
                    SubTitle = "Cannon practice 3D",
                    Description = "3D Practice aiming the cannon. Score as high as you can.",
                    StartGameBriefing = "Targets will keep appearing, hit at least four.",
                    WinMessage = "Truely expert aiming.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets1",
                    SingleEventSet = "Min4Targets12Turns",
                    SettingsName = "campaign3d",
                    SingleGoal = "12destroyed",
                    WeaponsName = "BasicCannonOnly"
                };
            // Links the second half to the first: entry 7 depends on entry 6, so the two halves
            // form one chain.
            level.prerequisiteLevels.Add("TargetPractice.6");
            levels.Add(level);

            // TargetPractice.8 requires TargetPractice.7 and mirrors TargetPractice.2's layout,
            // event set, goal and weapons, with SettingsName "campaign3d".
            level = new Level
                {
                    Name = "TargetPractice.8",
                    SectorName = "TargetPractice",
                    Title = "Target 2",
                    SubTitle = "Rocket targets",
                    Description = "3D Practice aiming the Rocket. Score as high as you can.",
                    StartGameBriefing = "Rockets: hit as many targets in 12 turns as you can.",
                    WinMessage = "You learn fast, I am impressed.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets2",
                    SingleEventSet = "Min6Targets12Turns",
                    SettingsName = "campaign3d",
                    SingleGoal = "12destroyed",
                    WeaponsName = "BasicRocketOnly"
                };
            // Single prerequisite, the previous entry.
            level.prerequisiteLevels.Add("TargetPractice.7");
            levels.Add(level);

            // TargetPractice.9 requires TargetPractice.8 and mirrors TargetPractice.3, with
            // SettingsName "campaign3d".
            level = new Level
                {
                    Name = "TargetPractice.9",
                    SectorName = "TargetPractice",
                    Title = "Target 9",
                    SubTitle = "Explosive practice",
                    Description = "3D Practice aiming grenades. Score as high as you can.",
                    StartGameBriefing = "50 targets, clear at least 25.",
                    WinMessage = "Good work, aiming grenades is an important skill.",
                    FailMessage = "Working with explosives is tricky and dangerous, try again.",
                    LayoutName = "Targets3",
                    SingleEventSet = "Min25Targets10Turns",
                    SettingsName = "campaign3d",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicGrenadeOnly"
                };
            // Requires the entry directly before it.
            level.prerequisiteLevels.Add("TargetPractice.8");
            levels.Add(level);

            // TargetPractice.10 requires TargetPractice.9 and mirrors TargetPractice.4, with
            // SettingsName "campaign3d".
            level = new Level
                {
                    Name = "TargetPractice.10",
                    SectorName = "TargetPractice",
                    Title = "Target 10",
                    SubTitle = "Pistol practice",
                    Description = "3D Practice aiming the Pistol. Score as high as you can.",
                    StartGameBriefing = "Targets will keep appearing, hit at least 25.",
                    WinMessage = "Not bad little mammoth, you showed promise out there today.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets4",
                    SingleEventSet = "Min25Targets10Turns",
                    SettingsName = "campaign3d",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicPistolOnly"
                };
            // The chain now runs ten entries back to TargetPractice.1.
            level.prerequisiteLevels.Add("TargetPractice.9");
            levels.Add(level);

            // TargetPractice.11 requires TargetPractice.10 and mirrors TargetPractice.5, with
            // SettingsName "campaign3d".
            level = new Level
                {
                    Name = "TargetPractice.11",
                    SectorName = "TargetPractice",
                    Title = "Target 11",
                    SubTitle = "Movsing targets",
                    Description = "Aim across a cluster of white dwarfs at moving target. In 3d. Not easy.",
                    StartGameBriefing = "Aim at the targets which will be moving slowly. Hit as many as you can.",
                    WinMessage = "Whoooa, Wow, Ooooh, wow.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets5",
                    SingleEventSet = "Min6Targets12Turns",
                    SettingsName = "campaign3d",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicCannonOnly"
                };
            // Same single-step prerequisite.
            level.prerequisiteLevels.Add("TargetPractice.10");
            levels.Add(level);

            // TargetPractice.12 is the last entry of the sector. Like TargetPractice.6, it sets no
            // StartGameBriefing; it uses SettingsName "campaignmovingplanets3d", and no entry
            // lists it as a prerequisite.
            level = new Level
                {
                    Name = "TargetPractice.12",
                    SectorName = "TargetPractice",
                    Title = "Target 12",
                    SubTitle = "Crazy Targets",
                    Description = "In a system of wormholes, use all your skill to hit as many targets as you can.",
                    WinMessage = "Not bad little mammoth, you showed promise out there today.",
                    FailMessage = "Good effort, but not good enough to pass, try again.",
                    LayoutName = "Targets6",
                    SingleEventSet = "Min6Targets12Turns",
                    SettingsName = "campaignmovingplanets3d",
                    SingleGoal = "25destroyed",
                    WeaponsName = "BasicCannonOnly"
                };
            // Completes a twelve-step chain, which puts this entry at index 23 of the combined
            // list.
            level.prerequisiteLevels.Add("TargetPractice.11");
            levels.Add(level);


            // The returned list holds 12 entries, in Name order from TargetPractice.1 to
            // TargetPractice.12.
            return levels;
        }

        /// <summary>
        /// Builds 12 entries named "Mining.N" that set neither SectorName nor SettingsName and give
        /// SingleEventSet as string.Empty. Prerequisites trace: .1 → .2 → .3 → .4 → .5 → .6 → .7.
        /// .7 is needed by both .8 and .9. .9 → .10. .10 is needed by both .11 and .12. No entry
        /// lists Mining.8 or Mining.11.
        /// </summary>
        private static List<Level> DeepSpaceMiningCorp()
        {
            List<Level> levels = new List<Level>();

            // Mining.1 starts the sector with no prerequisite and sits at index 24 of the combined
            // list. Because SectorName is not set, any grouping by sector sees Level's default
            // value for it.
            Level level = new Level
                    {
                        Name = "Mining.1",
                        Title = "Rock hard",
                        SubTitle = "A cracking job",
                        Description =
                            "Cracking asteroids for power crystals keeps Mammoth Deep Space Mining Corp profits up, so thatâ€™s your first job.",
                        StartGameBriefing =
                            "Shoot at the asteroids to split them and reveal crystals, then hit the crystals to collect them. Collect 3 crystals.",
                        WinMessage = "Not a difficult job, but one you did well, The Corp thanks you.",
                        FailMessage = "Unlucky, if you are struggling, go back to the basic training levels for more practice.",
                        LayoutName = "Asteroid1",
                        SingleEventSet = string.Empty,
                        SingleGoal = "Mining1",
                        WeaponsName = "MiningCannon"
                    };
            // Added first, so Mining.1 comes before all other mining entries in the combined list.
            levels.Add(level);

            // Mining.2 requires Mining.1. Its SingleGoal "TurretEscort" and WeaponsName
            // "CannonBombRocket" are the same strings War.2 uses.
            level = new Level
                        {
                            Name = "Mining.2",
                            Title = "Mining fast",
                            SubTitle = "A rival woz here",
                            Description = "Crack our (red) tagged asteroids only. ",
                            StartGameBriefing = "Crack 5 of our (red) asteroids. Crack a blue one and we are in big trouble!",
                            WinMessage = "Nice, this mining operation is really getting moving.",
                            FailMessage = "Humm, your aim needs improving, maybe some practice?",
                            LayoutName = "Asteroids2",
                            SingleEventSet = string.Empty,
                            SingleGoal = "TurretEscort",
                            WeaponsName = "CannonBombRocket"
                        };
            // Single prerequisite; no mining entry lists more than one.
            level.prerequisiteLevels.Add("Mining.1");
            levels.Add(level);

            // Mining.3 requires Mining.2 and shares WeaponsName "MiningTag" with Mining.4.
            // SingleGoal "Tag5" appears nowhere else.
            level = new Level
                        {
                            Name = "Mining.3",
                            Title = "Claiming",
                            SubTitle = "Game of Tag",
                            Description =
                                "Those blue mammoths have been mining here, tag the rest of the asteroids as ours quickly.",
                            StartGameBriefing =
                                "Shoot tags to claim 5 unclaimed asteroids. Don't attempt to claim any blue claimed asteroids, that might cause trouble.",
                            WinMessage = "Great work, we now have a legal claim on those they can't argue with that.",
                            FailMessage = "Get back out there and try again.",
                            LayoutName = "Asteroids3",
                            SingleEventSet = string.Empty,
                            SingleGoal = "Tag5",
                            WeaponsName = "MiningTag"
                        };
            // Keeps the first seven mining entries in one straight line.
            level.prerequisiteLevels.Add("Mining.2");
            levels.Add(level);

            // Mining.4 requires Mining.3 and uses its own SingleGoal, "TagMore", with the layout
            // "AsteroidRingOnGasGiant".
            level = new Level
                        {
                            Name = "Mining.4",
                            Title = "Tag Wars",
                            SubTitle = "Tag fast and accurate",
                            Description = "Tag more large asteroids than the rival blue mammoth.",
                            StartGameBriefing = "Tag asteroids, only large asteroids count. This time, if you tag a blue asteroid, thatâ€™s OK!",
                            WinMessage = "Well done, fight hard, win big.",
                            FailMessage = "They got you, you need to be more mammoth than that.",
                            LayoutName = "AsteroidRingOnGasGiant",
                            SingleEventSet = string.Empty,
                            SingleGoal = "TagMore",
                            WeaponsName = "MiningTag"
                        };
            // Requires the entry directly before it.
            level.prerequisiteLevels.Add("Mining.3");
            levels.Add(level);

            // Mining.5 requires Mining.4. LayoutName "AsteroidsMoons" is also used by War.4 and
            // War.5, and WeaponsName "ProbesMiningCannon" only here.
            level = new Level
                        {
                            Name = "Mining.5",
                            Title = "Pay-day",
                            SubTitle = "Crystal Collection",
                            Description =
                                "That blue mammoth is hovering near some of our asteroids, get out there and collect our crystals before he does.",
                            StartGameBriefing =
                                "Collect more crystals than the enemy, don't shoot near him, unless he fires on you.",
                            WinMessage = "Well done. There's going to be trouble, but you did the right thing.",
                            FailMessage =
                                "We can't let them bully us like this. We are mammoths not men, we don't back down.",
                            LayoutName = "AsteroidsMoons",
                            SingleEventSet = string.Empty,
                            SingleGoal = "Mining5",
                            WeaponsName = "ProbesMiningCannon"
                        };
            // Same single-step prerequisite as the entries before it.
            level.prerequisiteLevels.Add("Mining.4");
            levels.Add(level);

            // Mining.6 requires Mining.5 and returns to WeaponsName "MiningCannon", which Mining.1
            // and Mining.7 also use, with SingleGoal string.Empty.
            level = new Level
                        {

                            Name = "Mining.6",
                            Title = "Justified",
                            SubTitle = "S",
                            Description =
                                "Blue Bandit mammoths are hanging around a rich stream of our asteroids, scare them off.",
                            StartGameBriefing =
                                "Destroy or damage enough to scare off the bandit mammoth ships.",
                            WinMessage = "Good shooting, that'll teach them.",
                            FailMessage = "Not good, maybe you need some combat training.",
                            LayoutName = "Asteroids",
                            SingleEventSet = string.Empty,
                            SingleGoal = string.Empty,
                            WeaponsName = "MiningCannon"
                        };
            // The chain back to the start is now six steps long.
            level.prerequisiteLevels.Add("Mining.5");
            levels.Add(level);

            // Mining.7 requires Mining.6 and is the shared prerequisite of Mining.8 and Mining.9,
            // the first split in this sector.
            level = new Level
                        {

                            Name = "Mining.7",
                            Title = "Road trip",
                            SubTitle = "Escorting valuable cargo",
                            Description =
                                "Defend the convoy from the Blue Mammoth bandit attacks.",
                            StartGameBriefing =
                                "Keep the convoy alive, at least one container must survive.",
                            WinMessage = "Congratulations Commander Mammoth - top work..",
                            FailMessage = "Do I need to send you back to training camp for more practice?",
                            LayoutName = "GasGiantsAsteroids",
                            SingleEventSet = string.Empty,
                            SingleGoal = string.Empty,
                            WeaponsName = "MiningCannon"
                        };
            // The last straight step before the branch at Mining.7.
            level.prerequisiteLevels.Add("Mining.6");
            levels.Add(level);

            // Mining.8 requires Mining.7, and no later entry lists it, so it sits on a side
            // branch. It shares WeaponsName "MiningExplosives" with Mining.9.
            level = new Level
                        {
                            Name = "Mining.8",
                            Title = "Big bombs",
                            SubTitle = "Rock cracking on a great scale",
                            Description =
                                "Get the explosives to detonate near each of three weak points to crack the giant asteroid.",
                            StartGameBriefing =
                                "Aim your explosives for the weak points, use the slider to adjust the timer for explosives.",
                            WinMessage = "Professional job, that was a big one for sure.",
                            FailMessage = "Humm, good effort, but you need to do better, try again.",
                            LayoutName = "GiantAsteroid",
                            SingleEventSet = string.Empty,
                            SingleGoal = string.Empty,
                            WeaponsName = "MiningExplosives"
                        };
            // Naming Mining.7, as Mining.9 also does, makes Mining.8 and Mining.9 siblings.
            level.prerequisiteLevels.Add("Mining.7");
            levels.Add(level);


            // Mining.9 requires Mining.7 rather than Mining.8, so it does not depend on Mining.8.
            // The main path continues from here to Mining.10.
            level = new Level
                        {

                            Name = "Mining.9",
                            Title = "Fuel Fire",
                            SubTitle = "We have explosives lets use them.",
                            Description = "Lets slow those Blue Mammoths down, burn their fuel depot, that should keep them off our radar for a bit..",
                            StartGameBriefing = "Destroy at least three fuel stores, they should explode nicely.",
                            WinMessage = "Fuelling rockets attached to asteroids, what are they using these asteroids for? Where will they take them, we need to find out.",
                            FailMessage = "What were they doing with all that fuel, it sounds bad, get back there and find out..",
                            LayoutName = "AsteroidBase1",
                            SingleEventSet = string.Empty,
                            SingleGoal = string.Empty,
                            WeaponsName = "MiningExplosives"
                        };
            // This is the Add that sets Mining.9 beside Mining.8 rather than after it.
            level.prerequisiteLevels.Add("Mining.7");
            levels.Add(level);

            // Mining.10 requires Mining.9 and is the shared prerequisite of Mining.11 and
            // Mining.12. It is the only entry with SingleGoal "TagRocketAsteroid" or WeaponsName
            // "TrackingDevice".
            level = new Level
                        {
                            Name = "Mining.10",
                            Title = "Investimammoth",
                            SubTitle = "Sneaky research.",
                            Description =
                                "Reports of rocket asteroids, we must know what they are doing, I need you to find out.",
                            StartGameBriefing =
                                "Tag at least one rocket asteroid with the tracking device, before it takes off.",
                            WinMessage =
                                "They are on a collision trajectory for here, the Red Mammoth home planet!",
                            FailMessage =
                                "We need to know where they are sending these asteroids. Go back and try again.",
                            LayoutName = "AsteroidBase2",
                            SingleEventSet = string.Empty,
                            SingleGoal = "TagRocketAsteroid",
                            WeaponsName = "TrackingDevice"
                        };
            // After this Add, the chain runs .10 → .9 → .7 → .6 → .5 → .4 → .3 → .2 → .1, skipping
            // Mining.8.
            level.prerequisiteLevels.Add("Mining.9");
            levels.Add(level);


            // Mining.11 requires Mining.10, and no entry lists it, so it sits on a side branch. It
            // shares WeaponsName "MiningCannonExplosives" with Mining.12.
            level = new Level
                        {

                            Name = "Mining.11",
                            Title = "Fast rocks",
                            SubTitle = "Shooting gallery 101.",
                            Description = "Those rocket asteroids will pass by Delta Camp, see if you can take any down.",
                            StartGameBriefing = "Hit at least 5 rocket asteroids, many mammoth lives depend on you now.",
                            WinMessage = "Nice one, We got some, but many more got through, we need to warn HQ.",
                            FailMessage = "Many Mammoth lives depend on you, and you failed..",
                            LayoutName = "AsteroidEdgeBase",
                            SingleEventSet = string.Empty,
                            SingleGoal = "DestroyRocketAsteroids",
                            WeaponsName = "MiningCannonExplosives"
                        };
            // Naming Mining.10 here and in Mining.12's list is what splits the sector a second
            // time.
            level.prerequisiteLevels.Add("Mining.10");
            levels.Add(level);

            // Mining.12 is the last mining entry. It requires Mining.10, not Mining.11, so the two
            // end the sector side by side.
            level = new Level
                        {
                            Name = "Mining.12",
                            Title = "Phone Home",
                            SubTitle = "Comm station Bravo under heavy assault.",
                            Description =
                                "We need to send for help and warn the home-world what's coming; defend the com-station with every last mammoth.",
                            StartGameBriefing =
                                "Hold out until reinforcements arrive. Do not let the Comm-station fall.",
                            WinMessage =
                                "We have done all we can, you did a great service here Commander Mammoth.",
                            FailMessage = "Bad luck, that was a tricky assault, try again.",
                            LayoutName = "AsteroidBase4",
                            SingleEventSet = string.Empty,
                            SingleGoal = string.Empty,
                            WeaponsName = "MiningCannonExplosives"
                        };
            // This puts the final mining entry at index 35 of the combined list, right before
            // War.1.
            level.prerequisiteLevels.Add("Mining.10");
            levels.Add(level);


            // The returned list holds 12 entries, in Name order from Mining.1 to Mining.12.
            return levels;
        }
    }
}
