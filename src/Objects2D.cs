/*
 * Bundles one 2D object's public state: texture, type string, water flag, position, rotation,
 * scale and alive flag, starting with no texture, at the origin, unrotated, scale 1 and not alive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Input;

namespace Fire_Up
{
    class Objects2D
    {
        public Texture2D model = null;
        public string tipo = "";
        public bool water = false;
        public Vector2 position = Vector2.Zero;
        public float rotation = 0;
        public float scale = 1.0f;
        public bool alive = false;

        public Objects2D()
        {
        }//End Constructor
    }//End Objects2D
}
