// Stand-in for the device service (Contract.MappingsLib): the functions each assignment group can hold. Names that stand for one function share a value.
namespace Contract.MappingsLib
{
    /// <summary>
    /// Mouse functions.
    /// </summary>
    public enum MouseAssignment
    {
        None = 0,
        MouseLeftClick = 1,
        MouseLeft = MouseLeftClick,
        LeftClick = MouseLeftClick,
        Click = MouseLeftClick,
        MouseRightClick = 2,
        MouseRight = MouseRightClick,
        RightClick = MouseRightClick,
        MouseMiddleClick = 3,
        MouseMiddle = MouseMiddleClick,
        MiddleClick = MouseMiddleClick,
        MouseDoubleClick = 4,
        DoubleClick = MouseDoubleClick,
        MouseBackward = 5,
        Back = MouseBackward,
        MouseForward = 6,
        Forward = MouseForward,
        MouseScrollUp = 7,
        MouseWheelUp = MouseScrollUp,
        MouseWheel_Up = MouseScrollUp,
        ScrollUp = MouseScrollUp,
        MouseScrollDown = 8,
        MouseWheelDown = MouseScrollDown,
        MouseWheel_Down = MouseScrollDown,
        ScrollDown = MouseScrollDown,
        MouseScrollLeft = 9,
        MouseWheelLeft = MouseScrollLeft,
        MouseWheel_Left = MouseScrollLeft,
        ScrollLeft = MouseScrollLeft,
        MouseScrollRight = 10,
        MouseWheelRight = MouseScrollRight,
        MouseSide1 = MouseBackward,
        MouseSide2 = MouseForward,
        WinLock = 13,
        AutoLine = 14,
        AutoMove = 15
    }

    /// <summary>
    /// Sensitivity functions.
    /// </summary>
    public enum SensitivityAssignment
    {
        SensitivityIncrease = 0,
        Increase = SensitivityIncrease,
        SensitivityDecrease = 1,
        Decrease = SensitivityDecrease,
        NextSensitivity = 2,
        PreviousSensitivity = 3,
        ChecklistSensitivity = 4,
        CycleUp = ChecklistSensitivity,
        ChecklistReverseSensitivity = 5,
        CycleDown = ChecklistReverseSensitivity,
        Both = 6,
        Cycle = 7
    }

    /// <summary>
    /// Kinds of action on another device.
    /// </summary>
    public enum InterDeviceType
    {
        Sensitivity = 0,
        KeyMapping = 1,
        KeyMap = KeyMapping,
        Profile = 2,
        ProfileOnLightpac = 3,
        ProfileSelect = ProfileOnLightpac,
        Il_NextProfile = 4,
        TriCycle = Il_NextProfile
    }

    /// <summary>
    /// Ways to switch the keymap of another device.
    /// </summary>
    public enum KeymapAssignmentType
    {
        SwitchKeymap = 0,
        SelectedKeymapping = SwitchKeymap,
        SwitchKeymapOnLightpac = 1,
        SelectedKeymappingBoth = SwitchKeymapOnLightpac,
        NextKeymap = 2,
        MoveToNextKeymapping = NextKeymap,
        PreviousKeymap = 3,
        MoveToPreviousKeymapping = PreviousKeymap,
        Checklist = 4,
        CycleUpKeymapping = Checklist,
        ChecklistReverse = 5,
        CycleDownKeymapping = ChecklistReverse
    }

    /// <summary>
    /// Profile navigation functions. 0 is no navigation: the group of a mapping that switches to
    /// one chosen profile.
    /// </summary>
    public enum ProfileNavigationAssignment
    {
        ProfileNext = 1,
        NextProfile = ProfileNext,
        ProfilePrevious = 2,
        PreviousProfile = ProfilePrevious,
        ProfileChecklist = 3,
        CycleProfile = ProfileChecklist,
        ProfileChecklistReverse = 4,
        DefaultProfile = 5
    }

    /// <summary>
    /// How a macro is played. The value is the playback option's Id (4 = play once, the
    /// continuous-macro option).
    /// </summary>
    public enum MacroPlaybackOption
    {
        Default = 0,
        Normal = Default,
        RepeatCount = 1,
        Repeat = RepeatCount,
        Times = RepeatCount,
        NTimes = RepeatCount,
        RepeatWhileHeldDown = 2,
        RepeatWhilePressed = RepeatWhileHeldDown,
        While_Pressed = RepeatWhileHeldDown,
        WhileClicked = RepeatWhileHeldDown,
        ToggleOn = 3,
        Toggle = ToggleOn,
        Once = 4,
        PlayOnce = Once,
        ToggleOff = 5,
        RepeatWhileHeldDownInvert = 6,
        Hold = 7,
        RepeatSequence = 8,
        While = 9
    }

    /// <summary>
    /// Multimedia functions.
    /// </summary>
    public enum MultimediaAssignment
    {
        MuteUnmute = 0,
        MultimediaMute = MuteUnmute,
        Mute = MuteUnmute,
        MultimediaVolumeDown = 1,
        VolumeDown = MultimediaVolumeDown,
        MultimediaVolumeUp = 2,
        VolumeUp = MultimediaVolumeUp,
        MultimediaPlayPause = 3,
        MediaPlayPause = MultimediaPlayPause,
        PlayPause = MultimediaPlayPause,
        MultimediaNextTrack = 4,
        MultimediaNext = MultimediaNextTrack,
        MediaNextTrack = MultimediaNextTrack,
        Next = MultimediaNextTrack,
        MultimediaPreviousTrack = 5,
        MultimediaPrevious = MultimediaPreviousTrack,
        MediaPrevTrack = MultimediaPreviousTrack,
        Previous = MultimediaPreviousTrack,
        PreviousTrack = MultimediaPreviousTrack,
        MultimediaStop = 6,
        MediaStop = MultimediaStop,
        Stop = MultimediaStop,
        MultimediaMail = 7,
        MediaLaunchEmail = MultimediaMail,
        MultimediaPause = 8,
        MultimediaPlay = MultimediaPlayPause,
        MultimediaCalculator = 10,
        MultimediaMyComputer = 11,
        MultimediaReserved1 = 12,
        MultimediaReserved2 = 13,
        ChangeDpi = 14,
        MediaLaunchMedia = 15,
        Discord = 16,
        BrowserBack = 17,
        BrowserForward = 18
    }

