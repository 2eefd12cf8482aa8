/*
 * Records the disc type, video format, conversion method, template folder and app version as
 * unmanaged UTF-16 strings in static fields, then sends them as key paths to the VIAPP_ event and
 * setting functions whenever VIManagerWorkItem receives a VIFUNENUM value. The static constructor
 * allocates the fixed key strings once. The Set methods point fields at those shared buffers,
 * while the StartDiscType and TemplateFolderName setters allocate new copies, so each event
 * carries whatever was set last. VI_INITIALIZE should run before VI_SETTING_APP_VERSION, because
 * initialization is what reads the version from the registry. The disc type should be set before
 * any event whose path includes it.
 */
using System;
using System.Runtime.InteropServices;
using Bravenia.Utility;

#pragma warning disable 1591,1573,1729,618

namespace Bravenia.Model
{
  /// <summary>
  /// Groups four HandDimensionMode strings as compile-time constants, so each use is replaced by
  /// its literal value.
  /// </summary>
  public class PROPERTYCONSTXMLSTRINGT
    {
    public const string HandDimensionMode_MVC = "MVC";
    public const string HandDimensionMode_FP = "FramePacking";
    public const string HandDimensionMode_SbS_Half = "SideBySide_Half";
    public const string HandDimensionMode_TaB = "TopAndBottom";
  }
  /// <summary>
  /// VIManagerSetDiscTypeFromMTrayQuitMode maps these values: the two BD values select BD, DVD_NEW
  /// selects DVD, and the other three leave the current disc type unchanged.
  /// </summary>
  public enum QUIT_MODE
    {
    QUIT_MODE_BD_ADD = 0,
    QUIT_MODE_BD_NEW = 1,
    QUIT_MODE_DVD_NEW = 2,
    QUIT_MODE_PROJECT_OPEN = 3,
    QUIT_MODE_DIALOG_CLOSED = 4,
    QUIT_MODE_UNKNOWN = 5,
  }
}

namespace Bravenia.Model
{
  public enum PictureCodecEnum
  {
    UnKnown = 3,
    PictureMPO = 2,
    PictureSBS = 1,
  }
}

