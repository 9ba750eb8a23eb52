/*
 * Abstract base requiring subclasses to draw and erase themselves on a GameCanvasBase.
 */
namespace CylaTro
{
    public abstract class DisplayableGameObject
    {
        public abstract void Display(GameCanvasBase gc);
        public abstract void Clear(GameCanvasBase gc);
    }
}
