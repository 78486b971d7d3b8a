/*
 * Panel background: the third 48x48 tile of the gui_base texture, scaled 5x to 240x240 and kept
 * centred on the window's current view.
 */
using SFML.Graphics;
using SFML.Window;
using SFML.System;

namespace MMP1
{
    class Frame : UIObjects
    {
        Sprite frame;
        const int tiling = 3;
        /// <summary>
        /// Must be set before Initialize, which reads its view.
        /// </summary>
        public RenderWindow window;
        const int tileHeightWidth = 48, windowWidth = 1920, windowHeight = 1080;
        public Vector2f framePosition { get; private set; }

        public override void Initialize()
        {
            frame = new Sprite(AssetManager.Textures["gui_base"]);
            int x = tileHeightWidth * 2, y = 0;
            frame.TextureRect = new IntRect(x, y, tileHeightWidth, tileHeightWidth);
            frame.Origin = new Vector2f(frame.TextureRect.Width / 2, frame.TextureRect.Height / 2);
            frame.Scale = new Vector2f(5f, 5f);
            frame.Position = window.GetView().Center;
        }

        public override void Draw(RenderWindow window)
        {
            window.Draw(frame);
        }

        public override void Update(float deltaTime)
        {
            frame.Position = window.GetView().Center;
            framePosition = frame.Position;
        }

        public override void UpdatePauseScreen(float deltaTime)
        {
            // Doing nothing here leaves the frame where it was while the pause screen updates.
            return;
        }
    }
}
