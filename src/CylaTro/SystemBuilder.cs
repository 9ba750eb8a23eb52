/*
 * Fills a star system according to the game settings, either from a named layout or through
 * Scenario.BuildSystem. Layouts are loaded at the start of each build. Campaign mode is checked
 * before the scenario, so in campaign mode the layout always comes from the current campaign level
 * and the scenario setting is ignored. Five scenarios map to fixed layout names, and every other
 * scenario falls through to Scenario.BuildSystem. Each layout branch gives the layout the system
 * reference before BuildToLayout adds objects to the system.
 */
using CylaTro;

























namespace CylaTro



{
    public static class SystemBuilder



    {







        public static void BuildSystem(StarSystemModel system, GameSettings settingsToUse, GameModel game)



        {



            Layout.LoadLayouts();



            if (settingsToUse.GameMode == GameSettings.GameTypes.Campaign)



            {



                string layoutName = Campaign.Current().GetCurrentLevel().LayoutName;



                Layout layout = Layout.GetLayout(layoutName);



                layout.SetSystemRef(system);



                // Every layout branch makes the same three calls and differs only in how the
                // layout is found.
                SystemBuilder.BuildToLayout(system, settingsToUse, layout, game);



            }



            else if (settingsToUse.Scenario == Scenario.ScenarioType.WormHoles)



            {



                Layout layout = Layout.GetLayout("wormholes");



                layout.SetSystemRef(system);



                SystemBuilder.BuildToLayout(system, settingsToUse, layout, game);



            }



            else if (settingsToUse.Scenario == Scenario.ScenarioType.Test)



            {



                Layout layout = Layout.GetLayout("Targets1");



                layout.SetSystemRef(system);



                SystemBuilder.BuildToLayout(system, settingsToUse, layout, game);



            }



            else if (settingsToUse.Scenario == Scenario.ScenarioType.WhiteDwarfs)



            {



                Layout layout = Layout.GetLayout("whitedwarfs");



                layout.SetSystemRef(system);



                SystemBuilder.BuildToLayout(system, settingsToUse, layout, game);



            }



            else if (settingsToUse.Scenario == Scenario.ScenarioType.BlackHoles)



            {



                Layout layout = Layout.GetLayout("blackholes");



                layout.SetSystemRef(system);



                SystemBuilder.BuildToLayout(system, settingsToUse, layout, game);



            }



            else if (settingsToUse.Scenario == Scenario.ScenarioType.Solar)



            {



                Layout layout = Layout.GetLayout("solar");



                layout.SetSystemRef(system);



                SystemBuilder.BuildToLayout(system, settingsToUse, layout, game);



            }



            else



            {



                // Scenarios without a layout build the system directly, with no placement or
                // movement pass from this class.
                Scenario.BuildSystem(settingsToUse.Scenario, settingsToUse, system);



            }



        }







        /// <summary>
        /// Runs three passes in order. First every layer adds its objects. Then ships for which
        /// IsAt0 returns true are moved to random free space. Last, every layer sets movement,
        /// after all objects exist and the ships have their positions.
        /// </summary>
        public static void BuildToLayout(StarSystemModel system, GameSettings settingsToUse, Layout layout, GameModel game)



        {



            foreach (LayoutLayer layer in layout.Layers)



            {



                layer.AddLayerToSystem(system, settingsToUse, game);



            }



            foreach (ShipModel ship in system.Ships)



            {



                if (ship.IsAt0())



                {



                    // Only ships still reported by IsAt0 are moved, so ships a layer already
                    // placed keep their positions.
                    system.MoveToRandomFreeSpace(ship, false, settingsToUse.TeamPositioning);



                }



            }



            foreach (LayoutLayer layer in layout.Layers)



            {



                layer.SetMovementForSystem(system, settingsToUse);



            }



        }



    }



}
