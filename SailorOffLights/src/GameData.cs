/*
 * Keeps the game's progress in static fields and moves it to and from a text file named data.txt,
 * one value per line. SaveData and LoadData use isolated storage and the same fixed line order,
 * which also carries GamePlay.helpMode entries and the MainMenu music and sound check box states,
 * so those check boxes must be set before either call. After reading, LoadData caps per-level
 * amounts, clears TempGetMoney and sets stage flags from money thresholds. PCLoadData and
 * PCSaveData use an ordinary file stream and a shorter layout.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;

namespace SailorOffLights
{
    public static class GameData
    {
        /// <summary>
        /// One amount per level; LoadData caps each entry at 3, so loaded values run from 0 to 3.
        /// </summary>
        public static byte[] LevelGetMoney = new byte[50];
        /// <summary>
        /// LoadData sets every entry to 0, while PCLoadData copies LevelGetMoney into it.
        /// </summary>
        public static byte[] TempGetMoney = new byte[50];
        public static bool[] IsLevelLock = new bool[50];
        /// <summary>
        /// One flag per money threshold checked in LoadData (20, 50, 80, 110); these flags are not
        /// written to the file and are rebuilt on each load.
        /// </summary>
        public static bool[] IsStageLock = new bool[4];
        /// <summary>
        /// Not part of the saved file; Reset and ResetData both put it back to 1.
        /// </summary>
        public static int CurrentLevel = 1;
        public static int CurrentMoney = 0;
        public static bool IsUseHelpMode = true;


        /// <summary>
        /// Sets every level and stage flag true and restores money, level and help mode, but leaves
        /// LevelGetMoney and GamePlay.helpMode as they are.
        /// </summary>
        public static void Reset()
        {
            for (int i = 0; i < IsLevelLock.Length; i++)
            {
                IsLevelLock[i] = true;
            }

            for (int i = 0; i < IsStageLock.Length; i++)
            {
                IsStageLock[i] = true;
            }

            CurrentLevel = 1;
            CurrentMoney = 0;
            IsUseHelpMode = true;
        }

        /// <summary>
        /// 清除記錄資料
        /// </summary>
        public static void ResetData()
        {
            // Unlike Reset, every flag is set false here, and the per-level amounts and all help
            // modes, index 0 included, are cleared too.
            for (int i = 0; i < IsLevelLock.Length; i++)
            {
                IsLevelLock[i] = false;
            }

            for (int i = 0; i < IsStageLock.Length; i++)
            {
                IsStageLock[i] = false;
            }

            for (int i = 0; i < LevelGetMoney.Length; i++)
            {
                LevelGetMoney[i] = 0;
            }

            for (int i = 0; i < GamePlay.helpMode.Length; i++)
            {
                GamePlay.helpMode[i] = HelpMode.None;
            }

            CurrentLevel = 1;
            CurrentMoney = 0;
            IsUseHelpMode = true;
        }

        public static void LoadData()
        {
            using (IsolatedStorageFile file = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // When no file exists the reads are skipped, but the capping and stage checks
                // below still run on the values already in memory.
                if (file.FileExists("data.txt") == true)
                {
                    using (IsolatedStorageFileStream stream = file.OpenFile("data.txt", FileMode.Open))
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // Money is parsed as a byte, so Convert.ToByte accepts only a stored
                            // line from 0 to 255.
                            CurrentMoney = Convert.ToByte(reader.ReadLine());
                            // Booleans are stored as 0 or 1; any nonzero integer reads back as
                            // true.
                            IsUseHelpMode = Convert.ToBoolean(Convert.ToInt32(reader.ReadLine()));

                            for (int i = 0; i < LevelGetMoney.Length; i++)
                            {
                                LevelGetMoney[i] = Convert.ToByte(reader.ReadLine());
                            }

                            for (int i = 0; i < IsLevelLock.Length; i++)
                            {
                                IsLevelLock[i] = Convert.ToBoolean(Convert.ToInt32(reader.ReadLine()));
                            }

                            // Starts at index 1 to match SaveData, which never writes helpMode[0].
                            for (int i = 1; i < GamePlay.helpMode.Length; i++)
                            {
                                GamePlay.helpMode[i] = (HelpMode)Convert.ToInt32(reader.ReadLine());
                            }

                            // Check box states are stored as the integer value of the enum and
                            // cast back.
                            MainMenu.boxMusic.CurrentState = (XUILibrary.XUICheckBox.State)Convert.ToInt32(reader.ReadLine());
                            MainMenu.boxSound.CurrentState = (XUILibrary.XUICheckBox.State)Convert.ToInt32(reader.ReadLine());
                        }
                    }
                }
            }

            for (int i = 0; i < LevelGetMoney.Length; i++)
            {
                TempGetMoney[i] = 0;  //把臨時的取回來的錢弄成0

                // Example: a stored amount of 7 is lowered to 3; values from 0 to 3 pass
                // unchanged.
                if (LevelGetMoney[i] > 3)
                {
                    LevelGetMoney[i] = 3;
                }
            }

            //當所賺到的錢，大於開放那些STAGE時，把它開放掉
            if (CurrentMoney >= 20 && IsLevelLock[10])
                IsStageLock[0] = true;

            // Example: money 55 with IsLevelLock[10] and IsLevelLock[20] true sets stages 0 and 1,
            // and stage 2 waits for 80. These checks only ever set a stage flag true, never clear
            // one.
            if (CurrentMoney >= 50 && IsLevelLock[20])
                IsStageLock[1] = true;

            if (CurrentMoney >= 80 && IsLevelLock[30])
                IsStageLock[2] = true;

            if (CurrentMoney >= 110 && IsLevelLock[40])
                IsStageLock[3] = true;

            //如果設定為不用幫助模式時
            if (IsUseHelpMode == false)
            {
                // Help is only switched off here; when help mode is on, GamePlay.IsHelpping keeps
                // whatever value it already has.
                GamePlay.IsHelpping = false;
            }
        }

        /// <summary>
        /// CreateFile replaces any existing file. The write order must match LoadData line for
        /// line, so a new field has to go in the same position in both methods.
        /// </summary>
        public static void SaveData()
        {
            using (IsolatedStorageFile file = IsolatedStorageFile.GetUserStoreForApplication())
            {
                using (IsolatedStorageFileStream stream = file.CreateFile("data.txt"))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.WriteLine(CurrentMoney);
                        writer.WriteLine(Convert.ToInt32(IsUseHelpMode));

                        for (int i = 0; i < LevelGetMoney.Length; i++)
                        {
                            writer.WriteLine(LevelGetMoney[i]);
                        }

                        for (int i = 0; i < IsLevelLock.Length; i++)
                        {
                            writer.WriteLine(Convert.ToInt32(IsLevelLock[i]));
                        }

                        for (int i = 1; i < GamePlay.helpMode.Length; i++)
                        {
                            writer.WriteLine(Convert.ToInt32(GamePlay.helpMode[i]));
                        }

                        writer.WriteLine(Convert.ToInt32(MainMenu.boxMusic.CurrentState));
                        writer.WriteLine(Convert.ToInt32(MainMenu.boxSound.CurrentState));
                    }
                }
            }
        }

        //******************************************************** 此為暫時測試byte[]的檔案用
        #region 測試的檔案讀取和儲存

        public static void PCLoadData()
        {
            using (FileStream stream = new FileStream("data.txt", FileMode.OpenOrCreate))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    // OpenOrCreate makes an empty file when none exists, so the loop is skipped;
                    // otherwise the whole block repeats until no lines remain.
                    while (reader.EndOfStream == false)
                    {
                        // Money is parsed as an int here, whereas LoadData parses it as a byte.
                        CurrentMoney = Convert.ToInt32(reader.ReadLine());

                        for (int i = 0; i < LevelGetMoney.Length; i++)
                        {
                            LevelGetMoney[i] = Convert.ToByte(reader.ReadLine());
                        }

                        for (int i = 0; i < IsLevelLock.Length; i++)
                        {
                            IsLevelLock[i] = Convert.ToBoolean(Convert.ToInt32(reader.ReadLine()));
                        }
                    }


                    reader.Close();
                }

                stream.Close();
            }

            for (int i = 0; i < LevelGetMoney.Length; i++)
            {
                // Copies the loaded amounts instead of zeroing them, and applies no cap of 3.
                TempGetMoney[i] = LevelGetMoney[i];
                Console.WriteLine(TempGetMoney[i]);
            }

            //當所賺到的錢，大於開放那些STAGE時，把它開放掉
            if (CurrentMoney >= 20 && IsLevelLock[10])
                IsStageLock[0] = true;

            if (CurrentMoney >= 50 && IsLevelLock[20])
                IsStageLock[1] = true;

            if (CurrentMoney >= 80 && IsLevelLock[30])
                IsStageLock[2] = true;

            if (CurrentMoney >= 110 && IsLevelLock[40])
                IsStageLock[3] = true;
        }

        public static void PCSaveData()
        {
            // FileMode.Create truncates the file. The layout is money, then 50 amounts, then 50
            // flags, with no help mode or check box lines, so it differs from the layout SaveData
            // writes.
            using (FileStream stream = new FileStream("data.txt", FileMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.WriteLine(CurrentMoney);

                    for (int i = 0; i < LevelGetMoney.Length; i++)
                    {
                        writer.WriteLine(LevelGetMoney[i]);
                    }

                    for (int i = 0; i < IsLevelLock.Length; i++)
                    {
                        writer.WriteLine(Convert.ToInt32(IsLevelLock[i]));
                    }

                    writer.Flush();
                    writer.Close();
                }

                stream.Close();
            }
        }
        #endregion
    }
}
