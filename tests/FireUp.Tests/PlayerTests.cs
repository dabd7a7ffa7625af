/*
 * Drives the single shared FireUp through pad One key presses, one test per thing a player does,
 * and checks the results in the static Variables, Save and Musica fields or in private fields read
 * by reflection. Most tests begin with Play.Menu or Play.NewGame so they start from a known
 * screen, whatever the previous test left behind. Tests that write a score table end with
 * Play.ResetTables. Tests that change global state (controlPlayer, HOME, the console) put it back
 * in a finally block.
 */
extern alias stubs;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using Gamer = stubs::Microsoft.Xna.Framework.GamerServices.Gamer;
using Guide = stubs::Microsoft.Xna.Framework.GamerServices.Guide;

namespace Fire_Up.Tests
{
    /// <summary>
    /// One test for each thing a player does, driven through pad One as a player would.
    /// </summary>
    public class PlayerTests
    {
        [Fact]
        public void Start_ShowsTheSplashThenPressStart()
        {
            // An empty action still makes the first Do build the game and run Begin, which records
            // SplashFirst and PressStartAfter; if another test ran first, those flags were already
            // set by its Begin.
            Play.Do(() => { });
            Assert.True(Play.SplashFirst);
            Assert.True(Play.PressStartAfter);
        }

        [Fact]
        public void TitleWithoutItsPad_AnimatesTheDisconnectOverlay()
        {
            Play.Menu();
            Play.Press(Keys.B);
            Assert.Equal("inicio", Variables.GAME);
            try
            {
                // Any pad but One reads as GamePadState.Default here, so making Two the control
                // pad looks to the game like a lost controller; zeroing disconectInt restarts the
                // overlay's frame count.
                Variables.controlPlayer = PlayerIndex.Two;
                Variables.disconectInt = 0;
                for (int i = 0; i < 15; i++)
                    Play.Frame();
                // Load runs inside Do so it stays on the game's thread, and Assert.Same relies on
                // ContentManager returning its cached instance for the same asset name.
                Play.Do(() => Assert.Same(FireUp.c.Load<Texture2D>("Fondos/disconnect2"), Variables.disconnect));
            }
            finally
            {
                // Restored even on failure, or every later test would read the empty pad Two.
                Variables.controlPlayer = PlayerIndex.One;
            }
        }

