// A small stand-in for the SFML.Net binding, which no registry here serves: only the types and
// members that MMP1 calls, each handed on through DllImport to CSFML 2.5, the C library that
// Debian's libcsfml-dev installs, so that CSFML does the real work. Nothing is freed: MMP1 keeps
// what it loads for the whole run.
using System;
using System.Runtime.InteropServices;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace SFML
{
    static class Native
    {
        /// <summary>
        /// A failed load throws a plain Exception in this stub, where SFML.Net throws its
        /// LoadingFailedException.
        /// </summary>
        public static IntPtr Load(IntPtr handle, string file) => handle != IntPtr.Zero ? handle : throw new Exception("Failed to load " + file);
    }
}

namespace SFML.System
{
    public struct Vector2f
    {
        public float X, Y;
        public Vector2f(float x, float y) { X = x; Y = y; }
        public static Vector2f operator +(Vector2f a, Vector2f b) => new Vector2f(a.X + b.X, a.Y + b.Y);
        public static Vector2f operator *(float s, Vector2f v) => new Vector2f(s * v.X, s * v.Y);
    }

    public struct Vector2i
    {
        public int X, Y;
        public Vector2i(int x, int y) { X = x; Y = y; }
    }
}

namespace SFML.Window
{
    public struct VideoMode
    {
        public uint Width, Height, BitsPerPixel;
        public VideoMode(uint width, uint height) { Width = width; Height = height; BitsPerPixel = 32; }
    }

    /// <summary>
    /// Key events carry only the key code here; SFML.Net's KeyEventArgs also reports Alt, Control,
    /// Shift and System.
    /// </summary>
    public class KeyEventArgs : EventArgs { public Keyboard.Key Code; }
    public class MouseButtonEventArgs : EventArgs { public Mouse.Button Button; }

    public abstract class Window
    {
        public event EventHandler Closed;
        public event EventHandler<KeyEventArgs> KeyPressed;
        public event EventHandler<MouseButtonEventArgs> MouseButtonPressed;
        protected abstract bool PollEvent(int[] e);
        internal abstract Vector2i MousePosition { get; }

        public void DispatchEvents()
        {
            // A CSFML sfEvent is six ints at most: its type (Closed 0, KeyPressed 5,
            // MouseButtonPressed 9), then the key or button.
            int[] e = new int[6];
            while (PollEvent(e))
            {
                // Any other event type is dropped in this stub, while SFML.Net raises an event for
                // each type it polls.
                if (e[0] == 0) Closed?.Invoke(this, EventArgs.Empty);
                if (e[0] == 5) KeyPressed?.Invoke(this, new KeyEventArgs { Code = (Keyboard.Key)e[1] });
                if (e[0] == 9) MouseButtonPressed?.Invoke(this, new MouseButtonEventArgs { Button = (Mouse.Button)e[1] });
            }
        }
    }

    public static class Keyboard
    {
        public enum Key { P = 15, Escape = 36, Space = 57, Left = 71, Right = 72 }
        public static bool IsKeyPressed(Key key) => sfKeyboard_isKeyPressed(key);
        [DllImport("csfml-window")] static extern bool sfKeyboard_isKeyPressed(Key key);
    }

    public static class Mouse
    {
        public enum Button { Left }
        public static bool IsButtonPressed(Button button) => sfMouse_isButtonPressed(button);
        public static Vector2i GetPosition(Window relativeTo) => relativeTo.MousePosition;
        [DllImport("csfml-window")] static extern bool sfMouse_isButtonPressed(Button button);
    }
}

