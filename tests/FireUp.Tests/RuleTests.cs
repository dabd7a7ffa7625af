/*
 * Checks the rules beneath play by setting GameJuego fields directly and calling its methods on
 * the game thread through Play.Do, or by key presses where a whole turn is needed. The rules cover
 * water flow through each piece type, clearing the board between levels, nozzle scoring and
 * bonuses, the fire's clock, moving to the next level and the global score file. Global rows are
 * read from remoteScores.sav as lines of 0;name;score;level. Tests that write tables reset them
 * before and after.
 */
extern alias stubs;
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Global = global::Highscores.Global;
using Guide = stubs::Microsoft.Xna.Framework.GamerServices.Guide;

namespace Fire_Up.Tests
{
    /// <summary>
    /// The rules the game rests on: water, flames, the fire's clock, levels and the score tables.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The piece at column 1 takes water from the hydrant when its left side is open, and
        /// hands it on through its other open sides: right to a horizontal straight, down to a
        /// vertical one.
        /// </summary>
        [Theory]
        [InlineData("X", 0f, true, true, true)]
        [InlineData("T", 0f, true, true, false)]
        [InlineData("T", -4.699998f, false, false, false)]
        [InlineData("I", 4.699998f, true, true, false)]
        [InlineData("I", 0f, false, false, false)]
        [InlineData("C", -9.4f, true, false, true)]
        [InlineData("C", 4.699998f, true, false, false)]
        [InlineData("C", 0f, false, false, false)]
        public void WaterFlowsThroughEachPieceByItsOpenSides(string tipo, float rotation, bool wet, bool right, bool down)
        {
            // Each case starts a fresh game; for example, C at -9.4 is wet and waters the vertical
            // straight below but not the horizontal one to its right.
            GameJuego g = Play.NewGame();
            Play.Do(() =>
            {
                Play.DryBoard(g);
                Objects2D piece = Play.Tile(g, 1, 0);
                piece.tipo = tipo;
                piece.rotation = rotation;
                // Column 2 becomes a horizontal straight, so it is wet only if the piece opens to
                // the right.
                Play.Tile(g, 2, 0).rotation = 4.699998f;
                // Turning a lone straight elsewhere floods the board again.
                g.marca.position = Play.Tile(g, 4, 5).position;
                g.GirarDerecha();
                Assert.Equal(wet, piece.water);
                Assert.Equal(right, Play.Tile(g, 2, 0).water);
                Assert.Equal(down, Play.Tile(g, 1, 1).water);
                // Three flames remain, so no case reached a nozzle.
                Assert.Equal(3, g.levelFire);
            });
        }

        [Fact]
        public void ASmallerLevelKeepsNoPiecesOfTheLargerOneBefore()
        {
            GameJuego g = Play.NewGame();
            Play.Do(() =>
            {
                // Level 7 loads the larger grid, and every piece in it becomes a cross.
                g.Level = 7;
                g.cargarLevel(FireUp.c);
                foreach (Objects2D t in Play.Get<Objects2D[]>(g, "tubos"))
                    if (t != null && t.tipo != "H" && t.tipo != "P")
                        t.tipo = "X";
                g.Level = 1;
                // After the reload, any level 7 cross still in the array could carry water.
                g.cargarLevel(FireUp.c);
                Play.DryBoard(g);
                g.marca.position = Play.Tile(g, 4, 5).position;
                g.GirarDerecha();
                // No tube anywhere in the array is wet after the reflood.
                Assert.DoesNotContain(Play.Get<Objects2D[]>(g, "tubos"), t => t != null && t.water);
            });
        }

        [Fact]
        public void WateredNozzlePutsOutOneFlameScoresAndRenewsThePipes()
        {
            GameJuego g = Play.NewGame();
            Play.DryBoard(g);
            g.Level = 2;
            // Level 2, water one turn from the nozzle on row 2: A puts out one flame (3 to 2),
            // adds 10 points, dries the pipes again and leaves a jet at column 5.
            Play.OneTurnFromNozzle(g, 2);
            Play.Press(Keys.A);
            Assert.Equal(2, g.levelFire);
            Assert.Equal(10, g.score);
            Assert.False(Play.Tile(g, 1, 2).water);
            Assert.Contains(Play.Get<Objects2D[]>(g, "chorros"), c => c != null && c.alive && c.position == Play.Tile(g, 5, 2).position);
        }

        [Fact]
        public void BonusOnTheWateredNozzleTakesEffect()
        {
            GameJuego g = Play.NewGame();
            Objects2D[] extras = Play.Get<Objects2D[]>(g, "extras");
            // The extinguisher cools the fire by one more and is used up.
            Play.DryBoard(g);
            // Three flames, minus one for the water and one for the bonus, leaves 1.
            extras[0].position = Play.Tile(g, 5, 0).position;
            extras[0].alive = true;
            Play.OneTurnFromNozzle(g, 0);
            Play.Press(Keys.A);
            Assert.Equal(1, g.levelFire);
            Assert.False(extras[0].alive);
            // The bad nozzle adds the flame back and stays.
            Play.DryBoard(g);
            // One flame out and one back keeps levelFire at 1.
            extras[3].position = Play.Tile(g, 5, 1).position;
            extras[3].alive = true;
            Play.OneTurnFromNozzle(g, 1);
            Play.Press(Keys.A);
            Assert.Equal(1, g.levelFire);
            Assert.True(extras[3].alive);
        }

