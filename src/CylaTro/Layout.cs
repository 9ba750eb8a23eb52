/*
 * Holds the game's named layouts in a static table and gives each layout a reference point and a
 * list of layers. LoadLayouts must run before GetLayout: it loads the entity and geometry tables,
 * then fills the table from LayoutGenerator. GetLayout throws on an unknown name. SetSystemRef
 * copies the reference point's current values onto a star system.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    public class Layout
    {
        static Dictionary<string, Layout> allLayouts;

        public RandomDouble SystemRefX = new RandomDouble(0);
        public RandomDouble SystemRefY = new RandomDouble(0);
        public RandomDouble SystemRefZ = new RandomDouble(1);

        public List<LayoutLayer> Layers = new List<LayoutLayer>();

        public Layout()
        {
        }

        public static void LoadLayouts()
        {
            LayoutEntity.LoadLayoutEntities();
            LayoutGeom.LoadLayoutGeoms();

            // This generator makes all the layouts
            allLayouts = LayoutGenerator.LoadLayouts();
        }

        public static Layout GetLayout(string layoutName)
        {
            if (!allLayouts.ContainsKey(layoutName))
            {
                throw new Exception("Unknown layoutName:" + layoutName);
            }
            return allLayouts[layoutName];
        }

        public void SetSystemRef(StarSystemModel system)
        {
            system.RefX = this.SystemRefX.Value;
            system.RefY = this.SystemRefY.Value;
            system.RefZ = this.SystemRefZ.Value;
        }
    }
}
