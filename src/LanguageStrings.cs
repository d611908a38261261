/*
 * Loads the text shown on the configuration screens from a language XML file and exposes each
 * string as a settable property. The constructor opens the file through MPD_Xml from
 * MPDisplay.Utils. It reads each entry from the "ConfigStrings" section, using a key spelled
 * exactly like the property it fills, and passes an English literal with each request. After
 * construction the object holds plain strings only, and callers read or overwrite them through the
 * properties. The strings are grouped by screen area: a GroupBox_ heading string, followed by the
 * Label_ strings for that area.
 */
using MPDisplay.Utils;
using System.Windows;

namespace MPDisplayConfig
{
  /// <summary>
  /// Keeps no reference to the XML reader once built, so an instance is a snapshot of one language
  /// file taken at construction time, and switching language means constructing a new instance. The
  /// class implements no change notification, so a WPF binding to these properties sees the value
  /// present when the binding reads it, not later setter calls.
  /// </summary>
  public class LanguageStrings
  {
    /// <summary>
    /// Backing fields, one per public property below, each named like its property with a
    /// lower-case first letter. Each is set once by the constructor and afterwards only through its
    /// property's setter.
    /// </summary>
    private string label_Main_Ok;
    private string label_Main_Cancel;
    private string label_Tab_Settings;
    private string label_Tab_GlobalSkin;
    private string label_Tab_Hovers;

    /// <summary>
    /// Each block from here on starts with the heading string of a group and then lists the labels
    /// inside it. The block above has no heading entry, so it stands outside this pattern.
    /// </summary>
    private string groupBox_Connection;
    private string label_Connection_IP;
    private string label_Connection_Port;
    private string label_Connection_Name;
    private string label_Connection_Test;
    private string label_Connection_Restart;

    private string groupBox_Display;
    private string label_Display_Display;
    private string label_Display_Desktop;
    private string label_Display_Custom;
    private string label_Display_Width;
    private string label_Display_Height;
    private string label_Display_OffsetX;
    private string label_Display_OffsetY;
    private string label_Display_Aspect;

    private string groupBox_Skin;
    private string label_Skin_Skin;
    private string label_Skin_Language;
    private string label_Skin_Download;

    /// <summary>
    /// Like every other field, these stay null only if a lookup returns null, since the constructor
    /// assigns every one of them.
    /// </summary>
    private string groupBox_Advanced;
    private string label_Advanced_Priority;
    private string label_Advanced_Gfx;
    private string label_Advanced_RestartOnError;

    private string groupBox_Settings;
    private string label_Settings_Import;
    private string label_Settings_Export;
    private string label_Settings_ExportDialogTitle;
    private string label_Settings_ExportDialogMsg1;
    private string label_Settings_ExportDialogMsg2;

    private string groupBox_General;
    private string label_General_Cursor;
    private string label_General_WinTimeout;
    private string label_General_ScreenSaver;
    private string label_General_SSTimeout;

    private string groupBox_TextScrolling;
    private string label_TextScrolling_Enable;
    private string label_TextScrolling_HorzSpeed;
    private string label_TextScrolling_HorzDelay;
    private string label_TextScrolling_HorzWrap;
    private string label_TextScrolling_HorzSep;
    private string label_TextScrolling_VertSpeed;
    private string label_TextScrolling_VertDelay;
    private string label_TextScrolling_VertWrap;
    private string label_TextScrolling_VertSep;

    private string groupBox_Epg;
    private string label_Epg_Enable;
    private string label_Epg_Days;
    private string label_Epg_Update;

    private string groupBox_Hovers;
    private string label_Hovers_Menu;
    private string label_Hovers_ButtonText;
    private string label_Hovers_Image;
    private string label_Hovers_Add;
    private string label_Hovers_Remove;

