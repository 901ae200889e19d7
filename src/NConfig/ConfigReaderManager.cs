/*
 * Maps configuration names to the reader classes that parse them. AllReader holds twelve entries.
 * Each entry pairs the Stream and byte-array overloads of one reader's static Read method.
 * LanguageReader exposes a separate entry for "Language". A caller can pick an entry by its config
 * string and pass its data to the delegate that matches the input type, which rebuilds that
 * reader's static tables.
 */
using System.Collections.Generic;
using System.IO;

namespace NConfig
{
    public static class ConfigReaderManager
    {
        /// <summary>
        /// Both delegates match the two Read overloads that every listed reader declares, so one
        /// method group converts to either delegate by overload resolution.
        /// </summary>
        public delegate void ConfigReaderStream(Stream stream);
        public delegate void ConfigReaderBuffer(byte[] stream);
        public class Reader
        {
            public string config;
            public ConfigReaderStream readerStream;
            public ConfigReaderBuffer readerBuffer;
        }
        public static readonly List<Reader> AllReader = new List<Reader>()
        {
            new Reader() {config = "Asset", readerStream = AssetReader.Read, readerBuffer = AssetReader.Read },
            new Reader() {config = "Config", readerStream = ConfigReader.Read, readerBuffer = ConfigReader.Read },
            new Reader() {config = "EquipPos", readerStream = EquipPosReader.Read, readerBuffer = EquipPosReader.Read },
            new Reader() {config = "ExcelExportTest", readerStream = ExcelExportTestReader.Read, readerBuffer = ExcelExportTestReader.Read },
            new Reader() {config = "Gameskin", readerStream = GameskinReader.Read, readerBuffer = GameskinReader.Read },
            new Reader() {config = "GunSightAim", readerStream = GunSightAimReader.Read, readerBuffer = GunSightAimReader.Read },
            new Reader() {config = "HitEffect", readerStream = HitEffectReader.Read, readerBuffer = HitEffectReader.Read },
            new Reader() {config = "Item", readerStream = ItemReader.Read, readerBuffer = ItemReader.Read },
            new Reader() {config = "Language", readerStream = NConfig.LanguageReader.Read, readerBuffer = NConfig.LanguageReader.Read },
            new Reader() {config = "Plane", readerStream = PlaneReader.Read, readerBuffer = PlaneReader.Read },
            new Reader() {config = "Returntozero", readerStream = ReturntozeroReader.Read, readerBuffer = ReturntozeroReader.Read },
            new Reader() {config = "Weapon_Texure", readerStream = Weapon_TexureReader.Read, readerBuffer = Weapon_TexureReader.Read },
        };
        /// <summary>
        /// Inside this class the simple name LanguageReader means this property, so the reader
        /// class has to be written as NConfig.LanguageReader here and in the list. This is a
        /// separate Reader instance from the list's Language entry.
        /// </summary>
        public static Reader LanguageReader { get; private set; } = new Reader()
        {
            config = "Language",
            readerStream = NConfig.LanguageReader.Read,
            readerBuffer = NConfig.LanguageReader.Read,
        };
    }
}
