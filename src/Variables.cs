/*
 * Holds the game's shared static state: fonts and textures, a shared Random, the storage container
 * name, the controlling pad and the GAME screen string. The constructor fills every font and
 * texture field through FireUp.c.Load, so those fields stay null until it has run, and it picks
 * the language-dependent screens by the Spanish flag. ControlSelect lets whichever pad presses
 * Start take control and hands over to Save by setting GAME to "Save" with a load requested. buy
 * then uses that pad to open the marketplace or a sign-in pane.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Input;

namespace Fire_Up
{
    class Variables
    {
        //Culture && Language
        public static bool Spanish = false;

        //Fonts
        public static SpriteFont font1;
        public static SpriteFont font2;
        public static SpriteFont font3;
        public static SpriteFont font4;
        public static SpriteFont font5;
        public static SpriteFont font6;
        public static SpriteFont font7;
        public static SpriteFont font8;
        public static SpriteFont font9;

        //Textures
        public static Texture2D disconnect;
        public static Texture2D MusicPanel;
        public static Texture2D TorvaLin;
        public static Texture2D inicio;
        public static Texture2D controlConect, controlDisconect;
        public static Texture2D save;
        public static Texture2D start, win, menu, options, salir, play;

        public static Texture2D llama;
        public static Texture2D buttonA;
        public static Texture2D buttonB;
        public static Texture2D buttonX;
        public static Texture2D buttonY;
        public static Texture2D buttonStart;

        //Menu
        public static Texture2D creditos;
        public static Texture2D comoJugar;
        public static Texture2D botones;
        public static Texture2D musica;

        //Settings
        public static Texture2D game;
        public static Texture2D buyX, highScoreY, fireUpWord, musicOnOff;

        //Commands
        public static Random r = new Random();
        /// <summary>
        /// Container name that Save opens for both GameData.sav and remoteScores.sav.
        /// </summary>
        public static string deviceStorage = "FireUp";

        //Control
        public static PlayerIndex controlPlayer = PlayerIndex.One;
        /// <summary>
        /// Both are sampled from pad One when the class is first used, whatever controlPlayer later
        /// becomes.
        /// </summary>
        public static GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
        public static GamePadState previousGamePadState = GamePad.GetState(PlayerIndex.One);
        /// <summary>
        /// Screen state as a string; the shown code sets it to "inicio" at start, "Save" in
        /// ControlSelect and "menu" in Save.saveUpdate.
        /// </summary>
        public static string GAME = "inicio", menuOption = "menu";

        //Variables  
        public static bool exit = false;
        public static bool musicaBoton = false;
        public static int disconectInt = 0;
        public static int menuOptionNum = 1;

        public Variables()
        {
            //Language
            if (System.Globalization.CultureInfo.CurrentCulture.EnglishName.StartsWith("Spanish"))
                Spanish = true;

            //Load Fonts
            Spanish = false;
            // The constructor has no catch, so if one Load call throws for a missing asset, it
            // stops there and the fields after it stay null.
            font1 = FireUp.c.Load<SpriteFont>("Fonts\\gamefont");
            font2 = FireUp.c.Load<SpriteFont>("Fonts\\menufont");
            font3 = FireUp.c.Load<SpriteFont>("Fonts\\arial");
            font4 = FireUp.c.Load<SpriteFont>("Fonts\\UiFont");
            font5 = FireUp.c.Load<SpriteFont>("Fonts\\HUDFont");
            font6 = FireUp.c.Load<SpriteFont>("Fonts\\Small");
            font7 = FireUp.c.Load<SpriteFont>("Fonts\\SmallArial");
            font8 = FireUp.c.Load<SpriteFont>("Fonts\\SpriteFont");
            font9 = FireUp.c.Load<SpriteFont>("Fonts\\TahomaFont");

            //Load Textures
            MusicPanel = FireUp.c.Load<Texture2D>("Sprites\\MusicPanel");
            disconnect = FireUp.c.Load<Texture2D>("Fondos\\disconnect1");
            TorvaLin = FireUp.c.Load<Texture2D>("Fondos\\TorvaLin");
            inicio = FireUp.c.Load<Texture2D>("Fondos\\inicio");
            save = FireUp.c.Load<Texture2D>("Fondos\\save");
            //Load Controls
            controlConect = FireUp.c.Load<Texture2D>("Sprites\\controlConect");
            controlDisconect = FireUp.c.Load<Texture2D>("Sprites\\controlDisconect");

            start = FireUp.c.Load<Texture2D>("Fondos\\Start");
            win = FireUp.c.Load<Texture2D>("Fondos\\Win");

            game = FireUp.c.Load<Texture2D>("Fondos\\GAME");
            musicOnOff = FireUp.c.Load<Texture2D>("Sprites\\musicOn");
            buttonA = FireUp.c.Load<Texture2D>("Sprites\\buttonA");
            buttonB = FireUp.c.Load<Texture2D>("Sprites\\buttonB");
            buttonX = FireUp.c.Load<Texture2D>("Sprites\\buttonX");
            buttonY = FireUp.c.Load<Texture2D>("Sprites\\buttonY");
            buttonStart = FireUp.c.Load<Texture2D>("Sprites\\buttonStart");
            menu = FireUp.c.Load<Texture2D>("Fondos\\mainMenu");
            options = FireUp.c.Load<Texture2D>("Fondos\\option");

            play = FireUp.c.Load<Texture2D>("Fondos\\play");
            llama = FireUp.c.Load<Texture2D>("Sprites\\fire");
            fireUpWord = FireUp.c.Load<Texture2D>("Sprites\\fireUpWord");

            //Load Language Dependent Images
            if (Spanish)
            {
                creditos = FireUp.c.Load<Texture2D>("Fondos\\CreditosS");
                botones = FireUp.c.Load<Texture2D>("Fondos\\BotonesS");
                comoJugar = FireUp.c.Load<Texture2D>("Fondos\\ComoJugarS");
                musica = FireUp.c.Load<Texture2D>("Fondos\\MusicaS");
                salir = FireUp.c.Load<Texture2D>("Fondos\\salirS");
                buyX = FireUp.c.Load<Texture2D>("Sprites\\unlockXS");
                highScoreY = FireUp.c.Load<Texture2D>("Sprites\\highScoreS");
            }
            else
            {
                creditos = FireUp.c.Load<Texture2D>("Fondos\\Creditos");
                botones = FireUp.c.Load<Texture2D>("Fondos\\Botones");
                comoJugar = FireUp.c.Load<Texture2D>("Fondos\\ComoJugar");
                musica = FireUp.c.Load<Texture2D>("Fondos\\Musica");
                salir = FireUp.c.Load<Texture2D>("Fondos\\salir");
                buyX = FireUp.c.Load<Texture2D>("Sprites\\unlockX");
                highScoreY = FireUp.c.Load<Texture2D>("Sprites\\highScore");
            }
        }//End Constructor

        //Control Select
        public void ControlSelect()
        {
            //Select control
            for (int i = 0; i <= 3; i++)
            {
                // Pads are polled from One to Four and the loop stops at the first Start press, so
                // if Two and Four press together, Two takes control.
                GamePadState state = GamePad.GetState((PlayerIndex)i);
                if (state.Buttons.Start == ButtonState.Pressed)
                {
                    // Save.saveUpdate passes this pad to the device selector, and buy checks this
                    // pad for a signed-in gamer.
                    Variables.controlPlayer = (PlayerIndex)i;
                    // Hands control to Save.saveUpdate, which reuses a still-connected device or
                    // asks for one, then sets GAME back to "menu".
                    Fire_Up.Save.GameLoadRequested = true;
                    GAME = "Save";
                    break;
                }
            }
        } //End ControlSelect

        //Buy full version from marketplace
        public static void buy()
        {
            try
            {
                // SignedInGamers gives null for a pad with nobody signed in, which sends control
                // to the sign-in branch.
                if (Gamer.SignedInGamers[controlPlayer] != null)
                {
                    // Guide screens are opened only while the Guide is closed, because showing one
                    // over another throws.
                    if (!Guide.IsVisible)
                        Guide.ShowMarketplace(controlPlayer);
                }
                else
                {
                    // ShowSignIn(1, true) shows one pane that lists online profiles only; any
                    // error from either branch is swallowed and the method just returns.
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(1, true);
                }
            }
            catch
            {
            }
        }//End BuyVersion
    }//End Variables
}
