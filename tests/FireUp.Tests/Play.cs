extern alias stubs;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using GamePad = stubs::Microsoft.Xna.Framework.Input.GamePad;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Fire_Up.Tests
{
    /// <summary>
    /// One FireUp for the whole run, stepped on its own thread (the GL context's), with pad One
    /// driven through the GamePad stand-in. Storage and the Music folder live in a fresh folder.
    /// </summary>
    static class Play
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "fireup-tests-" + Guid.NewGuid().ToString("N"));
        public static FireUp Game;
        /// <summary>Set by the first frames: the splash was up, then Press Start.</summary>
        public static bool SplashFirst, PressStartAfter;
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Play()
        {
            Directory.CreateDirectory(Path.Combine(Home, "Music"));
            foreach (string song in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Music")))
                File.Copy(song, Path.Combine(Home, "Music", Path.GetFileName(song)));
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start();
        }

        /// <summary>Makes the game and plays its first frames, up to Press Start.</summary>
        static void Begin()
        {
            Game = new FireUp();
            // One update a frame, so frame counts such as the cursor's auto-repeat hold.
            Game.IsFixedTimeStep = false;
            GamePad.Held = new KeyboardState();
            Game.RunOneFrame();
            SplashFirst = Variables.GAME == "inicio" && Get<Inicio>(Game, "inicio").inicio == "inicio";
            while (Get<Inicio>(Game, "inicio").inicio == "inicio" && FireUp.gt.TotalGameTime.TotalSeconds < 6)
                Game.RunOneFrame();
            PressStartAfter = Get<Inicio>(Game, "inicio").inicio == "PressStart";
        }

        /// <summary>Runs the action on the game's thread and waits for it.</summary>
        public static void Do(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { if (Game == null) Begin(); action(); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } done.Set(); });
                done.Wait();
            }
            if (error != null) error.Throw();
        }

        /// <summary>One frame with these keys held on pad One.</summary>
        public static void Frame(params Keys[] keys)
        {
            Do(() => { GamePad.Held = new KeyboardState(keys); Game.RunOneFrame(); });
        }

        /// <summary>A press: one frame held, one released.</summary>
        public static void Press(params Keys[] keys)
        {
            Frame(keys);
            Frame();
        }

        /// <summary>Back to the title and through Start, sign-in and storage to the main menu.</summary>
        public static void Menu()
        {
            Frame();
            Variables.GAME = "inicio";
            Variables.menuOption = "menu";
            Variables.menuOptionNum = 1;
            for (int i = 0; i < 20 && Variables.GAME != "menu"; i++)
                Frame(Keys.Enter);
            Frame();
        }

        /// <summary>From the main menu into a new game.</summary>
        public static GameJuego NewGame()
        {
            Menu();
            Set(Juego, "r", new Random(4));
            Press(Keys.A);
            return Juego;
        }

        /// <summary>Plays a game to its end with this score and level, then B to the menu.</summary>
        public static void FinishGame(int score, int level)
        {
            GameJuego g = NewGame();
            g.score = score;
            g.Level = level;
            g.levelFire = 10;
            Frame();
            Press(Keys.B);
        }

        /// <summary>On this level, waters a nozzle while one flame is left.</summary>
        public static void PutOutTheLastFlame(GameJuego g, int level)
        {
            DryBoard(g);
            g.Level = level;
            g.levelFire = 1;
            OneTurnFromNozzle(g, 0);
            Press(Keys.A);
        }

        /// <summary>The container folder of the game's storage device.</summary>
        public static string Storage { get { return Path.Combine(Home, "data", "FireUp"); } }

        /// <summary>Both score files gone and both tables back to their defaults.</summary>
        public static void ResetTables()
        {
            if (Directory.Exists(Storage))
                Directory.Delete(Storage, true);
            new Save();
        }

        public static GameJuego Juego { get { return Get<GameJuego>(Game, "game"); } }

        public static T Get<T>(object o, string field)
        {
            return (T)Field(o, field).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            Field(o, field).SetValue(o, value);
        }

        static FieldInfo Field(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>The board tile at a column and row.</summary>
        public static Objects2D Tile(GameJuego g, int x, int y)
        {
            foreach (Objects2D t in Get<Objects2D[]>(g, "tubos"))
                if (t != null && t.alive && t.position == new Vector2(g.inicioX + 64 * x, g.inicioY + 64 * y))
                    return t;
            return null;
        }

        /// <summary>
        /// Makes every pipe a dry vertical straight, which never takes water from a hydrant nor
        /// gives it to a nozzle, removes the bonuses and seeds the game's dice.
        /// </summary>
        public static void DryBoard(GameJuego g)
        {
            Set(g, "r", new Random(1));
            foreach (Objects2D t in Get<Objects2D[]>(g, "tubos"))
                if (t != null && t.alive)
                {
                    if (t.tipo != "H" && t.tipo != "P") { t.tipo = "I"; t.rotation = 0; }
                    t.water = false;
                }
            foreach (Objects2D e in Get<Objects2D[]>(g, "extras"))
                e.alive = false;
        }

        /// <summary>Lays straights from column 1 to the nozzle on row y, the first one still vertical,
        /// with the cursor on it, so one right turn lets the water through.</summary>
        public static void OneTurnFromNozzle(GameJuego g, int y)
        {
            int columns = Get<int>(g, "columnas");
            for (int x = 2; x < columns - 1; x++)
                Tile(g, x, y).rotation = 4.699998f;
            g.marca.position = Tile(g, 1, y).position;
        }
    }
}
