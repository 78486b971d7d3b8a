/*
 * Declares the setup, per-frame update and drawing calls every game object supplies.
 */
using SFML.Graphics;

namespace MMP1
{
    abstract class GameObjects
    {
        public abstract void Initialize();
        public abstract void Draw(RenderWindow window);
        public abstract void Update(float deltaTime);
    }
}
