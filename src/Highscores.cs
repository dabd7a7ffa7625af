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
}
