using CylaTro;

// Make sure that you use the class name to match the file name. thanks...

namespace UnityGravityGE
{
    public class GameCanvasLink : GameCanvasBase
    {

        private GameCanvas gameCanvasGUI = null;
        /// <summary>
        /// The base size is fixed at 100 by 100; the Unity scene does not use it for layout.
        /// </summary>
        public GameCanvasLink(GameCanvas theCanvasFactory)
            : base(100.0, 100.0, (int)100.0, (int)100.0)
        {
            this.gameCanvasGUI = theCanvasFactory;
        }
        public GameCanvas GameCanvasGUI
        {
            get { return this.gameCanvasGUI; }
        }
    }
}
