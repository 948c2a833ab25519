// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the Windows shortcut assignments.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The Windows shortcut assignments (localized). The names keep the spellings the panel uses.
    /// </summary>
    public enum WindowsShortcutAssignmentType
    {
        [StringValue("Cut")]
        Cut = 0,

        [StringValue("Copy")]
        Copy = 1,

        [StringValue("Paste")]
        Paste = 2,

        [StringValue("Previous")]
        Previous = 3,

        [StringValue("Next")]
        Next = 4,

        [StringValue("Undo")]
        Undo = 5,

        [StringValue("Source")]
        Source = 6,

        [StringValue("Target")]
        Target = 7,

        [StringValue("Reserved 1")]
        Reserved1 = 8,

        [StringValue("Reserved 2")]
        Reserved2 = 9,

        [StringValue("Reserved 3")]
        Reserved3 = 10,

        [StringValue("Reserved 4")]
        Reserved4 = 11,

        [StringValue("Reserved 5")]
        Reserved5 = 12,

        [StringValue("Reserved 15")]
        Reserved15 = 13,

        [StringValue("Reserved 14")]
        Reserved14 = 14,

        [StringValue("Reserved 13")]
        Reserved13 = 15,

        [StringValue("Reserved 12")]
        Reserved12 = 16,

        [StringValue("Launch Media Center")]
        LaunchHMC = 17,

        [StringValue("Launch Mail")]
        LaunchMail = 18,

        [StringValue("Launch Pictures 3")]
        LaunchPik3 = 19,

        [StringValue("Launch Pictures 2")]
        LaunchPik2 = 20,

        [StringValue("Launch Pictures 1")]
        LaunchPik1 = 21,

        [StringValue("Launch Calculator")]
        LaunchCalculator = 22,

        [StringValue("Launch Web Browser")]
        LaunchWebBrowser = 23,

        [StringValue("Lock Workstation")]
        LaunchLockWorkStation = 24,

        [StringValue("Ease Of Access")]
        EaseOfAccess = 25,

        [StringValue("Game Mode")]
        GameMode = 26,

        [StringValue("Search")]
        Search = 27,

        [StringValue("App Switcher")]
        AppSwitcher = 28,

        [StringValue("Share")]
        Share = 29,

        [StringValue("Start")]
        Start = 30,

        [StringValue("Settings")]
        Settings = 31,

        [StringValue("Devices")]
        Devices = 32,

        [StringValue("Display")]
        Display = 33,

        [StringValue("Charm Bar")]
        CharmBar = 34,

        [StringValue("Run")]
        Run = 35,

        [StringValue("Task View")]
        Taskview = 36,

        [StringValue("Show Desktop")]
        ShowDestop = 37,

        [StringValue("Minimize")]
        Minimize = 38,

        [StringValue("File Explorer")]
        FileExplorer = 39,

        [StringValue("Narrator")]
        Naarator = 40,

        [StringValue("Window Explode")]
        WindowExplode = 41,

        [StringValue("Window Settle")]
        WindowSettle = 42,

        [StringValue("Display Min Max")]
        DisplayMinMax = 43,

        [StringValue("Display Max Min")]
        DisplayMaxMin = 44,

        [StringValue("Snap Top")]
        SnapTop = 45,

        [StringValue("Snap Bottom")]
        SnapBottom = 46,

        [StringValue("Snap Left")]
        SnappLeft = 47,

        [StringValue("Snap Right")]
        SnapRight = 48,

        [StringValue("Snap Restore")]
        SnapReStore = 49
    }
}
