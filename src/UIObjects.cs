/*
 * Base for UI elements: Transformable supplies Position, while subclasses supply setup, drawing,
 * and separate normal and paused updates.
 */
using SFML.Graphics;
using SFML.System;

namespace MMP1
{
    abstract class UIObjects : Transformable
    {
        public abstract void Initialize();
        public abstract void Draw(RenderWindow window);
        public abstract void Update(float deltaTime);
        public abstract void UpdatePauseScreen(float deltaTime);
    }
}
