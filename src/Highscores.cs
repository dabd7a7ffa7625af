using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Input;

namespace Fire_Up
{
    /// <summary>
    /// Signature for handlers told when the score table changes, given the new top score.
    /// </summary>
    public delegate void HighscoresChanged(Highscores sender, Highscore highestScore);

    /// <summary>
    /// One row of the online table: a free first field, the gamertag, the score and the level.
    /// </summary>
    public class Highscore
    {
        public string Free = "0";
        public string Gamertag;
        public int Score;
        public string Level;
    }//End Highscore

    /// <summary>
    /// Keeps the online table of 50 rows, highest score first, in remoteScores.sav of its container
    /// on the storage device Save selected, one "a;b;c;d" line a row as Save.GetSavedRemoteData
    /// reads it. Exchanging rows with other consoles in a network session is not rebuilt.
    /// </summary>
    public class Highscores : GameComponent
    {
        string containerName;

        public Highscores(Game game, NetworkSessionProperties sessionProperties, string containerName) : base(game)
        {
            this.containerName = containerName;
            global::Highscores.Global.scores = this;
        }//End Constructor

        /// <summary>
        /// Puts the row in where it beats a stored score, as GameJuego.saved does for the local
        /// table, and drops the last row; a row below the table changes nothing.
        /// </summary>
        public void Add(Highscore score)
        {
            Save.GetSavedRemoteData();
            List<Highscore> table = new List<Highscore>();
            for (int i = 0; i < Save.remote.Length; i += 4)
                table.Add(new Highscore { Free = Save.remote[i], Gamertag = Save.remote[i + 1], Score = int.Parse(Save.remote[i + 2]), Level = Save.remote[i + 3] });
            int row = table.FindIndex(h => h.Score < score.Score || h.Score == score.Score && int.Parse(h.Level) <= int.Parse(score.Level));
            if (row < 0) return;
            table.Insert(row, score);
            table.RemoveAt(table.Count - 1);
            using (StorageContainer container = Save.device.OpenContainer(containerName))
            using (StreamWriter writer = new StreamWriter(Path.Combine(container.Path, "remoteScores.sav")))
            {
                foreach (Highscore h in table)
                    writer.WriteLine(h.Free + ";" + h.Gamertag + ";" + h.Score + ";" + h.Level);
            }
        }//End Add
    }//End Highscores
}

namespace Highscores
{
    /// <summary>
    /// Hands a finished game's result to the Highscores component.
    /// </summary>
    public static class Global
    {
        internal static Fire_Up.Highscores scores;

        public static void SetNewScore(PlayerIndex player, int score, string level)
        {
            scores.Add(new Fire_Up.Highscore { Gamertag = Gamer.SignedInGamers[player].Gamertag, Score = score, Level = level });
        }//End SetNewScore
    }//End Global
}
