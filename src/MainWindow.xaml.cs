/*
 * Backs the configuration window: it reads the data folder from the registry, scans the Skin and
 * Language folders and the attached screens, and loads MPDisplay.xml into a Settings object plus
 * the selected Display. Hover entries live in the chosen language file and are loaded again
 * whenever the language changes. The window is its own binding source: each property setter raises
 * PropertyChanged so WPF bindings refresh. OK writes everything back, and Import/Export move the
 * same data through a single MPD_UserSettings.xml file. Displays, Languages and Settings must be
 * filled in that order, because later loads look up entries in the earlier lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MPDisplay.Utils;
using Microsoft.Win32;
using System.IO;
using MessageBox = System.Windows.MessageBox;
using ComboBox = System.Windows.Controls.ComboBox;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace MPDisplayConfig
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private List<Display> displays;
        private Display selectedDisplay;
        private List<string> aspectRatios;
        private Settings settings;
        private List<string> skins;
        private List<Language> languages;
        private ObservableCollection<Hover> hovers;
        private Hover selectedHover;
        private List<string> hoverImages;
        /// <summary>
        /// Starts as a LanguageStrings built from an empty name, so the property is never null
        /// before LoadSettings replaces it with one built from the chosen language file.
        /// </summary>
        private LanguageStrings languageStrings = new LanguageStrings(string.Empty);
        private string statusConnection;
        private string statusServer;

        public MainWindow()
        {
            InitializeComponent();
            try
            {
                // The restart button stays disabled unless a service with this name is installed,
                // and the server status is only filled in that case.
                if (ServiceHelper.CheckIfServiceExists("MPDisplayServer"))
                {
                    Btn_Connection_Restart.IsEnabled = true;
                    StatusServer = ServiceHelper.IsServiceRunning("MPDisplayServer") ? "Running" : "Stopped";
                }
                AspectRatios = new List<string> { "16:9", "4:3" };
                // Every later path is built by string concatenation onto this value, so without it
                // nothing else can be located and the window closes.
                if (string.IsNullOrEmpty(PathProgramData))
                {
                    MessageBox.Show("Could Not Read Data Path From Registry", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    Close();
                    return;
                }
                // Order matters: LoadSettings looks up Displays and Languages, and LoadHovers
                // needs Settings for the skin name, so these three lists must exist first.
                LoadSkins();
                LoadLanguages();
                LoadScreens();
                if (!File.Exists(PathProgramData + "MPDisplay.xml"))
                {
                    MessageBox.Show(PathProgramData + "MPDisplay.xml Does Not Exist", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    Close();
                    return;
                }
                LoadSettings(PathProgramData + "MPDisplay.xml");
                LoadHovers(Settings.GlobalSkinSettings_Language.Filename);
            }
            catch (Exception ex)
            {
                // Any failure during startup is only reported; the window is not closed here, so
                // it can open partly filled.
                MessageBox.Show("An Exception Occured Initializing MPDisplayConfig.exe" + Environment.NewLine + ex,
                                "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region Methods

        /// <summary>
        /// Reads one settings file into SelectedDisplay and a new Settings object, using the
        /// default given in each GetValue call when a key is missing. The display is found by
        /// device name and falls back to the primary screen; if none matches, only the error
        /// message is shown and Settings is left as it was.
        /// </summary>
        private void LoadSettings(string filename)
        {
            using (var xml = new MPD_Xml(filename))
            {
                SelectedDisplay = GetDisplayByDeviceName(xml.GetValueAsString("ScreenSettings", "Display", "\\\\.\\DISPLAY1"));
                if (SelectedDisplay != null)
                {
                    SelectedDisplay.IsCustom = xml.GetValueAsBool("ScreenSettings", "CustomResolution", false);
                    SelectedDisplay.IsDesktopMode = xml.GetValueAsBool("ScreenSettings", "ShowWindowBorder", true);
                    // Without a custom resolution, the display keeps the bounds measured from the
                    // screen in LoadScreens, and the stored size and offsets are ignored.
                    if (SelectedDisplay.IsCustom)
                    {
                        SelectedDisplay.Height = xml.GetValueAsInt("ScreenSettings", "ScreenHeight", 768);
                        SelectedDisplay.Width = xml.GetValueAsInt("ScreenSettings", "ScreenWidth", 1024);
                        // The file stores absolute desktop coordinates, but the Display keeps
                        // offsets relative to its own screen. For a screen at X 1920 with a stored
                        // value of 1950, OffsetX becomes 30; SaveSettings adds LocationX back to
                        // write 1950.
                        SelectedDisplay.OffsetX = xml.GetValueAsInt("ScreenSettings", "ScreenOffSetX", 0) - SelectedDisplay.LocationX;
                        SelectedDisplay.OffsetY = xml.GetValueAsInt("ScreenSettings", "ScreenOffSetY", 0) - SelectedDisplay.LocationY;
                        SelectedDisplay.AspectRatio = xml.GetValueAsString("ScreenSettings", "ScreenAspect", "4:3");
                    }
                    // The setter already raised this event before the fields above changed, so it
                    // is raised again so bindings read the new values.
                    NotifyPropertyChanged("SelectedDisplay");

                    Settings = new Settings
                    {
                        Advanced_GFXAcceleration = xml.GetValueAsBool("Advanced", "GFXAcceleration", true),
                        Advanced_ProcessPriority = xml.GetValueAsString("Advanced", "Priority", ""),
                        Advanced_RestartOnError = xml.GetValueAsBool("Advanced", "RestartOnError", true),
                        Connection_IPAddress = xml.GetValueAsString("Connection", "IPAddress", "127.0.0.1"),
                        Connection_Name = xml.GetValueAsString("Connection", "Name", "MPDisplay0"),
                        Connection_Port = xml.GetValueAsInt("Connection", "Port", 44444),
                        GlobalSkinSettings_Skin = xml.GetValueAsString("GlobalSkinSettings", "Skin", "MPDisplay2"),
                        GlobalSkinSettings_Language = GetLanguageByXmlName(xml.GetValueAsString("GlobalSkinSettings", "Language", InstallerLangauge)),
                        GlobalSkinSettings_CursorStyle = xml.GetValueAsString("GlobalSkinSettings", "CursorStyle", "Arrow"),
                        GlobalSkinSettings_WindowTimeout = xml.GetValueAsInt("GlobalSkinSettings", "WindowTimeout", 15),
                        GlobalSkinSettings_EnableScreenSaver = xml.GetValueAsBool("GlobalSkinSettings", "EnableScreenSaver", false),
                        GlobalSkinSettings_ScreenSaverTimeout = xml.GetValueAsInt("GlobalSkinSettings", "ScreenSaverTimeout", 30),
                        GlobalSkinSettings_EnableTextScrolling = xml.GetValueAsBool("GlobalSkinSettings", "EnableTextScrolling", false),
                        GlobalSkinSettings_TextHorizontalScrollDelay = xml.GetValueAsInt("GlobalSkinSettings", "TextHorizontalScrollDelay", 5),
                        GlobalSkinSettings_TextHorizontalScrollSeperator = xml.GetValueAsString("GlobalSkinSettings", "TextHorizontalScrollSeperator", " | "),
                        GlobalSkinSettings_TextHorizontalScrollSpeed = xml.GetValueAsInt("GlobalSkinSettings", "TextHorizontalScrollSpeed", 3),
                        GlobalSkinSettings_TextHorizontalScrollWrap = xml.GetValueAsBool("GlobalSkinSettings", "TextHorizontalScrollWrap", true),
                        GlobalSkinSettings_TextVerticalScrollDelay = xml.GetValueAsInt("GlobalSkinSettings", "TextVerticalScrollDelay", 5),
                        GlobalSkinSettings_TextVerticalScrollSeperator = xml.GetValueAsString("GlobalSkinSettings", "TextVerticalScrollSeperator", "-------------------------------------------------"),
                        GlobalSkinSettings_TextVerticalScrollSpeed = xml.GetValueAsInt("GlobalSkinSettings", "TextVerticalScrollSpeed", 1),
                        GlobalSkinSettings_TextVerticalScrollWrap = xml.GetValueAsBool("GlobalSkinSettings", "TextVerticalScrollWrap", true)
                    };
                    // The UI strings are rebuilt from the same language file that supplies the
                    // hovers.
                    LanguageStrings = new LanguageStrings(Settings.GlobalSkinSettings_Language.Filename);
                }
                else
                {
                    System.Windows.MessageBox.Show("No Displays Found.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Writes the current display and Settings values into the given file. The four sections
        /// are removed first only when the file exists, so keys that are no longer written do not
        /// linger, while other sections such as Hovers stay untouched.
        /// </summary>
        private void SaveSettings(string filename)
        {
            using (var xml = new MPD_Xml(filename))
            {
                if (File.Exists(filename))
                {
                    xml.RemoveSection("ScreenSettings");
                    xml.RemoveSection("Connection");
                    xml.RemoveSection("Advanced");
                    xml.RemoveSection("GlobalSkinSettings");
                }
                xml.SetValue("Connection", "IPAddress", Settings.Connection_IPAddress);
                xml.SetValue("Connection", "Port", Settings.Connection_Port);
                xml.SetValue("Connection", "Name", Settings.Connection_Name);
                xml.SetValue("ScreenSettings", "Display", SelectedDisplay.DisplayName);
                xml.SetValue("ScreenSettings", "CustomResolution", SelectedDisplay.IsCustom);
                xml.SetValue("ScreenSettings", "ShowWindowBorder", SelectedDisplay.IsDesktopMode);
                xml.SetValue("ScreenSettings", "ScreenWidth", SelectedDisplay.Width);
                xml.SetValue("ScreenSettings", "ScreenHeight", SelectedDisplay.Height);
                // Turns the screen-relative offset back into an absolute coordinate, the reverse
                // of the subtraction in LoadSettings.
                xml.SetValue("ScreenSettings", "ScreenOffSetX", SelectedDisplay.LocationX + SelectedDisplay.OffsetX);
                xml.SetValue("ScreenSettings", "ScreenOffSetY", SelectedDisplay.LocationY + SelectedDisplay.OffsetY);
                xml.SetValue("ScreenSettings", "ScreenAspect", SelectedDisplay.AspectRatio);
                xml.SetValue("Advanced", "Priority", Settings.Advanced_ProcessPriority);
                xml.SetValue("Advanced", "GFXAcceleration", Settings.Advanced_GFXAcceleration);
                xml.SetValue("Advanced", "RestartOnError", Settings.Advanced_RestartOnError);
                xml.SetValue("GlobalSkinSettings", "Skin", Settings.GlobalSkinSettings_Skin);
                xml.SetValue("GlobalSkinSettings", "Language", Settings.GlobalSkinSettings_Language);
                xml.SetValue("GlobalSkinSettings", "WindowTimeout", Settings.GlobalSkinSettings_WindowTimeout);
                xml.SetValue("GlobalSkinSettings", "CursorStyle", Settings.GlobalSkinSettings_CursorStyle);
                xml.SetValue("GlobalSkinSettings", "EnableScreenSaver", Settings.GlobalSkinSettings_EnableScreenSaver);
                xml.SetValue("GlobalSkinSettings", "ScreenSaverTimeout", Settings.GlobalSkinSettings_ScreenSaverTimeout);
                xml.SetValue("GlobalSkinSettings", "EnableTextScrolling", Settings.GlobalSkinSettings_EnableTextScrolling);
                xml.SetValue("GlobalSkinSettings", "TextHorizontalScrollDelay", Settings.GlobalSkinSettings_TextHorizontalScrollDelay);
                xml.SetValue("GlobalSkinSettings", "TextHorizontalScrollSpeed", Settings.GlobalSkinSettings_TextHorizontalScrollSpeed);
                xml.SetValue("GlobalSkinSettings", "TextHorizontalScrollWrap", Settings.GlobalSkinSettings_TextHorizontalScrollWrap);
                xml.SetValue("GlobalSkinSettings", "TextHorizontalScrollSeperator", Settings.GlobalSkinSettings_TextHorizontalScrollSeperator);
                xml.SetValue("GlobalSkinSettings", "TextVerticalScrollDelay", Settings.GlobalSkinSettings_TextVerticalScrollDelay);
                xml.SetValue("GlobalSkinSettings", "TextVerticalScrollSpeed", Settings.GlobalSkinSettings_TextVerticalScrollSpeed);
                xml.SetValue("GlobalSkinSettings", "TextVerticalScrollWrap", Settings.GlobalSkinSettings_TextVerticalScrollWrap);
                xml.SetValue("GlobalSkinSettings", "TextVerticalScrollSeperator", Settings.GlobalSkinSettings_TextVerticalScrollSeperator);
            }
        }

        /// <summary>
        /// Registry.GetValue returns null when the key is missing, so the native key is tried first
        /// and the Wow6432Node key second. The default is used only when a key exists but has no
        /// value. Callers append file names directly, so the value is expected to end in a
        /// backslash.
        /// </summary>
        public string PathProgramData
        {
            get
            {
                return Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\MPDisplay", "ProgramDataPath", @"C:\ProgramData\MPDisplay++\") as string ??
                       Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\MPDisplay", "ProgramDataPath", @"C:\ProgramData\MPDisplay++\") as string;
            }
        }

        /// <summary>
        /// Same two-key lookup as PathProgramData. The value serves as the fallback language name
        /// when the settings file has no Language entry.
        /// </summary>
        public string InstallerLangauge
        {
            get
            {
                return Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\MPDisplay", "LanguageFile", "Language_en") as string ??
                       Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\MPDisplay", "LanguageFile", "Language_en") as string;
            }
        }

        public LanguageStrings LanguageStrings
        {
            get
            {
                return languageStrings;
            }
            set
            {
                languageStrings = value;
                NotifyPropertyChanged("LanguageStrings");
            }
        }

        public List<Display> Displays
        {
            get
            {
                return displays;
            }
            set
            {
                displays = value;
                NotifyPropertyChanged("Displays");
            }
        }

        public Display SelectedDisplay
        {
            get
            {
                return selectedDisplay;
            }
            set
            {
                selectedDisplay = value;
                NotifyPropertyChanged("SelectedDisplay");
            }
        }

        public List<string> AspectRatios
        {
            get
            {
                return aspectRatios;
            }
            set
            {
                aspectRatios = value;
                NotifyPropertyChanged("AspectRatios");
            }
        }

        public Settings Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
                NotifyPropertyChanged("Settings");
            }
        }

        public List<string> Skins
        {
            get
            {
                return skins;
            }
            set
            {
                skins = value;
                NotifyPropertyChanged("Skins");
            }
        }

        public List<Language> Languages
        {
            get
            {
                return languages;
            }
            set
            {
                languages = value;
                NotifyPropertyChanged("Languages");
            }
        }

        public ObservableCollection<Hover> Hovers
        {
            get
            {
                return hovers;
            }
            set
            {
                hovers = value;
                NotifyPropertyChanged("Hovers");
            }
        }

        public Hover SelectedHover
        {
            get
            {
                return selectedHover;
            }
            set
            {
                selectedHover = value;
                NotifyPropertyChanged("SelectedHover");
            }
        }

        public List<string> HoverImages
        {
            get
            {
                return hoverImages;
            }
            set
            {
                hoverImages = value;
                NotifyPropertyChanged("HoverImages");
            }
        }

        public string StatusConnection
        {
            get
            {
                return statusConnection;
            }
            set
            {
                statusConnection = value;
                NotifyPropertyChanged("StatusConnection");
            }
        }

        public string StatusServer
        {
            get
            {
                return statusServer;
            }
            set
            {
                statusServer = value;
                NotifyPropertyChanged("StatusServer");
            }
        }

        /// <summary>
        /// Turning off the custom resolution re-measures all screens, which discards the custom
        /// width, height, offsets and aspect. The same display is then selected again by name, and
        /// its window-border flag is carried over because the fresh Display objects do not keep it.
        /// </summary>
        private void Chkbx_Display_Custom_Unchecked(object sender, RoutedEventArgs e)
        {
            var displayName = SelectedDisplay.DisplayName;
            var isdesktop = SelectedDisplay.IsDesktopMode;
            LoadScreens();
            SelectedDisplay = GetDisplayByDeviceName(displayName);
            SelectedDisplay.IsDesktopMode = isdesktop;
        }

        private void Btn_Main_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Settings go to MPDisplay.xml, while hovers are saved into the currently selected
        /// language file, matching where LoadHovers reads them.
        /// </summary>
        private void Btn_Main_Ok_Click(object sender, RoutedEventArgs e)
        {
            SaveSettings(PathProgramData + "MPDisplay.xml");
            SaveHovers(Settings.GlobalSkinSettings_Language.Filename);
            Close();
        }

        private void Btn_Connection_Test_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (var client = new System.Net.Sockets.TcpClient())
                {
                    // Wait(2000) gives false if the connection has not finished within two
                    // seconds. A refused connection faults the task, so Wait throws and the catch
                    // reports "Failed".
                    StatusConnection = client.ConnectAsync(Settings.Connection_IPAddress, Settings.Connection_Port).Wait(2000) ? "Connected" : "Failed";
                }
            }
            catch (Exception)
            {
                StatusConnection = "Failed";
            }
        }

        private void Btn_Connection_Restart_Click(object sender, RoutedEventArgs e)
        {
            // The status is set to Restarting first, then queried again after StartService
            // returns.
            StatusServer = "Restarting";
            ServiceHelper.StartService("MPDisplayServer", 100);
            StatusServer = ServiceHelper.IsServiceRunning("MPDisplayServer") ? "Running" : "Stopped";
        }

        private void Hyperlink_SkinDownload_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.skin-downloads.example/index.php/en/download-section1/mpd-skins");
        }

        private void Cmbx_Skin_Languages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadHovers(Settings.GlobalSkinSettings_Language.Filename);
        }

        /// <summary>
        /// The combo box holds bare file names, so the skin's hover folder is prefixed to get the
        /// full path. The event is raised even though the SelectedHover reference is unchanged, so
        /// bindings to its fields refresh.
        /// </summary>
        private void Cmbx_Hovers_Images_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var hoverImageName = (string)(sender as ComboBox).SelectedValue;
            if (SelectedHover != null) SelectedHover.FullFileName = GetCurrentSkinHoverPath + hoverImageName;
            NotifyPropertyChanged("SelectedHover");
        }

        /// <summary>
        /// A placeholder entry with an empty image is appended, then selected, and the list is
        /// scrolled to it so it can be edited at once.
        /// </summary>
        private void Button_Hover_Add_Click(object sender, RoutedEventArgs e)
        {
            Hovers.Add(new Hover { ButtonName = "New...", FullFileName = string.Empty });
            SelectedHover = Hovers.Last();
            listBox1.ScrollIntoView(SelectedHover);
        }

        private void Button_Hover_Remove_Click(object sender, RoutedEventArgs e)
        {
            // After removal the selection moves to the first remaining hover, or to null when the
            // list is empty.
            Hovers.Remove(SelectedHover);
            SelectedHover = Hovers.Count > 0 ? Hovers[0] : null;
        }

        /// <summary>
        /// Lets the user pick an image for the selected hover. Images from outside the current
        /// skin's hover folder are copied into it, so the stored path always points inside that
        /// folder.
        /// </summary>
        private void Button_Hover_Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = GetCurrentSkinHoverPath;
            openFileDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ShowReadOnly = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var fileName = Path.GetFileName(openFileDialog.FileName);

                // Copy file to the current hovers dir for convenience
                if (!openFileDialog.FileName.StartsWith(GetCurrentSkinHoverPath))
                {
                    try
                    {
                        // File.Copy without overwrite throws when a file of that name already
                        // exists there; the error is shown, but the name is still added and
                        // assigned below.
                        File.Copy(openFileDialog.FileName, GetCurrentSkinHoverPath + fileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Failed To Copy Image To Hovers Folder", "Copy Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                // Add this image to the list if it's not already there
                if (!HoverImages.Contains(fileName))
                {
                    HoverImages.Add(fileName);
                }

                SelectedHover.FullFileName = GetCurrentSkinHoverPath + fileName;
                NotifyPropertyChanged("SelectedHover");
            }
        }

        /// <summary>
        /// Euclid's algorithm. For 1080 and 1920: (1080,1920) → (1920,1080) → (1080,840) →
        /// (840,240) → (240,120) → (120,0), giving 120.
        /// </summary>
        private static int GetGreatestCommonDivisor(int a, int b)
        {
            return b == 0 ? a : GetGreatestCommonDivisor(b, a % b);
        }

        /// <summary>
        /// Reduces the screen bounds by their greatest common divisor and puts width first. For
        /// 1920×1080 the divisor is 120, giving "16:9".
        /// </summary>
        private string GetAspectRatio(Screen screen)
        {
            var gcm = GetGreatestCommonDivisor(screen.Bounds.Height, screen.Bounds.Width);
            return string.Format("{1}:{0}", screen.Bounds.Height / gcm, screen.Bounds.Width / gcm);
        }

        /// <summary>
        /// Device names longer than 12 characters are cut to their first 12, and a null or empty
        /// name becomes \\.\DISPLAY1, the same default LoadSettings uses.
        /// </summary>
        private string GetDisplayNameXP(string screenName)
        {
            if (!string.IsNullOrEmpty(screenName))
            {
                if (screenName.Length > 12)
                {
                    return screenName.Substring(0, 12);
                }
                return screenName;
            }
            return @"\\.\DISPLAY1";
        }

        /// <summary>
        /// Looks for an exact name match and otherwise falls back to the entry named like the
        /// primary screen. The result is null if neither matches, which LoadSettings checks.
        /// </summary>
        private Display GetDisplayByDeviceName(string name)
        {
            var d = Displays.Find(display => display.DisplayName.Equals(name));
            if (d == null)
            {
                d = Displays.Find(display => display.DisplayName.Equals(Screen.PrimaryScreen.DeviceName));
            }
            return d;
        }

        /// <summary>
        /// Matches the language by its file name without extension. An unknown name falls back to
        /// the first language found, or null if the Language folder is empty.
        /// </summary>
        private Language GetLanguageByXmlName(string name)
        {
            return Languages.Find(l => l.XmlName.Equals(name)) ?? Languages.FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds Displays from the current screens on every call, so any edits made to earlier
        /// Display objects are lost. Chkbx_Display_Custom_Unchecked relies on this.
        /// </summary>
        private void LoadScreens()
        {
            Displays =
                (Screen.AllScreens.ToList().Select(screen => new Display
                {
                    DisplayName = GetDisplayNameXP(screen.DeviceName),
                    Width = screen.Bounds.Width,
                    Height = screen.Bounds.Height,
                    LocationX = screen.Bounds.X,
                    LocationY = screen.Bounds.Y,
                    AspectRatio = GetAspectRatio(screen)
                })).ToList();
        }

        /// <summary>
        /// Each file in the Language folder becomes one entry: the LongName value (or "????") for
        /// display, the full path for loading strings and hovers, and the bare file name as the key
        /// stored in settings.
        /// </summary>
        private void LoadLanguages()
        {
            Languages = new List<Language>();
            foreach (var filename in Directory.GetFiles(PathProgramData + "Language"))
            {
                using (var xml = new MPD_Xml(filename))
                {
                    Languages.Add(new Language { DisplayName = xml.GetValueAsString("Language", "LongName", "????"), Filename = filename, XmlName = Path.GetFileNameWithoutExtension(filename) });
                }
            }
        }

        private void LoadSkins()
        {
            // Keeps only each skin's folder name by removing the Skin folder prefix from the full
            // path.
            Skins = Directory.GetDirectories(PathProgramData + "Skin").Select(skinDir => skinDir.Replace(PathProgramData + @"Skin\", "")).ToList();
        }

        /// <summary>
        /// Recomputed on every read from the Skin folders and the current skin name, so it follows
        /// changes to the selected skin. It requires Settings to be loaded.
        /// </summary>
        private string GetCurrentSkinHoverPath
        {
            get
            {
                return Directory.GetDirectories(PathProgramData + "Skin").ToList().Find(p => p.EndsWith(settings.GlobalSkinSettings_Skin)) + @"\Images\Hovers\";
            }
        }

        /// <summary>
        /// Each entry in the Hovers section holds the button name at index 0 and the image file
        /// name at index 1; the image name is expanded to a full path in the current skin. The
        /// image list is rebuilt from that folder, and the first hover is selected, or null if
        /// there are none.
        /// </summary>
        private void LoadHovers(string filename)
        {
            using (var xml = new MPD_Xml(filename))
            {
                var list = xml.EntryListWithValues("Hovers");
                Hovers = new ObservableCollection<Hover>(list.Select(hover => new Hover { ButtonName = hover[0], FullFileName = GetCurrentSkinHoverPath + hover[1] }));
                HoverImages = Directory.GetFiles(GetCurrentSkinHoverPath).Select(image => Path.GetFileName(image)).ToList();
                SelectedHover = Hovers.Count > 0 ? Hovers[0] : null;
            }
        }

        /// <summary>
        /// The section is cleared and then rewritten from the in-memory list, so hovers removed in
        /// the UI disappear from the file.
        /// </summary>
        private void SaveHovers(string filename)
        {
            using (var xml = new MPD_Xml(filename))
            {
                xml.RemoveSection("Hovers");
                foreach (var hover in hovers)
                {
                    xml.SetValue("Hovers", hover.ButtonName, hover.FileName);
                }
            }
        }

        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each bindable property setter calls this; it does nothing while no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// The one chosen file supplies both the settings sections and the Hovers section, matching
        /// what Export writes.
        /// </summary>
        private void Btn_Settings_Import_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = GetCurrentSkinHoverPath;
            openFileDialog.Filter = "MPD_UserSettings.xml|MPD_UserSettings.xml";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ShowReadOnly = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadSettings(openFileDialog.FileName);
                LoadHovers(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes settings and hovers together into MPD_UserSettings.xml in the chosen folder,
        /// producing the single file that Import reads back. Any exception is shown in a message
        /// box.
        /// </summary>
        private void Btn_Settings_Export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = LanguageStrings.Label_Settings_ExportDialogMsg1;
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var path = folderBrowserDialog.SelectedPath + "\\MPD_UserSettings.xml";

                    using (var xml = new MPD_Xml(path))
                    {
                        SaveSettings(path);
                        SaveHovers(path);
                    }
                    MessageBox.Show(LanguageStrings.Label_Settings_ExportDialogMsg2,
                        LanguageStrings.Label_Settings_ExportDialogTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "ARRRRRGGGGG!!!!!!!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
