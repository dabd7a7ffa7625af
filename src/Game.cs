using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Fire_Up
{
    class Inicio
    {
        bool pauso = true;
        public string inicio = "inicio";
        int pressStartPosition = 1;
        public Inicio()
        {
        }
        public void inicioUpdate()
        {
            if ((inicio == "inicio") && (FireUp.gt.TotalGameTime.Seconds <= 2) && (pauso))
            { Musica.SoundIntro(); if (Musica.sound) MediaPlayer.Pause(); pauso = false; }
            if ((inicio == "inicio") && (FireUp.gt.TotalGameTime.Seconds > 3)) 
            inicio = "PressStart";
            if (inicio == "PressStart")
                for (PlayerIndex PI = PlayerIndex.One; PI <= PlayerIndex.Four; PI++)
                    if (GamePad.GetState(PI).Buttons.Start == ButtonState.Pressed)
                    {
                        Variables.controlPlayer = PI;
                        inicio = "SignIn";
                        break;
                    }
            if (inicio == "SignIn")
            {
                if (Gamer.SignedInGamers[Variables.controlPlayer] != null)
                {
                    Variables.GAME = "Save";
                    Save.GameLoadRequested = true;
                    inicio = "PressStart";
                }
                else
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(1, true);
            }
        }
        public void inicioDraw(SpriteBatch spriteBatch)
        {
            if (inicio == "inicio")
                spriteBatch.Draw(Variables.TorvaLin, FireUp.viewportRect, Color.White);
            else
                spriteBatch.Draw(Variables.inicio, FireUp.viewportRect, Color.White);
            if (inicio == "PressStart")
            {
                pressStartPosition = 1;
                for (PlayerIndex PI = PlayerIndex.One; PI <= PlayerIndex.Four; PI++)
                {
                    if (GamePad.GetState(PI).IsConnected)
                    {
                        spriteBatch.Draw(Variables.controlConect, new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2)), Color.White);
                        if (Variables.Spanish)
                        {
                            spriteBatch.DrawString(Variables.font3, "Pulse Start", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6) + 3, (FireUp.viewportRect.Height / 2) + 83), Color.Black);
                            spriteBatch.DrawString(Variables.font3, "Pulse Start", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2) + 80), Color.White);
                        }
                        else
                        {
                            spriteBatch.DrawString(Variables.font3, "Press Start", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6) + 3, (FireUp.viewportRect.Height / 2) + 83), Color.Black);
                            spriteBatch.DrawString(Variables.font3, "Press Start", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2) + 80), Color.White);
                        }
                    }
                    else
                        spriteBatch.Draw(Variables.controlDisconect, new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2)), Color.White);
                    pressStartPosition++;
                }
            }
            if (inicio == "SignIn")
            {
                pressStartPosition = 1;
                for (PlayerIndex PI = PlayerIndex.One; PI <= PlayerIndex.Four; PI++)
                {
                    if (PI == Variables.controlPlayer)
                    {
                        spriteBatch.Draw(Variables.controlConect, new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2)), Color.White);
                        if (Variables.Spanish)
                        {
                            spriteBatch.DrawString(Variables.font3, "Iniciar Sesion", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6) + 3, (FireUp.viewportRect.Height / 2) + 83), Color.Black);
                            spriteBatch.DrawString(Variables.font3, "Iniciar Sesion", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2) + 80), Color.White);
                        }
                        else
                        {
                            spriteBatch.DrawString(Variables.font3, "Sign In", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6) + 3, (FireUp.viewportRect.Height / 2) + 83), Color.Black);
                            spriteBatch.DrawString(Variables.font3, "Sign In", new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2) + 80), Color.White);
                        }
                    }
                    else
                        spriteBatch.Draw(Variables.controlDisconect, new Vector2((FireUp.viewportRect.Width * pressStartPosition / 6), (FireUp.viewportRect.Height / 2)), Color.White);
                    pressStartPosition++;
                }
            }// fin signIn
        }//fin draw
    }//fin clase
    static class Program
    {
        static void Main(string[] args)
        {
            using (FireUp game = new FireUp())
            {
                game.Run();
            }
        }
    }
