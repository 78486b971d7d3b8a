/*
 * Runs the game in one window whose view, a quarter of the window, shows either a pause menu with
 * Play and Exit buttons or a character that runs left and right and casts spells. Run builds the
 * window and view, calls Initialize once, then loops: it measures the last frame's time,
 * dispatches window events, updates the menu or the game by the paused flag, and draws the same
 * way. Key presses reach OnKeyPressed during dispatch, so a cast or a pause counts in that frame's
 * update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace MMP1
{
    class Game
    {
        // The view is a quarter of the window, so the 16-pixel sheet shows at four times its size.
        const int windowWidth = 1920, windowHeight = 1080, viewWidth = windowWidth / 4, viewHeight = windowHeight / 4;
        const float runSpeed = 60, castTime = 0.25f, cellsPerSecond = 8;
        RenderWindow window;
        View view;
        Sprite character, menu;
        float animationTime, castTimeLeft;
        bool facingLeft, paused = true;
        List<Spell> spells = new List<Spell>();
        Frame frame;
        Button play, exit;
        List<UIObjects> uiObjects = new List<UIObjects>();

        public void Run()
        {
            window = new RenderWindow(new VideoMode(windowWidth, windowHeight), "MMP1");
            // CSFML 2.5 centres the window's top on the screen's width, pushing it past the bottom.
            window.Position = new Vector2i(0, 0);
            window.Closed += (sender, e) => window.Close();
            window.KeyPressed += OnKeyPressed;
            view = new View(new FloatRect(0, 0, viewWidth, viewHeight));
            window.SetView(view);
            Initialize();
            Stopwatch clock = Stopwatch.StartNew();
            while (window.IsOpen)
            {
                // Reading and then restarting yields the last frame's seconds; at 60 frames a
                // second, 0.0167 s moves a running character about one pixel.
                float deltaTime = (float)clock.Elapsed.TotalSeconds;
                clock.Restart();
                window.DispatchEvents();
                if (paused)
                    UpdatePauseScreen(deltaTime);
                else
                    Update(deltaTime);
                Draw();
            }
        }

        void Initialize()
        {
            character = new Sprite(AssetManager.Textures["nosu"]);
            // Origin (8, 8) is the middle of a 16-pixel cell, so Position names the character's
            // centre.
            character.Origin = new Vector2f(8, 8);
            character.Position = view.Center;
            menu = new Sprite(AssetManager.Textures["menu"]);
            menu.Origin = new Vector2f(menu.GetGlobalBounds().Width / 2, menu.GetGlobalBounds().Height / 2);
            // Dividing view size by image size stretches the menu to fill the 480 by 270 view
            // exactly.
            menu.Scale = new Vector2f(viewWidth / menu.GetGlobalBounds().Width, viewHeight / menu.GetGlobalBounds().Height);
            frame = new Frame();
            frame.window = window;
            play = NewButton("Play", () => paused = false);
            exit = NewButton("Exit", () => window.Close());
            // List order sets the order of setup, pause updates and drawing, so the frame lies
            // under the buttons.
            uiObjects.AddRange(new UIObjects[] { frame, play, exit });
            foreach (UIObjects ui in uiObjects)
                ui.Initialize();
            // The game opens on the menu, so the UI is placed once before it shows.
            UpdateUI(0);
            AssetManager.Musics["main_theme"].Loop = true;
            AssetManager.Musics["main_theme"].Play();
        }

        Button NewButton(string label, Action action)
        {
            Button button = new Button(window);
            button.buttonText = new Text(label, AssetManager.Fonts["m5x7"]);
            button.OnClick = () =>
            {
                AssetManager.Sounds["click"].Play();
                action();
            };
            return button;
        }

        void OnKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Code == Keyboard.Key.Escape)
                window.Close();
            else if (e.Code == Keyboard.Key.P)
                paused = true;
            else if (e.Code == Keyboard.Key.Space && !paused)
            {
                Spell spell = new Spell();
                spell.position = character.Position;
                spell.direction = new Vector2f(facingLeft ? -1 : 1, 0);
                spell.Initialize();
                spells.Add(spell);
                castTimeLeft = castTime;
            }
        }

        void Update(float deltaTime)
        {
            float move = 0;
            // Left wins when both arrows are held, since Right is read only when Left is up.
            if (Keyboard.IsKeyPressed(Keyboard.Key.Left))
                move = -1;
            else if (Keyboard.IsKeyPressed(Keyboard.Key.Right))
                move = 1;
            if (move != 0)
                facingLeft = move < 0;
            character.Position += new Vector2f(move * runSpeed * deltaTime, 0);

            AnimationType animation;
            castTimeLeft -= deltaTime;
            // The cast pose outranks running; only the sign of castTimeLeft is read, so it may
            // fall below zero.
            if (castTimeLeft > 0)
                animation = facingLeft ? AnimationType.SpellLeft : AnimationType.SpellRight;
            else if (move != 0)
                animation = facingLeft ? AnimationType.RunLeft : AnimationType.RunRight;
            else
                animation = facingLeft ? AnimationType.IdleLeft : AnimationType.IdleRight;
            animationTime += deltaTime;
            List<IntRect> cells = AssetManager.frames[(int)animation];
            // At 0.3 s, 0.3 times 8 is 2.4, truncated to 2, so a two-cell list shows cell 0;
            // animationTime is never reset, so a new animation can start mid-cycle.
            character.TextureRect = cells[(int)(animationTime * cellsPerSecond) % cells.Count];

            view.Center = character.Position;
            window.SetView(view);
            foreach (Spell spell in spells)
                spell.Update(deltaTime);
            // The menu keeps following the view while playing, so it is in place as soon as P
            // pauses.
            UpdateUI(deltaTime);
        }

        void UpdateUI(float deltaTime)
        {
            // The frame goes first, as both buttons are placed 20 units above and below its new
            // position.
            frame.Update(deltaTime);
            play.Position = frame.framePosition + new Vector2f(0, -20);
            exit.Position = frame.framePosition + new Vector2f(0, 20);
            play.Update(deltaTime);
            exit.Update(deltaTime);
        }

        void UpdatePauseScreen(float deltaTime)
        {
            // Window pixels become view units: pixel (960, 540), the window's centre, maps to the
            // view's centre, and every 4 pixels make one unit.
            play.fixedMousePos = exit.fixedMousePos = window.MapPixelToCoords(Mouse.GetPosition(window));
            foreach (UIObjects ui in uiObjects)
                ui.UpdatePauseScreen(deltaTime);
        }

        void Draw()
        {
            window.Clear();
            if (paused)
            {
                menu.Position = view.Center;
                window.Draw(menu);
                foreach (UIObjects ui in uiObjects)
                    ui.Draw(window);
            }
            else
            {
                window.Draw(character);
                foreach (Spell spell in spells)
                    spell.Draw(window);
            }
            window.Display();
        }
    }
}