    /// <summary>
    /// filename goes straight to MPD_Xml, and this constructor does no checks of its own. A null,
    /// empty or unreadable path therefore meets whatever MPD_Xml does with it. Nothing here catches
    /// exceptions, so any exception propagates to the caller and no instance is produced.
    /// </summary>
    public LanguageStrings(string filename)
    {
      // The using block disposes the reader right after the last lookup. That is why every value
      // is copied into a field here instead of being looked up when a property is read.
      using (MPD_Xml languageXml = new MPD_Xml(filename))
      {
        //settings tab screen strings
        Label_Main_Ok = languageXml.GetValueAsString("ConfigStrings", "Label_Main_Ok", "OK");
        // Every call follows one pattern: section "ConfigStrings", a key identical to the property
        // name, and the English text as the third argument, with the returned string stored in the
        // property. Renaming a property without renaming its key string, or the reverse, makes
        // that property read a different XML entry.
        Label_Main_Cancel = languageXml.GetValueAsString("ConfigStrings", "Label_Main_Cancel", "Cancel");
        Label_Tab_Settings = languageXml.GetValueAsString("ConfigStrings", "Label_Tab_Settings", "MPDisplay Settings");
        Label_Tab_GlobalSkin = languageXml.GetValueAsString("ConfigStrings", "Label_Tab_GlobalSkin", "Global Skin Settings");
        Label_Tab_Hovers = languageXml.GetValueAsString("ConfigStrings", "Label_Tab_Hovers", "Menu Hovers");

        GroupBox_Connection = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Connection", "Connection");
        Label_Connection_IP = languageXml.GetValueAsString("ConfigStrings", "Label_Connection_IP", "IP Address");
        Label_Connection_Port = languageXml.GetValueAsString("ConfigStrings", "Label_Connection_Port", "Port");
        Label_Connection_Name = languageXml.GetValueAsString("ConfigStrings", "Label_Connection_Name", "Connection Name");
        Label_Connection_Test = languageXml.GetValueAsString("ConfigStrings", "Label_Connection_Test", "Test Connection");
        Label_Connection_Restart = languageXml.GetValueAsString("ConfigStrings", "Label_Connection_Restart", "Restart Server");

        // The display group has the most entries of any heading group. Each of its lines is
        // independent, so the order of these assignments does not matter.
        GroupBox_Display = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Display", "Display Settings");
        Label_Display_Display = languageXml.GetValueAsString("ConfigStrings", "Label_Display_Display", "Display");
        Label_Display_Desktop = languageXml.GetValueAsString("ConfigStrings", "Label_Display_Desktop", "Desktop Mode");
        Label_Display_Custom = languageXml.GetValueAsString("ConfigStrings", "Label_Display_Custom", "Use Custom Settings");
        Label_Display_Width = languageXml.GetValueAsString("ConfigStrings", "Label_Display_Width", "Width");
        Label_Display_Height = languageXml.GetValueAsString("ConfigStrings", "Label_Display_Height", "Height");
        Label_Display_OffsetX = languageXml.GetValueAsString("ConfigStrings", "Label_Display_OffsetX", "OffsetX");
        Label_Display_OffsetY = languageXml.GetValueAsString("ConfigStrings", "Label_Display_OffsetY", "OffsetY");
        Label_Display_Aspect = languageXml.GetValueAsString("ConfigStrings", "Label_Display_Aspect", "Aspect Ratio");

        GroupBox_Skin = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Skin", "Skin");
        Label_Skin_Skin = languageXml.GetValueAsString("ConfigStrings", "Label_Skin_Skin", "Skin");
        Label_Skin_Language = languageXml.GetValueAsString("ConfigStrings", "Label_Skin_Language", "Language");
        Label_Skin_Download = languageXml.GetValueAsString("ConfigStrings", "Label_Skin_Download", "Download More...");

        GroupBox_Advanced = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Advanced", "Advanced");
        Label_Advanced_Priority = languageXml.GetValueAsString("ConfigStrings", "Label_Advanced_Priority", "Process Priority");
        Label_Advanced_Gfx = languageXml.GetValueAsString("ConfigStrings", "Label_Advanced_Gfx", "Enable Hardware GFX");
        Label_Advanced_RestartOnError = languageXml.GetValueAsString("ConfigStrings", "Label_Advanced_RestartOnError", "Restart On Error ");

        GroupBox_Settings = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Settings", "Settings Import/Export");
        Label_Settings_Import = languageXml.GetValueAsString("ConfigStrings", "Label_Settings_Import", "Import");
        Label_Settings_Export = languageXml.GetValueAsString("ConfigStrings", "Label_Settings_Export", "Export");
        // The two export messages are read before the export dialog title, the reverse of their
        // declaration order. Because each assignment touches only its own field, the order has no
        // effect on the resulting values.
        Label_Settings_ExportDialogMsg1 = languageXml.GetValueAsString("ConfigStrings", "Label_Settings_ExportDialogMsg1", "Please Select A Location To Save MPDisplay Settings");
        Label_Settings_ExportDialogMsg2 = languageXml.GetValueAsString("ConfigStrings", "Label_Settings_ExportDialogMsg2", "MPDisplay User Settings Successfully Saved");
        Label_Settings_ExportDialogTitle = languageXml.GetValueAsString("ConfigStrings", "Label_Settings_ExportDialogTitle", "Settings Saved");

        GroupBox_General = languageXml.GetValueAsString("ConfigStrings", "GroupBox_General", "General");
        Label_General_Cursor = languageXml.GetValueAsString("ConfigStrings", "Label_General_Cursor", "Cursor Style");
        Label_General_WinTimeout = languageXml.GetValueAsString("ConfigStrings", "Label_General_WinTimeout", "Window Timeout");
        Label_General_ScreenSaver = languageXml.GetValueAsString("ConfigStrings", "Label_General_ScreenSaver", "Enable Sreensaver");
        Label_General_SSTimeout = languageXml.GetValueAsString("ConfigStrings", "Label_General_SSTimeout", "Timeout");

        // The text-scrolling strings come as matching horizontal and vertical sets of speed,
        // delay, wrap and separator labels, each under its own Horz or Vert key.
        GroupBox_TextScrolling = languageXml.GetValueAsString("ConfigStrings", "GroupBox_TextScrolling", "Text Scrolling");
        Label_TextScrolling_Enable = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_Enable", "Enable Text Scrolling");
        Label_TextScrolling_HorzSpeed = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_HorzSpeed", "Horiz. Speed");
        Label_TextScrolling_HorzDelay = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_HorzDelay", "Horiz. Delay");
        Label_TextScrolling_HorzWrap = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_HorzWrap", "Scroll Wrap");
        Label_TextScrolling_HorzSep = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_HorzSep", "Horiz. Seperator");
        Label_TextScrolling_VertSpeed = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_VertSpeed", "Vert. Speed");
        Label_TextScrolling_VertDelay = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_VertDelay", "Vert. Delay");
        // HorzWrap and VertWrap share the English text "Scroll Wrap" but use separate keys. A
        // language file can therefore word the horizontal and vertical wrap options differently,
        // and changing one entry leaves the other untouched.
        Label_TextScrolling_VertWrap = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_VertWrap", "Scroll Wrap");
        Label_TextScrolling_VertSep = languageXml.GetValueAsString("ConfigStrings", "Label_TextScrolling_VertSep", "Vert. Seperator");

        // The EPG strings are one heading plus three labels. Each is its own lookup, so an unusual
        // entry for one key affects only that property.
        GroupBox_Epg = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Epg", "EPG");
        Label_Epg_Enable = languageXml.GetValueAsString("ConfigStrings", "Label_Epg_Enable", "Enable EPG Support");
        Label_Epg_Days = languageXml.GetValueAsString("ConfigStrings", "Label_Epg_Days", "Days To Grab");
        Label_Epg_Update = languageXml.GetValueAsString("ConfigStrings", "Label_Epg_Update", "Update Interval");

        // GroupBox_Hovers and Label_Tab_Hovers likewise share the English text "Menu Hovers" under
        // two keys, so the tab caption and the group heading can be translated independently.
        GroupBox_Hovers = languageXml.GetValueAsString("ConfigStrings", "GroupBox_Hovers", "Menu Hovers");
        Label_Hovers_Menu = languageXml.GetValueAsString("ConfigStrings", "Label_Hovers_Menu", "Menu Buttons");
        Label_Hovers_ButtonText = languageXml.GetValueAsString("ConfigStrings", "Label_Hovers_ButtonText", "Button Text");
        Label_Hovers_Image = languageXml.GetValueAsString("ConfigStrings", "Label_Hovers_Image", "Hover Image");
        Label_Hovers_Add = languageXml.GetValueAsString("ConfigStrings", "Label_Hovers_Add", "Add");
        // This is the last lookup before the reader is disposed, and nothing later reads the file.
        // A new key added to the language file has no effect until it gets a matching field,
        // property and line in this block.
        Label_Hovers_Remove = languageXml.GetValueAsString("ConfigStrings", "Label_Hovers_Remove", "Remove");

      }
    }