#if WINDOWS || XBOX
    class Musica
    {
        #region Atributos
        AudioEngine audioEngine;
        static SoundBank soundBank;
        WaveBank waveBank;
        MediaLibrary mediaLibrary;
        int Volume = 25;
        static Cue cueLoop;
        static Cue cueFire;
        static Cue sirena;
        public static bool showSongInfo = false;
        public static bool showPanel = false;
        public static bool sound = true;
        public static bool soundCue = true;
        public static float timeLoop = 16.0f;
        public static int funkInt = 1;
        #endregion
        #region Métodos
        public void musicInit()
        {
            try
            {
                foreach (MediaSource ms in MediaSource.GetAvailableMediaSources())
                {
                    if (ms.MediaSourceType == MediaSourceType.LocalDevice)
                    { mediaLibrary = new MediaLibrary(ms); break; }
                }
                MediaPlayer.IsRepeating = true;
                MediaPlayer.IsShuffled = true;
                MediaPlayer.Volume = 0.25f;
                MediaPlayer.Play(mediaLibrary.Songs);
                MediaPlayer.Pause();
            }
            catch
            {
                Musica.sound = false;
            }
        }
        public void musicLoad()
        {
            audioEngine = new AudioEngine(@"Content\Audio\SoundsFireUp.xgs");
            waveBank = new WaveBank(audioEngine, @"Content\Audio\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Audio\Sound Bank.xsb");
        }
        public void musicUpdate()
        {
            if (Variables.gamePadState.Triggers.Left == 1)
            {
                if (Variables.gamePadState.Buttons.A == ButtonState.Pressed && Variables.previousGamePadState.Buttons.A == ButtonState.Released)
                    musicPlay();
                if (Variables.gamePadState.Buttons.B == ButtonState.Pressed && Variables.previousGamePadState.Buttons.B == ButtonState.Released)
                    musicStop();
                if (Variables.gamePadState.Buttons.X == ButtonState.Pressed && Variables.previousGamePadState.Buttons.X == ButtonState.Released)
                    musicPrevious();
                if (Variables.gamePadState.Buttons.Y == ButtonState.Pressed && Variables.previousGamePadState.Buttons.Y == ButtonState.Released)
                    musicNext();
                if (Variables.gamePadState.Triggers.Right == 1 && Variables.previousGamePadState.Triggers.Right < 1)
                { showSongInfo = !showSongInfo; SoundA(); }
                    if (Variables.gamePadState.Buttons.LeftShoulder == ButtonState.Pressed && Variables.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released && Volume > 0)
                    { MediaPlayer.Volume -= 0.05f; Volume -= 5; SoundA(); }
                if (Variables.gamePadState.Buttons.RightShoulder == ButtonState.Pressed && Variables.previousGamePadState.Buttons.RightShoulder == ButtonState.Released && Volume < 100)
                { MediaPlayer.Volume += 0.05f; Volume += 5; SoundA(); }
                showPanel = true;
            }
            else
                showPanel = false;
            if (MediaPlayer.State != MediaState.Paused)
                Variables.MusicPanel = FireUp.c.Load<Texture2D>(@"Sprites\MusicPanelPause");
            else
                Variables.MusicPanel = FireUp.c.Load<Texture2D>(@"Sprites\MusicPanel");
            audioEngine.Update();
        }//fin musicUpdate
        public void musicDraw(SpriteBatch spriteBatch)
        {
            try
            {
                if (showSongInfo && sound)
                {
                    spriteBatch.DrawString(Variables.font2, ShowSong(), new Vector2(149, FireUp.viewportRect.Height - 147), Color.DarkCyan);
                    spriteBatch.DrawString(Variables.font2, ShowSong(), new Vector2(150, FireUp.viewportRect.Height - 150), Color.DarkMagenta);
                }
            }
            catch { }
            if (showPanel && sound)
            {
                spriteBatch.Draw(Variables.MusicPanel, new Vector2(FireUp.viewportRect.Width - 300, FireUp.viewportRect.Height - 150), Color.White);
                spriteBatch.DrawString(Variables.font2, " Volume " + Volume, new Vector2(FireUp.viewportRect.Width - 300, FireUp.viewportRect.Height - 70), Color.Red);
            }
        }
        //MUSICA EFECTOS
        public static void SoundA() { soundBank.PlayCue("A"); }
        public static void SoundB() { soundBank.PlayCue("B"); }
        public static void SoundMove() { soundBank.PlayCue("Move"); }
        public static void SoundWater() { if (soundCue) soundBank.PlayCue("Bumerang"); if (soundCue) soundBank.PlayCue("susurro"); }
        public static void SoundAlarm() { if (soundCue) { sirena = soundBank.GetCue("Siren"); sirena.Play(); } }
        public static void SoundFire1() { if (soundCue) { cueFire = soundBank.GetCue("Fire1"); cueFire.Play(); } }
        public static void SoundFire2() { if (soundCue) soundBank.PlayCue("Explo2"); }
        public static void SoundFire3() { if (soundCue) soundBank.PlayCue("Explo1"); }
        public static void SoundGiroR() { if (soundCue) soundBank.PlayCue("GiroR"); }
        public static void SoundGiroL() { if (soundCue) soundBank.PlayCue("GiroL"); }
        public static void SoundIntro() { if (soundCue) soundBank.PlayCue("Intro"); }
        public static void StopFire1() { try { cueFire.Stop(AudioStopOptions.AsAuthored); cueFire.Stop(AudioStopOptions.Immediate); } catch { } }
        public static void StopAlarm() { try { sirena.Stop(AudioStopOptions.AsAuthored); sirena.Stop(AudioStopOptions.Immediate); } catch { } }
        public static void StopLoop() { try{cueLoop.Stop(AudioStopOptions.AsAuthored); cueLoop.Stop(AudioStopOptions.Immediate);}catch{} }
        public static void loops()
        {
            funkInt++;
            if (funkInt == 6) funkInt = 1;
            if (soundCue)
            {
                cueLoop = soundBank.GetCue("Funk" + funkInt);
                cueLoop.Play();
            }
        }//fin funkLoop
        //FIN
        public static void SoundFondo()
        {
            if (soundCue)
            {
                StopLoop();
                StopFire1();
                StopAlarm();
                Variables.musicOnOff = FireUp.c.Load<Texture2D>(@"Sprites\musicOff");
                soundCue = false;
            }
            else
            {
                Variables.musicOnOff = FireUp.c.Load<Texture2D>(@"Sprites\musicOn");
                soundCue = true;
                SoundFire1();
                loops();
                try{
                if (MediaPlayer.State == MediaState.Playing)
                {
                    if (MediaPlayer.State != MediaState.Paused)
                    {
                        MediaPlayer.Pause();
                    }
                }
                }catch{}
            }
        }//fin SoundFondo
        public void musicPlay()
        {
            if (sound)
            {
                try
                {
                    if (MediaPlayer.State == MediaState.Playing)
                    {
                        if (MediaPlayer.State == MediaState.Paused)
                        {
                            MediaPlayer.Resume();
                            StopLoop();
                            StopFire1();
                            StopAlarm();
                            Variables.musicOnOff = FireUp.c.Load<Texture2D>(@"Sprites\musicOff");
                            soundCue = false;
                        }
                        else
                        {
                            MediaPlayer.Pause();
                        }
                    }
                    else
                        if (MediaPlayer.State == MediaState.Stopped)
                        {
                            MediaPlayer.Play(mediaLibrary.Songs);
                            StopLoop();
                            StopFire1();
                            StopAlarm();
                            Variables.musicOnOff = FireUp.c.Load<Texture2D>(@"Sprites\musicOff");
                            soundCue = false;
                        }
                        else
                            if (MediaPlayer.State == MediaState.Paused)
                            {
                                MediaPlayer.Resume();
                                StopLoop();
                                StopFire1();
                                StopAlarm();
                                Variables.musicOnOff = FireUp.c.Load<Texture2D>(@"Sprites\musicOff");
                                soundCue = false;
                            }
                            else
                                MediaPlayer.Play(mediaLibrary.Songs);
                }
                catch { }
            }//fin if
        }//fin musicPlay
        public void musicStop()
        {
            if (sound)
            {
                try
                {
                    if (MediaPlayer.State != MediaState.Stopped)
                    {
                        MediaPlayer.Stop();
                    }
                }
                catch { }
            }//fin if
        }//fin musicStop
        public void musicNext() { if (sound) { try { MediaPlayer.MoveNext(); } catch { } } }
        public void musicPrevious() { if (sound) { try { MediaPlayer.MovePrevious(); } catch { } } }
        string musicState()
        {
            if (sound)
            {
                try
                {
                    if (MediaPlayer.State == MediaState.Playing)
                        return "Off";
                    return "On";
                }
                catch
                {
                    return "On";
                }
            }
            else
                return "On";
        }//fin musicState
        public static string ShowSong() { try { return MediaPlayer.Queue.ActiveSong.Name + "\n" + MediaPlayer.Queue.ActiveSong.Artist + "\n" + MediaPlayer.Queue.ActiveSong.Album; } catch { return ""; } }
        #endregion
    }//fin Musica
#endif
}
