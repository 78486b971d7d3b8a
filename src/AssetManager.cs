/*
 * Loads every texture, font, sound and music track once and shares them through static
 * dictionaries keyed by short names, along with a table of 16x16 animation frame rectangles and a
 * shared Random. The static constructor runs on first use of the class, creates the dictionaries
 * and then loads everything, so a missing file surfaces as a TypeInitializationException on that
 * first access. The frame table is a list of lists indexed by casting an AnimationType, so each
 * inner list holds the rectangles for one animation state.
 */
using System;
using System.Collections.Generic;
using SFML.Audio;
using SFML.Graphics;

namespace MMP1
{
    public static class AssetManager
    {

        /// <summary>
        /// Capacity 8 matches the eight AnimationType values but only preallocates; the inner lists
        /// still have to be added in DefineAnimations before any index is valid.
        /// </summary>
        static public List<List<IntRect>> frames = new List<List<IntRect>>(8);
        static public Dictionary<string, Texture> Textures { get { return textures; } }
        static public Dictionary<string, Font> Fonts { get { return fonts; } }
        static public Dictionary<string, Sound> Sounds { get { return sounds; } }
        static public Dictionary<string, Music> Musics { get { return musics; } }

        static private Dictionary<string, Texture> textures;
        static private Dictionary<string, Font> fonts;
        static private Dictionary<string, Sound> sounds;
        static private Dictionary<string, Music> musics;

        static public Random rand = new Random();

        static AssetManager()
        {
            // The dictionaries must exist before LoadResources adds to them, hence this order.
            textures = new();
            fonts = new();
            sounds = new();
            musics = new();
            LoadResources();
        }

        static void LoadResources()
        {
            LoadTextures();
            LoadFonts();
            LoadSounds();
            LoadMusic();
        }

        static void LoadTextures()
        {
            textures.Add("nosu", new Texture(@"resources/nosu.png"));
            DefineAnimations();
            textures.Add("spell1", new Texture(@"resources/spell/spell_1.png"));
            textures.Add("menu", new Texture(@"resources/background.png"));
            textures.Add("buttons", new Texture(@"resources/buttons.png"));
            textures.Add("gui_base", new Texture(@"resources/gui_base.png"));

        }

        static void LoadFonts()
        {
            fonts.Add("m5x7", new Font(@"resources/Font/m5x7.ttf"));
        }

        static void LoadSounds()
        {
            // Each key holds one Sound instance, so playing a key while it is still playing
            // restarts that single voice rather than layering a second one.
            sounds.Add("click", new Sound(new SoundBuffer(@"resources/sounds/pistolShoot.ogg")));
            sounds.Add("hit", new Sound(new SoundBuffer(@"resources/sounds/pistolShootEmpty.ogg")));
        }

        static void LoadMusic()
        {
            // Music streams from the file while playing, so the file must stay available after
            // loading.
            musics.Add("main_theme", new Music(@"resources/music/Viking_King.ogg"));
        }

        /// <summary>
        /// Each frames.Add appends the list for the next enum value, so the blocks must stay in
        /// AnimationType order; the indexer then reaches the list just added. Calling this a second
        /// time would append extra lists after index 7 rather than replace them.
        /// </summary>
        static void DefineAnimations()
        {
            // idle right 
            frames.Add(new List<IntRect>());
            // IntRect is (left, top, width, height): one 16x16 cell at column 0 of the row at y
            // 160.
            frames[(int)AnimationType.IdleRight].Add(new IntRect(0, 160, 16, 16));

            // idle left 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.IdleLeft].Add(new IntRect(0, 176, 16, 16));

            // run right 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.RunRight].Add(new IntRect(0, 160, 16, 16));
            frames[(int)AnimationType.RunRight].Add(new IntRect(16, 160, 16, 16));
            frames[(int)AnimationType.RunRight].Add(new IntRect(32, 160, 16, 16));

            // run left 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.RunLeft].Add(new IntRect(16, 176, 16, 16));
            frames[(int)AnimationType.RunLeft].Add(new IntRect(32, 176, 16, 16));
            frames[(int)AnimationType.RunLeft].Add(new IntRect(48, 176, 16, 16));

            // hit right 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.TakeDamageRight].Add(new IntRect(64, 160, 16, 16));

            // hit left 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.TakeDamageLeft].Add(new IntRect(64, 176, 16, 16));

            // spell right 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.SpellRight].Add(new IntRect(0, 240, 16, 16));
            frames[(int)AnimationType.SpellRight].Add(new IntRect(16, 240, 16, 16));

            // spell left 
            frames.Add(new List<IntRect>());
            frames[(int)AnimationType.SpellLeft].Add(new IntRect(0, 265, 16, 16));
            frames[(int)AnimationType.SpellLeft].Add(new IntRect(16, 265, 16, 16));


        }
    }
}