        [Fact]
        public void StartSignsInChoosesStorageAndLoadsTheLocalTable()
        {
            Play.Menu();
            Play.Press(Keys.B);
            // Clearing the profiles and the device makes the next Start go through sign-in and
            // storage selection again, as on a fresh launch.
            Gamer.SignedInGamers.Clear();
            Save.device = null;
            // Tokens 0 to 99 are scores and 100 to 149 names: here 70 then ninety-nine 1s, then
            // fifty Anns, so best[0] should be "70" and best[100] "Ann".
            string table = "70 ";
            for (int i = 1; i < 100; i++) table += "1 ";
            for (int i = 100; i < 150; i++) table += "Ann ";
            Directory.CreateDirectory(Play.Storage);
            // BinaryWriter.Write(string) stores a length prefix before the text.
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(Play.Storage, "GameData.sav"))))
                writer.Write(table);
            bool saving = false;
            // Start is held for up to 20 frames; saving records whether any frame passed through
            // the Save screen, which has already been left by the time the loop ends.
            for (int i = 0; i < 20 && Variables.GAME != "menu"; i++)
            {
                Play.Frame(Keys.Enter);
                saving |= Variables.GAME == "Save";
            }
            Assert.True(saving);
            Assert.Equal("menu", Variables.GAME);
            // ShowSignIn signs in Environment.UserName on pad One, so this gamertag proves sign-in
            // ran.
            Assert.Equal(Environment.UserName, Gamer.SignedInGamers[PlayerIndex.One].Gamertag);
            Assert.True(Save.saveOption);
            Assert.Equal("70", Save.best[0]);
            Assert.Equal("Ann", Save.best[100]);
            // Removes the GameData.sav written above so later tests start from the default tables.
            Play.ResetTables();
        }

        [Fact]
        public void MainMenuCursorWrapsSlidesAndBGoesBackToTheTitle()
        {
            Play.Menu();
            // Menu leaves option 1 selected: two Downs give 1→2→3, a third Down wraps to 1, and Up
            // from 1 wraps back to 3.
            Play.Press(Keys.Down);
            Play.Press(Keys.Down);
            Assert.Equal(3, Variables.menuOptionNum);
            Play.Press(Keys.Down);
            Assert.Equal(1, Variables.menuOptionNum);
            Play.Press(Keys.Up);
            Assert.Equal(3, Variables.menuOptionNum);
            // The selected third entry is expected to have slid out past a sixth of the viewport
            // width.
            Assert.True(Play.Get<int>(Play.Game, "intMenu3") > FireUp.viewportRect.Width / 6);
            Play.Press(Keys.B);
            Assert.Equal("inicio", Variables.GAME);
        }

        [Fact]
        public void HelpAndOptionsOpensItsFourPagesAndBGoesBack()
        {
            Play.Menu();
            // Down from option 1 selects option 2, and A opens its options list.
            Play.Press(Keys.Down);
            Play.Press(Keys.A);
            Assert.Equal("option", Variables.menuOption);
            // Each page is opened with A and closed with B; the Down then moves to the next entry,
            // so the pages are visited in list order.
            foreach (string page in new[] { "como", "botones", "musica", "creditos" })
            {
                Play.Press(Keys.A);
                Assert.Equal(page, Variables.menuOption);
                Play.Press(Keys.B);
                Assert.Equal("option", Variables.menuOption);
                Play.Press(Keys.Down);
            }
            Play.Press(Keys.B);
            Assert.Equal("menu", Variables.menuOption);
            // B leaves the options list with option 2 still selected on the main menu.
            Assert.Equal(2, Variables.menuOptionNum);
        }

        [Fact]
        public void ExitAsksThenAQuits()
        {
            Play.Menu();
            // Up from option 1 wraps to the last entry, which opens the exit prompt.
            Play.Press(Keys.Up);
            Play.Press(Keys.A);
            Assert.Equal("salir", Variables.menuOption);
            Play.Press(Keys.A);
            // Run returns at once only when the game has been told to exit; else the timer ends it.
            Stopwatch watch = Stopwatch.StartNew();
            // The timer calls Exit from its own thread after five seconds, so a game that did not
            // quit cannot hang the run; Run itself goes through Do to stay on the game's thread.
            using (Timer stop = new Timer(_ => Play.Game.Exit(), null, 5000, Timeout.Infinite))
                Play.Do(() => Play.Game.Run());
            // Under five seconds means Run returned because of the confirmed exit, not because of
            // the timer.
            Assert.True(watch.ElapsedMilliseconds < 5000);
        }

        [Fact]
        public void PlayShowsTheBoardMovesTheCursorAndTurnsPipes()
        {
            GameJuego g = Play.NewGame();
            Assert.Equal("game", Variables.GAME);
            Assert.Equal(1, g.Level);
            Assert.Equal(3, g.levelFire);
            // The first level's grid has a tile at column 5 row 5 but none at column 6.
            Assert.NotNull(Play.Tile(g, 5, 5));
            Assert.Null(Play.Tile(g, 6, 0));
            // A dry board means the turns below move no water and change no flames.
            Play.DryBoard(g);
            // Held: one step on the press, one at frames 20 and 30, then the last pipe column stops it.
            for (int i = 0; i < 40; i++)
                Play.Frame(Keys.Right);
            Play.Frame();
            // Column 4 is the last pipe column on this grid, where the held cursor stops.
            Assert.Equal(Play.Tile(g, 4, 0).position, g.marca.position);
            Play.Press(Keys.A);
            // A turns the piece under the cursor to -4.699998 from 0, and X turns it back by the
            // same step, so exact floats can be compared.
            Assert.Equal(-4.699998f, Play.Tile(g, 4, 0).rotation);
            Play.Press(Keys.X);
            Assert.Equal(0f, Play.Tile(g, 4, 0).rotation);
            // Y toggles Musica.soundCue; two presses leave it as it was for later tests.
            Play.Press(Keys.Y);
            Assert.False(Musica.soundCue);
            Play.Press(Keys.Y);
            Assert.True(Musica.soundCue);
        }

        [Fact]
        public void StartPausesAndTheConfirmLeadsToTheMenu()
        {
            GameJuego g = Play.NewGame();
            // Enter maps to Start, which pauses; B resumes.
            Play.Press(Keys.Enter);
            Assert.True(g.paused);
            Play.Press(Keys.B);
            Assert.False(g.paused);
            Play.Press(Keys.Enter);
            // Y in the pause menu asks whether to leave; B cancels the question and play goes on.
            Play.Press(Keys.Y);
            Assert.True(g.goToMenu);
            Play.Press(Keys.B);
            Assert.False(g.goToMenu);
            Assert.Equal("game", Variables.GAME);
            Play.Press(Keys.Enter);
            Play.Press(Keys.Y);
            // Pause, ask, then confirm with A to leave the game for the main menu.
            Play.Press(Keys.A);
            Assert.Equal("menu", Variables.GAME);
        }

        [Fact]
        public void GameOverAPlaysAgainAndBGoesToTheMenuBothStoringTheScore()
        {
            Play.ResetTables();
            GameJuego g = Play.NewGame();
            // With levelFire pushed to 10, the next frame ends the game (perdio) with score 30.
            g.score = 30;
            g.levelFire = 10;
            Play.Frame();
            Assert.True(g.perdio);
            // A plays again from score 0, and the 30 is already first in the local table.
            Play.Press(Keys.A);
            Assert.False(g.perdio);
            Assert.Equal(0, g.score);
            Assert.Equal("30", Save.best[0]);
            g.score = 20;
            g.levelFire = 10;
            Play.Frame();
            // B from game over also stores the result: 20 ranks under 30, so it lands in best[1].
            Play.Press(Keys.B);
            Assert.Equal("menu", Variables.GAME);
            Assert.Equal("20", Save.best[1]);
            Play.ResetTables();
        }

        [Fact]
        public void TrialEndsTheGameOnReachingLevelSixAndDeclinesTheOffer()
        {
            GameJuego g = Play.NewGame();
            // Putting out level 5's last flame raises the level to 6, which ends a trial game.
            Play.PutOutTheLastFlame(g, 5);
            Assert.Equal(6, g.Level);
            Assert.True(g.perdio);
            // The declined offer is only written to the console, so stdout is captured for the X
            // press and restored in finally.
            TextWriter console = Console.Out;
            StringWriter said = new StringWriter();
            Console.SetOut(said);
            try { Play.Press(Keys.X); }
            finally { Console.SetOut(console); }
            Assert.Contains("declined", said.ToString());
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void LocalTableTakesAFinishedGameAndKeepsItAcrossRuns()
        {
            Play.ResetTables();
            Play.FinishGame(40, 3);
            Assert.Equal("40", Save.best[0]);
            // Y on the main menu opens the score screen.
            Play.Press(Keys.Y);
            Assert.Equal("Scores", Variables.GAME);
            // hsInt is the table's scroll position: it reaches 50 after five Right presses, and Q
            // (the left shoulder) brings it back to 40.
            for (int i = 0; i < 5; i++)
                Play.Press(Keys.Right);
            Assert.Equal(50, Play.Get<int>(Play.Game, "hsInt"));
            Play.Press(Keys.Q);
            Assert.Equal(40, Play.Get<int>(Play.Game, "hsInt"));
            Play.Press(Keys.B);
            Assert.Equal("menu", Variables.GAME);
            // new Save() resets the in-memory table to defaults without reading the file, so
            // best[0] is "1" until Menu goes through storage again and reloads the saved 40.
            new Save();
            Assert.Equal("1", Save.best[0]);
            Play.Menu();
            Assert.Equal("40", Save.best[0]);
            Play.ResetTables();
        }

        [Fact]
        public void GlobalTableTakesAFinishedGameAndXShowsIt()
        {
            Play.ResetTables();
            Play.FinishGame(40, 3);
            Play.Press(Keys.Y);
            // X on the score screen switches to the global table.
            Play.Press(Keys.X);
            Assert.False(Play.Get<bool>(Play.Game, "hsLocal"));
            // Save.remote keeps each global row as four fields in a row: 0, the gamertag, the
            // score and the level.
            Assert.Equal(new[] { "0", Environment.UserName, "40", "3" }, Save.remote[0..4]);
            Play.ResetTables();
        }

        [Fact]
        public void MusicPlayerUnderLT()
        {
            Play.Menu();
            // L sets the left trigger to 1, and holding it opens the music panel.
            Play.Frame(Keys.L);
            Assert.True(Musica.showPanel);
            Assert.True(Musica.sound);
            // A under the trigger plays the songs that Play copied into the Music folder.
            Play.Frame(Keys.L, Keys.A);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            bool info = Musica.showSongInfo;
            for (int i = 0; i < 3; i++)
                Play.Frame(Keys.L, Keys.R);
            Assert.NotEqual(info, Musica.showSongInfo);
            Musica sonido = Play.Get<Musica>(Play.Game, "sonido");
            int volume = Play.Get<int>(sonido, "Volume");
            // The right shoulder (E) raises the private Volume by 5; the L-only frame before Q
            // releases E so the left shoulder counts as a fresh press.
            Play.Frame(Keys.L, Keys.E);
            Assert.Equal(volume + 5, Play.Get<int>(sonido, "Volume"));
            Play.Frame(Keys.L);
            Play.Frame(Keys.L, Keys.Q);
            Assert.Equal(volume, Play.Get<int>(sonido, "Volume"));
            // B stops playback and A starts it again, with an L-only frame between so each button
            // is a new press.
            Play.Frame(Keys.L, Keys.B);
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            Play.Frame(Keys.L);
            Play.Frame(Keys.L, Keys.A);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Play.Frame(Keys.L);
            Play.Frame(Keys.L, Keys.B);
            // Releasing every key after the last B closes the panel.
            Play.Frame();
            Assert.False(Musica.showPanel);
        }

        [Fact]
        public void MusicPlayerIsOffWithNoSongs()
        {
            Play.Do(() =>
            {
                // The Music folder is looked up under HOME, so pointing HOME at the data folder
                // leaves no .ogg songs; MediaLibrary throws, and musicInit is expected to catch
                // this and turn sound off.
                Environment.SetEnvironmentVariable("HOME", Path.Combine(Play.Home, "data"));
                try
                {
                    new Musica().musicInit();
                    Assert.False(Musica.sound);
                }
                finally
                {
                    // Restored so later tests find the songs again and sound on.
                    Environment.SetEnvironmentVariable("HOME", Play.Home);
                    Musica.sound = true;
                }
            });
        }

        [Fact]
        public void LosingTheProfileSendsTheGameBackToTheTitle()
        {
            Play.NewGame();
            // Losing the profile in the middle of a game should send it back to the title on the
            // next frame.
            Gamer.SignedInGamers.Clear();
            Play.Frame();
            Assert.Equal("inicio", Variables.GAME);
        }
    }
}
