/*
 * Keeps saved data in static arrays and moves it between them and files on a storage device the
 * player picks. Across repeated calls, saveUpdate opens the Guide's device selector, collects the
 * chosen device on a later call, loads GameData.sav into best and sets Variables.GAME to "menu".
 * best holds 150 local-table tokens that travel through dato as one space-separated string, and
 * remote holds 50 online rows of four fields read from remoteScores.sav. Each file step swallows
 * its exceptions, so a missing device or file leaves the constructor's defaults in place.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Input;
using System.IO;


namespace Fire_Up
{
    class Save
    {
        //Save Commands
        public static bool GameLoadRequested = true;
        /// <summary>
        /// Pending selector request, set by BeginShowStorageDeviceSelector and cleared once a later
        /// saveUpdate has ended it.
        /// </summary>
        private IAsyncResult result = null;
        /// <summary>
        /// Shared by the static load and save methods and by Highscores.Add; while it is null their
        /// file work fails inside their own catch blocks.
        /// </summary>
        internal static StorageDevice device;

        //Save Variables
        public static string dato = "";
        public static bool saveOption = false;
        /// <summary>
        /// Online table flattened four fields a row: remote[4*r] to remote[4*r+3] hold row r's free
        /// field, gamertag, score and level.
        /// </summary>
        public static string[] remote;
        public static string[] best;

        //Constructor Save
        public Save()
        {
            best = new string[150];
            remote = new string[200];

            best[0] = "1";
            // best[0] is set again by the loop's first pass, but the leading "1 " stays, so dato
            // starts with 151 tokens; it is only parsed after a saved file has replaced it.
            dato = "1 ";
            for (int i = 0; i < 100; i++)
            {
                best[i] = "1";
                dato = dato + "1 ";
            }
            for (int i = 100; i < 150; i++)
            {
                best[i] = "FireUp";
                dato = dato + "FireUp ";
            }
            // Fills all 50 online rows with the placeholder 0;FireUp;1;1, so readers find parsable
            // values before any file is read.
            for (int i = 0; i < 200; i += 4)
            {
                remote[i] = "0";
                remote[i + 1] = "FireUp";
                remote[i + 2] = "1";
                remote[i + 3] = "1";
            }
        }//Close Constructor

        //Update Save
        public void saveUpdate()
        {
            if (GameLoadRequested)
            {
                try
                {
                    //Read Datas
                    if (result != null && result.IsCompleted)
                    {
                        // Ends the selector only after it has completed, so the call never blocks;
                        // clearing result keeps the same request from being ended twice.
                        device = Guide.EndShowStorageDeviceSelector(result);
                        result = null;
                        // A cancelled or unplugged choice ends the request and returns to the menu
                        // with saving off.
                        if (device == null || !device.IsConnected)
                        {
                            //Stop Save
                            saveOption = false;
                            GameLoadRequested = false;
                            Variables.GAME = "menu";
                        }
                    }
                    // Also reached when a device from an earlier request is still connected, so a
                    // new request reuses it without showing the selector.
                    if (device != null && device.IsConnected)
                    {
                        saveOption = true;
                        GetSavedData();
                        GameLoadRequested = false;
                        Variables.GAME = "menu";
                    }
                }
                catch (Exception e)
                {
                }
            }
            // Still pending after the checks above, so a device is requested unless the Guide is
            // already open; result is then checked on later calls.
            if (GameLoadRequested && !Guide.IsVisible)
            {
                // Request a device.
                try
                {
                    result = Guide.BeginShowStorageDeviceSelector(Variables.controlPlayer, null, null);
                }
                catch (Exception e)
                {
                }
            }
        } //Close Save Update

        //load game highscores
        private void GetSavedData()
        {
            try
            {
                using (StorageContainer container = device.OpenContainer(Variables.deviceStorage))
                {
                    string filePath = Path.Combine(container.Path, "GameData.sav");
                    // No file yet: best keeps the constructor's defaults.
                    if (!File.Exists(filePath)) return;
                    using (FileStream fs = new FileStream(filePath, FileMode.Open))
                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        // ReadString reads the length-prefixed string that SaveGameData writes
                        // with BinaryWriter.Write.
                        dato = reader.ReadString();
                        datoToBest();
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        //save game highscores
        public static void SaveGameData()
        {
            try
            {
                using (StorageContainer container = device.OpenContainer(Variables.deviceStorage))
                {
                    string filePath = Path.Combine(container.Path, "GameData.sav");

                    // FileMode.Create replaces any earlier file, so the file holds only the latest
                    // table.
                    using (FileStream fs = new FileStream(filePath, FileMode.Create))
                    using (BinaryWriter writer = new BinaryWriter(fs))
                    {
                        bestToDato();
                        writer.Write(dato);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        //Convert Dato to best[i]
        public static void datoToBest()
        {
            int slot = 0;
            int start = 0;
            // Each space closes a token that goes into the next slot; text after the last space is
            // dropped and slots past the last token keep their values. Example: "5 3 FireUp " sets
            // best[0]="5", best[1]="3", best[2]="FireUp".
            for (int i = 0; i < dato.Length; i++)
            {
                if (dato[i] == ' ')
                {
                    best[slot] = dato.Substring(start, i - start);
                    start = i + 1;
                    slot++;
                }
            }
        }//Close datoToBest

        //Convert best[i] to dato
        public static void bestToDato()
        {
            // Each of the 150 slots gets a trailing space, so datoToBest recovers all of them, the
            // last included.
            dato = "";
            for (int i = 0; i < best.Length; i++)
                dato = dato + best[i] + " ";
        }//Close bestToDato

        //Get and Save online highscores
        public static void GetSavedRemoteData()
        {

            try
            {
                //Read Datas
                int slot = 0;
                using (StorageContainer container = device.OpenContainer(Variables.deviceStorage))
                {
                    string filePath = Path.Combine(container.Path, "remoteScores.sav");
                    if (File.Exists(filePath))
                    {
                        //Open File
                        using (StreamReader read = new StreamReader(filePath))
                        {
                            string line;
                            string[] fields;
                            // Rows fill remote in file order from slot 0; rows the file lacks keep
                            // their earlier values.
                            while (read.EndOfStream == false)
                            {
                                line = read.ReadLine();
                                if (line == "" || line == null)
                                    break;
                                fields = line.Split(';');
                                // Lines without exactly four fields use no slot: "0;FireUp;120;3"
                                // fills the next four slots, while "FireUp;120" is skipped.
                                if (fields.Length == 4)
                                {
                                    remote[slot] = fields[0];
                                    remote[slot + 1] = fields[1];
                                    remote[slot + 2] = fields[2];
                                    remote[slot + 3] = fields[3];
                                    slot += 4;
                                }
                            }//Close Leer
                        }//Close Using StreamReader
                    }//Close If Exist File
                }//Close Container
            }//Close Try
            catch
            {
            }
        }//Close GetSavedRemoteData
    }//Close Save
}
