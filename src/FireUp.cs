/*
 * Runs an XNA game as a string-keyed screen machine: Variables.GAME picks the screen ("inicio",
 * "Save", "game", "menu", "Scores") and Variables.menuOption picks the page inside the menu. Each
 * Update reads the pad of Variables.controlPlayer and compares it with the previous frame's state,
 * so presses act once per push. It then hands control to Inicio, Save or GameJuego, or handles
 * menu and score input itself. Draw uses the same keys to choose what to render. Initialize builds
 * the helpers before base.Initialize calls LoadContent, which sets viewportRect, the base for the
 * menu layout. Holding the left trigger diverts input to the Musica panel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Fire_Up {
    /// <summary>
    /// Holds the per-screen helpers and the layout state for the menu and the score table; the
    /// screen and page keys themselves live in static members of Variables.
    /// </summary>
    public class FireUp : Game
    {
        /// <summary>
        /// Created in the constructor, before the device exists, so the preferred back buffer size
        /// set there takes effect when the device is built.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Created in LoadContent; Draw opens and closes it once per frame, and every screen draws
        /// inside that one batch.
        /// </summary>
        SpriteBatch spriteBatch;

        /// <summary>
        /// Full-screen rectangle taken from the real viewport in LoadContent. It is the destination
        /// for every full-screen background and the base for the menu's x positions. It is static
        /// so other classes can read it.
        /// </summary>
        public static Rectangle viewportRect;
        /// <summary>
        /// The same ContentManager as Content, stored statically in the constructor after its root
        /// directory is set, so other classes can load assets.
        /// </summary>
        public static ContentManager c;
        /// <summary>
        /// Overwritten at the start of every Update with that frame's GameTime, so static readers
        /// see the current frame's timing.
        /// </summary>
        public static GameTime gt;

        Variables v;
        /// <summary>
        /// Music helper: musicInit runs in Initialize and musicLoad in LoadContent. musicUpdate
        /// runs only while the left trigger is fully held, and musicDraw runs at the end of every
        /// Draw so its panel sits on top.
        /// </summary>
        Musica sonido;
        Inicio inicio;
        Save save;
        /// <summary>
        /// Updated and drawn only while GAME is "game"; choosing Play in the menu resets its fields
        /// and loads level 1.
        /// </summary>
        GameJuego game;

        /// <summary>
        /// Gate on menu A and B presses. Leaving Scores with B clears it, and the end of the menu
        /// block sets it back to true, so A and B are ignored for the first menu frame after that
        /// return.
        /// </summary>
        public static bool entra = true;

        /// <summary>
        /// X positions of the three main menu labels. Each rests at Width/6 and slides right by at
        /// most 100 px, one pixel per frame, while its entry is selected. For a width of 1280 that
        /// is 213 to 313.
        /// </summary>
        int intMenu1;
        int intMenu2;
        int intMenu3;

        /// <summary>
        /// Same sliding scheme for the four options labels, based on Width/4. For a width of 1280
        /// that is 320 to 420.
        /// </summary>
        int intOption1;
        int intOption2;
        int intOption3;
        int intOption4;

        /// <summary>
        /// True shows the local table from Save.best; false shows the global table from
        /// Save.remote.
        /// </summary>
        bool hsLocal = true;
        /// <summary>
        /// Exclusive end rank of the ten-row page in the score table. It stays between 10 and 50 in
        /// steps of 10, so there are five pages: ranks 1-10 through 41-50.
        /// </summary>
        int hsInt = 10;
        
        public FireUp()
        {
            graphics = new GraphicsDeviceManager(this);

            // Added to Components, so base.Initialize, Update and Draw drive this component
            // together with the game.
            this.Components.Add(new Highscores(this, null, "FireUp"));

            Content.RootDirectory = "Content";

            // Gamer services must run for the Gamer.SignedInGamers and Guide calls made in Update
            // and Draw.
            this.Components.Add(new GamerServicesComponent(this));

            c = Content;

            // Only a preferred size. Layout derived from viewportRect follows the real viewport,
            // but text rows are drawn at fixed y pixels between 80 and 500.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
        }

        /// <summary>
        /// The helpers are created before base.Initialize, because base.Initialize calls
        /// LoadContent, which uses sonido.
        /// </summary>
        protected override void Initialize()
        {
            v = new Variables();

            sonido = new Musica();
            // musicInit has to run here, before musicLoad is called from LoadContent.
            sonido.musicInit();

            inicio = new Inicio();
            save = new Save();
            game = new GameJuego();

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Read from the device once its viewport exists; every later layout calculation uses
            // this value.
            viewportRect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width,
            graphics.GraphicsDevice.Viewport.Height);

            // Chained assignment puts all three labels at their resting x position; Update then
            // slides them.
            intMenu3 = intMenu2 = intMenu1 = viewportRect.Width / 6;

            // The four options labels likewise start at rest, one quarter of the width from the
            // left.
            intOption4 = intOption3 = intOption2 = intOption1 = viewportRect.Width / 4;

            // Loads the music assets only after musicInit has prepared the helper in Initialize.
            sonido.musicLoad();
        }

        protected override void UnloadContent()
        {
        }

        //-----------------detects if is connected controller------------------------

        protected override void Update(GameTime gameTime)
        {
            // Published first so that any static reader during this frame's updates sees the
            // current time.
            gt = gameTime;
            /***********detects if is connected controller************/
            Variables.gamePadState = GamePad.GetState(Variables.controlPlayer); /*******detects if is connected controller*****/
            // The disconnect animation advances only on the title screen while the pad is
            // unplugged; the empty branch means every other case does nothing here.
            if (Variables.gamePadState.IsConnected || Variables.GAME != "inicio")
            {
            }
            else
            {
                // The counter cycles the overlay through four images. Values 2-11 show the first,
                // 12-21 the second, 22-31 the third, and 32-42 the fourth. At 42 it resets to 1,
                // and the next frame (2) shows the first image again. ContentManager caches loaded
                // assets by name, so repeat loads return the already loaded texture.
                Variables.disconectInt++;
                if (Variables.disconectInt > 1) Variables.disconnect = Content.Load<Texture2D>("Fondos/disconnect1");
                if (Variables.disconectInt > 11) Variables.disconnect = Content.Load<Texture2D>("Fondos/disconnect2");
                if (Variables.disconectInt > 21) Variables.disconnect = Content.Load<Texture2D>("Fondos/disconnect3");
                if (Variables.disconectInt > 31) Variables.disconnect = Content.Load<Texture2D>("Fondos/disconnect4");
                if (Variables.disconectInt > 41) Variables.disconectInt = 1;
            }
            // If no gamer is signed in at the controlling index, any screen other than Save and
            // the title screen jumps back to the title screen, and the menu page resets to the
            // main list.
            if(Gamer.SignedInGamers[Variables.controlPlayer] == null && Variables.GAME != "Save"  && Variables.GAME != "inicio") { Variables.GAME = "inicio"; Variables.menuOption = "menu"; }
            /***********detects if is connected controller************/

            if (Variables.gamePadState.Triggers.Left == 1)
            {
                // While the left trigger is fully held (exactly 1), only the music panel reads
                // input, and every screen's input is skipped. The game timer update below this
                // branch still runs.
                sonido.musicUpdate();
            }
            else
            {
                // The panel is hidden on every frame the trigger is not fully held, so it shows
                // only while the trigger is held.
                Musica.showPanel = false;

                /*****************Inicio********************/
                if (Variables.GAME == "inicio") { inicio.inicioUpdate(); }
                /*****************Save********************/
                if (Variables.GAME == "Save") { save.saveUpdate(); }
                /*****************Game********************/
                if (Variables.GAME == "game") { game.gameUpdate(); }

                //*****************Menu********************//
                if (Variables.GAME == "menu")
                {

                    // An up press is a new D-pad press, or the stick's Y reaching exactly 1 from
                    // below; partial tilts never count. && binds tighter than ||. The screen
                    // checks above are separate ifs, so a screen update that switches GAME to
                    // "menu" lets this block run in the same frame.
                    if (Variables.gamePadState.DPad.Up == ButtonState.Pressed && Variables.previousGamePadState.DPad.Up == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.Y == 1 && Variables.previousGamePadState.ThumbSticks.Left.Y < 1)
                    {
                        Musica.SoundMove();
                        // Wraparound applies only on the main list (1..3) and the options list
                        // (1..4); in "play" the number just changes.
                        if (Variables.menuOption == "play" || Variables.menuOption == "menu" || Variables.menuOption == "option" )
                        {
                            Variables.menuOptionNum--;
                            // Example: on the main list with entry 1 selected, Up gives 0, which
                            // wraps to 3, "Exit".
                            if (Variables.menuOption == "menu" && Variables.menuOptionNum == 0) Variables.menuOptionNum = 3;

                            if (Variables.menuOption == "option" && Variables.menuOptionNum == 0) Variables.menuOptionNum = 4;
                        }
                    }

                    // A down press mirrors the up test: a new D-pad press, or the stick's Y
                    // reaching exactly -1.
                    if (Variables.gamePadState.DPad.Down == ButtonState.Pressed && Variables.previousGamePadState.DPad.Down == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.Y == -1 && Variables.previousGamePadState.ThumbSticks.Left.Y > -1) 
                    {
                        Musica.SoundMove();
                        if (Variables.menuOption == "play" || Variables.menuOption == "menu" || Variables.menuOption == "option") 
                        {
                            Variables.menuOptionNum++;
                            // Example: with entry 3 selected, Down gives 4, which wraps to 1; on
                            // the options list 5 wraps to 1.
                            if (Variables.menuOption == "menu" && Variables.menuOptionNum == 4) Variables.menuOptionNum = 1;

                            if (Variables.menuOption == "option" && Variables.menuOptionNum == 5) Variables.menuOptionNum = 1;
                        }
                    }

                    // The page checks below run in sequence, so their order decides what happens
                    // in a single press.
                    if (Variables.gamePadState.Buttons.A == ButtonState.Pressed && Variables.previousGamePadState.Buttons.A == ButtonState.Released && entra)
                    {
                        Musica.SoundA();
                        // Each options entry opens its page, which shows as a full-screen image
                        // until B returns to the list.
                        if(Variables.menuOption == "option")
                        {
                            if(Variables.menuOptionNum == 1) Variables.menuOption = "como";
                            if(Variables.menuOptionNum == 2) Variables.menuOption = "botones";
                            if(Variables.menuOptionNum == 3) Variables.menuOption = "musica";
                            if(Variables.menuOptionNum == 4) Variables.menuOption = "creditos";
                        }
                        // This check comes before the main-list check. Choosing Exit therefore
                        // only shows the salir page, and a second A press on that page is what
                        // calls Exit().
                        if(Variables.menuOption == "salir")
                        {
                            Exit();
                        }
                        // After a choice the cursor resets to 1, so the options list opens on its
                        // first entry.
                        if (Variables.menuOption == "menu")
                        {
                            if(Variables.menuOptionNum == 1) Variables.menuOption = "play";
                            if(Variables.menuOptionNum == 2) Variables.menuOption = "option";
                            if(Variables.menuOptionNum == 3) Variables.menuOption = "salir";
                            Variables.menuOptionNum = 1;
                        }
                        // This check follows the main-list block. Picking Play therefore starts
                        // the game in the same press: it resets GameJuego, loads the level, and
                        // puts the menu page back on the main list for the next visit.
                        if(Variables.menuOption == "play")
                        {
                            game.Level = 1;
                            game.levelFire = 3;
                            game.perdio = false;
                            game.paused = false;
                            game.score = 0;
                            // The hero starts 64 px to the right of the level's start point.
                            game.marca.position = new Vector2(game.inicioX + 64, game.inicioY); /***Posición de inicio del protagonista***/
                            game.nullTime(); /***resetea el tiempo trancurrido***/
                            game.cargarLevel(Content);
                            Variables.GAME = "game";
                            Variables.menuOption = "menu";
                        }
                    }

                    // B moves back one level. The checks are ordered so that a page set by an
                    // earlier check never matches a later one.
                    if (Variables.gamePadState.Buttons.B == ButtonState.Pressed && Variables.previousGamePadState.Buttons.B == ButtonState.Released && entra) 
                    {
                        Musica.SoundB();
                        if (Variables.menuOption == "menu")
                        {
                            // Back from the main list goes to the title screen; menuOption stays
                            // "menu".
                            Variables.GAME = "inicio";
                            Variables.menuOptionNum = 1;
                        }
                        if (Variables.menuOption == "option")
                        {
                            // Returning from options puts the cursor back on "Help & Options",
                            // entry 2.
                            Variables.menuOptionNum = 2;
                            Variables.menuOption = "menu";
                        }
                        if (Variables.menuOption == "play")
                        {
                            Variables.menuOptionNum = 1;
                            Variables.menuOption = "menu";
                        }
                        // The four detail pages go back to the options list with menuOptionNum
                        // unchanged, so the cursor stays on the entry just viewed.
                        if(Variables.menuOption == "como" || Variables.menuOption == "botones" || Variables.menuOption == "musica" || Variables.menuOption == "creditos")
                            Variables.menuOption = "option";
                        if(Variables.menuOption == "salir")
                        {
                            // Leaving the exit page puts the cursor back on "Exit", entry 3.
                            Variables.menuOptionNum = 3;
                            Variables.menuOption = "menu";
                        }
                    }

                    // Y ignores entra. It opens the score screen only on the main list and only
                    // when Save.saveOption is set, fetching remote data first. The sound plays on
                    // every Y press.
                    if (Variables.gamePadState.Buttons.Y == ButtonState.Pressed && Variables.previousGamePadState.Buttons.Y == ButtonState.Released)
                    {
                        if (Save.saveOption == true && Variables.menuOption == "menu")
                        {
                            Save.GetSavedRemoteData();
                            Variables.GAME = "Scores";
                        }
                        Musica.SoundA();
                    }
                    // The buy prompt works only in trial mode and only on the main list; Draw
                    // shows the X prompt under the same trial check.
                    if (Variables.gamePadState.Buttons.X == ButtonState.Pressed && Variables.previousGamePadState.Buttons.X == ButtonState.Released)
                    {
                        if (Guide.IsTrialMode && Variables.menuOption == "menu")
                        {
                            Variables.buy();
                            Musica.SoundA();
                        }
                    }

                    // Runs every menu frame. The selected label moves 1 px right until it is 100
                    // px past rest, and the others move 1 px back. Example: after the cursor
                    // leaves a label at 313, that label needs 100 frames to return to 213.
                    if (Variables.menuOption == "menu")
                    {
                        if (Variables.menuOptionNum == 1 && intMenu1 < viewportRect.Width / 6 + 100) intMenu1++; else if (Variables.menuOptionNum != 1 && intMenu1 > viewportRect.Width / 6) intMenu1--;

                        if (Variables.menuOptionNum == 2 && intMenu2 < viewportRect.Width / 6 + 100) intMenu2++; else if (Variables.menuOptionNum != 2 && intMenu2 > viewportRect.Width / 6) intMenu2--;
                        
                        if (Variables.menuOptionNum == 3 && intMenu3 < viewportRect.Width / 6 + 100) intMenu3++; else if (Variables.menuOptionNum != 3 && intMenu3 > viewportRect.Width / 6) intMenu3--;
                    }

                    if(Variables.menuOption == "option")
                    {
                        // Same one-pixel slide for the options labels, measured from Width/4.
                        if (Variables.menuOptionNum == 1 && intOption1 < viewportRect.Width / 4 + 100) intOption1++; else if (Variables.menuOptionNum != 1 && intOption1 > viewportRect.Width / 4) intOption1--;

                        if (Variables.menuOptionNum == 2 && intOption2 < viewportRect.Width / 4 + 100) intOption2++; else if (Variables.menuOptionNum != 2 && intOption2 > viewportRect.Width / 4) intOption2--;

                        if (Variables.menuOptionNum == 3 && intOption3 < viewportRect.Width / 4 + 100) intOption3++; else if (Variables.menuOptionNum != 3 && intOption3 > viewportRect.Width / 4) intOption3--;

                        if (Variables.menuOptionNum == 4 && intOption4 < viewportRect.Width / 4 + 100) intOption4++; else if (Variables.menuOptionNum != 4 && intOption4 > viewportRect.Width / 4) intOption4--;
                    }

                    // Reset at the end of each menu frame so that A and B work again from the next
                    // frame on.
                    entra = true;
                }
                //*****************Menu********************//

                /***********************score********************************/
                if (Variables.GAME == "Scores")
                {                   
                    // Leaving the scores resets the view to the local table, first page, for the
                    // next visit, and blocks menu A and B for one frame through entra.
                    if (Variables.gamePadState.Buttons.B == ButtonState.Pressed && Variables.previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        Variables.GAME = "menu";
                        entra = false;
                        hsInt = 10;
                        hsLocal = true;
                        Musica.SoundB();
                    }

                    // Switching between the local and global tables always goes back to the first
                    // page.
                    if (Variables.gamePadState.Buttons.X == ButtonState.Pressed && Variables.previousGamePadState.Buttons.X == ButtonState.Released)
                    {
                        if (hsLocal) hsLocal = false;
                        else hsLocal = true;
                        hsInt = 10;
                        Musica.SoundA();
                    }

                    // A right press is a new D-pad or right-bumper press, or the stick's X
                    // crossing 0.8. The guard stops paging at 50; the sound plays even on the last
                    // page.
                    if (Variables.gamePadState.DPad.Right == ButtonState.Pressed && Variables.previousGamePadState.DPad.Right == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.X >= 0.8 && Variables.previousGamePadState.ThumbSticks.Left.X < 0.8 || Variables.gamePadState.Buttons.RightShoulder == ButtonState.Pressed && Variables.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                    {
                        Musica.SoundGiroR();
                        if (hsInt <= 40) hsInt += 10;
                    }

                    if (Variables.gamePadState.DPad.Left == ButtonState.Pressed && Variables.previousGamePadState.DPad.Left == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.X <= -0.8 && Variables.previousGamePadState.ThumbSticks.Left.X > -0.8 || Variables.gamePadState.Buttons.LeftShoulder == ButtonState.Pressed && Variables.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                    {
                        Musica.SoundGiroL();
                        // The guard keeps the page at 10 or above, the first page; the sound still
                        // plays there.
                        if (hsInt >= 20) hsInt -= 10;
                    }
                }
                /***********************score********************************/


            }/*******musicUpdate*****/

            
            /*****************Game********************/
            if (Variables.GAME == "game") { game.updateTime(gameTime); }

            // The state is saved only after every check this frame, so each edge test compares
            // against the last frame. Saving it earlier would make new presses look already held.
            Variables.previousGamePadState = Variables.gamePadState;
            // Also updates the registered components, including the high-score and gamer-services
            // components.
            base.Update(gameTime);
        }

        /// <summary>
        /// Everything is drawn in one batch, in order, so later draws cover earlier ones. The
        /// disconnect overlay covers the title screen, and the music panel is drawn last on top of
        /// all screens.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
			// The white clear shows through wherever a screen does not cover the whole viewport.
			GraphicsDevice.Clear(Color.White);     

            spriteBatch.Begin();

            if(Variables.GAME == "inicio") { inicio.inicioDraw(spriteBatch); }
            if(Variables.GAME == "game") { game.gameDraw(spriteBatch); }
            if(Variables.GAME == "Save") 
            {
                // The Save screen is a full-screen background with fixed "Saving..." text; its
                // logic runs in save.saveUpdate.
                spriteBatch.Draw(Variables.save, viewportRect, Color.White);
                spriteBatch.DrawString(Variables.font1, "Saving...", new Vector2(800, 600), Color.White);
            }
            /*************controler disconnect*************/
            if (Variables.gamePadState.IsConnected || Variables.GAME != "inicio")
            {
            }
            else
            {
                // Drawn only on the title screen while the pad is unplugged, using the frame image
                // chosen in Update.
                spriteBatch.Draw(Variables.disconnect, viewportRect, Color.White);
            }
            /*************controler disconnect*************/

            //*****************Menu********************//
            if (Variables.GAME == "menu")
            {
                if(Variables.menuOption == "menu")
                {
                    // Each label is drawn twice: black at (x+1, y-3), then white at (x, y), which
                    // gives a drop shadow. The x values are the sliding positions from Update.
                    spriteBatch.Draw(Variables.menu, viewportRect, Color.White);

                    if (Variables.Spanish)
                    {
                        spriteBatch.DrawString(Variables.font9, "Jugar", new Vector2(intMenu1 + 1, 197), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Jugar", new Vector2(intMenu1, 200), Color.White);
                        spriteBatch.DrawString(Variables.font9, "Ayuda & Opciones", new Vector2(intMenu2 + 1, 297), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Ayuda & Opciones", new Vector2(intMenu2, 300), Color.White);
                        spriteBatch.DrawString(Variables.font9, "Salir", new Vector2(intMenu3 + 1, 397), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Salir", new Vector2(intMenu3, 400), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(Variables.font9, "Play", new Vector2(intMenu1 + 1, 197), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Play", new Vector2(intMenu1, 200), Color.White);
                        spriteBatch.DrawString(Variables.font9, "Help & Options", new Vector2(intMenu2 + 1, 297), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Help & Options", new Vector2(intMenu2, 300), Color.White);
                        spriteBatch.DrawString(Variables.font9, "Exit", new Vector2(intMenu3 + 1, 397), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Exit", new Vector2(intMenu3, 400), Color.White);
                    }

                    // The flame marker sits 50 px left of the selected label and slides with it.
                    if (Variables.menuOptionNum == 1) spriteBatch.Draw(Variables.llama, new Vector2(intMenu1 - 50, 200), Color.White);
                    if (Variables.menuOptionNum == 2) spriteBatch.Draw(Variables.llama, new Vector2(intMenu2 - 50, 300), Color.White);
                    if (Variables.menuOptionNum == 3) spriteBatch.Draw(Variables.llama, new Vector2(intMenu3 - 50, 400), Color.White);

                    // The buy prompt appears only in trial mode; the high-score prompt always
                    // appears, even when Y would do nothing because Save.saveOption is off.
                    if (Guide.IsTrialMode) spriteBatch.Draw(Variables.buyX, new Vector2(viewportRect.Width / 6 + 400, 500), Color.White);
                    spriteBatch.Draw(Variables.highScoreY, new Vector2(viewportRect.Width / 6, 500), Color.White);

                    spriteBatch.Draw(Variables.fireUpWord, new Vector2(viewportRect.Width / 6 + 100, 50), Color.White);
                }
                if(Variables.menuOption == "option")
                {
                    // The options list uses the same shadow scheme as the main list, with DarkCyan
                    // text.
                    spriteBatch.Draw(Variables.options, viewportRect, Color.White);

                    if (Variables.Spanish)
                    {
                        spriteBatch.DrawString(Variables.font9, "Como Jugar", new Vector2(intOption1 + 1, 197), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Como Jugar", new Vector2(intOption1, 200), Color.DarkCyan);
                        spriteBatch.DrawString(Variables.font9, "Botones", new Vector2(intOption2 + 1, 297), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Botones", new Vector2(intOption2, 300), Color.DarkCyan);
                        spriteBatch.DrawString(Variables.font9, "Musica", new Vector2(intOption3 + 1, 397), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Musica", new Vector2(intOption3, 400), Color.DarkCyan);
                        spriteBatch.DrawString(Variables.font9, "Creditos", new Vector2(intOption4 + 1, 497), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Creditos", new Vector2(intOption4, 500), Color.DarkCyan);
                    }
                    else
                    {
                        spriteBatch.DrawString(Variables.font9, "How To Play", new Vector2(intOption1 + 1, 197), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "How To Play", new Vector2(intOption1, 200), Color.DarkCyan);
                        spriteBatch.DrawString(Variables.font9, "Buttons", new Vector2(intOption2 + 1, 297), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Buttons", new Vector2(intOption2, 300), Color.DarkCyan);
                        spriteBatch.DrawString(Variables.font9, "Music", new Vector2(intOption3 + 1, 397), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Music", new Vector2(intOption3, 400), Color.DarkCyan);
                        spriteBatch.DrawString(Variables.font9, "Credits", new Vector2(intOption4 + 1, 497), Color.Black);
                        spriteBatch.DrawString(Variables.font9, "Credits", new Vector2(intOption4, 500), Color.DarkCyan);
                    }

                    if (Variables.menuOptionNum == 1) spriteBatch.Draw(Variables.llama, new Vector2(intOption1 - 50, 200), Color.White);
                    if (Variables.menuOptionNum == 2) spriteBatch.Draw(Variables.llama, new Vector2(intOption2 - 50, 300), Color.White);
                    if (Variables.menuOptionNum == 3) spriteBatch.Draw(Variables.llama, new Vector2(intOption3 - 50, 400), Color.White);
                    if (Variables.menuOptionNum == 4) spriteBatch.Draw(Variables.llama, new Vector2(intOption4 - 50, 500), Color.White);
                }
                // Detail pages are single full-screen images; input on them is handled only by the
                // B back path.
                if(Variables.menuOption == "como") spriteBatch.Draw(Variables.comoJugar, viewportRect, Color.White);
                if(Variables.menuOption == "botones") spriteBatch.Draw(Variables.botones, viewportRect, Color.White);
                if(Variables.menuOption == "musica") spriteBatch.Draw(Variables.musica, viewportRect, Color.White);
                if(Variables.menuOption == "creditos") spriteBatch.Draw(Variables.creditos, viewportRect, Color.White);
                if(Variables.menuOption == "salir") spriteBatch.Draw(Variables.salir, viewportRect, Color.White);
            }
            //*****************Menu********************//

            /************************score*****************************/
            if (Variables.GAME == "Scores")
            {
                // The score screen reuses Variables.game as its background; headers use a fuchsia
                // shadow offset by 3 px.
                spriteBatch.Draw(Variables.game, viewportRect, Color.White);

                if (Variables.Spanish)
                {
                    if (hsLocal)
                    {
                        spriteBatch.DrawString(Variables.font1, "Marcadores Locales", new Vector2(200 + 3, 80 + 3), Color.Fuchsia);
                        spriteBatch.DrawString(Variables.font1, "Marcadores Locales", new Vector2(200, 80), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(Variables.font1, "Marcadores Globales", new Vector2(200 + 3, 80 + 3), Color.Fuchsia);
                        spriteBatch.DrawString(Variables.font1, "Marcadores Globales", new Vector2(200, 80), Color.Black);
                    }
                    spriteBatch.DrawString(Variables.font1, "#", new Vector2(150 + 3, 150 + 3), Color.Fuchsia);
                    spriteBatch.DrawString(Variables.font1, "Gamertag", new Vector2(200 + 3, 150 + 3), Color.Fuchsia);
                    spriteBatch.DrawString(Variables.font1, "Puntos", new Vector2(500 + 3, 150 + 3), Color.Fuchsia);
                    spriteBatch.DrawString(Variables.font1, "Nivel", new Vector2(700 + 3, 150 + 3), Color.Fuchsia);

                    spriteBatch.DrawString(Variables.font1, "#", new Vector2(150, 150), Color.Black);
                    spriteBatch.DrawString(Variables.font1, "Gamertag", new Vector2(200, 150), Color.Black);
                    spriteBatch.DrawString(Variables.font1, "Puntos", new Vector2(500, 150), Color.Black);
                    spriteBatch.DrawString(Variables.font1, "Nivel", new Vector2(700, 150), Color.Black);
                }
                else
                {
                    if (hsLocal)
                    {
                        spriteBatch.DrawString(Variables.font1, "Local Highscores", new Vector2(200 + 3, 80 + 3), Color.Fuchsia);
                        spriteBatch.DrawString(Variables.font1, "Local Highscores", new Vector2(200, 80), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(Variables.font1, "Global Highscores", new Vector2(200 + 3, 80 + 3), Color.Fuchsia);
                        spriteBatch.DrawString(Variables.font1, "Global Highscores", new Vector2(200, 80), Color.Black);
                    }
                    spriteBatch.DrawString(Variables.font1, "#", new Vector2(150 + 3, 150 + 3), Color.Fuchsia);
                    spriteBatch.DrawString(Variables.font1, "Gamertag", new Vector2(200 + 3, 150 + 3), Color.Fuchsia);
                    spriteBatch.DrawString(Variables.font1, "Score", new Vector2(500 + 3, 150 + 3), Color.Fuchsia);
                    spriteBatch.DrawString(Variables.font1, "Level", new Vector2(700 + 3, 150 + 3), Color.Fuchsia);

                    spriteBatch.DrawString(Variables.font1, "#", new Vector2(150, 150), Color.Black);
                    spriteBatch.DrawString(Variables.font1, "Gamertag", new Vector2(200, 150), Color.Black);
                    spriteBatch.DrawString(Variables.font1, "Score", new Vector2(500, 150), Color.Black);
                    spriteBatch.DrawString(Variables.font1, "Level", new Vector2(700, 150), Color.Black);
                }

                // Row counter: row n of the page is drawn at y = 200 + 35n, so ten rows reach y =
                // 515.
                int hsVerInt = 0;
                if (hsLocal)
                {
                    // Local rows hsInt-10 to hsInt-1 are ranks hsInt-9 to hsInt. Save.best holds
                    // scores at i, levels at i+50 and gamertags at i+100. Example: hsInt 20 reads
                    // best[10..19], best[60..69] and best[110..119].
                    for (int hsInt2 = hsInt - 10; hsInt2 < hsInt; hsInt2++)
                    {
                        spriteBatch.DrawString(Variables.font1, (hsInt2 + 1).ToString(), new Vector2(150, 200 + hsVerInt * 35), Color.Black);
                        spriteBatch.DrawString(Variables.font1, Save.best[hsInt2 + 100], new Vector2(200, 200 + hsVerInt * 35), Color.Black);
                        spriteBatch.DrawString(Variables.font1, Save.best[hsInt2], new Vector2(550, 200 + hsVerInt * 35), Color.Black);
                        spriteBatch.DrawString(Variables.font1, Save.best[hsInt2 + 50], new Vector2(750, 200 + hsVerInt * 35), Color.Black);
                        hsVerInt++;
                    }
                }
                else
                {
                    // Global entries are records of four strings starting at 4k, with the gamertag
                    // at +1, the score at +2 and the level at +3; offset 0 is not drawn. The rank
                    // is k+1. Example: hsInt 50 reads records 160 to 196, up to remote[199].
                    for (int hsInt2 = hsInt * 4 - 40; hsInt2 < hsInt * 4; hsInt2 += 4)
                    {
                        if(hsInt2 != 0) spriteBatch.DrawString(Variables.font1, (hsInt2 / 4 + 1).ToString(), new Vector2(150, 200 + hsVerInt * 35), Color.Black);
                        else spriteBatch.DrawString(Variables.font1, "1", new Vector2(150, 200 + hsVerInt * 35), Color.Black);
                        spriteBatch.DrawString(Variables.font1, Save.remote[hsInt2 + 1], new Vector2(200, 200 + hsVerInt * 35), Color.Black);
                        spriteBatch.DrawString(Variables.font1, Save.remote[hsInt2 + 2], new Vector2(550, 200 + hsVerInt * 35), Color.Black);
                        spriteBatch.DrawString(Variables.font1, Save.remote[hsInt2 + 3], new Vector2(750, 200 + hsVerInt * 35), Color.Black);
                        hsVerInt++;
                    }
                }
            }
            /************************score*****************************/
            
            sonido.musicDraw(spriteBatch);

            // End flushes the batch; every sprite above goes to the screen only at this point.
            spriteBatch.End();

            // Called after End, so components that draw do so outside this batch.
            base.Draw(gameTime);
        }
    }
}