namespace SFML.Graphics
{
    public struct Color
    {
        public byte R, G, B, A;
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; A = 255; }
    }

    public struct IntRect
    {
        public int Left, Top, Width, Height;
        public IntRect(int left, int top, int width, int height) { Left = left; Top = top; Width = width; Height = height; }
        /// <summary>
        /// A rectangle with negative width or height contains no point in this stub, while SFML
        /// also handles such flipped rectangles.
        /// </summary>
        public bool Contains(int x, int y) => x >= Left && x < Left + Width && y >= Top && y < Top + Height;
    }

    public struct FloatRect
    {
        public float Left, Top, Width, Height;
        public FloatRect(float left, float top, float width, float height) { Left = left; Top = top; Width = width; Height = height; }
    }

    public class Texture
    {
        internal readonly IntPtr P;
        public Texture(string file) { P = Native.Load(sfTexture_createFromFile(file, IntPtr.Zero), file); }
        [DllImport("csfml-graphics")] static extern IntPtr sfTexture_createFromFile(string file, IntPtr area);
    }

    public class Font
    {
        internal readonly IntPtr P;
        public Font(string file) { P = Native.Load(sfFont_createFromFile(file), file); }
        [DllImport("csfml-graphics")] static extern IntPtr sfFont_createFromFile(string file);
    }

    // Kept here; Sprite and Text hand it to CSFML before they are measured or drawn.
    public class Transformable
    {
        public Vector2f Position { get; set; }
        public Vector2f Origin { get; set; }
        public Vector2f Scale { get; set; } = new Vector2f(1, 1);
    }

    public class Sprite : Transformable
    {
        readonly IntPtr p = sfSprite_create();
        public Sprite(Texture texture) { sfSprite_setTexture(p, texture.P, true); }
        /// <summary>
        /// Rotation exists only on Sprite here, so Text cannot turn, unlike SFML.Net, where every
        /// Transformable has a Rotation.
        /// </summary>
        public float Rotation { get; set; }
        public IntRect TextureRect { get => sfSprite_getTextureRect(p); set => sfSprite_setTextureRect(p, value); }
        public FloatRect GetGlobalBounds() => sfSprite_getGlobalBounds(Native);

        internal IntPtr Native
        {
            get { sfSprite_setPosition(p, Position); sfSprite_setOrigin(p, Origin); sfSprite_setScale(p, Scale); sfSprite_setRotation(p, Rotation); return p; }
        }

        [DllImport("csfml-graphics")] static extern IntPtr sfSprite_create();
        [DllImport("csfml-graphics")] static extern void sfSprite_setTexture(IntPtr sprite, IntPtr texture, bool resetRect);
        [DllImport("csfml-graphics")] static extern IntRect sfSprite_getTextureRect(IntPtr sprite);
        [DllImport("csfml-graphics")] static extern void sfSprite_setTextureRect(IntPtr sprite, IntRect rectangle);
        [DllImport("csfml-graphics")] static extern FloatRect sfSprite_getGlobalBounds(IntPtr sprite);
        [DllImport("csfml-graphics")] static extern void sfSprite_setPosition(IntPtr sprite, Vector2f position);
        [DllImport("csfml-graphics")] static extern void sfSprite_setOrigin(IntPtr sprite, Vector2f origin);
        [DllImport("csfml-graphics")] static extern void sfSprite_setScale(IntPtr sprite, Vector2f scale);
        [DllImport("csfml-graphics")] static extern void sfSprite_setRotation(IntPtr sprite, float angle);
    }

    public class Text : Transformable
    {
        readonly IntPtr p = sfText_create();
        public Text(string str, Font font) { sfText_setString(p, str); sfText_setFont(p, font.P); }
        /// <summary>
        /// Colours and outline can be set but not read in this stub; SFML.Net's Text lets them be
        /// read back.
        /// </summary>
        public Color FillColor { set => sfText_setFillColor(p, value); }
        public Color OutlineColor { set => sfText_setOutlineColor(p, value); }
        public float OutlineThickness { set => sfText_setOutlineThickness(p, value); }
        public FloatRect GetGlobalBounds() => sfText_getGlobalBounds(Native);

        internal IntPtr Native
        {
            get { sfText_setPosition(p, Position); sfText_setOrigin(p, Origin); sfText_setScale(p, Scale); return p; }
        }

        [DllImport("csfml-graphics")] static extern IntPtr sfText_create();
        [DllImport("csfml-graphics")] static extern void sfText_setString(IntPtr text, string str);
        [DllImport("csfml-graphics")] static extern void sfText_setFont(IntPtr text, IntPtr font);
        [DllImport("csfml-graphics")] static extern void sfText_setFillColor(IntPtr text, Color color);
        [DllImport("csfml-graphics")] static extern void sfText_setOutlineColor(IntPtr text, Color color);
        [DllImport("csfml-graphics")] static extern void sfText_setOutlineThickness(IntPtr text, float thickness);
        [DllImport("csfml-graphics")] static extern FloatRect sfText_getGlobalBounds(IntPtr text);
        [DllImport("csfml-graphics")] static extern void sfText_setPosition(IntPtr text, Vector2f position);
        [DllImport("csfml-graphics")] static extern void sfText_setOrigin(IntPtr text, Vector2f origin);
        [DllImport("csfml-graphics")] static extern void sfText_setScale(IntPtr text, Vector2f scale);
    }

    public class View
    {
        internal readonly IntPtr P;
        internal View(IntPtr view) { P = view; }
        public View(FloatRect rectangle) : this(sfView_createFromRect(rectangle)) { }
        public Vector2f Center { get => sfView_getCenter(P); set => sfView_setCenter(P, value); }
        [DllImport("csfml-graphics")] static extern IntPtr sfView_createFromRect(FloatRect rectangle);
        [DllImport("csfml-graphics")] static extern Vector2f sfView_getCenter(IntPtr view);
        [DllImport("csfml-graphics")] static extern void sfView_setCenter(IntPtr view, Vector2f center);
    }

    public class RenderWindow : SFML.Window.Window
    {
        readonly IntPtr p;
        // Style 7 is CSFML's default: title bar, resize and close.
        public RenderWindow(VideoMode mode, string title) { p = sfRenderWindow_create(mode, title, 7, IntPtr.Zero); }
        public bool IsOpen => sfRenderWindow_isOpen(p);
        /// <summary>
        /// The window position can only be set here; SFML.Net's RenderWindow also returns it.
        /// </summary>
        public Vector2i Position { set => sfRenderWindow_setPosition(p, value); }
        public void Close() => sfRenderWindow_close(p);
        public void Clear() => sfRenderWindow_clear(p, new Color(0, 0, 0));
        public void Display() => sfRenderWindow_display(p);
        public void Draw(Sprite sprite) => sfRenderWindow_drawSprite(p, sprite.Native, IntPtr.Zero);
        public void Draw(Text text) => sfRenderWindow_drawText(p, text.Native, IntPtr.Zero);
        public View GetView() => new View(sfRenderWindow_getView(p));
        public void SetView(View view) => sfRenderWindow_setView(p, view.P);
        public Vector2f MapPixelToCoords(Vector2i point) => sfRenderWindow_mapPixelToCoords(p, point, IntPtr.Zero);
        protected override bool PollEvent(int[] e) => sfRenderWindow_pollEvent(p, e);
        internal override Vector2i MousePosition => sfMouse_getPositionRenderWindow(p);

        [DllImport("csfml-graphics")] static extern IntPtr sfRenderWindow_create(VideoMode mode, string title, uint style, IntPtr settings);
        [DllImport("csfml-graphics")] static extern bool sfRenderWindow_isOpen(IntPtr window);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_setPosition(IntPtr window, Vector2i position);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_close(IntPtr window);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_clear(IntPtr window, Color color);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_display(IntPtr window);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_drawSprite(IntPtr window, IntPtr sprite, IntPtr states);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_drawText(IntPtr window, IntPtr text, IntPtr states);
        [DllImport("csfml-graphics")] static extern IntPtr sfRenderWindow_getView(IntPtr window);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_setView(IntPtr window, IntPtr view);
        [DllImport("csfml-graphics")] static extern Vector2f sfRenderWindow_mapPixelToCoords(IntPtr window, Vector2i point, IntPtr view);
        [DllImport("csfml-graphics")] static extern bool sfRenderWindow_pollEvent(IntPtr window, [Out] int[] e);
        [DllImport("csfml-graphics")] static extern Vector2i sfMouse_getPositionRenderWindow(IntPtr window);
    }
}

