/*
 * Runs one board of a pipe-turning puzzle in which water from a column of hydrants must reach a
 * column of nozzles to lower a building's fire, along with its timer, gamepad input, pause and
 * lose screens and high-score saving. cargarLevel fills the grid. Each turn from gameUpdate clears
 * every water flag with makeDisWater and reflows water with verificacion and revisar. makeWater
 * then recolours the wet pieces, and makeWaterPunta scores each nozzle the water reached. Scoring
 * rerolls the wet pipes and floods again, so one turn can chain several scores, while updateTime
 * calls levelUp every frame to raise the fire on a timer.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Highscores;
namespace Fire_Up {
	/// <summary>
	/// Holds all game state in plain fields. cargarLevel must run before the first updateTime or
	/// gameDraw, because only it fills llama, and levelUp and gameDraw read llama without null
	/// checks.
	/// </summary>
	internal class GameJuego
	{
		/// <summary>
		/// Pixel origin of the board's top-left cell. Every cell is 64 pixels square, so column x
		/// sits at inicioX + 64 * x and row y at inicioY + 64 * y, and pieces are matched by these
		/// exact positions.
		/// </summary>
		public int inicioX = 100;
		public int inicioY = 100;
		/// <summary>
		/// The board's size in rows and columns.
		/// </summary>
		private int filas;
		private int columnas;
		/// <summary>
		/// Board pieces in row-major order, with the hydrant first and the nozzle last in each row.
		/// The largest board, 10 columns by 8 rows, uses 80 of the 100 slots; the slots past the
		/// current board stay null.
		/// </summary>
		private Objects2D[] tubos = new Objects2D[100];
		/// <summary>
		/// Cursor over the cell to turn. Its position is always a cell corner, so the turn methods
		/// find the piece under it by exact equality.
		/// </summary>
		public Objects2D marca = new Objects2D();
		/// <summary>
		/// One water-jet sprite per row, placed on that row's nozzle cell; it is shown when that
		/// nozzle scores and hidden again by levelUp.
		/// </summary>
		private Objects2D[] chorros = new Objects2D[10];
		private Objects2D edificio = new Objects2D();
		/// <summary>
		/// Flame sprites stacked over the building; gameDraw shows only the first levelFire of
		/// them.
		/// </summary>
		private Objects2D[] llama = new Objects2D[10];
		/// <summary>
		/// Set when levelFire reaches 10; it switches gameUpdate and gameDraw to the lose screen
		/// and stops the timer from raising the fire.
		/// </summary>
		public bool perdio;
		public bool paused;
		public bool goToMenu;
		/// <summary>
		/// Current level, starting at 1; it sets the board size in cargarLevel, the fire interval
		/// in levelUp and the points per nozzle in showWater.
		/// </summary>
		public int Level;
		/// <summary>
		/// Fire strength: it starts at 3, rises on the timer and with some pickups, and falls by
		/// one for each wet nozzle. Reaching 0 clears the level and reaching 10 loses the game.
		/// </summary>
		public int levelFire;
		/// <summary>
		/// Seconds between fire rises, refreshed from Level on every levelUp call.
		/// </summary>
		public int timeFireUp;
        /// <summary>
        /// Changes only in multiples of 10 or by a 5 taken while positive, so it is always a
        /// multiple of 5 and never below 0.
        /// </summary>
        public int score;
		/// <summary>
		/// Game clock, advanced by updateTime only while not paused and zeroed by nullTime after
		/// every fire rise, score and level load.
		/// </summary>
		private int timeMinute;
		private int timeSecond;
		private int timeMili;
		/// <summary>
		/// Six pickups, matched by index: 0 lowers the fire by 1, 1 sets it to 0, 2 doubles the
		/// fire interval, 3 raises it by 1, 4 by 2, and 5 places pickup 3 on its own cell.
		/// </summary>
		private Objects2D[] extras = new Objects2D[6];
		/// <summary>
		/// Number of the next flame frame, cycling 1 to 3 and kept between calls so the animation
		/// keeps moving.
		/// </summary>
		private int fuegoInt = 1;
		/// <summary>
		/// Flips on each levelUp call, so the flame textures refresh on every second call.
		/// </summary>
		private bool changeFire = true;
		/// <summary>
		/// Set by pickup 2 and cleared by the next cargarLevel; it doubles the seconds levelUp
		/// waits before raising the fire.
		/// </summary>
		private bool slow = false;
		/// <summary>
		/// Seconds since the fire sound last played; unlike the game clock, it keeps counting while
		/// paused.
		/// </summary>
		private float timeFireSound = 0;
		/// <summary>
		/// Frame counts for which each direction has been held fully; gameUpdate uses them for key
		/// repeat and zeroes them on release.
		/// </summary>
		private int derecha = 0;
		private int izquierda = 0;
		private int arriba = 0;
		private int abajo = 0;
		/// <summary>
		/// Shared random source for the building, pieces, rotations and pickups.
		/// </summary>
		private Random r = new Random();
		
        /// <summary>
        /// GameJuego logic
        /// </summary>
		public GameJuego()
		{
			// Sets the starting values and loads the cursor, building and pickup textures through
			// FireUp.c; the board, flames and jets are left to cargarLevel.
			Level = 1;
			levelFire = 3;
			goToMenu = paused = perdio = false;
			// Default 6 by 6 grid; cargarLevel replaces these values according to Level.
			filas = columnas = 6;
			score = 0;
			// declaracion de marca
			this.marca = new Objects2D();
			this.marca.model = FireUp.c.Load<Texture2D>("Sprites\\Marca");
			// Starts on column 1, row 0, the top-left cell the cursor can reach.
			this.marca.position = new Vector2(this.inicioX + 64, this.inicioY);
			this.marca.alive = true;
			//declaracion de edificio
			this.edificio = new Objects2D();
			this.edificio.model = FireUp.c.Load<Texture2D>("Sprites\\Edificio1");
			// Placeholder spot; cargarLevel moves the building next to the board.
			this.edificio.position = new Vector2(800, this.inicioY);
			this.edificio.alive = true;
			//declaracion de extras
			for (int i = 0; i < this.extras.Length; i++)
			{
				this.extras[i] = new Objects2D();
				this.extras[i].tipo = "B";
				// Pickups start hidden at the board origin; cargarLevel moves the one it picks
				// onto a nozzle cell.
				this.extras[i].position = new Vector2(this.inicioX, this.inicioY);
				this.extras[i].alive = false;
			}
			// The texture order here fixes what each index does in makeWaterPunta.
			this.extras[0].model = FireUp.c.Load<Texture2D>("Sprites\\Extinguidor");
			this.extras[1].model = FireUp.c.Load<Texture2D>("Sprites\\Hacha");
			this.extras[2].model = FireUp.c.Load<Texture2D>("Sprites\\Medidor");
			this.extras[3].model = FireUp.c.Load<Texture2D>("Sprites\\PuntaMala");
			this.extras[4].model = FireUp.c.Load<Texture2D>("Sprites\\Bidon");
			this.extras[5].model = FireUp.c.Load<Texture2D>("Sprites\\Nanometro");
		}

        /// <summary>
        /// Control Barra De Carga Y Sonidos
        /// </summary>
        /// <param name="time"></param>
		public void updateTime(GameTime time)
		{
			// Called every frame: advances the clock, repeats the fire sound, then runs levelUp,
			// which also runs while paused.
			if (!this.paused)
			{
				try
				{
					// Whole milliseconds of the frame are added. When the sum passes 999 it is set
					// to 0 rather than reduced by 1000, so that frame's leftover is dropped: at 16
					// ms a frame, a second ticks on the 63rd frame.
					this.timeMili += time.ElapsedGameTime.Milliseconds;
					if (this.timeMili > 999)
					{
						this.timeMili = 0;
						this.timeSecond += 1;
					}
					if (this.timeSecond > 59)
					{
						this.timeSecond = 0;
						this.timeMinute += 1;
					}
				}
				catch
				{
				}
			}
			// Counted even while paused, so the fire sound repeats every 18 seconds whatever the
			// game state.
			timeFireSound += (float) time.ElapsedGameTime.TotalSeconds;
			if (timeFireSound >= 18f)
			{
				this.timeFireSound = 0;
				Musica.SoundFire1();
			}
			this.levelUp();
		}
        /// <summary>
        /// Pone Todo El Reloj En 0
        /// </summary>
		public void nullTime()
		{
			// Restarts the fire countdown from zero.
			this.timeMili = this.timeSecond = this.timeMinute = 0;
		}

        /// <summary>
        /// LevelUp y al mismo tiempo validar lo sucedido
        /// </summary>
		public void levelUp()
		{
			// Interval table: levels 1-2 wait 10 seconds, 3 waits 9, 4-5 wait 8, 6 waits 7, 7-8
			// wait 6, 9 waits 5, 10 waits 4, and 11 and up wait 3. It is recomputed on every call,
			// so a level change takes effect on the next frame.
			if (this.Level == 1)
				this.timeFireUp = 10;
			if (this.Level == 2)
				this.timeFireUp = 10;
			if (this.Level == 3)
				this.timeFireUp = 9;
			if (this.Level == 4)
				this.timeFireUp = 8;
			if (this.Level == 5)
				this.timeFireUp = 8;
			if (this.Level == 6)
				this.timeFireUp = 7;
			if (this.Level == 7)
				this.timeFireUp = 6;
			if (this.Level == 8)
				this.timeFireUp = 6;
			if (this.Level == 9)
				this.timeFireUp = 5;
			if (this.Level == 10)
				this.timeFireUp = 4;
			if (this.Level >= 11)
				this.timeFireUp = 3;
			// With slow set the wait doubles, so on level 4 the fire rises after 16 seconds
			// instead of 8. Nothing rises once perdio is set.
			if ((this.timeSecond >= this.timeFireUp && !this.slow || this.timeSecond >= this.timeFireUp * 2 && this.slow) && !perdio)
			{
				this.levelFire += 1;
				Musica.SoundFire2();
				// 9 is one step short of the loss at 10, so the alarm warns on the last step;
				// showWater stops it once the fire falls below 9.
				if(this.levelFire == 9)
					Musica.SoundAlarm();
				// The guard keeps the score from going below 0.
				if (this.score > 0)
					this.score -= 5;
				// Zeroing the clock starts the next interval.
				this.nullTime();
			}
			// A scoring nozzle zeroes the clock, so its jet shows for about two seconds before
			// these checks hide all jets.
			if (timeSecond == 2 || timeSecond == 3)
			{
				for (int i = 0; i < chorros.Length; i++)
				{
					if (chorros[i] != null)
						chorros[i].alive = false;
				}
			}
			// levelFire is the number of flames drawn (up to the 10 in llama); 10 or more ends the
			// game, and 11 parks it above that limit, so the explosion plays once, on reaching 10.
			if (this.levelFire == 10)
				Musica.SoundFire3();
			if (this.levelFire >= 10)
			{
				Musica.StopLoop();
				Musica.StopAlarm();
				Musica.StopFire1();
				perdio = true;
				this.levelFire = 11;
			}
			// On every second call all ten flame textures are reloaded from Candela1 to Candela3.
			// fuegoInt carries over between calls: starting at 1, the flames get
			// 1,2,3,1,2,3,1,2,3,1 and fuegoInt ends at 2, so the next refresh moves every flame
			// one frame on.
			if (changeFire)
			{
				for (int i = 0; i < this.llama.Length; i++)
				{
					this.llama[i].model = FireUp.c.Load<Texture2D>("Sprites\\Candela" + fuegoInt.ToString());
					fuegoInt += 1;
					if (this.fuegoInt >= 4)
						this.fuegoInt = 1;
				}
				changeFire = false;
			}
			else
				changeFire = true;
		}

        /// <summary>
        /// Mover Logica Abajo
        /// </summary>
		public void Down()
		{
			// Moves the cursor down one 64-pixel row; ignored while paused.
			if (!paused)
			{
				// Rows run from 0 to filas - 1.
				if (marca.position.Y < (this.inicioY + 64 * (filas - 1)))
					this.marca.position.Y += 64;
			}
		}

        /// <summary>
        /// Mover Logica Arriba
        /// </summary>
		public void Up()
		{
			if (!paused)
			{
				// Row 0 is the upper limit.
				if (this.marca.position.Y > this.inicioY)
					this.marca.position.Y -= 64;
			}
		}

        /// <summary>
        /// Mover Logica Derecha
        /// </summary>
		public void Right()
		{
			if (!paused)
			{
				// The cursor stays between column 1 and column columnas - 2: hydrants and nozzles
				// cannot be turned.
				if (this.marca.position.X < (this.inicioX + 64 * (columnas - 2)))
					this.marca.position.X += 64;
			}
		}

        /// <summary>
        /// Mover Logica Izquierda
        /// </summary>
		public void Left()
		{
			if (!paused)
			{
				// Column 1 is the left limit, so the hydrant column can never be selected.
				if (this.marca.position.X > this.inicioX + 64)
					this.marca.position.X -= 64;
			}
		}
        /// <summary>
        /// Girar Logica Derecha Y al mismo tiempo validar resultados
        /// </summary>		
		public void GirarDerecha()
		{
			// Turns the piece under the cursor one step through the cycle 0, -4.699998, -9.4,
			// 4.699998 and back to 0. Exact float equality picks the step, so a rotation holding
			// any other value stays as it is.
			for (int i = 0; i < this.tubos.Length; i++)
			{
				if (this.tubos[i] != null)
				{
					if (this.tubos[i].position.X == this.marca.position.X && this.tubos[i].position.Y == this.marca.position.Y)
					{
						if (this.tubos[i].rotation == 0)
							this.tubos[i].rotation = -4.699998f;
						else
						{
								if (this.tubos[i].rotation == -4.699998f)
									this.tubos[i].rotation = -9.4f;
								else
								{
									if (this.tubos[i].rotation == -9.4f)
										this.tubos[i].rotation = 4.699998f;	
									else
									{
											if (this.tubos[i].rotation == 4.699998f)
												this.tubos[i].rotation = 0;
									}
								}
						}
					}
				}
			}
			// Every water flag must be cleared before the reflow, because revisar floods only
			// pieces whose flag is still false; stale flags would keep a broken path wet.
			this.makeDisWater();
			this.verificacion();
		}

        /// <summary>
        /// Girar Logica Izquierda Y al mismo tiempo validar resultados
        /// </summary>	
		public void GirarIzquierda()
		{
			// Works like GirarDerecha with the cycle reversed (0, 4.699998, -9.4, -4.699998, back
			// to 0), so one left turn undoes one right turn.
			for (int i = 0; i < this.tubos.Length; i++)
			{
				if (this.tubos[i] != null)
				{
					if (this.tubos[i].position.X == this.marca.position.X && this.tubos[i].position.Y == this.marca.position.Y)
					{
							if (this.tubos[i].rotation == 0)
								this.tubos[i].rotation = 4.699998f;
							else
							{
									if (this.tubos[i].rotation == 4.699998f)
										this.tubos[i].rotation = -9.4f;
									else
									{
										if (this.tubos[i].rotation == -9.4f)
											this.tubos[i].rotation = -4.699998f;	
										else
										{
											if (this.tubos[i].rotation == -4.699998f)
												this.tubos[i].rotation = 0;
										}
									}
							}
					}
				}
			}
			this.makeDisWater();
			this.verificacion();
		}

        /// <summary>
        /// Carga El Nivel Actual
        /// </summary>
        /// <param name="Content"></param>
		public void cargarLevel(ContentManager Content)
		{
			// Builds the board for Level and floods it once. Level 1 also starts the music loop,
			// so a restart from the lose screen, which resets Level to 1, restarts the loop.
			if (Level == 1)
				Musica.loops();
			slow = false;
			perdio = false;
			// Pickup 3 is the only one that stays after use, and slow is the only effect that
			// lasts, so both are reset for the new board.
			this.extras[3].alive = false;
			this.UnloadLevel(Content);
			nullTime();
			// Columns by level: 6, 7, 8, 8, 9, then 10. Rows: 6 for levels 1-3, 7 for levels 4-6,
			// and 8 from level 7 on. Level 7 therefore gives 10 by 8, the largest board at 80
			// cells, and columns are never fewer than rows.
			if (Level == 1)
				columnas = 6;
			if (Level == 2)
				columnas = 7;
			if (Level == 3 || Level == 4)
				columnas = 8;
			if (Level == 5)
				columnas = 9;
			if (Level >= 6)
				columnas = 10;
			if (Level == 1 || Level == 2 || Level == 3)
				filas = 6;
			if (Level == 4 || Level == 5 || Level == 6)
				filas = 7;
			if (Level >= 7)
				filas = 8;
			int i = 0;
			int j = 0;
			int k = 0;
			int t = 0;
			// r.Next(1, 7) excludes 7, so the texture is one of Edificio1 to Edificio6.
			edificio.model = FireUp.c.Load<Texture2D>("Sprites\\Edificio" + r.Next(1, 7).ToString());
			// The building sits one cell right of the nozzle column, with its top 256 pixels above
			// the bottom edge of the board.
			edificio.position = new Vector2(inicioX + (64 * columnas) + 64, inicioY + (64 * filas) - 256);
			for (int f = 0; f < llama.Length; f++)
			{
				this.llama[f] = new Objects2D();
				this.llama[f].model = Content.Load<Texture2D>("Sprites\\Candela1");
				this.llama[f].tipo = "L";
				// Flame f sits 30 * (f + 1) pixels above the bottom edge of the board, so flame 0
				// is lowest and the stack grows upward as levelFire rises.
				this.llama[f].position = new Vector2(inicioX + (64 * columnas) + 64, inicioY + (64 * filas) - (30 * (f + 1)));
				this.llama[f].alive = true;
			}
			// Row-major fill: i counts every piece and k every nozzle, so each row adds one
			// hydrant, columnas - 2 pipes and one nozzle with its jet. On a 6 by 6 board, i ends
			// at 36 and k at 6.
			for (int y = 0; y < filas; y++)
			{
				for (int x = 0; x < columnas; x++)
				{
					if (x == 0)
					{
						// Column 0 always holds a hydrant. revisar has no rule for H, so water
						// never enters it, and verificacion starts the flow in column 1.
						this.tubos[i] = new Objects2D();
						this.tubos[i].model = Content.Load<Texture2D>("Sprites\\Hidrante");
						this.tubos[i].tipo = "H";
						this.tubos[i].position = new Vector2(inicioX + (64 * x), inicioY + (64 * y));
						this.tubos[i].alive = true;
						i++;
					}
					else
					{
						if (x == columnas - 1)
						{
							this.tubos[i] = new Objects2D();
							this.tubos[i].model = Content.Load<Texture2D>("Sprites\\Punta");
							this.tubos[i].tipo = "P";
							this.tubos[i].position = new Vector2(inicioX + (64 * x), inicioY + (64 * y));
							this.tubos[i].alive = true;
							i++;
							// The jet shares its nozzle's cell so that showWater can find it by
							// equal position; gameDraw shifts it right when drawing.
							this.chorros[k] = new Objects2D();
							this.chorros[k].model = Content.Load<Texture2D>("Sprites\\Chorro");
							this.chorros[k].tipo = ">";
							this.chorros[k].position = new Vector2(inicioX + (64 * x), inicioY + (64 * y));
							this.chorros[k].alive = false;
							k++;
						}
						else
						{
							this.tubos[i] = new Objects2D();
							j = this.r.Next(0, 10);
							if (j < 4)
								this.tubos[i].model = Content.Load<Texture2D>("Sprites\\TuboC");
							else
							{
								if (j < 7)
									this.tubos[i].model = Content.Load<Texture2D>("Sprites\\TuboI");
								else
								{
									if (j < 9)
										this.tubos[i].model = Content.Load<Texture2D>("Sprites\\TuboT");
									else
									{
										if (j == 9)
											this.tubos[i].model = Content.Load<Texture2D>("Sprites\\TuboX");
									}
								}
							}
							// tipo follows the same j as the texture, keeping the sprite and the
							// flow rules in step.
							if (j < 4)
								this.tubos[i].tipo = "C";
							else
							{
								if (j < 7)
									this.tubos[i].tipo = "I";
								else
								{
									if (j < 9)
										this.tubos[i].tipo = "T";
									else
									{
										if (j == 9)
											this.tubos[i].tipo = "X";
									}
								}
							}
							// t picks one of the four rotation states with equal odds; only these
							// four values take part in the flow tests and the turn cycle.
							t = this.r.Next(0, 4);
							if (t == 0)
								this.tubos[i].rotation = 0;
							if (t == 1)
								this.tubos[i].rotation = 4.699998f;
							if (t == 2)
								this.tubos[i].rotation = -9.4f;
							if (t == 3)
								this.tubos[i].rotation = -4.699998f;
							this.tubos[i].position = new Vector2(inicioX + (64 * x), inicioY + (64 * y));
							this.tubos[i].alive = true;
							i++;
						}
					}
				}
			}
			// Every pickup is hidden before a new one is rolled, so at most one is live on a fresh
			// board.
			for (int f = 0; f < this.extras.Length; f++)
			{
				this.extras[f].alive = false;
			}
			// ex runs from 0 to 99. Below 60 nothing spawns (60%); 60-69 gives pickup 0 (10%);
			// each band of six (70-75, 76-81, 82-87, 88-93 and 94-99) gives pickups 1 to 5 in turn
			// (6% each).
			int ex = r.Next(0, 100);
			if (ex >= 60)
			{
				int ey = r.Next(0, filas);
				int extra = 0;
				if (ex < 70)
					extra = 0;
				else if (ex < 76)
					extra = 1;
				else if (ex < 82)
					extra = 2;
				else if (ex < 88)
					extra = 3;
				else if (ex < 94)
					extra = 4;
				else if (ex < 100)
					extra = 5;
				// The pickup is placed on the nozzle column of a random row, exactly at that
				// nozzle's position, which makeWaterPunta tests for.
				extras[extra].position = new Vector2((inicioX + (64 * (columnas - 1))), (inicioY + (64 * ey)));
				extras[extra].alive = true;
			}
			// The random board may already carry water to a nozzle, which then scores at once
			// through makeWater, makeWaterPunta and showWater.
			verificacion();
		}

        /// <summary>
        /// Desactiva Todos Los Tubos Actuales Del Nivel
        /// </summary>
        /// <param name="Content"></param>
		private void UnloadLevel(ContentManager Content)
		{
			for (int i = 0; i < this.tubos.Length; i++)
			{
				if (this.tubos[i] != null)
				{
					// The flood checks every stored piece, alive or not, so the pieces of a larger
					// previous level are dropped rather than left to carry water unseen.
					this.tubos[i] = null;
				}
			}
			this.makeDisWater();
		}

        /// <summary>
        /// Sistema De Inferencia Por Direcccion
        /// </summary>
		private void verificacion()
		{
			// Seeds the flood. For each b from 0 to columnas - 1, it takes the piece at x =
			// inicioX + 64 and y = inicioY + 64 * b; the inner loop acts only when a is 1. Since
			// columns never number fewer than rows, the column-1 cell of every row is checked.
			for (int b = 0; b < this.columnas; b++)
			{
				for (int a = 0; a < this.filas; a++)
				{
					if (a == 1)
					{
						for (int tuber = 0; tuber < this.tubos.Length; tuber++)
						{
							if (this.tubos[tuber] != null)
							{
								// With a fixed at 1, x is always column 1, next to the hydrants,
								// and b picks the row.
								if (this.tubos[tuber].position == new Vector2(inicioX + (64 * a), inicioY + (64 * b)))
								{
									// A seed takes water if it opens to its left side, by the same
									// tests revisar uses for a piece entered from the left, except
									// that a nozzle is not accepted here.
									if (this.tubos[tuber].tipo == "X")
										this.tubos[tuber].water = true;
									if (this.tubos[tuber].tipo == "T" && this.tubos[tuber].rotation != -4.699998f)
										this.tubos[tuber].water = true;
									if (this.tubos[tuber].tipo == "I" && (this.tubos[tuber].rotation == 4.699998f || this.tubos[tuber].rotation == -4.699998f))
										this.tubos[tuber].water = true;
									if (this.tubos[tuber].tipo == "C" && (this.tubos[tuber].rotation == 4.699998f || this.tubos[tuber].rotation == -9.4f))
										this.tubos[tuber].water = true;
									// A seed that an earlier seed's flood already wet is flooded
									// from again; revisar skips neighbours that are already wet,
									// so nothing is entered twice.
									if (this.tubos[tuber].water)
									{
											this.revisar(this.tubos[tuber]);
									}
								}
							}
						}
					}
				}
			}
			this.makeWater();
		}

        /// <summary>
        /// Agua Recursiva
        /// </summary>
        /// <param name="tubo"></param>
		private void revisar(Objects2D tubo)
		{
			// Depth-first flood from a wet piece. For each side the piece opens, it finds the
			// neighbour 64 pixels that way; if that neighbour is dry and opens back toward this
			// piece, revisar marks it wet and recurses. The dry check enters each piece at most
			// once, so the depth is bounded by the piece count, 80 on the largest board. X opens
			// all four sides.
			if (tubo.tipo == "X")
			{
				if (tubo.water)
				{
					for (int tu = 0; tu < tubos.Length; tu++)
					{
						if (tubos[tu] != null)
						{
							if (tubos[tu].position.X == (tubo.position.X - 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
							{
								if (tubos[tu].tipo == "X")
									tubos[tu].water = true;
								if (tubos[tu].tipo == "T" && tubos[tu].rotation != 4.699998f)
									tubos[tu].water = true;
								if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
									tubos[tu].water = true;
								if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == 0))
									tubos[tu].water = true;
								if (tubos[tu].water)
								{
									this.revisar(tubos[tu]);
								}
							}
						}
					}
					for (int tu = 0; tu < tubos.Length; tu++)
					{
						if (tubos[tu] != null)
						{
							// Right neighbour: it must open to its left. Only this direction
							// accepts a nozzle P, so water reaches a nozzle only from the cell on
							// its left, and the flow stops there because revisar has no branch for
							// P.
							if (tubos[tu].position.X == (tubo.position.X + 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
							{
								if (tubos[tu].tipo == "X")
									tubos[tu].water = true;
								if (tubos[tu].tipo == "T" && tubos[tu].rotation != -4.699998f)
									tubos[tu].water = true;
								if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
									   tubos[tu].water = true;
								if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -9.4f))
									tubos[tu].water = true;
								if (tubos[tu].tipo == "P")
									tubos[tu].water = true;
								if (tubos[tu].water)
								{
									this.revisar(tubos[tu]);
								}
							}
						}
					}
					for (int tu = 0; tu < tubos.Length; tu++)
					{
						if (tubos[tu] != null)
						{
							if (tubos[tu].position.Y == (tubo.position.Y - 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
							{
								if (tubos[tu].tipo == "X")
									tubos[tu].water = true;
								if (tubos[tu].tipo == "T" && tubos[tu].rotation != 0)
									tubos[tu].water = true;
								if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
									tubos[tu].water = true;
								if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == -9.4f))
									tubos[tu].water = true;
								if (tubos[tu].water)
								{
									this.revisar(tubos[tu]);
								}
							}
						}
					}
					for (int tu = 0; tu < tubos.Length; tu++)
					{
						if (tubos[tu] != null)
						{
							if (tubos[tu].position.Y == (tubo.position.Y + 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
							{
								if (tubos[tu].tipo == "X")
									tubos[tu].water = true;
								if (tubos[tu].tipo == "T" && tubos[tu].rotation != -9.4f)
									tubos[tu].water = true;
								if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
									tubos[tu].water = true;
								if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == 0))
									tubos[tu].water = true;
								if (tubos[tu].water)
								{
									this.revisar(tubos[tu]);
								}
							}
						}
					}
				}
			}
			// T opens three sides and closes one by rotation: the bottom at 0, the top at -9.4,
			// the right at 4.699998 and the left at -4.699998. Each side below runs only while
			// that side is open.
			if (tubo.tipo == "T")
			{
				if (tubo.water)
				{
					if (tubo.rotation != -4.699998f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.X == (tubo.position.X - 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != 4.699998f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == 0))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation != 4.699998f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.X == (tubo.position.X + 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != -4.699998f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "P")
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation != -9.4f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.Y == (tubo.position.Y - 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != 0)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation != 0)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.Y == (tubo.position.Y + 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != -9.4f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == 0))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
				}
			}
			if (tubo.tipo == "I")
			{
				if (tubo.water)
				{
					if (tubo.rotation == 4.699998f || tubo.rotation == -4.699998f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.X == (tubo.position.X - 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != 4.699998f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == 0))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation == -4.699998f || tubo.rotation == 4.699998f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.X == (tubo.position.X + 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != -4.699998f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "P")
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation == 0 || tubo.rotation == -9.4f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.Y == (tubo.position.Y - 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != 0)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation == 0 || tubo.rotation == -9.4f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.Y == (tubo.position.Y + 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != -9.4f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == 0))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
				}
			}
			// C opens two adjacent sides: right and top at 0, left and top at 4.699998, left and
			// bottom at -9.4, and right and bottom at -4.699998.
			if (tubo.tipo == "C")
			{
				if (tubo.water)
				{
					if (tubo.rotation == 4.699998f || tubo.rotation == -9.4f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.X == (tubo.position.X - 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != 4.699998f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == 0))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation == -4.699998f || tubo.rotation == 0)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.X == (tubo.position.X + 64) && tubos[tu].position.Y == tubo.position.Y && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != -4.699998f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -4.699998f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "P")
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation == 0 || tubo.rotation == 4.699998f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.Y == (tubo.position.Y - 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != 0)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == -4.699998f || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
					if (tubo.rotation == -9.4f || tubo.rotation == -4.699998f)
					{
						for (int tu = 0; tu < tubos.Length; tu++)
						{
							if (tubos[tu] != null)
							{
								if (tubos[tu].position.Y == (tubo.position.Y + 64) && tubos[tu].position.X == tubo.position.X && !tubos[tu].water)
								{
									if (tubos[tu].tipo == "X")
										tubos[tu].water = true;
									if (tubos[tu].tipo == "T" && tubos[tu].rotation != -9.4f)
										tubos[tu].water = true;
									if (tubos[tu].tipo == "I" && (tubos[tu].rotation == 0 || tubos[tu].rotation == -9.4f))
										tubos[tu].water = true;
									if (tubos[tu].tipo == "C" && (tubos[tu].rotation == 4.699998f || tubos[tu].rotation == 0))
										tubos[tu].water = true;
									if (tubos[tu].water)
									{
										this.revisar(tubos[tu]);
									}
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Hace Agua En Los Tubos
        /// </summary>
		private void makeWater()
		{
			// Swaps every wet, alive piece to its watered texture by tipo, then scores the nozzles
			// that were reached; hydrants never get wet, so they have no case here.
			for (int t = 0; t < tubos.Length; t++)
			{
				if (tubos[t] != null)
				{
					if (tubos[t].alive)
					{
						if (tubos[t].water)
						{
							if (tubos[t].tipo == "X")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboXw");
							if (tubos[t].tipo == "T")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboTw");
							if (tubos[t].tipo == "I")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboIw");
							if (tubos[t].tipo == "C")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboCw");
							if (tubos[t].tipo == "P")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\Puntaw");
						}
					}
				}
			}
			makeWaterPunta();
		}

        /// <summary>
        /// Hace AguaS Blancas En Los Tubos
        /// </summary>
		private void makeDisWater()
		{
			// Undoes makeWater: for every wet, alive piece, nozzles included, it restores the dry
			// texture and clears the water flag.
			for (int t  = 0; t < tubos.Length; t++)
			{
				if (tubos[t] != null)
				{
					if (tubos[t].alive)
					{
						if (tubos[t].water)
						{
							if (tubos[t].tipo == "X")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboX");
							if (tubos[t].tipo == "T")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboT");
							if (tubos[t].tipo == "I")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboI");
							if (tubos[t].tipo == "C")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\TuboC");
							if (tubos[t].tipo == "P")
								tubos[t].model = FireUp.c.Load<Texture2D>("Sprites\\Punta");
							tubos[t].water = false;
						}
					}
				}
			}
		}

        /// <summary>
        /// Valida Agua En Punta
        /// </summary>
		private void makeWaterPunta()
		{
			// Scores every wet nozzle: it applies a pickup sitting on that nozzle's cell, then
			// calls showWater. If any nozzle scored, clearWaterTubos rerolls the wet pipes and
			// floods again, which can lead back here, so scores chain until a flood reaches no
			// nozzle.
			bool watered = false;
			for (int t = 0; t < tubos.Length; t++)
			{
				if (tubos[t] != null)
				{
					if (tubos[t].alive)
					{
						if (tubos[t].water)
						{
							if (tubos[t].tipo == "P")
							{
								// Pickups are checked in index order, so a pickup 3 placed by
								// pickup 5 in this pass is not applied until a later score on that
								// nozzle.
								for (int extra = 0; extra < extras.Length; extra++)
								{
									if (extras[extra].alive)
									{
										if (extras[extra].position == tubos[t].position)
										{
											if (extra == 0)
												this.levelFire -= 1;
											// Pickup 1 sets the fire to 0, and showWater then
											// subtracts 1, so the fire reaches -1 and the level is
											// cleared.
											if (extra == 1)
												this.levelFire = 0;
											if (extra == 2)
												slow = true;
											if (extra == 3)
												this.levelFire += 1;
											if (extra == 4)
											{
												// Pickup 4 adds 2 and showWater then takes 1, a net
												// rise of 1 for that score.
												this.levelFire += 2;
												Musica.SoundFire2();
											}
											if (extra == 5)
											{
												// Pickup 5 puts pickup 3 on its own cell and is then
												// hidden, leaving pickup 3 behind.
												extras[3].position = extras[5].position;
												extras[3].alive = true;
											}
											// Pickup 3 is never used up: it stays on the nozzle
											// and raises the fire by 1 on every later score there
											// until cargarLevel hides it.
											if (extra != 3)
											{
												this.extras[extra].alive = false;
											}
										}
									}
								}
								this.showWater(tubos[t]);
								watered = true;
							}
						}
					}
				}
			}
			if (watered)
				clearWaterTubos();
		}

        /// <summary>
        /// Naranja: Fuegos Apagados
        /// </summary>
        /// <param name="punta"></param>
		private void showWater(Objects2D punta)
		{
			// Called once for each wet nozzle. It lowers the fire by 1 and adds 10 * (Level / 2)
			// with integer division, so level 1 earns 0 points, levels 2-3 earn 10 and level 5
			// earns 20.
			this.levelFire -= 1;
			Musica.SoundWater();
			// Below 9 the fire has dropped past the alarm step, so the alarm stops.
			if (this.levelFire < 9)
				Musica.StopAlarm();
			this.score += 10 * (Level / 2);
				if (this.levelFire <= 0)
				{
					// Clearing the fire advances the level and sets the fire back to 3.
					Level += 1;
					this.levelFire = 3;
					// In trial mode, reaching level 6 sets the fire to 20 instead of loading a
					// board; levelUp sees 10 or more on its next call and ends the game, so trial
					// play stops after level 5.
					if (Guide.IsTrialMode && Level >= 6)
						this.levelFire = 20;
					else
						this.cargarLevel(FireUp.c);
				}
				else
				{
					for (int i = 0; i < this.chorros.Length; i++)
					{		
						if (this.chorros[i] != null)
						{
							// Shows the jet that shares this nozzle's cell.
							if (this.chorros[i].position == punta.position)
							{
								this.chorros[i].alive = true;
							}
						}
					}
				}
			// Zeroing the clock gives the full interval before the fire rises again, and times the
			// jet for the hide in levelUp at seconds 2-3.
			this.nullTime();
		}

        /// <summary>
        /// Cambiar Agua De Posicion Y Diseño
        /// </summary>
		private void clearWaterTubos()
		{
			// Gives every wet pipe (nozzles and hydrants excluded) a new random tipo and rotation,
			// using the same odds as cargarLevel, and clears its flag. makeDisWater then dries the
			// nozzles, and verificacion reflows the new layout, which can start another score.
			int j = 0;
			int k = 0;
			for (int i = 0; i < tubos.Length; i++)
			{
				if (tubos[i] != null)
				{
					if (tubos[i].water && tubos[i].tipo != "P" && tubos[i].tipo != "H")
					{
						j = r.Next(0, 10);
						if (j < 4)
							this.tubos[i].model = FireUp.c.Load<Texture2D>("Sprites\\TuboC");
						else
						{
							if (j < 7)
								this.tubos[i].model = FireUp.c.Load<Texture2D>("Sprites\\TuboI");
							else
							{
								if (j < 9)
									this.tubos[i].model = FireUp.c.Load<Texture2D>("Sprites\\TuboT");
								else
								{
									if (j == 9)
										this.tubos[i].model = FireUp.c.Load<Texture2D>("Sprites\\TuboX");
								}
							}
						}
						if (j < 4)
							this.tubos[i].tipo = "C";
						else
						{
							if (j < 7)
								this.tubos[i].tipo = "I";
							else
							{
								if (j < 9)
									this.tubos[i].tipo = "T";
								else
								{
									if (j == 9)
										this.tubos[i].tipo = "X";
								}
							}
						}
						k = r.Next(0, 4);
						if (k == 0)
							this.tubos[i].rotation = 0;
						if (k == 1)
							this.tubos[i].rotation = 4.699998f;
						if (k == 2)
							this.tubos[i].rotation = -9.4f;
						if (k == 3)
							this.tubos[i].rotation = -4.699998f;
						this.tubos[i].water = false;
					}
				}
			}
			makeDisWater();
			verificacion();
		}

        /// <summary>
        /// Guarda Score Y Level
        /// </summary>
		public void saved()
		{
			// Records the finished run: it passes it to Global.SetNewScore, then ripples it into
			// Save.best. That flat array holds scores in slots 0-49, levels in 50-99 and gamertags
			// in 100-149, all as strings. Every score and level slot must parse as an integer.
			string sco = score.ToString();
			string lev = Level.ToString();
			string gamerID = Gamer.SignedInGamers[Variables.controlPlayer].Gamertag;
			Global.SetNewScore(Variables.controlPlayer, score, lev);
			string valorX = "";
			string valorY = "";
			string valorZ = "";
			bool moved = false;
			// Ripple insert: at each slot whose score is lower, or equal with a level no higher,
			// the carried entry is written and the displaced one is carried on. With scores 50,
			// 30, 20 and a new 40, slot 1 takes 40 and carries 30, then slot 2 takes 30 and
			// carries 20; whatever is carried past slot 49 is dropped.
			for (int x = 0; x < 50; x++)
			{
				if (int.Parse(Save.best[x]) == int.Parse(sco))
				{
					if (int.Parse(Save.best[x + 50]) <= int.Parse(lev))
					{
						valorX = Save.best[x];
						valorY = Save.best[x + 50];
						valorZ = Save.best[x + 100];
						Save.best[x] = sco;
						Save.best[x + 50] = lev;
						Save.best[x + 100] = gamerID;
						sco = valorX;
						lev = valorY;
						gamerID = valorZ;
						moved = true;
					}
				}
				else
				{
					if (int.Parse(Save.best[x]) < int.Parse(sco))
					{
						valorX = Save.best[x];
						valorY = Save.best[x + 50];
						valorZ = Save.best[x + 100];
						Save.best[x] = sco;
						Save.best[x + 50] = lev;
						Save.best[x + 100] = gamerID;
						sco = valorX;
						lev = valorY;
						gamerID = valorZ;
						moved = true;
					}
				}
			}
			// The save file is written only if some entry changed.
			if (moved)
				Save.SaveGameData();
		}

        /// <summary>
        /// Validaciones Botones Para Ingame
        /// </summary>
		public void gameUpdate()
		{
			// Handles input once per frame, comparing Variables' current and previous gamepad
			// states. A press counts only on the frame a button goes from Released to Pressed, so
			// holding a button triggers it once.
			if (this.perdio == false)
			{
				// An open system guide forces the pause.
				if (Guide.IsVisible == true)
					paused = true;
				else
				{
					if (this.paused)
					{
						// B or Start resumes and also cancels the menu prompt. Because this check
						// runs first, the B check further down then sees goToMenu as false.
						if (Variables.gamePadState.Buttons.B == ButtonState.Pressed && Variables.previousGamePadState.Buttons.B == ButtonState.Released || Variables.gamePadState.Buttons.Start == ButtonState.Pressed && Variables.previousGamePadState.Buttons.Start == ButtonState.Released)
						{
							goToMenu = false;
							paused = false;
							Musica.SoundB();
						}
						// A leaves for the menu only while the prompt is showing. It is checked
						// before Y sets the prompt, so a single frame cannot both set and confirm
						// it.
						if (Variables.gamePadState.Buttons.A == ButtonState.Pressed && Variables.previousGamePadState.Buttons.A == ButtonState.Released && goToMenu)
						{
							Musica.StopLoop();
							Musica.StopAlarm();
							Musica.StopFire1();
							FireUp.entra = false;
							Variables.GAME = "menu";
							goToMenu = false;
							Musica.SoundA();
						}
						if (Variables.gamePadState.Buttons.B == ButtonState.Pressed && Variables.previousGamePadState.Buttons.B == ButtonState.Released && goToMenu)
						{
							goToMenu = false;
							Musica.SoundB();
						}
						if (Variables.gamePadState.Buttons.Y == ButtonState.Pressed && Variables.previousGamePadState.Buttons.Y == ButtonState.Released)
						{
							goToMenu = true;
							Musica.SoundA();
						}
					}
					else
					{
						// Single moves on the press frame: the D-pad edge, or the stick crossing
						// 0.8 in that direction.
						if (Variables.gamePadState.DPad.Up == ButtonState.Pressed && Variables.previousGamePadState.DPad.Up == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.Y >= 0.8 && Variables.previousGamePadState.ThumbSticks.Left.Y < 0.8)
							this.Up();
						if (Variables.gamePadState.DPad.Down == ButtonState.Pressed && Variables.previousGamePadState.DPad.Down == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.Y <= -0.8 && Variables.previousGamePadState.ThumbSticks.Left.Y > -0.8)
							this.Down();
						if (Variables.gamePadState.DPad.Right == ButtonState.Pressed && Variables.previousGamePadState.DPad.Right == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.X >= 0.8 && Variables.previousGamePadState.ThumbSticks.Left.X < 0.8)
							this.Right();
						if (Variables.gamePadState.DPad.Left == ButtonState.Pressed && Variables.previousGamePadState.DPad.Left == ButtonState.Released || Variables.gamePadState.ThumbSticks.Left.X <= -0.8 && Variables.previousGamePadState.ThumbSticks.Left.X > -0.8)
							this.Left();
						// Hold counters count frames with the D-pad held or the stick at its full
						// ±1 deflection.
						if (Variables.gamePadState.DPad.Down == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.Y == -1)
							abajo++;
						if (Variables.gamePadState.DPad.Up == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.Y == 1)
							arriba++;
						if (Variables.gamePadState.DPad.Right == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.X == 1)
							derecha++;
						if (Variables.gamePadState.DPad.Left == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.X == -1)
							izquierda++;
						// Auto-repeat: after the press-frame move, a held direction moves again at
						// frame 20, then every 10 frames up to 180, then on every frame past 190;
						// frames 181 to 190 add none.
						if (abajo == 20 || abajo == 30 || abajo == 40 || abajo == 50 || abajo == 60 || abajo == 70 || abajo == 80 || abajo == 90 || abajo == 100 || abajo == 110 || abajo == 120 || abajo == 130 || abajo == 140 || abajo == 150 || abajo == 160 || abajo == 170 || abajo == 180 || abajo > 190)
							this.Down();
						if (arriba == 20 || arriba == 30 || arriba == 40 || arriba == 50 || arriba == 60 || arriba == 70 || arriba == 80 || arriba == 90 || arriba == 100 || arriba == 110 || arriba == 120 || arriba == 130 || arriba == 140 || arriba == 150 || arriba == 160 || arriba == 170 || arriba == 180 || arriba > 190)
							this.Up();
						if (derecha == 20 || derecha == 30 || derecha == 40 || derecha == 50 || derecha == 60 || derecha == 70 || derecha == 80 || derecha == 90 || derecha == 100 || derecha == 110 || derecha == 120 || derecha == 130 || derecha == 140 || derecha == 150 || derecha == 160 || derecha == 170 || derecha == 180 || derecha > 190)
							this.Right();
						if (izquierda == 20 || izquierda == 30 || izquierda == 40 || izquierda == 50 || izquierda == 60 || izquierda == 70 || izquierda == 80 || izquierda == 90 || izquierda == 100 || izquierda == 110 || izquierda == 120 || izquierda == 130 || izquierda == 140 || izquierda == 150 || izquierda == 160 || izquierda == 170 || izquierda == 180 || izquierda > 190)
							this.Left();
						// Releasing, or easing the stick off full deflection, zeroes the counter,
						// so the repeat starts again from 20.
						if (!(Variables.gamePadState.DPad.Down == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.Y == -1))
							abajo = 0;
						if (!(Variables.gamePadState.DPad.Up == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.Y == 1))
							arriba = 0;
						if (!(Variables.gamePadState.DPad.Right == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.X == 1))
							derecha = 0;
						if (!(Variables.gamePadState.DPad.Left == ButtonState.Pressed || Variables.gamePadState.ThumbSticks.Left.X == -1))
							izquierda = 0;
						// Every turn plays its sound and then reflows the water, which may score
						// at once.
						if (Variables.gamePadState.Buttons.A == ButtonState.Pressed && Variables.previousGamePadState.Buttons.A == ButtonState.Released || Variables.gamePadState.Buttons.RightShoulder == ButtonState.Pressed && Variables.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
						{
								Musica.SoundGiroR();
								this.GirarDerecha();
						}
						if (Variables.gamePadState.Buttons.X == ButtonState.Pressed && Variables.previousGamePadState.Buttons.X == ButtonState.Released || Variables.gamePadState.Buttons.LeftShoulder == ButtonState.Pressed && Variables.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
						{
								Musica.SoundGiroL();
								this.GirarIzquierda();
						}
						if (Variables.gamePadState.Buttons.Y == ButtonState.Pressed && Variables.previousGamePadState.Buttons.Y == ButtonState.Released)
						{
								Musica.SoundFondo();
						}
						if (Variables.gamePadState.Buttons.Start == ButtonState.Pressed && Variables.previousGamePadState.Buttons.Start == ButtonState.Released)
							paused = true;
					}
				}
			}
			else
			{
				// Lose screen: B returns to the menu, saving first when Save.saveOption is set.
				if (Variables.gamePadState.Buttons.B == ButtonState.Pressed && Variables.previousGamePadState.Buttons.B == ButtonState.Released)
				{
					FireUp.entra = false;
					Variables.GAME = "menu";
					Musica.SoundB();
					if (Save.saveOption)
						saved();
				}
				if (Variables.gamePadState.Buttons.A == ButtonState.Pressed && Variables.previousGamePadState.Buttons.A == ButtonState.Released)
				{
					// Saving comes before the reset because saved reads score and Level.
					if (Save.saveOption)
							saved();
					Level = 1;
					this.levelFire = 3;
					this.perdio = false;
					this.paused = false;
					this.score = 0;
					// cargarLevel leaves the cursor where it is, so it is put back on column 1,
					// row 0 here.
					this.marca.position = new Vector2(this.inicioX + 64, this.inicioY);
					nullTime();
					this.cargarLevel(FireUp.c);
					Musica.SoundA();
				}
				if (Variables.gamePadState.Buttons.X == ButtonState.Pressed && Variables.previousGamePadState.Buttons.X == ButtonState.Released)
				{
					// X offers the purchase only in trial mode.
					if (Guide.IsTrialMode)
					{
						Variables.buy();
						Musica.SoundA();
					}
				}
			}
		}

        /// <summary>
        /// Dibujar Este Juego
        /// </summary>
        /// <param name="spriteBatch"></param>
		public void gameDraw(SpriteBatch spriteBatch)
		{
			// Draws the background, then exactly one of the pause overlay, the lose screen or the
			// board. Each text is drawn twice, first in gray 3 pixels down and right and then in
			// white or black on top, which gives a drop shadow.
			spriteBatch.Draw(Variables.game, FireUp.viewportRect, Color.White);
			if (this.paused)
			{
				spriteBatch.Draw(Variables.start, FireUp.viewportRect, Color.White);
				// The prompt replaces the pause menu while goToMenu is set, matching the A and B
				// handling in gameUpdate.
				if (goToMenu)
				{
					if (Variables.Spanish)
					{
						spriteBatch.DrawString(Variables.font1, "Ir Al Menu Principal?", new Vector2(373, 53), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Ir Al Menu Principal?", new Vector2(370, 50), Color.White);
						spriteBatch.Draw(Variables.buttonA, new Vector2(200, 200), Color.White);
						spriteBatch.DrawString(Variables.font1, "Si", new Vector2(273, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Si", new Vector2(270, 200), Color.White);
						spriteBatch.Draw(Variables.buttonB, new Vector2(200, 300), Color.White);
						spriteBatch.DrawString(Variables.font1, "No", new Vector2(273, 303), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "No", new Vector2(270, 300), Color.White);
					}
					else
					{
						spriteBatch.DrawString(Variables.font1, "Go To Main Menu?", new Vector2(373, 53), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Go To Main Menu?", new Vector2(370, 50), Color.White);
						spriteBatch.Draw(Variables.buttonA, new Vector2(200, 200), Color.White);
						spriteBatch.DrawString(Variables.font1, "Yes", new Vector2(273, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Yes", new Vector2(270, 200), Color.White);
						spriteBatch.Draw(Variables.buttonB, new Vector2(200, 300), Color.White);
						spriteBatch.DrawString(Variables.font1, "No", new Vector2(273, 303), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "No", new Vector2(270, 300), Color.White);
					}
				}
				else
				{
					if (Variables.Spanish)
					{
						spriteBatch.DrawString(Variables.font1, "Pausa", new Vector2(373, 53), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Pausa", new Vector2(370, 50), Color.White);
						spriteBatch.Draw(Variables.buttonB, new Vector2(200, 200), Color.White);
						spriteBatch.DrawString(Variables.font1, "Volver Al Juego", new Vector2(273, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Volver Al Juego", new Vector2(270, 200), Color.White);
						spriteBatch.Draw(Variables.buttonY, new Vector2(200, 300), Color.White);
						spriteBatch.DrawString(Variables.font1, "Ir Al Menu Principal", new Vector2(273, 303), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Ir Al Menu Principal", new Vector2(270, 300), Color.White);
					}
					else
					{
						spriteBatch.DrawString(Variables.font1, "Pause", new Vector2(373, 53), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Pause", new Vector2(370, 50), Color.White);
						spriteBatch.Draw(Variables.buttonB, new Vector2(200, 200), Color.White);
						spriteBatch.DrawString(Variables.font1, "Back To Game", new Vector2(273, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Back To Game", new Vector2(270, 200), Color.White);
						spriteBatch.Draw(Variables.buttonY, new Vector2(200, 300), Color.White);
						spriteBatch.DrawString(Variables.font1, "Go To Main Menu", new Vector2(273, 303), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Go To Main Menu", new Vector2(270, 300), Color.White);
					}
				}
			}
			else
			{
				if (perdio)
				{
					spriteBatch.Draw(Variables.win, FireUp.viewportRect, Color.White);
					if (Variables.Spanish)
					{
						spriteBatch.DrawString(Variables.font1, "Perdistes", new Vector2(373, 53), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Perdistes", new Vector2(370, 50), Color.White);
						spriteBatch.Draw(Variables.buttonA, new Vector2(200, 200), Color.White);
						spriteBatch.DrawString(Variables.font1, "Jugar De Nuevo", new Vector2(273, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Jugar De Nuevo", new Vector2(270, 200), Color.White);
						spriteBatch.Draw(Variables.buttonB, new Vector2(200, 300), Color.White);
						spriteBatch.DrawString(Variables.font1, "Ir Al Menu Principal", new Vector2(273, 303), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Ir Al Menu Principal", new Vector2(270, 300), Color.White);
						if (Guide.IsTrialMode)
						{
							spriteBatch.DrawString(Variables.font6, "Con El Demo Solo Podras Jugar Hasta El Nivel 5", new Vector2(153, 453), Color.Black);
							spriteBatch.DrawString(Variables.font6, "Con El Demo Solo Podras Jugar Hasta El Nivel 5", new Vector2(150, 450), Color.White);
							spriteBatch.DrawString(Variables.font6, "Para Jugar Mas, Necesitas Desbloquear El Juego Completo", new Vector2(153, 503), Color.Black);
							spriteBatch.DrawString(Variables.font6, "Para Jugar Mas, Necesitas Desbloquear El Juego Completo", new Vector2(150, 500), Color.White);
						}
					}
					else
					{
						spriteBatch.DrawString(Variables.font1, "You Lose", new Vector2(373, 53), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "You Lose", new Vector2(370, 50), Color.White);
						spriteBatch.Draw(Variables.buttonA, new Vector2(200, 200), Color.White);
						spriteBatch.DrawString(Variables.font1, "Play Again", new Vector2(273, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Play Again", new Vector2(270, 200), Color.White);
						spriteBatch.Draw(Variables.buttonB, new Vector2(200, 300), Color.White);
						spriteBatch.DrawString(Variables.font1, "Go To Main Menu", new Vector2(273, 303), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Go To Main Menu", new Vector2(270, 300), Color.White);
						if (Guide.IsTrialMode)
						{
							spriteBatch.DrawString(Variables.font6, "With The Trial You Can Only Play Up To Level 5", new Vector2(153, 453), Color.Black);
							spriteBatch.DrawString(Variables.font6, "With The Trial You Can Only Play Up To Level 5", new Vector2(150, 450), Color.White);
							spriteBatch.DrawString(Variables.font6, "To Play More, Need To Unlock The Full Game", new Vector2(153, 503), Color.Black);
							spriteBatch.DrawString(Variables.font6, "To Play More, Need To Unlock The Full Game", new Vector2(150, 500), Color.White);
						}
					}
					// The final level and score are shown beside the lose menu.
					if (Variables.Spanish)
					{
						spriteBatch.DrawString(Variables.font1, "Nivel " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 153), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Puntos: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Nivel " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 150), Color.White);
						spriteBatch.DrawString(Variables.font1, "Puntos: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 200), Color.White);
					}
					else
					{
						spriteBatch.DrawString(Variables.font1, "Level " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 153), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Score: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 203), Color.Gray);
						spriteBatch.DrawString(Variables.font1, "Level " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 150), Color.White);
						spriteBatch.DrawString(Variables.font1, "Score: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 200), Color.White);
					}
					if(Guide.IsTrialMode)
						spriteBatch.Draw(Variables.buyX, new Vector2(FireUp.viewportRect.Width - 400, 500), Color.White);
				}
				else
				{
				spriteBatch.Draw(Variables.musicOnOff, new Vector2(FireUp.viewportRect.Width - 350, 50), Color.Wheat);
				for (int i = 0; i < this.tubos.Length; i++)
				{
					if (this.tubos[i] != null)
					{
						// Pieces are drawn at their cell's centre with the texture centre as
						// origin, so rotation turns them in place inside the 64-pixel cell.
						if (this.tubos[i].alive)
							spriteBatch.Draw(this.tubos[i].model, new Vector2(this.tubos[i].position.X + 32, this.tubos[i].position.Y + 32), null, Color.White, this.tubos[i].rotation, new Vector2(this.tubos[i].model.Width / 2, this.tubos[i].model.Height / 2), 1f, SpriteEffects.None, 0);
					}
				}
				spriteBatch.Draw(this.marca.model, new Vector2(this.marca.position.X + 32, this.marca.position.Y + 32), null, Color.White, this.marca.rotation, new Vector2(this.marca.model.Width / 2, this.marca.model.Height / 2), 1f, SpriteEffects.None, 0);
				for (int i = 0; i < this.chorros.Length; i++)
				{
					if (this.chorros[i] != null)
					{
						// Each jet is centred 128 pixels right of its nozzle cell's left edge, so
						// it appears beyond the nozzle.
						if (this.chorros[i].alive)
							spriteBatch.Draw(this.chorros[i].model, new Vector2(this.chorros[i].position.X + 128, this.chorros[i].position.Y + 32), null, Color.White, this.chorros[i].rotation, new Vector2(this.chorros[i].model.Width / 2, this.chorros[i].model.Height / 2), 1f, SpriteEffects.None, 0);
					}
				}
				spriteBatch.Draw(edificio.model, edificio.position, Color.White);
				for (int i = 0; i < llama.Length; i++)
				{
					// Only the first levelFire flames are drawn: 3 at the start of a level, and
					// all ten once the fire is 10 or more.
					if (this.llama[i].alive && i < this.levelFire)
						spriteBatch.Draw(this.llama[i].model, this.llama[i].position, Color.White);
	
				}
				if (Variables.Spanish)
				{
					spriteBatch.DrawString(Variables.font1, "Nivel: " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 103), Color.Gray);
					spriteBatch.DrawString(Variables.font1, "Puntos: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 153), Color.Gray);
					spriteBatch.DrawString(Variables.font1, "Nivel: " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 100), Color.Black);
					spriteBatch.DrawString(Variables.font1, "Puntos: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 150), Color.Black);
				}
				else
				{
					spriteBatch.DrawString(Variables.font1, "Level: " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 103), Color.Gray);
					spriteBatch.DrawString(Variables.font1, "Score: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 347, 153), Color.Gray);
					spriteBatch.DrawString(Variables.font1, "Level: " + Level.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 100), Color.Black);
					spriteBatch.DrawString(Variables.font1, "Score: " + this.score.ToString(), new Vector2(FireUp.viewportRect.Width - 350, 150), Color.Black);
				}
				// Pickups are drawn last, on top of their nozzle.
				for (int i = 0; i < this.extras.Length; i++)
				{
					if (this.extras[i].alive)
						spriteBatch.Draw(this.extras[i].model, this.extras[i].position, Color.White);
				}
				}
			}
		}
	}
}