    /// <summary>
    /// Windows shortcuts.
    /// </summary>
    public enum WindowsShortcutAssignment
    {
        CloseIMEWindow = 0,
        OpenIMEWindow = 1,
        WindowsFileExplorer = 2,
        FileExplorer = WindowsFileExplorer,
        ClickTaskManager = 3,
        TaskManager = ClickTaskManager,
        Magnifier = 4,
        MinimiseAllWindows = 5,
        MaximiseWindows = 6,
        ShowAppSwitcher = 7,
        AppSwitcher = ShowAppSwitcher,
        ShowRun = 8,
        RunDialog = ShowRun,
        Run = ShowRun,
        ShowDesktop = 9,
        ShowApplication = 10,
        ShowCharmsBar = 11,
        CharmBar = ShowCharmsBar,
        PeekAtDesktop = 12,
        ShowShareCharm = 13,
        Share = ShowShareCharm,
        ShowStartCharm = 14,
        Start = ShowStartCharm,
        ShowSettingsCharm = 15,
        Settings = ShowSettingsCharm,
        ShowDevicesCharm = 16,
        Devices = ShowDevicesCharm,
        ShowSearchCharm = 17,
        Search = ShowSearchCharm,
        StartScreenReader = 18,
        Narrator = StartScreenReader,
        ChooseFromRecentApps = 19,
        ToggleMagnifier = 20,
        CloseCurrentlyOpenWindow = 21,
        CloseWindow = CloseCurrentlyOpenWindow,
        CloseApplication = 22,
        TaskSwitcher = 23,
        WindowsPowerUser = 24,
        Launch_Cut = 25,
        Cut = Launch_Cut,
        Launch_Copy = 26,
        Copy = Launch_Copy,
        Launch_Paste = 27,
        Paste = Launch_Paste,
        Launch_Previous = 28,
        Launch_Next = 29,
        Launch_Undo = 30,
        Undo = Launch_Undo,
        Launch_Source = 31,
        Launch_Target = 32,
        Launch_Reserved1 = 33,
        Launch_Reserved2 = 34,
        Launch_Reserved3 = 35,
        Launch_Reserved4 = 36,
        Launch_Reserved5 = 37,
        Launch_Reserved15 = 38,
        Launch_Reserved14 = 39,
        Launch_Reserved13 = 40,
        Launch_Reserved12 = 41,
        Launch_HMC = 42,
        Launch_Mail = 43,
        Launch_Pik3 = 44,
        Launch_Pik2 = 45,
        Launch_Pik1 = 46,
        Launch_Calculator = 47,
        Launch_WebBrowser = 48,
        Launch_LockWorkStation = 49,
        LockComputer = Launch_LockWorkStation,
        ZoomIn = 50,
        ZoomOut = 51,
        MoreScreenOptions = 52,
        NumScreenOptions = 53,
        MoreColOptions = 54,
        NumColOptions = 55,
        EaseOfAccessCenter = 56,
        EaseOfAccess = EaseOfAccessCenter,
        Cmd = 57,
        CortanaSearch = 58,
        PrintScreen = 59,
        ScreenshotToFile = 60,
        ShowAllWindows = 61,
        TaskView = 62,
        SwitchWindow = 63,
        SelectAll = 64,
        SystemSettings = 65,
        GameMode = 66,
        ConnectDisplay = 67,
        Minimize = 68,
        WindowExplode = 69,
        WindowSettle = 70,
        DisplayMinMax = 71,
        DisplayMaxMin = 72,
        SnapTop = 73,
        SnapBottom = 74,
        SnapLeft = 75,
        SnapRight = 76,
        SnapReStore = 77,
        OfficeZoomIn = 78,
        OfficeZoomOut = 79
    }

    /// <summary>
    /// Windows 8 charms and gestures.
    /// </summary>
    public enum Windows8CharmsAssignment
    {
        None = 0,
        Search = 1,
        Share = 2,
        Start = 3,
        Devices = 4,
        DevicesSearch = Devices,
        Settings = 5,
        SnapScreenApp = 6,
        PlaceScreenAppLeft = 7,
        PlaceScreenAppRight = 8,
        TouchKeyboardAndHWR = 9,
        TouchGems = 10,
        Help = 11,
        ThreeFingerFlickUp = 12,
        ThreeFingerFlickDown = 13,
        ChooseDistributed = 14,
        Reserved1 = 15,
        Reserved2 = 16,
        Reserved3 = 17,
        Reserved4 = 18,
        Reserved5 = 19,
        Reserved6 = 20,
        Reserved7 = 21,
        ChangeView = 22,
        HoldStart = 23,
        Windows8Notification = 24,
        SwitchDesktop = 25,
        ShowDesktop = 26,
        ActionCenter = 27,
        TaskView = 28
    }

    /// <summary>
    /// Lighting (brightness) functions; the host's brightness list names them.
    /// </summary>
    public enum LightingAssignment
    {
        BrightnessUp = 1,
        BrightnessDown = 2
    }
}