namespace SFML.Audio
{
    public class SoundBuffer
    {
        internal readonly IntPtr P;
        public SoundBuffer(string file) { P = Native.Load(sfSoundBuffer_createFromFile(file), file); }
        [DllImport("csfml-audio")] static extern IntPtr sfSoundBuffer_createFromFile(string file);
    }

    public class Sound
    {
        readonly IntPtr p = sfSound_create();
        public Sound(SoundBuffer buffer) { sfSound_setBuffer(p, buffer.P); }
        public void Play() => sfSound_play(p);
        [DllImport("csfml-audio")] static extern IntPtr sfSound_create();
        [DllImport("csfml-audio")] static extern void sfSound_setBuffer(IntPtr sound, IntPtr buffer);
        [DllImport("csfml-audio")] static extern void sfSound_play(IntPtr sound);
    }

    public class Music
    {
        readonly IntPtr p;
        public Music(string file) { p = Native.Load(sfMusic_createFromFile(file), file); }
        /// <summary>
        /// Loop is write-only in this stub, while SFML.Net's Music also reads it back.
        /// </summary>
        public bool Loop { set => sfMusic_setLoop(p, value); }
        public void Play() => sfMusic_play(p);
        [DllImport("csfml-audio")] static extern IntPtr sfMusic_createFromFile(string file);
        [DllImport("csfml-audio")] static extern void sfMusic_setLoop(IntPtr music, bool loop);
        [DllImport("csfml-audio")] static extern void sfMusic_play(IntPtr music);
    }
}