    //settings tab screen strings
    public string Label_Main_Ok { get { return label_Main_Ok; } set { label_Main_Ok = value; } }
    /// <summary>
    /// Each property is a plain get/set wrapper over its field with no validation. A setter accepts
    /// any string, including null, and the next read of the property returns exactly that value.
    /// </summary>
    public string Label_Main_Cancel { get { return label_Main_Cancel; } set { label_Main_Cancel = value; } }
    public string Label_Tab_Settings { get { return label_Tab_Settings; } set { label_Tab_Settings = value; } }
    public string Label_Tab_GlobalSkin { get { return label_Tab_GlobalSkin; } set { label_Tab_GlobalSkin = value; } }
    public string Label_Tab_Hovers { get { return label_Tab_Hovers; } set { label_Tab_Hovers = value; } }

    /// <summary>
    /// The property groups mirror the field groups and the constructor sections one for one, so a
    /// new string belongs in the same group in all three places.
    /// </summary>
    public string GroupBox_Connection { get { return groupBox_Connection; } set { groupBox_Connection = value; } }
    public string Label_Connection_IP { get { return label_Connection_IP; } set { label_Connection_IP = value; } }
    public string Label_Connection_Port { get { return label_Connection_Port; } set { label_Connection_Port = value; } }
    public string Label_Connection_Name { get { return label_Connection_Name; } set { label_Connection_Name = value; } }
    public string Label_Connection_Test { get { return label_Connection_Test; } set { label_Connection_Test = value; } }
    public string Label_Connection_Restart { get { return label_Connection_Restart; } set { label_Connection_Restart = value; } }