namespace Bravenia.Model
{
  public partial class VIManager : IDisposable
  {
    /// <summary>
    /// Stored and returned only through EnumDiscType; events read the string key m_startDiscType
    /// instead.
    /// </summary>
    private static VIAPP_DISCTYPE m_enumDiscType;
    /// <summary>
    /// Points either at a shared key (KEY_STRING_BD or KEY_STRING_DVD) or at a buffer from the
    /// StartDiscType setter; it stays null until one of these runs.
    /// </summary>
    private static unsafe char* m_startDiscType;
    /// <summary>
    /// Set only through TemplateFolderName and sent by the SelectTemplate and UseTemplate events.
    /// </summary>
    private static unsafe char* m_templateFolderName;
    private static unsafe char* APP_ID;
    private static unsafe char* m_videoFormat;
    /// <summary>
    /// Filled with the registry Version value by MgrVIInitialize and sent by
    /// MgrVISubmitSettingAppVersion.
    /// </summary>
    private static unsafe char* m_appVersion;
    private static unsafe char* m_dataCreateDiscMethod;
    private static unsafe char* KEY_STRING_GENERAL;
    private static unsafe char* KEY_STRING_VERSION;
    private static unsafe char* KEY_STRING_START;
    private static unsafe char* KEY_STRING_BD;
    private static unsafe char* KEY_STRING_DVD;
    private static unsafe char* KEY_STRING_EXIT;
    private static unsafe char* KEY_STRING_SELECT_TEMPLATE;
    private static unsafe char* KEY_STRING_START_CREATEDISC;
    private static unsafe char* KEY_STRING_INIT_CREATEDISC;
    private static unsafe char* KEY_STRING_STOP_CREATEDISC;
    private static unsafe char* KEY_STRING_COMPLETE_CREATEDISC;
    private static unsafe char* KEY_STRING_DISC_VIDEO_FORMAT;
    private static unsafe char* KEY_STRING_DISC_FORMAT_NTSC;
    private static unsafe char* KEY_STRING_DISC_FORMAT_PAL;
    private static unsafe char* KEY_STRING_DISC_USE_TEMPLATE;
    private static unsafe char* KEY_STRING_DISC_DATA_CONVERSION_METHOD;
    private static unsafe char* KEY_STRING_DISC_3D_2D;
    private static unsafe char* KEY_STRING_DISC_3D_3D;
    /// <summary>
    /// Timeout handed to VIAPP_Finalize, set to 5000 ms in the static constructor.
    /// </summary>
    private static uint m_uiTimeoutInMs;
    private static string APP_NAME;
    private static string REGISTRY_LOCALTION_CTD;
    private static string REGISTRY_THEME_BDJ;
    private static string REGISTRY_THEME_HDMV;
    private static string REGISTRY_THEME_DVD;
    private static string REGISTRY_VERSION_KEYNAME;
    private static string REGISTRY_BD_THEMEFOLDER_KEYNAME;
    private static string REGISTRY_HDMV_THEMEFOLDER_KEYNAME;
    private static string REGISTRY_DVD_THEMEFOLDER_KEYNAME;
    /// <summary>
    /// Counts mode-start submissions; because it is static and only ever incremented, the
    /// mode-start event goes out at most once per process.
    /// </summary>
    private static int startCount = 0;
    /// <summary>
    /// Runs once before VIManager is first used, so every key pointer is allocated before any
    /// instance method can send it.
    /// </summary>
    static unsafe VIManager()
      {
      // The keys live for the whole process: the disc type and other keys point at them.
      APP_ID = (char*)Marshal.StringToHGlobalUni("Bravenia");
      KEY_STRING_GENERAL = (char*)Marshal.StringToHGlobalUni("General");
      KEY_STRING_VERSION = (char*)Marshal.StringToHGlobalUni("Version");
      KEY_STRING_START = (char*)Marshal.StringToHGlobalUni("Start");
      KEY_STRING_BD = (char*)Marshal.StringToHGlobalUni("BD");
      KEY_STRING_DVD = (char*)Marshal.StringToHGlobalUni("DVD");
      KEY_STRING_EXIT = (char*)Marshal.StringToHGlobalUni("Exit");
      KEY_STRING_SELECT_TEMPLATE = (char*)Marshal.StringToHGlobalUni("SelectTemplate");
      KEY_STRING_START_CREATEDISC = (char*)Marshal.StringToHGlobalUni("StartCreateDisc");
      KEY_STRING_INIT_CREATEDISC = (char*)Marshal.StringToHGlobalUni("InitCreateDisc");
      KEY_STRING_STOP_CREATEDISC = (char*)Marshal.StringToHGlobalUni("StopCreateDisc");
      KEY_STRING_COMPLETE_CREATEDISC = (char*)Marshal.StringToHGlobalUni("CompleteCreateDisc");
      KEY_STRING_DISC_VIDEO_FORMAT = (char*)Marshal.StringToHGlobalUni("DiscVideoFormat");
      KEY_STRING_DISC_FORMAT_NTSC = (char*)Marshal.StringToHGlobalUni("DiscFormatNTSC");
      KEY_STRING_DISC_FORMAT_PAL = (char*)Marshal.StringToHGlobalUni("DiscFormatPAL");
      KEY_STRING_DISC_USE_TEMPLATE = (char*)Marshal.StringToHGlobalUni("DiscUseTemplate");
      KEY_STRING_DISC_DATA_CONVERSION_METHOD = (char*)Marshal.StringToHGlobalUni("DiscDataConversionMethod");
      KEY_STRING_DISC_3D_2D = (char*)Marshal.StringToHGlobalUni("Disc3D2D");
      KEY_STRING_DISC_3D_3D = (char*)Marshal.StringToHGlobalUni("Disc3D3D");
      m_uiTimeoutInMs = 5000;
      // The root key holds the app Version value; each theme subkey holds the folder value that
      // GetTemplateFolder looks for inside a template path.
      REGISTRY_LOCALTION_CTD = RegistryEditor.RootKey;
      REGISTRY_THEME_BDJ = RegistryEditor.RootKey + @"\Theme\BDJ";
      REGISTRY_THEME_HDMV = RegistryEditor.RootKey + @"\Theme\HDMV";
      REGISTRY_THEME_DVD = RegistryEditor.RootKey + @"\Theme\DVD";
      REGISTRY_VERSION_KEYNAME = "Version";
      REGISTRY_BD_THEMEFOLDER_KEYNAME = "BDThemeFolder";
      REGISTRY_HDMV_THEMEFOLDER_KEYNAME = "HDMVThemeFolder";
      REGISTRY_DVD_THEMEFOLDER_KEYNAME = "DVDThemeFolder";
    }
    /// <summary>
    /// Private, so instances come only from GetInstance.
    /// </summary>
    private VIManager()
      {
    }
    private void OnDestroy()
      {
    }
    private void OnFinalize()
      {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool VIManagerSetDiscType(VIAPP_DISCTYPE VI_DiscType)
      {
      // Any other value, such as UNKNOWN, leaves m_startDiscType as it was; the method returns
      // true in every case.
      if (VI_DiscType == VIAPP_DISCTYPE.BD)
        {
        m_startDiscType = KEY_STRING_BD;
      }
      else if (VI_DiscType == VIAPP_DISCTYPE.DVD)
        {
        m_startDiscType = KEY_STRING_DVD;
      }
      return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool VIManagerSetDiscTypeFromDiscFormat(DISC_FORMAT discFormat)
      {
      // Only the two BD formats and DVD-Video change the field; any other format keeps the
      // previous disc type.
      if (discFormat == DISC_FORMAT.DISC_FORMAT_BD25 || discFormat == DISC_FORMAT.DISC_FORMAT_BD50)
        {
        m_startDiscType = KEY_STRING_BD;
      }
      else if (discFormat == DISC_FORMAT.DISC_FORMAT_DVDVIDEO)
        {
        m_startDiscType = KEY_STRING_DVD;
      }
      return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool VIManagerSetDiscTypeFromMTrayQuitMode(QUIT_MODE mTrayQuitMode)
      {
      // QUIT_MODE_PROJECT_OPEN, DIALOG_CLOSED and UNKNOWN fall through both tests, so the disc
      // type stays as it was.
      if (mTrayQuitMode == QUIT_MODE.QUIT_MODE_BD_ADD || mTrayQuitMode == QUIT_MODE.QUIT_MODE_BD_NEW)
        {
        m_startDiscType = KEY_STRING_BD;
      }
      else if (mTrayQuitMode == QUIT_MODE.QUIT_MODE_DVD_NEW)
        {
        m_startDiscType = KEY_STRING_DVD;
      }
      return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool VIManagerSetVideoFormat(VIDEO_SYSTEM_MODEL VI_videoFormat)
      {
      // Values other than NTSC and PAL leave m_videoFormat unchanged.
      if (VI_videoFormat == VIDEO_SYSTEM_MODEL.VIDEO_SYSTEM_NTSC)
        {
        m_videoFormat = KEY_STRING_DISC_FORMAT_NTSC;
      }
      else if (VI_videoFormat == VIDEO_SYSTEM_MODEL.VIDEO_SYSTEM_PAL)
        {
        m_videoFormat = KEY_STRING_DISC_FORMAT_PAL;
      }
      return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool VIManagerSetDataCreateDiscMethod([MarshalAs(UnmanagedType.U1)] bool bConvertTo2D)
      {
      // true selects the Disc3D2D key and false selects Disc3D3D; unlike the other setters, this
      // one assigns on every call.
      if (bConvertTo2D)
        {
        m_dataCreateDiscMethod = KEY_STRING_DISC_3D_2D;
      }
      else
        {
        m_dataCreateDiscMethod = KEY_STRING_DISC_3D_3D;
      }
      return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool VIManagerWorkItem(VIFUNENUM VI_FunNum)
      {
      // Each case runs one Mgr method and discards its int result, so the caller always gets true;
      // a value outside the enum reaches default and does nothing.
      switch (VI_FunNum)
        {
      case VIFUNENUM.VI_INITIALIZE:
        {
        MgrVIInitialize();
      }
      break;
      case VIFUNENUM.VI_FINALIZE:
        {
        MgrVIFinalize();
      }
      break;
      case VIFUNENUM.VI_EVENT_START_APP:
        {
        MgrVISubmitEventStartApp();
      }
      break;
      case VIFUNENUM.VI_EVENT_EXIT_APP:
        {
        MgrVISubmitEventExitApp();
      }
      break;
      case VIFUNENUM.VI_EVENT_START_APP_MODE:
        {
        MgrVISubmitEventStartAppMode();
      }
      break;
      case VIFUNENUM.VI_EVENT_EXIT_APP_MODE:
        {
        MgrVISubmitEventExitAppMode();
      }
      break;
      case VIFUNENUM.VI_EVENT_SELECT_TEMPLATE:
        {
        MgrVISubmitEventSelectTemplate();
      }
      break;
      case VIFUNENUM.VI_EVENT_START_CREATE_DISC:
        {
        MgrVISubmitEventStartCreateDisc();
      }
      break;
      case VIFUNENUM.VI_EVENT_INITIALIZE_DISC:
        {
        MgrVISubmitEventInitializeCreateDisc();
      }
      break;
      case VIFUNENUM.VI_EVENT_STOP_CREATE_DISC:
        {
        MgrVISubmitEventStopCreateDisc();
      }
      break;
      case VIFUNENUM.VI_EVENT_COMPLETE_CREATE_DISC:
        {
        MgrVISubmitEventCompleteCreateDisc();
      }
      break;
      case VIFUNENUM.VI_EVENT_VIDEO_FORMAT:
        {
        MgrVISubmitEventViedoFormat();
      }
      break;
      case VIFUNENUM.VI_EVENT_USE_TEMPLATE:
        {
        MgrVISubmitEventUseTemplate();
      }
      break;
      case VIFUNENUM.VI_EVENT_DATA_CONVERSION_METHOD:
        {
        MgrVISubmitEventDataConversionMethod();
      }
      break;
      case VIFUNENUM.VI_SETTING_APP_VERSION:
        {
        MgrVISubmitSettingAppVersion();
      }
      break;
      default:
        break;
      }
      return true;
    }
    public unsafe string StartDiscType
      {
      get
        {
        // new string(char*) copies up to the first NUL; a null pointer yields an empty string, so
        // the getter returns "" before any disc type is set.
        return new string(m_startDiscType);
      }
      set
        {
        // Allocates a new unmanaged copy, whereas the Set methods above reuse the shared key
        // buffers.
        m_startDiscType = GetUnmanagedString(value);
      }
    }
    public VIAPP_DISCTYPE EnumDiscType
      {
      get
        {
        return m_enumDiscType;
      }
      set
        {
        m_enumDiscType = value;
      }
    }
    public unsafe string TemplateFolderName
      {
      get
        {
        return new string(m_templateFolderName);
      }
      set
        {
        // The path is cut down to its first folder below a registered theme folder before it is
        // copied; if no theme folder matches, the stored name is empty.
        m_templateFolderName = GetUnmanagedString(GetTemplateFolderNameFromPath(value));
      }
    }
    private unsafe char* GetUnmanagedString(string str)
      {
      char* returnValue = null;
      try
        {
        // The block is unmanaged and is read back through new string(char*), so it must hold
        // NUL-terminated UTF-16, whatever the system's default character size.
        // The pointer goes straight into a static field, and nothing here releases it.
        IntPtr intPtr = Marshal.StringToHGlobalUni(str);
        returnValue = (char*)intPtr.ToPointer();
      }
      catch (ArgumentException ex)
        {
        // Both catch blocks rethrow, so a failed allocation reaches the caller before the calling
        // setter assigns its field.
        throw ex;
      }
      catch (OutOfMemoryException ex2)
        {
        throw ex2;
      }
      return returnValue;
    }
    private string GetTemplateFolderNameFromPath(string templatePath)
      {
      // Theme roots are tried in the order BDJ, HDMV, DVD, and the first one that yields a
      // non-empty remainder wins.
      string folderName = GetTemplateFolder(templatePath, REGISTRY_THEME_BDJ, REGISTRY_BD_THEMEFOLDER_KEYNAME);
      if (string.IsNullOrEmpty(folderName))
        {
        folderName = GetTemplateFolder(templatePath, REGISTRY_THEME_HDMV, REGISTRY_HDMV_THEMEFOLDER_KEYNAME);
      }
      if (string.IsNullOrEmpty(folderName))
        {
        folderName = GetTemplateFolder(templatePath, REGISTRY_THEME_DVD, REGISTRY_DVD_THEMEFOLDER_KEYNAME);
      }
      if (!string.IsNullOrEmpty(folderName))
        {
        // Keeps only the first path segment; for example, Blue\menu becomes Blue.
        folderName = folderName.Split(new char[]
        {
                    '\\'
        })[0];
      }
      return folderName;
    }
    private string GetTemplateFolder(string templatePath, string regLocal, string regKey)
      {
      string folderName = string.Empty;
      // An empty registry value skips the search, and the method returns string.Empty.
      string infoFromRegistry = GetInfoFromRegistry(regLocal, regKey);
      if (!string.IsNullOrEmpty(infoFromRegistry))
        {
        // Example: with registry value C:\Themes and path C:\Themes\Blue\menu, index is 0 and
        // length is 9; since 9 < 19, Substring(10) gives Blue\menu and skips the separator at
        // position 9.
        int index = templatePath.IndexOf(infoFromRegistry);
        // The check requires at least one character after the match; a path of exactly C:\Themes\
        // (length 10) gives Substring(10), which is empty, so the caller tries the next theme
        // root.
        if (index >= 0 && index + infoFromRegistry.Length < templatePath.Length)
          {
          folderName = templatePath.Substring(index + infoFromRegistry.Length + 1);
        }
      }
      return folderName;
    }
    private string GetInfoFromRegistry(string location, string valueName)
      {
      // A missing value becomes empty, so callers can test with IsNullOrEmpty and
      // GetUnmanagedString receives a non-null string.
      return RegistryEditor.ReadValue(location, valueName) ?? string.Empty;
    }
    private unsafe void SetAppIDAndVersion()
      {
      string infoFromRegistry = GetInfoFromRegistry(REGISTRY_LOCALTION_CTD, REGISTRY_VERSION_KEYNAME);
      m_appVersion = GetUnmanagedString(infoFromRegistry);
    }
    /// <summary>
    /// These wrappers pass the pointers straight to the VIAPP_ functions and return their int
    /// results unchanged.
    /// </summary>
    private unsafe int VIInitialize(char* strAppID)
      {
      return VIAPP_Initialize(strAppID);
    }
    private unsafe int VIFinalize(char* strAppID, uint uiTimeoutInMs)
      {
      return VIAPP_Finalize(strAppID, uiTimeoutInMs);
    }
    /// <summary>
    /// The overloads differ only in how many keys follow the app id; each Mgr method below picks
    /// one according to the depth of its key path.
    /// </summary>
    private unsafe int VISubmitEventAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strKey5)
      {
      return VIAPP_SubmitEventAsync(strAppID, strKey1, strKey2, strKey3, strKey4, strKey5);
    }
    private unsafe int VISubmitEventAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4)
      {
      return VIAPP_SubmitEventAsync(strAppID, strKey1, strKey2, strKey3, strKey4);
    }
    private unsafe int VISubmitEventAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3)
      {
      return VIAPP_SubmitEventAsync(strAppID, strKey1, strKey2, strKey3);
    }
    private unsafe int VISubmitEventAsync(char* strAppID, char* strKey1, char* strKey2)
      {
      return VIAPP_SubmitEventAsync(strAppID, strKey1, strKey2);
    }
    private unsafe int VISubmitEventAsync(char* strAppID, char* strKey1)
      {
      return VIAPP_SubmitEventAsync(strAppID, strKey1);
    }
    /// <summary>
    /// Setting overloads take either a string value with an on flag or an int value;
    /// MgrVISubmitSettingAppVersion uses the two-key string form.
    /// </summary>
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strKey5, char* strValue, [MarshalAs(UnmanagedType.U1)] bool bOn)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strKey3, strKey4, strKey5, strValue, bOn);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strValue, [MarshalAs(UnmanagedType.U1)] bool bOn)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strKey3, strKey4, strValue, bOn);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strValue, [MarshalAs(UnmanagedType.U1)] bool bOn)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strKey3, strValue, bOn);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strValue, [MarshalAs(UnmanagedType.U1)] bool bOn)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strValue, bOn);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strValue, [MarshalAs(UnmanagedType.U1)] bool bOn)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strValue, bOn);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strKey5, int iValue)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strKey3, strKey4, strKey5, iValue);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, int iValue)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strKey3, strKey4, iValue);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, int iValue)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, strKey3, iValue);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, int iValue)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, strKey2, iValue);
    }
    private unsafe int VISubmitSettingAsync(char* strAppID, char* strKey1, int iValue)
      {
      return VIAPP_SubmitSettingAsync(strAppID, strKey1, iValue);
    }
    private unsafe int MgrVIInitialize()
      {
      // The version is read before initializing so that a later VI_SETTING_APP_VERSION has a value
      // to send; an absent registry value is sent as an empty string.
      string infoFromRegistry = GetInfoFromRegistry(REGISTRY_LOCALTION_CTD, REGISTRY_VERSION_KEYNAME);
      m_appVersion = GetUnmanagedString(infoFromRegistry);
      return VIInitialize(APP_ID);
    }
    private unsafe int MgrVIFinalize()
      {
      // Passes m_uiTimeoutInMs, 5000 ms, as the finalize timeout.
      return VIFinalize(APP_ID, m_uiTimeoutInMs);
    }
    private unsafe int MgrVISubmitEventStartApp()
      {
      // Uses the key path General/Start with no disc type; MgrVISubmitEventExitApp mirrors it with
      // Exit.
      return VISubmitEventAsync(APP_ID, KEY_STRING_GENERAL, KEY_STRING_START);
    }
    private unsafe int MgrVISubmitEventExitApp()
      {
      return VISubmitEventAsync(APP_ID, KEY_STRING_GENERAL, KEY_STRING_EXIT);
    }
    private unsafe int MgrVISubmitEventStartAppMode()
      {
      int result = -1;
      // The first call submits General/Start/<disc type> and increments the counter; later calls
      // skip the submit and return -1. The disc type must be set before that first call, or a null
      // pointer goes out as the third key.
      if (0 == startCount)
        {
        result = VISubmitEventAsync(APP_ID, KEY_STRING_GENERAL, KEY_STRING_START, m_startDiscType);
        startCount++;
      }
      return result;
    }
    private unsafe int MgrVISubmitEventExitAppMode()
      {
      // There is no counter here, so every call submits General/Exit/<disc type>.
      return VISubmitEventAsync(APP_ID, KEY_STRING_GENERAL, KEY_STRING_EXIT, m_startDiscType);
    }
    private unsafe int MgrVISubmitEventSelectTemplate()
      {
      // The disc type leads the path here, as in BD/SelectTemplate/Blue, so TemplateFolderName
      // must be set first.
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_SELECT_TEMPLATE, m_templateFolderName);
    }
    private unsafe int MgrVISubmitEventStartCreateDisc()
      {
      // The four create-disc events share the path <disc type>/<step key>; only the step key
      // differs between them.
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_START_CREATEDISC);
    }
    private unsafe int MgrVISubmitEventInitializeCreateDisc()
      {
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_INIT_CREATEDISC);
    }
    private unsafe int MgrVISubmitEventStopCreateDisc()
      {
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_STOP_CREATEDISC);
    }
    private unsafe int MgrVISubmitEventCompleteCreateDisc()
      {
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_COMPLETE_CREATEDISC);
    }
    private unsafe int MgrVISubmitEventViedoFormat()
      {
      // Four-key path under StartCreateDisc, for example
      // BD/StartCreateDisc/DiscVideoFormat/DiscFormatNTSC, carrying the value chosen by
      // VIManagerSetVideoFormat.
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_START_CREATEDISC, KEY_STRING_DISC_VIDEO_FORMAT, m_videoFormat);
    }
    private unsafe int MgrVISubmitEventUseTemplate()
      {
      // Same StartCreateDisc branch, ending with the folder name stored by TemplateFolderName.
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_START_CREATEDISC, KEY_STRING_DISC_USE_TEMPLATE, m_templateFolderName);
    }
    private unsafe int MgrVISubmitEventDataConversionMethod()
      {
      // Ends with Disc3D2D or Disc3D3D, as chosen by VIManagerSetDataCreateDiscMethod.
      return VISubmitEventAsync(APP_ID, m_startDiscType, KEY_STRING_START_CREATEDISC, KEY_STRING_DISC_DATA_CONVERSION_METHOD, m_dataCreateDiscMethod);
    }
    private unsafe int MgrVISubmitSettingAppVersion()
      {
      // Sends the version under General/Version with the on flag set to true.
      return VISubmitSettingAsync(APP_ID, KEY_STRING_GENERAL, KEY_STRING_VERSION, m_appVersion, true);
    }
    private static VIManager _instance;
    /// <summary>
    /// Creates the shared instance on first request; because every field is static, any instance
    /// would see the same values.
    /// </summary>
    public static VIManager GetInstance()
      {
      if (_instance == null)
        _instance = new VIManager();
      return _instance;
    }
    public void Dispose()
      {
      // Dispose(true) has an empty body, and SuppressFinalize keeps the runtime from queuing this
      // instance for finalization.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
    }
  }
  /// <summary>
  /// EnumDiscType stores these values as they are, without mapping them to a key string.
  /// </summary>
  public enum VIAPP_DISCTYPE
    {
    BD = 0,
    DVD = 1,
    UNKNOWN = 2,
  }
  public enum VIAPP_VIDEOFORMAT
    {
    NTSC = 0,
    PAL = 1,
  }
  /// <summary>
  /// Each value selects one case in VIManagerWorkItem.
  /// </summary>
  public enum VIFUNENUM
    {
    VI_INITIALIZE = 0,
    VI_FINALIZE = 1,
    VI_EVENT_START_APP = 2,
    VI_EVENT_EXIT_APP = 3,
    VI_EVENT_START_APP_MODE = 4,
    VI_EVENT_EXIT_APP_MODE = 5,
    VI_EVENT_SELECT_TEMPLATE = 6,
    VI_EVENT_START_CREATE_DISC = 7,
    VI_EVENT_INITIALIZE_DISC = 8,
    VI_EVENT_STOP_CREATE_DISC = 9,
    VI_EVENT_COMPLETE_CREATE_DISC = 10,
    VI_EVENT_VIDEO_FORMAT = 11,
    VI_EVENT_USE_TEMPLATE = 12,
    VI_EVENT_DATA_CONVERSION_METHOD = 13,
    VI_SETTING_APP_VERSION = 14,
  }
}
