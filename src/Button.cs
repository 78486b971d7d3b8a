/*
 * Clickable menu button: a 48x16 tile from the buttons texture drawn at 1.5 scale with centred,
 * outlined text. The window's MouseButtonPressed event marks the button pressed when a left press
 * lands inside buttonRect, and UpdatePauseScreen fires OnClick when the left button is later
 * released with the mouse still inside. Both checks use fixedMousePos, which the owner must keep
 * current in the same coordinates as Position.
 */
using SFML.Graphics;
using SFML.Window;
using SFML.System;
using System;

namespace MMP1
{
    class Button : UIObjects
    {
        Sprite button;
        const int tileWidth = 48, tileHeight = 16;
        public Text buttonText;
        bool isPressed;

        public Window renderWindow { get; private set; }
        public Vector2f fixedMousePos;
        public IntRect buttonRect { get; private set; }

        private Color textColor = new Color(255, 242, 224);
        private Color textOutline = new Color(80, 44, 49);
        public Action OnClick;

        public Button(Window window)
        {
            renderWindow = window;
            // Presses are seen only through this event; until UpdatePauseScreen first sets
            // buttonRect it is empty, so no press registers.
            renderWindow.MouseButtonPressed += OnMouseButtonPressed;
        }
        public override void Draw(RenderWindow window)
        {
            window.Draw(button);
            window.Draw(buttonText);
        }

        /// <summary>
        /// buttonText must be assigned before this runs, since its bounds set its origin.
        /// </summary>
        public override void Initialize()
        {
            button = new Sprite(AssetManager.Textures["buttons"]);
            int x = 0, y = 192;
            button.TextureRect = new IntRect(x, y, tileWidth, tileHeight);
            button.Position = new Vector2f(0f, 0f);
            button.Scale = new Vector2f(1.5f, 1.5f);
            button.Origin = new Vector2f(button.TextureRect.Width / 2, button.TextureRect.Height / 2);
            // The origin is half the text's size measured before the 0.5 scale below is applied,
            // which centres the text on its position.
            buttonText.Origin = new Vector2f((int)(buttonText.GetGlobalBounds().Width / 2), (int)(buttonText.GetGlobalBounds().Height / 2));
            buttonText.OutlineColor = textOutline;
            buttonText.FillColor = textColor;
            buttonText.OutlineThickness = 1;
            buttonText.Scale = new Vector2f(0.5f, 0.5f);
        }

        public override void Update(float deltaTime)
        {
            button.Position = Position;
            // The text sits half its scaled height above the button centre, truncated to whole
            // pixels.
            buttonText.Position = new Vector2f((int)button.Position.X, (int)(button.Position.Y - buttonText.GetGlobalBounds().Height / 2f));
        }

        public override void UpdatePauseScreen(float deltaTime)
        {
            // At (100, 100) this gives (64, 88, 72, 24): the area the 48x16 tile covers at its 1.5
            // scale, centred on the position.
            buttonRect = new IntRect((int)(button.Position.X - button.TextureRect.Width * button.Scale.X / 2), (int)(button.Position.Y - button.TextureRect.Height * button.Scale.Y / 2), (int)(button.TextureRect.Width * button.Scale.X), (int)(button.TextureRect.Height * button.Scale.Y));


            // This acts on the first update after release, so a press held across many frames
            // fires once.
            if ((isPressed) && (!Mouse.IsButtonPressed(Mouse.Button.Left)))
            {
                if (buttonRect.Contains((int)fixedMousePos.X, (int)fixedMousePos.Y))
                {
                    OnClick?.Invoke();
                }
                isPressed = false;
            }
        }

        private void OnMouseButtonPressed(object sender, MouseButtonEventArgs e)
        {
            if (e.Button == Mouse.Button.Left)
            {
                if (buttonRect.Contains((int)fixedMousePos.X, (int)fixedMousePos.Y))
                    isPressed = true;
            }
        }
    }
}