        [Fact]
        public void FireGrowsOnTheLevelsClockAndTwiceAsSlowWithTheGauge()
        {
            GameJuego g = Play.NewGame();
            Play.Do(() =>
            {
                // On level 4, 7 seconds is too early and 8 adds a flame, takes 5 points (10 to 5)
                // and zeroes the clock.
                g.Level = 4;
                g.score = 10;
                Play.Set(g, "timeSecond", 7);
                g.levelUp();
                Assert.Equal(3, g.levelFire);
                Play.Set(g, "timeSecond", 8);
                g.levelUp();
                Assert.Equal(4, g.levelFire);
                Assert.Equal(5, g.score);
                Assert.Equal(0, Play.Get<int>(g, "timeSecond"));
                // With slow set, the same level needs 16 seconds: 8 adds nothing and 16 raises it
                // to 5.
                Play.Set(g, "slow", true);
                Play.Set(g, "timeSecond", 8);
                g.levelUp();
                Assert.Equal(4, g.levelFire);
                Play.Set(g, "timeSecond", 16);
                g.levelUp();
                Assert.Equal(5, g.levelFire);
                // The siren sounds at nine flames and is stopped when the tenth ends the game.
                Musica.soundCue = true;
                g.levelFire = 8;
                Play.Set(g, "timeSecond", 16);
                g.levelUp();
                Assert.True(SirenPlaying());
                Play.Set(g, "timeSecond", 16);
                g.levelUp();
                Assert.False(SirenPlaying());
            });
        }

        static bool SirenPlaying()
        {
            // Reads the engine's private ActiveCues list, the only place here that shows which
            // cues are playing.
            AudioEngine engine = Play.Get<AudioEngine>(Play.Get<Musica>(Play.Game, "sonido"), "audioEngine");
            return Play.Get<List<Cue>>(engine, "ActiveCues").Exists(c => c.Name == "Siren" && c.IsPlaying);
        }

        [Fact]
        public void PuttingOutTheLastFlameLoadsTheNextLevelOnALargerGrid()
        {
            GameJuego g = Play.NewGame();
            try
            {
                // Without trial mode, level 7 loads instead of ending the game; finally restores
                // trial mode for the other tests.
                Guide.IsTrialMode = false;
                Play.PutOutTheLastFlame(g, 6);
                Assert.Equal(7, g.Level);
                Assert.False(g.perdio);
                // Level 7 has 8 rows and 10 columns, so the far corner is column 9 row 7.
                Assert.Equal(8, Play.Get<int>(g, "filas"));
                Assert.Equal(10, Play.Get<int>(g, "columnas"));
                Assert.NotNull(Play.Tile(g, 9, 7));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void OnlineTableKeepsFiftyRowsInOrderWithTheHigherLevelFirstOnATie()
        {
            Play.ResetTables();
            // Menu signs in and picks storage before SetNewScore writes remoteScores.sav.
            Play.Menu();
            Play.Do(() =>
            {
                // Three 40s at levels 3, 2 and 5, then a 90: the file should list 90, then the 40s
                // by level 5, 3, 2, then the first default row.
                Global.SetNewScore(PlayerIndex.One, 40, "3");
                Global.SetNewScore(PlayerIndex.One, 40, "2");
                Global.SetNewScore(PlayerIndex.One, 40, "5");
                Global.SetNewScore(PlayerIndex.One, 90, "1");
            });
            string[] rows = File.ReadAllLines(Path.Combine(Play.Storage, "remoteScores.sav"));
            // The table stays at 50 rows after four inserts.
            Assert.Equal(50, rows.Length);
            string me = Environment.UserName;
            Assert.Equal(new[] { "0;" + me + ";90;1", "0;" + me + ";40;5", "0;" + me + ";40;3", "0;" + me + ";40;2", "0;FireUp;1;1" }, rows[0..5]);
            Play.ResetTables();
        }

        [Fact]
        public void ResultBelowBothTablesChangesNeither()
        {
            Play.ResetTables();
            Play.Menu();
            Directory.CreateDirectory(Play.Storage);
            string remote = Path.Combine(Play.Storage, "remoteScores.sav");
            // Every row in both tables is 100, so a 50 cannot rank.
            string[] full = new string[50];
            for (int i = 0; i < 50; i++)
            {
                full[i] = "0;Ann;100;1";
                Save.best[i] = "100";
            }
            File.WriteAllLines(remote, full);
            Play.FinishGame(50, 2);
            Assert.Equal(full, File.ReadAllLines(remote));
            // The local file is never written, and the remote one keeps every row.
            Assert.False(File.Exists(Path.Combine(Play.Storage, "GameData.sav")));
            Assert.Equal("100", Save.best[49]);
            Play.ResetTables();
        }
    }
}