    public string GroupBox_Display { get { return groupBox_Display; } set { groupBox_Display = value; } }
    public string Label_Display_Display { get { return label_Display_Display; } set { label_Display_Display = value; } }
    public string Label_Display_Desktop { get { return label_Display_Desktop; } set { label_Display_Desktop = value; } }
    public string Label_Display_Custom { get { return label_Display_Custom; } set { label_Display_Custom = value; } }
    public string Label_Display_Width { get { return label_Display_Width; } set { label_Display_Width = value; } }
    public string Label_Display_Height { get { return label_Display_Height; } set { label_Display_Height = value; } }
    public string Label_Display_OffsetX { get { return label_Display_OffsetX; } set { label_Display_OffsetX = value; } }
    public string Label_Display_OffsetY { get { return label_Display_OffsetY; } set { label_Display_OffsetY = value; } }
    public string Label_Display_Aspect { get { return label_Display_Aspect; } set { label_Display_Aspect = value; } }

    public string GroupBox_Skin { get { return groupBox_Skin; } set { groupBox_Skin = value; } }
    public string Label_Skin_Skin { get { return label_Skin_Skin; } set { label_Skin_Skin = value; } }
    public string Label_Skin_Language { get { return label_Skin_Language; } set { label_Skin_Language = value; } }
    public string Label_Skin_Download { get { return label_Skin_Download; } set { label_Skin_Download = value; } }

    public string GroupBox_Advanced { get { return groupBox_Advanced; } set { groupBox_Advanced = value; } }
    public string Label_Advanced_Priority { get { return label_Advanced_Priority; } set { label_Advanced_Priority = value; } }
    public string Label_Advanced_Gfx { get { return label_Advanced_Gfx; } set { label_Advanced_Gfx = value; } }
    public string Label_Advanced_RestartOnError { get { return label_Advanced_RestartOnError; } set { label_Advanced_RestartOnError = value; } }

