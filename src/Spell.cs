/*
 * Projectile that flies along its direction vector and exposes a small collision box, plus the
 * program entry point that runs the game. position and direction must be set before Initialize,
 * which centres the sprite and rotates it to face direction.
 */
using System;
using SFML.Graphics;
using SFML.System;

namespace MMP1
{
    class Spell : GameObjects
    {
        public Vector2f position;
        public Vector2f direction;
        Sprite spellSprite;
        const float moveSpeed = 100;
        public IntRect collisionRect { get; private set; }
        public override void Draw(RenderWindow window)
        {
            window.Draw(spellSprite);
        }

        public override void Initialize()
        {
            spellSprite = new Sprite(AssetManager.Textures["spell1"]);
            spellSprite.Origin = new Vector2f(spellSprite.GetGlobalBounds().Width / 2, spellSprite.GetGlobalBounds().Height / 2);
            spellSprite.Rotation = Utils.ToDegrees(Utils.AngleBetween(new Vector2f(1, 0), direction));
            // The position field is only read here; later movement changes the sprite alone.
            spellSprite.Position = position;
        }

        public override void Update(float deltaTime)
        {
            // With deltaTime 0.5 and direction (1, 0) this moves 50 pixels; a longer direction moves
            // faster.
            spellSprite.Position += deltaTime * moveSpeed * direction;
            // Origin is half the texture size, so this box is centred on the sprite at a seventh
            // of its size: a 70x70 sprite gives (x - 5, y - 5, 10, 10).
            collisionRect = new IntRect((int)spellSprite.Position.X - (int)spellSprite.Origin.X / 7, (int)spellSprite.Position.Y - (int)spellSprite.Origin.Y / 7, (int)spellSprite.GetGlobalBounds().Width / 7, (int)spellSprite.GetGlobalBounds().Height / 7);
        }

        public Vector2f NewOrientation(Vector2f start, float angle)
        {
            direction = Utils.RotateVector(start, angle);
            // Rotation is refreshed so the sprite faces the new direction.
            spellSprite.Rotation = Utils.ToDegrees(Utils.AngleBetween(new Vector2f(1, 0), direction));
            return direction;
        }


    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            Console.WriteLine("Press ESC key to close window");

            new Game().Run();

            Console.WriteLine("Done");
        }
    }
}
