/*
 * Plain data holders for a configuration dialog: Hover pairs a button name with an image path,
 * Language and Display describe selectable entries and override ToString to produce their display
 * text, and Settings stores connection, advanced and skin options as flat, prefix-grouped
 * properties. Apart from the derived read-only strings, no type holds logic or shared state.
 */
using System.IO;
using System.Windows;

namespace MPDisplayConfig
{
    /// <summary>
    /// Class representing custom types for use in the configuration dialog.
    /// </summary>
    public class Hover
    {
        public string ButtonName { get; set; }
        public string FullFileName { get; set; }
        /// <summary>
        /// Recomputed from FullFileName on every read, so it never goes stale; "C:\skins\hover.png"
        /// yields "hover.png", and a null FullFileName yields null.
        /// </summary>
        public string FileName { get { return Path.GetFileName(FullFileName); } }
    }

    public class Language
    {
        public string Filename { get; set; }
        public string XmlName { get; set; }
        public string DisplayName { get; set; }

        /// <summary>
        /// Falls back to the type name when XmlName is unset, so an empty entry still has readable
        /// text.
        /// </summary>
        public override string ToString() { return XmlName ?? base.ToString(); }
    }

    public class Display
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int LocationX { get; set; }
        public int LocationY { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public string DisplayName { get; set; }
        public string AspectRatio { get; set; }
        public bool IsCustom { get; set; }
        public bool IsDesktopMode { get; set; }
        /// <summary>
        /// Built on every read; Width 1920, Height 1080, LocationX 0, LocationY 0 and AspectRatio
        /// "16:9" give "1920x1080  |  X=0 Y=0  |  16:9".
        /// </summary>
        public string ScreenInfo { get { return string.Format("{0}x{1}  |  X={2} Y={3}  |  {4}", Width, Height, LocationX, LocationY, AspectRatio); } }

        /// <summary>
        /// A named display such as "Main" at 1920x1080 reads "Main (1920x1080)"; without a name the
        /// type name is returned.
        /// </summary>
        public override string ToString() { return DisplayName == null ? base.ToString() : string.Format("{0} ({1}x{2})", DisplayName, Width, Height); }
    }

    public class Settings
    {
        public string Connection_IPAddress { get; set; }
        public int Connection_Port { get; set; }
        public string Connection_Name { get; set; }

        public string Advanced_ProcessPriority { get; set; }
        public bool Advanced_GFXAcceleration { get; set; }
        public bool Advanced_RestartOnError { get; set; }
        
        public string GlobalSkinSettings_Skin { get; set; }
        /// <summary>
        /// Stores the whole Language object rather than just a name, unlike the skin setting above.
        /// </summary>
        public Language GlobalSkinSettings_Language { get; set; }
        public int GlobalSkinSettings_WindowTimeout { get; set; }

        public string GlobalSkinSettings_CursorStyle { get; set; }

        public bool GlobalSkinSettings_EnableScreenSaver { get; set; }
        public int GlobalSkinSettings_ScreenSaverTimeout { get; set; }

        public bool GlobalSkinSettings_EnableTextScrolling { get; set; }
        public int GlobalSkinSettings_TextHorizontalScrollDelay { get; set; }
        public int GlobalSkinSettings_TextHorizontalScrollSpeed { get; set; }
        public bool GlobalSkinSettings_TextHorizontalScrollWrap { get; set; }
        public string GlobalSkinSettings_TextHorizontalScrollSeperator { get; set; }
        public int GlobalSkinSettings_TextVerticalScrollDelay { get; set; }
        public int GlobalSkinSettings_TextVerticalScrollSpeed { get; set; }
        public bool GlobalSkinSettings_TextVerticalScrollWrap { get; set; }
        public string GlobalSkinSettings_TextVerticalScrollSeperator { get; set; }
    }
   
}