    public string GroupBox_Settings { get { return groupBox_Settings; } set { groupBox_Settings = value; } }
    public string Label_Settings_Import { get { return label_Settings_Import; } set { label_Settings_Import = value; } }
    public string Label_Settings_Export { get { return label_Settings_Export; } set { label_Settings_Export = value; } }
    /// <summary>
    /// This class only stores the export dialog title and the two messages. How they are combined
    /// and shown is decided by the code that reads them.
    /// </summary>
    public string Label_Settings_ExportDialogTitle { get { return label_Settings_ExportDialogTitle; } set { label_Settings_ExportDialogTitle = value; } }
    public string Label_Settings_ExportDialogMsg1 { get { return label_Settings_ExportDialogMsg1; } set { label_Settings_ExportDialogMsg1 = value; } }
    public string Label_Settings_ExportDialogMsg2 { get { return label_Settings_ExportDialogMsg2; } set { label_Settings_ExportDialogMsg2 = value; } }

    public string GroupBox_General { get { return groupBox_General; } set { groupBox_General = value; } }
    public string Label_General_Cursor { get { return label_General_Cursor; } set { label_General_Cursor = value; } }
    public string Label_General_WinTimeout { get { return label_General_WinTimeout; } set { label_General_WinTimeout = value; } }
    public string Label_General_ScreenSaver { get { return label_General_ScreenSaver; } set { label_General_ScreenSaver = value; } }
    public string Label_General_SSTimeout { get { return label_General_SSTimeout; } set { label_General_SSTimeout = value; } }

    public string GroupBox_TextScrolling { get { return groupBox_TextScrolling; } set { groupBox_TextScrolling = value; } }
    public string Label_TextScrolling_Enable { get { return label_TextScrolling_Enable; } set { label_TextScrolling_Enable = value; } }
    public string Label_TextScrolling_HorzSpeed { get { return label_TextScrolling_HorzSpeed; } set { label_TextScrolling_HorzSpeed = value; } }
    public string Label_TextScrolling_HorzDelay { get { return label_TextScrolling_HorzDelay; } set { label_TextScrolling_HorzDelay = value; } }
    public string Label_TextScrolling_HorzWrap { get { return label_TextScrolling_HorzWrap; } set { label_TextScrolling_HorzWrap = value; } }
    public string Label_TextScrolling_HorzSep { get { return label_TextScrolling_HorzSep; } set { label_TextScrolling_HorzSep = value; } }
    public string Label_TextScrolling_VertSpeed { get { return label_TextScrolling_VertSpeed; } set { label_TextScrolling_VertSpeed = value; } }
    public string Label_TextScrolling_VertDelay { get { return label_TextScrolling_VertDelay; } set { label_TextScrolling_VertDelay = value; } }
    public string Label_TextScrolling_VertWrap { get { return label_TextScrolling_VertWrap; } set { label_TextScrolling_VertWrap = value; } }
    public string Label_TextScrolling_VertSep { get { return label_TextScrolling_VertSep; } set { label_TextScrolling_VertSep = value; } }

    public string GroupBox_Epg { get { return groupBox_Epg; } set { groupBox_Epg = value; } }
    public string Label_Epg_Enable { get { return label_Epg_Enable; } set { label_Epg_Enable = value; } }
    public string Label_Epg_Days { get { return label_Epg_Days; } set { label_Epg_Days = value; } }
    public string Label_Epg_Update { get { return label_Epg_Update; } set { label_Epg_Update = value; } }

    /// <summary>
    /// The hover group closes the class. A group added after it needs fields above the constructor,
    /// a section inside the using block, and properties here, all with matching names and keys.
    /// </summary>
    public string GroupBox_Hovers { get { return groupBox_Hovers; } set { groupBox_Hovers = value; } }
    public string Label_Hovers_Menu { get { return label_Hovers_Menu; } set { label_Hovers_Menu = value; } }
    public string Label_Hovers_ButtonText { get { return label_Hovers_ButtonText; } set { label_Hovers_ButtonText = value; } }
    public string Label_Hovers_Image { get { return label_Hovers_Image; } set { label_Hovers_Image = value; } }
    public string Label_Hovers_Add { get { return label_Hovers_Add; } set { label_Hovers_Add = value; } }
    public string Label_Hovers_Remove { get { return label_Hovers_Remove; } set { label_Hovers_Remove = value; } }

  }
}
