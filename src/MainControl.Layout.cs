/*
 * Builds the control's whole visual tree in code. BuildLayout creates each element, stores it in
 * one of the internal fields declared below, nests it under its parent and attaches this class's
 * event handlers, so those fields are null until it has run. MasterGrid holds a TabControl with
 * two tabs and two popups. The Customize tab has a button list, an assignment panel and a
 * scrolling right panel of settings and on-board memory. The Lighting tab stacks the lighting
 * controls. Resources that elements name by key are added before those elements. SetUpGuide gives
 * the three first-run guide borders one shared look.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Ixtelin.JamieChroma.UIModels;
using Ixtelin.Synapse3.AdvancedLightingEffects;
using Ixtelin.Synapse3.CommonResources.Common;
using Ixtelin.Synapse3.KeyboardPropertiesControl;
using Ixtelin.Synapse3.KeyswitchOptimizationControl;
using Ixtelin.Synapse3.Lighting;
using Ixtelin.Synapse3.ProfileControl;
using Ixtelin.Synapse3.SensitivityPollingControl;
using Ixtelin.Synapse3.TurboMode;


namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl
    {
        #region Layout Elements

        /// <summary>
        /// Set to the control itself at the start of BuildLayout, so code that reads MainPanel
        /// reaches this instance and its name scope.
        /// </summary>
        internal MainControl MainPanel;
        internal Grid MasterGrid;
        /// <summary>
        /// Holds two tabs, Customize and then Lighting, in that order; Customize is the one
        /// selected during construction.
        /// </summary>
        internal TabControl tbPluginSubMenu;
        internal RzTabItem tabCustomize;
        internal Label CUSTOMIZE;
        internal Grid TextureGrid;
        internal Grid TabMainGrid;
        /// <summary>
        /// An empty Rectangle in column 0 of TabMainGrid, sharing that cell with the canvas;
        /// BuildLayout gives it no size or fill.
        /// </summary>
        internal Rectangle rectDummyButtonList;
        /// <summary>
        /// Given a fixed width in BuildLayout, because a Canvas measures its children but reports
        /// no size of its own to the Auto column that holds it.
        /// </summary>
        internal Canvas canvas;
        internal StackPanel pnlButtonListing;
        internal StackPanel leftMenuUpperPanel;
        internal ComboBox cmbButtonsFilter;
        internal ComboBoxItem cmbItem_AllButtons;
        internal ComboBoxItem cmbItem_Customized;
        internal RzScrollViewer listScroller;
        internal ListBox ButtonAssignmentList;
        internal StackPanel pnlButtonAssignments;
        internal ListBox ButtonAssignmentFunctions;
        internal Button btnCloseActionPanel;
        /// <summary>
        /// Created empty; BuildLayout gives it no content, only a PreviewMouseDown handler.
        /// </summary>
        internal ContentControl ButtonAssignmentContent;
        internal TurboModeControl TurboModeControl;
        internal TextBlock razerhypershift;
        internal StackPanel BtnCancelSaveGroup;
        internal Button btnButtonAssignmentCancel;
        internal Button btnSave;
        internal Button configureMacros;
        internal Button configureLightpacs;
        internal Button launchCharacterMap;
        internal TextBlock onthefly;
        internal ContentControl InvalidOBMFunctionMsg;
        internal ContentControl CanSwitchProfiles;
        internal Grid RightPanel;
        internal RzScrollViewer CusScroller;
        internal ProfileDetails custProfile;
        internal Border onBoardProfilesIconBorder;
        internal Path memoryIcon;
        /// <summary>
        /// The first of three busy-animation grids, each with an inner, an outer and a static path;
        /// this set has no suffix, the set in MainStack ends in 1 and the on-board set ends in 2.
        /// </summary>
        internal Grid animationHybridStorage;
        internal Path pathInner;
        /// <summary>
        /// The six-odd ellipse geometries are created with their default centre and radii;
        /// BuildLayout sets no size for them.
        /// </summary>
        internal EllipseGeometry elips1;
        internal Path pathOuter;
        internal EllipseGeometry elips2;
        internal Path pathStatic;
        internal EllipseGeometry elips3;
        /// <summary>
        /// A CheckBox added to the Customize content with no handler or binding set in BuildLayout.
        /// </summary>
        internal CheckBox customizeTabBusyAnimation;
        internal Canvas customizeTabErrorIcon;
        /// <summary>
        /// Kept in a field so that code outside BuildLayout can reach the tooltip object the error
        /// icon shows.
        /// </summary>
        internal ToolTip customizeTabErrorIconToolTip;
        internal Border popUpHybirdStorage;
        internal StackPanel MainStack;
        internal ToggleButton btnDualModeToggle;
        internal Grid animationIxtelinHypershift;
        internal Path pathInner1;
        internal EllipseGeometry elips12;
        internal Path pathOuter1;
        internal EllipseGeometry elips22;
        internal Path pathStatic1;
        internal EllipseGeometry elips32;
        internal Button helpbtn;
        internal ToolTip helpbtn_toolTip;
        internal Border popUpIxtelinHypershift;
        internal Grid GrdCustomizeWrapPanel;
        internal WrapPanel CusWrapPanel;
        /// <summary>
        /// Fully qualified, as the type name GameMode is written with its whole namespace here.
        /// </summary>
        internal Ixtelin.Synapse3.CommonViews.GameMode.GameMode GamingModeControl;
        internal KeyboardProperties KetBoardProp;
        internal KeyswitchOptimization KeyswitchProp;
        internal PollingPanel PollingControl;
        internal Grid onBoardMemPanel;
        internal StackPanel sideBar;
        internal Button on_board_mem_HelpBtn;
        internal ToolTip on_board_mem_HelpBtnTooltip;
        internal ListBox onBoardProfilesList;
        internal TextBlock allProfileTxtBlock;
        internal Grid animationOnBoard;
        internal Path pathInner2;
        internal EllipseGeometry elips4;
        internal Path pathOuter2;
        internal EllipseGeometry elips5;
        internal Path pathStatic2;
        internal EllipseGeometry elips6;
        internal Border popUpFirstLoad;
        internal ScrollViewer profilesListScroller;
        internal ListBox profilesList;
        internal StackPanel macPanel;
        internal StackPanel macrosGridHeader;
        /// <summary>
        /// The two expander buttons share one Click handler, expanderIconBottom_Click.
        /// </summary>
        internal Button expanderIconBottom;
        internal Button expanderIconTop;
        internal StackPanel macrosListPanel;
        internal ScrollViewer macrosListScroller;
        internal ListBox macrosList;
        internal Border availableMem;
        internal RzTabItem tabLighting;
        internal Label LIGHTING;
        internal ProfileDetails profileDropdownLighting;
        internal BrightnessUsercontrol.BrightnessControl BrightnessControl;
        internal LightingControl LightingControl;
        internal Ixtelin.Synapse3.CombinedLightingEffects.CombinedLightingEffects LightingEffects;
        /// <summary>
        /// A plain UserControl whose only content is a ComboBox registered in the UserControl's own
        /// name scope.
        /// </summary>
        internal UserControl IDLightingEffects;
        /// <summary>
        /// Created with no child; only popButtonAssignmentDirtyChanges gets content in BuildLayout.
        /// </summary>
        internal Popup popProfileNotSaved;
        internal Popup popButtonAssignmentDirtyChanges;
        internal Button btnPopupReturn;
        internal Button btnPopupDontSave;
        internal Button btnPopupSave;

        #endregion

        #region Layout Construction

        /// <summary>
        /// Creates every layout element once, in parent-before-child order, and wires its handlers.
        /// A second call would fail at Resources.Add, which rejects a key already present, so this
        /// runs once per control.
        /// </summary>
        private void BuildLayout()
        {
            MainPanel = this;
            // The panel's own name scope, so that FindName finds the elements registered below.
            NameScope.SetNameScope(this, new NameScope());
            // Attached before any content exists, so the handler also sees the first size change
            // when the control is laid out.
            MainPanel.SizeChanged += new SizeChangedEventHandler(MainPanel_SizeChanged);

            // One style object shared by every group's inner button list; it must exist before the
            // template that refers to it is built.
            Style buttonItemStyle = new Style(typeof(ListBoxItem));
            // The handler is attached through the item container style of each group's own button
            // list, so every button row gets it, including rows added later. Because it is a
            // Preview (tunnelling) event, it runs before the ListBoxItem's own selection logic.
            // Setting Handled there would stop the click from selecting the item.
            buttonItemStyle.Setters.Add(new EventSetter(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(listBox_PreviewMouseDown)));
            // A button row shows while its button is visible (the Hypershift layer hides some).
            buttonItemStyle.Setters.Add(new Setter(UIElement.VisibilityProperty, new Binding("IsVisible") { Converter = new BooleanToVisibilityConverter() }));

            // A template whose tree is a single TextBlock. Each TextBlock made from it gets
            // txtCounter_ToolTipOpening for its ToolTipOpening event, and its text is not bound
            // here.
            FrameworkElementFactory txtCounter = new FrameworkElementFactory(typeof(TextBlock));
            txtCounter.AddHandler(FrameworkElement.ToolTipOpeningEvent, new ToolTipEventHandler(txtCounter_ToolTipOpening));
            // Stored under the key txtCounterTemplate, so elements can look the template up by
            // that key.
            Resources.Add("txtCounterTemplate", new DataTemplate { VisualTree = txtCounter });

            // The busy animation that the Tag of each animation grid names: the grid's paths pulse
            // while the grid is visible (animationIxtelin_IsVisibleChanged begins and stops it).
            DoubleAnimation busyPulse = new DoubleAnimation(1, 0.3, new Duration(System.TimeSpan.FromSeconds(0.8)));
            // With AutoReverse, each cycle fades from 1 to 0.3 in 0.8 s and back in another 0.8 s,
            // so one full pulse takes 1.6 s and repeats until stopped.
            busyPulse.AutoReverse = true;
            busyPulse.RepeatBehavior = RepeatBehavior.Forever;
            // No target element is named, so the opacity animation applies to whichever element
            // the storyboard is begun on, such as each path inside an animation grid.
            Storyboard.SetTargetProperty(busyPulse, new PropertyPath(UIElement.OpacityProperty));
            Storyboard busyStoryboard = new Storyboard();
            busyStoryboard.Children.Add(busyPulse);
            // Kept as a BeginStoryboard, not as the bare Storyboard; code that reads the resource
            // reaches the timeline through its Storyboard property.
            Resources.Add("busyAnimationStoryboard", new BeginStoryboard { Storyboard = busyStoryboard });

            MasterGrid = new Grid();
            // MasterGrid replaces any earlier Content, so every element below lives under this one
            // grid.
            Content = MasterGrid;

            tbPluginSubMenu = new TabControl();
            // A tunnelling preview on the TabControl, so it sees presses on either tab header
            // before the tab items handle them.
            tbPluginSubMenu.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(PluginMenu_PreviewMouseLeftButtonDown);
            tbPluginSubMenu.SelectionChanged += new SelectionChangedEventHandler(PluginMenu_SelectionChanged);
            tbPluginSubMenu.PreviewKeyDown += new KeyEventHandler(tbPluginSubMenu_PreviewKeyDown);
            MasterGrid.Children.Add(tbPluginSubMenu);

            #region Customize Tab
            tabCustomize = new RzTabItem();
            // The tab item gets a Name but is not registered; only its header label goes into the
            // name scope, so FindName resolves "CUSTOMIZE" but not "tabCustomize".
            tabCustomize.Name = "tabCustomize";
            // The header label takes the press and the tab item takes the release, so a click on
            // the header reaches both handlers.
            tabCustomize.MouseLeftButtonUp += new MouseButtonEventHandler(TabItem_MouseLeftButtonUp);
            CUSTOMIZE = new Label();
            CUSTOMIZE.Name = "CUSTOMIZE";
            CUSTOMIZE.Content = "CUSTOMIZE";
            // Registered in the scope set up above, so FindName("CUSTOMIZE") returns this label.
            RegisterName(CUSTOMIZE.Name, CUSTOMIZE);
            CUSTOMIZE.MouseLeftButtonDown += new MouseButtonEventHandler(TabItem_MouseLeftButtonDown);
            CUSTOMIZE.MouseEnter += new MouseEventHandler(TabItem_MouseEnter);
            CUSTOMIZE.MouseLeave += new MouseEventHandler(TabItem_MouseLeave);
            tabCustomize.Header = CUSTOMIZE;
            tbPluginSubMenu.Items.Add(tabCustomize);
            // Customize is shown first. The profile handler reads the selected tab's name, which
            // can happen before the first layout would select a tab. The flag keeps this selection
            // out of the navigation history, as Unload does: the plug-in model it records does not
            // exist yet. InitializePlugin clears the flag; MainControl_Loaded records this visit.
            selectedTabIndexInitialized = true;
            isFirstVisitUnrecorded = true;
            tbPluginSubMenu.SelectedItem = tabCustomize;

            TextureGrid = new Grid();
            // TextureGrid has no rows or columns, so the header panel and TabMainGrid share its
            // one cell; TabMainGrid, added later, draws above the header.
            tabCustomize.Content = TextureGrid;

            StackPanel customizeHeader = new StackPanel();
            customizeHeader.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(StackPanel_PreviewMouseLeftButtonDown);
            TextureGrid.Children.Add(customizeHeader);

            TabMainGrid = new Grid();
            // The button list, the assignment panel and the right panel stand side by side, the
            // right panel taking the rest, so each takes its own clicks.
            TabMainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            TabMainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // A column with no width given is one star, so the right panel gets whatever width the
            // two Auto columns leave.
            TabMainGrid.ColumnDefinitions.Add(new ColumnDefinition());
            TextureGrid.Children.Add(TabMainGrid);

            rectDummyButtonList = new Rectangle();
            // With no column set, the rectangle lands in column 0 together with the canvas added
            // next.
            TabMainGrid.Children.Add(rectDummyButtonList);

            canvas = new Canvas();
            // A Canvas takes no room of its own: its width holds the list (227) and the toggle.
            canvas.Width = 227 + 16;
            // Only leftMenuToggle, which sits on this canvas, routes MouseLeftButtonDown to
            // btnLeftMenuShow_Click, so one press on it toggles the button list once.
            TabMainGrid.Children.Add(canvas);

            pnlButtonListing = new StackPanel();
            // Hidden until shown, as the model's IsButtonListVisible starts false.
            pnlButtonListing.Visibility = Visibility.Collapsed;
            canvas.Children.Add(pnlButtonListing);

            leftMenuUpperPanel = new StackPanel();
            // The upper panel holds the filter combo box, and the scroller follows it in
            // pnlButtonListing, so the list sits below the filter.
            pnlButtonListing.Children.Add(leftMenuUpperPanel);

            // The toggle stays on the canvas beside the list (227 wide, as ShowHideButtonMapping is
            // called), outside the list it hides, so the list can be shown again.
            Canvas leftMenuToggle = new Canvas();
            leftMenuToggle.Width = 16;
            leftMenuToggle.Height = 48;
            leftMenuToggle.Background = Brushes.Gray;
            // Left 227 with width 16 places the toggle from x 227 to 243, which ends exactly at
            // the canvas width of 227 + 16.
            Canvas.SetLeft(leftMenuToggle, 227);
            leftMenuToggle.MouseLeftButtonDown += new MouseButtonEventHandler(btnLeftMenuShow_Click);
            canvas.Children.Add(leftMenuToggle);

            cmbButtonsFilter = new ComboBox();
            // No item is selected here, so adding the two items does not raise SelectionChanged
            // during construction.
            cmbButtonsFilter.SelectionChanged += new SelectionChangedEventHandler(cmbButtonsFilter_SelectionChanged);
            cmbItem_AllButtons = new ComboBoxItem();
            // ALL BUTTONS is index 0 and CUSTOMIZED is index 1, in the order they are added below.
            cmbItem_AllButtons.Content = "ALL BUTTONS";
            cmbItem_Customized = new ComboBoxItem();
            cmbItem_Customized.Content = "CUSTOMIZED";
            cmbButtonsFilter.Items.Add(cmbItem_AllButtons);
            cmbButtonsFilter.Items.Add(cmbItem_Customized);
            leftMenuUpperPanel.Children.Add(cmbButtonsFilter);

            listScroller = new RzScrollViewer();
            // The wheel handler runs in the tunnelling phase, before the scroller itself scrolls.
            listScroller.PreviewMouseWheel += new MouseWheelEventHandler(listScroller_PreviewMouseWheel);
            pnlButtonListing.Children.Add(listScroller);

            ButtonAssignmentList = new ListBox();
            // The list's items are the button groups: each shows its buttons in a list of its own,
            // whose items take buttonItemStyle, since listBox_PreviewMouseDown reads a ButtonModel
            // from the item. A button shows its key and its assignment.
            FrameworkElementFactory buttonName = new FrameworkElementFactory(typeof(TextBlock));
            // Each row binds ButtonKey and AssignmentValue on the button model that is the row's
            // data context.
            buttonName.SetBinding(TextBlock.TextProperty, new Binding("ButtonKey"));
            FrameworkElementFactory buttonAssignment = new FrameworkElementFactory(typeof(TextBlock));
            buttonAssignment.SetBinding(TextBlock.TextProperty, new Binding("AssignmentValue"));
            // An 8-pixel left margin keeps the assignment text apart from the key name in the
            // horizontal row.
            buttonAssignment.SetValue(FrameworkElement.MarginProperty, new Thickness(8, 0, 0, 0));
            FrameworkElementFactory buttonRow = new FrameworkElementFactory(typeof(StackPanel));
            buttonRow.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            buttonRow.AppendChild(buttonName);
            buttonRow.AppendChild(buttonAssignment);
            FrameworkElementFactory groupButtons = new FrameworkElementFactory(typeof(ListBox));
            // Each group's inner list takes its items from that group's ButtonList property.
            groupButtons.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ButtonList"));
            groupButtons.SetValue(ItemsControl.ItemContainerStyleProperty, buttonItemStyle);
            groupButtons.SetValue(ItemsControl.ItemTemplateProperty, new DataTemplate { VisualTree = buttonRow });
            ButtonAssignmentList.ItemTemplate = new DataTemplate { VisualTree = groupButtons };
            // A group shows while its IsGroupVisible is set (the Customized filter clears it).
            Style groupItemStyle = new Style(typeof(ListBoxItem));
            groupItemStyle.Setters.Add(new Setter(UIElement.VisibilityProperty, new Binding("IsGroupVisible") { Converter = new BooleanToVisibilityConverter() }));
            ButtonAssignmentList.ItemContainerStyle = groupItemStyle;
            // A tunnelling handler on the outer list, so it runs before the inner group lists get
            // the same press.
            ButtonAssignmentList.PreviewMouseDown += new MouseButtonEventHandler(ButtonAssignmentList_PreviewMouseDown);
            listScroller.Content = ButtonAssignmentList;

            pnlButtonAssignments = new StackPanel();
            // Hidden until a button is picked, as the model's IsButtonActionVisible starts false.
            pnlButtonAssignments.Visibility = Visibility.Collapsed;
            pnlButtonAssignments.KeyDown += new KeyEventHandler(pnlButtonAssignments_KeyDown);
            // Column 1 places the assignment panel between the button list and the right panel.
            Grid.SetColumn(pnlButtonAssignments, 1);
            TabMainGrid.Children.Add(pnlButtonAssignments);

            ButtonAssignmentFunctions = new ListBox();
            // With no item template set, each function row shows only its FunctionName text.
            ButtonAssignmentFunctions.DisplayMemberPath = "FunctionName";
            // A function shows selected while its IsSelected is set (the button's current
            // function), which opens its editor, and cannot be picked while it is disabled. The
            // binding goes both ways (ListBoxItem's default), so clearing the list's selection
            // clears IsSelected too and a second pick selects the function again.
            Style functionItemStyle = new Style(typeof(ListBoxItem));
            functionItemStyle.Setters.Add(new Setter(ListBoxItem.IsSelectedProperty, new Binding("IsSelected")));
            // The trigger fires only while IsDisabled equals true; any other value leaves the item
            // enabled.
            DataTrigger functionDisabled = new DataTrigger { Binding = new Binding("IsDisabled"), Value = true };
            functionDisabled.Setters.Add(new Setter(UIElement.IsEnabledProperty, false));
            functionItemStyle.Triggers.Add(functionDisabled);
            ButtonAssignmentFunctions.ItemContainerStyle = functionItemStyle;
            // Because IsSelected is bound to the model, setting it there also changes the
            // selection and raises this handler.
            ButtonAssignmentFunctions.SelectionChanged += new SelectionChangedEventHandler(ButtonAssignmentSubList_SelectionChanged);
            pnlButtonAssignments.Children.Add(ButtonAssignmentFunctions);

            btnCloseActionPanel = new Button();
            // The panel's children stack from the top in the order added: function list, CLOSE,
            // editor content, turbo control, text, cancel/save group, the three configure buttons,
            // then the messages.
            btnCloseActionPanel.Content = "CLOSE";
            btnCloseActionPanel.Click += new RoutedEventHandler(btnCloseActionPanel_Click);
            pnlButtonAssignments.Children.Add(btnCloseActionPanel);

            ButtonAssignmentContent = new ContentControl();
            ButtonAssignmentContent.PreviewMouseDown += new MouseButtonEventHandler(ButtonAssignmentContent_PreviewMouseDown);
            pnlButtonAssignments.Children.Add(ButtonAssignmentContent);

            TurboModeControl = new TurboModeControl();
            pnlButtonAssignments.Children.Add(TurboModeControl);

            razerhypershift = new TextBlock();
            pnlButtonAssignments.Children.Add(razerhypershift);

            BtnCancelSaveGroup = new StackPanel();
            pnlButtonAssignments.Children.Add(BtnCancelSaveGroup);

            btnButtonAssignmentCancel = new Button();
            btnButtonAssignmentCancel.Content = "CANCEL";
            btnButtonAssignmentCancel.Click += new RoutedEventHandler(btnButtonAssignmentCancel_Click);
            // CANCEL comes before SAVE inside BtnCancelSaveGroup, so it sits above it in the
            // vertical stack.
            BtnCancelSaveGroup.Children.Add(btnButtonAssignmentCancel);

            btnSave = new Button();
            btnSave.Content = "SAVE";
            btnSave.Click += new RoutedEventHandler(btnSave_Click);
            BtnCancelSaveGroup.Children.Add(btnSave);

            configureMacros = new Button();
            configureMacros.Content = "CONFIGURE MACROS";
            configureMacros.Click += new RoutedEventHandler(configureMacros_Click);
            pnlButtonAssignments.Children.Add(configureMacros);

            configureLightpacs = new Button();
            configureLightpacs.Content = "CONFIGURE LIGHTING";
            configureLightpacs.Click += new RoutedEventHandler(configureLightpacs_Click);
            pnlButtonAssignments.Children.Add(configureLightpacs);

            launchCharacterMap = new Button();
            launchCharacterMap.Content = "CHARACTER MAP";
            launchCharacterMap.Click += new RoutedEventHandler(launchCharacterMap_Click);
            pnlButtonAssignments.Children.Add(launchCharacterMap);

            // The two messages start hidden; the editors show them where they apply.
            onthefly = new TextBlock();
            onthefly.Visibility = Visibility.Collapsed;
            // The text follows the resource named onTheFlyText dynamically; if no such resource is
            // found, the TextBlock stays empty.
            onthefly.SetResourceReference(TextBlock.TextProperty, "onTheFlyText");
            pnlButtonAssignments.Children.Add(onthefly);

            InvalidOBMFunctionMsg = new ContentControl();
            InvalidOBMFunctionMsg.Visibility = Visibility.Collapsed;
            InvalidOBMFunctionMsg.SetResourceReference(ContentControl.ContentProperty, "InvalidOBMFunctionText");
            pnlButtonAssignments.Children.Add(InvalidOBMFunctionMsg);

            CanSwitchProfiles = new ContentControl();
            // Shows the text of the CanSwitchProfilesMessage in its Tag; CanSwitchProfiles has none.
            Style canSwitchProfilesStyle = new Style(typeof(ContentControl));
            // Builds one trigger per listed message; a Tag holding any other value, or null,
            // matches none of them, and the content stays empty.
            foreach (CanSwitchProfilesMessage message in new[] { CanSwitchProfilesMessage.NoProfilesFound, CanSwitchProfilesMessage.NoLightPacksCreated })
            {
                Trigger messageTrigger = new Trigger { Property = FrameworkElement.TagProperty, Value = message };
                // The key joins the prefix to the enum name, so NoProfilesFound looks up
                // "CanSwitchProfilesMessage_NoProfilesFound" and NoLightPacksCreated looks up
                // "CanSwitchProfilesMessage_NoLightPacksCreated".
                messageTrigger.Setters.Add(new Setter(ContentControl.ContentProperty, new DynamicResourceExtension("CanSwitchProfilesMessage_" + message)));
                canSwitchProfilesStyle.Triggers.Add(messageTrigger);
            }
            CanSwitchProfiles.Style = canSwitchProfilesStyle;
            pnlButtonAssignments.Children.Add(CanSwitchProfiles);

            RightPanel = new Grid();
            // Column 2 is the star column, so the right panel stretches with the control's width.
            Grid.SetColumn(RightPanel, 2);
            TabMainGrid.Children.Add(RightPanel);

            CusScroller = new RzScrollViewer();
            // ScrollChanged reports every change in offset or extent of the right panel, and the
            // wheel preview runs before the scroller acts.
            CusScroller.ScrollChanged += new ScrollChangedEventHandler(RzScrollViewer_ScrollChanged);
            CusScroller.PreviewMouseWheel += new MouseWheelEventHandler(CustomiseScroller_PreviewMouseWheel);
            RightPanel.Children.Add(CusScroller);

            // The right panel's parts stack in the order added: profile details, memory icon,
            // hybrid-storage animation, busy box, error icon, guide, MainStack, settings, on-board
            // memory panel.
            StackPanel customizeContent = new StackPanel();
            CusScroller.Content = customizeContent;

            custProfile = new ProfileDetails();
            customizeContent.Children.Add(custProfile);

            onBoardProfilesIconBorder = new Border();
            // The hover handlers change this outline's colour.
            onBoardProfilesIconBorder.BorderThickness = new Thickness(1);
            // BrushConverter turns the hex text into a SolidColorBrush; the cast relies on a
            // colour string always yielding that type.
            onBoardProfilesIconBorder.BorderBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#B9B9B9"));
            onBoardProfilesIconBorder.MouseEnter += new MouseEventHandler(onBoardProfilesIconBorder_MouseEnter);
            onBoardProfilesIconBorder.MouseLeave += new MouseEventHandler(onBoardProfilesIconBorder_MouseLeave);
            customizeContent.Children.Add(onBoardProfilesIconBorder);

            StackPanel memoryIconPanel = new StackPanel();
            // The click handler sits on the panel inside the border, so the press reaches it from
            // the icon it holds.
            memoryIconPanel.MouseLeftButtonDown += new MouseButtonEventHandler(memoryIconPanel_MouseLeftButtonDown);
            onBoardProfilesIconBorder.Child = memoryIconPanel;

            memoryIcon = new Path();
            // SetMemoryIconColor fills it with the slot colour; the outline stays dark so that a
            // white slot shows. The filled shape is what takes the click.
            memoryIcon.Data = new RectangleGeometry(new Rect(0, 0, 16, 16));
            memoryIcon.Stroke = Brushes.DimGray;
            memoryIcon.StrokeThickness = 1;
            memoryIconPanel.Children.Add(memoryIcon);

            animationHybridStorage = new Grid();
            // The guides and their animations start hidden; MainControl_Loaded and
            // OnBoardMemPanelOpenAnimation_Completed show them while their first-run flags are set.
            animationHybridStorage.Visibility = Visibility.Collapsed;
            // The Tag holds the resource key busyAnimationStoryboard, not the storyboard itself.
            animationHybridStorage.Tag = "busyAnimationStoryboard";
            // The same handler serves animationHybridStorage, animationIxtelinHypershift and
            // animationOnBoard. It must use the sender to tell which grid changed visibility.
            animationHybridStorage.IsVisibleChanged += new DependencyPropertyChangedEventHandler(animationIxtelin_IsVisibleChanged);
            customizeContent.Children.Add(animationHybridStorage);
            // The three paths share the grid's one cell, drawn in order, so the static path lies
            // on top of the outer and inner ones.
            pathInner = new Path();
            elips1 = new EllipseGeometry();
            pathInner.Data = elips1;
            animationHybridStorage.Children.Add(pathInner);
            pathOuter = new Path();
            elips2 = new EllipseGeometry();
            pathOuter.Data = elips2;
            animationHybridStorage.Children.Add(pathOuter);
            pathStatic = new Path();
            elips3 = new EllipseGeometry();
            pathStatic.Data = elips3;
            animationHybridStorage.Children.Add(pathStatic);

            customizeTabBusyAnimation = new CheckBox();
            customizeContent.Children.Add(customizeTabBusyAnimation);

            customizeTabErrorIcon = new Canvas();
            // Shown, with its tooltip, while on-board profiles failed to save.
            customizeTabErrorIcon.Visibility = Visibility.Collapsed;
            customizeTabErrorIcon.Width = 16;
            customizeTabErrorIcon.Height = 16;
            customizeTabErrorIcon.Background = Brushes.Red;
            customizeTabErrorIcon.PreviewMouseUp += new MouseButtonEventHandler(customizeTabErrorIcon_PreviewMouseUp);
            customizeTabErrorIcon.MouseEnter += new MouseEventHandler(customizeTabErrorIcon_MouseEnter);
            customizeTabErrorIcon.MouseLeave += new MouseEventHandler(customizeTabErrorIcon_MouseLeave);
            // The tooltip is a separate object stored in a field, so its content can be set
            // without reaching through the icon.
            customizeTabErrorIconToolTip = new ToolTip();
            customizeTabErrorIcon.ToolTip = customizeTabErrorIconToolTip;
            customizeContent.Children.Add(customizeTabErrorIcon);

            popUpHybirdStorage = new Border();
            // Shares its look with the other two guides through SetUpGuide, which leaves it
            // collapsed.
            SetUpGuide(popUpHybirdStorage, "popUpHybirdStorageText");
            popUpHybirdStorage.MouseLeftButtonDown += new MouseButtonEventHandler(popUpHybirdStorage_MouseLeftButtonDown);
            customizeContent.Children.Add(popUpHybirdStorage);

            // MainStack holds the key layout view (inserted on Loaded). It sits beside the
            // hybrid-storage guide, not inside it: a click on the guide hides the guide.
            MainStack = new StackPanel();
            // Registered so that FindName("MainStack") resolves this panel within the control's
            // name scope.
            RegisterName("MainStack", MainStack);
            customizeContent.Children.Add(MainStack);

            btnDualModeToggle = new ToggleButton();
            btnDualModeToggle.SetResourceReference(ContentControl.ContentProperty, "Function_IXTELIN_HYPERSHIFT");
            // One handler for both events, so it runs on every change of state and must read
            // IsChecked to tell which; the initial unchecked state raises neither.
            btnDualModeToggle.Checked += new RoutedEventHandler(btnDualModeToggle_CheckedChanged);
            btnDualModeToggle.Unchecked += new RoutedEventHandler(btnDualModeToggle_CheckedChanged);
            MainStack.Children.Add(btnDualModeToggle);

            // The second busy-animation grid, the same shape as the hybrid-storage one, sitting
            // inside MainStack below the toggle.
            animationIxtelinHypershift = new Grid();
            animationIxtelinHypershift.Visibility = Visibility.Collapsed;
            animationIxtelinHypershift.Tag = "busyAnimationStoryboard";
            animationIxtelinHypershift.IsVisibleChanged += new DependencyPropertyChangedEventHandler(animationIxtelin_IsVisibleChanged);
            MainStack.Children.Add(animationIxtelinHypershift);
            pathInner1 = new Path();
            elips12 = new EllipseGeometry();
            pathInner1.Data = elips12;
            animationIxtelinHypershift.Children.Add(pathInner1);
            pathOuter1 = new Path();
            elips22 = new EllipseGeometry();
            pathOuter1.Data = elips22;
            animationIxtelinHypershift.Children.Add(pathOuter1);
            pathStatic1 = new Path();
            elips32 = new EllipseGeometry();
            pathStatic1.Data = elips32;
            animationIxtelinHypershift.Children.Add(pathStatic1);

            helpbtn = new Button();
            helpbtn.MouseEnter += new MouseEventHandler(helpbtn_MouseEnter);
            helpbtn.MouseLeave += new MouseEventHandler(helpbtn_MouseLeave);
            // The help button acts on mouse release in the preview phase, not through its Click
            // event.
            helpbtn.PreviewMouseUp += new MouseButtonEventHandler(helpbtn_PreviewMouseUp);
            helpbtn_toolTip = new ToolTip();
            helpbtn.ToolTip = helpbtn_toolTip;
            MainStack.Children.Add(helpbtn);

            popUpIxtelinHypershift = new Border();
            SetUpGuide(popUpIxtelinHypershift, "popUpIxtelinHypershiftText");
            popUpIxtelinHypershift.MouseLeftButtonDown += new MouseButtonEventHandler(popUpIxtelinHypershift_MouseLeftButtonDown);
            MainStack.Children.Add(popUpIxtelinHypershift);

            GrdCustomizeWrapPanel = new Grid();
            customizeContent.Children.Add(GrdCustomizeWrapPanel);

            // The four settings controls flow left to right and wrap to a new line when the right
            // panel is too narrow.
            CusWrapPanel = new WrapPanel();
            GrdCustomizeWrapPanel.Children.Add(CusWrapPanel);

            GamingModeControl = new Ixtelin.Synapse3.CommonViews.GameMode.GameMode();
            CusWrapPanel.Children.Add(GamingModeControl);
            KetBoardProp = new KeyboardProperties();
            CusWrapPanel.Children.Add(KetBoardProp);
            KeyswitchProp = new KeyswitchOptimization();
            CusWrapPanel.Children.Add(KeyswitchProp);
            PollingControl = new PollingPanel();
            CusWrapPanel.Children.Add(PollingControl);

            onBoardMemPanel = new Grid();
            // Closed until the memory icon opens it (memoryIconPanel_MouseLeftButtonDown).
            onBoardMemPanel.Visibility = Visibility.Collapsed;
            // A tunnelling handler, so it sees every left press inside the memory panel before any
            // child handles it.
            onBoardMemPanel.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(onBoardMemPanel_MouseLeftButtonDown);
            customizeContent.Children.Add(onBoardMemPanel);

            sideBar = new StackPanel();
            // The side bar stacks help button, profiles button, on-board list, text, animation,
            // guide, profiles list, macros and available memory from top to bottom.
            onBoardMemPanel.Children.Add(sideBar);

            on_board_mem_HelpBtn = new Button();
            on_board_mem_HelpBtn.PreviewMouseUp += new MouseButtonEventHandler(on_board_mem_HelpBtn_PreviewMouseUp);
            on_board_mem_HelpBtn.MouseEnter += new MouseEventHandler(on_board_mem_HelpBtn_MouseEnter);
            on_board_mem_HelpBtn.MouseLeave += new MouseEventHandler(on_board_mem_HelpBtn_MouseLeave);
            on_board_mem_HelpBtnTooltip = new ToolTip();
            on_board_mem_HelpBtn.ToolTip = on_board_mem_HelpBtnTooltip;
            sideBar.Children.Add(on_board_mem_HelpBtn);

            // Kept only as a local; after BuildLayout it can be reached through the side bar's
            // children or an event's sender.
            Button onBoardProfilesButton = new Button();
            onBoardProfilesButton.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(onBoardProfilesButton_PreviewMouseLeftButtonDown);
            sideBar.Children.Add(onBoardProfilesButton);

            onBoardProfilesList = new ListBox();
            // GiveFeedback is raised on a drag source while a drag from this list is in progress,
            // letting the handler set the cursor.
            onBoardProfilesList.GiveFeedback += new GiveFeedbackEventHandler(onBoardProfilesList_GiveFeedback);
            sideBar.Children.Add(onBoardProfilesList);

            allProfileTxtBlock = new TextBlock();
            sideBar.Children.Add(allProfileTxtBlock);

            // The third busy-animation grid, for the on-board list, using the same storyboard key
            // and visibility handler.
            animationOnBoard = new Grid();
            animationOnBoard.Visibility = Visibility.Collapsed;
            animationOnBoard.Tag = "busyAnimationStoryboard";
            animationOnBoard.IsVisibleChanged += new DependencyPropertyChangedEventHandler(animationIxtelin_IsVisibleChanged);
            sideBar.Children.Add(animationOnBoard);
            pathInner2 = new Path();
            elips4 = new EllipseGeometry();
            pathInner2.Data = elips4;
            animationOnBoard.Children.Add(pathInner2);
            pathOuter2 = new Path();
            elips5 = new EllipseGeometry();
            pathOuter2.Data = elips5;
            animationOnBoard.Children.Add(pathOuter2);
            pathStatic2 = new Path();
            elips6 = new EllipseGeometry();
            pathStatic2.Data = elips6;
            animationOnBoard.Children.Add(pathStatic2);

            popUpFirstLoad = new Border();
            SetUpGuide(popUpFirstLoad, "popUpFirstLoadText");
            popUpFirstLoad.MouseLeftButtonDown += new MouseButtonEventHandler(popUpFirstLoad_MouseLeftButtonDown);
            sideBar.Children.Add(popUpFirstLoad);

            // The profiles list scrolls inside its own ScrollViewer, apart from the right panel's
            // scroller.
            profilesListScroller = new ScrollViewer();
            sideBar.Children.Add(profilesListScroller);
            profilesList = new ListBox();
            profilesListScroller.Content = profilesList;

            macPanel = new StackPanel();
            sideBar.Children.Add(macPanel);

            macrosGridHeader = new StackPanel();
            // A press anywhere on the header reaches this handler, including presses that start on
            // the two expander buttons.
            macrosGridHeader.MouseLeftButtonDown += new MouseButtonEventHandler(macrosGridHeader_MouseLeftButtonDown);
            macPanel.Children.Add(macrosGridHeader);

            expanderIconBottom = new Button();
            expanderIconBottom.Click += new RoutedEventHandler(expanderIconBottom_Click);
            macrosGridHeader.Children.Add(expanderIconBottom);

            expanderIconTop = new Button();
            // The top icon uses the bottom icon's handler, so both buttons do the same thing when
            // clicked.
            expanderIconTop.Click += new RoutedEventHandler(expanderIconBottom_Click);
            macrosGridHeader.Children.Add(expanderIconTop);

            macrosListPanel = new StackPanel();
            macPanel.Children.Add(macrosListPanel);

            // The macros list has its own ScrollViewer, nested in macrosListPanel below the
            // header.
            macrosListScroller = new ScrollViewer();
            macrosListPanel.Children.Add(macrosListScroller);
            macrosList = new ListBox();
            macrosListScroller.Content = macrosList;

            availableMem = new Border();
            sideBar.Children.Add(availableMem);
            #endregion

            #region Lighting Tab
            tabLighting = new RzTabItem();
            tabLighting.Name = "tabLighting";
            // Wired like the Customize tab: the tab item takes the release and its label the
            // press, enter and leave.
            tabLighting.MouseLeftButtonUp += new MouseButtonEventHandler(TabItem_MouseLeftButtonUp);
            LIGHTING = new Label();
            LIGHTING.Name = "LIGHTING";
            LIGHTING.Content = "LIGHTING";
            // Registered so that FindName("LIGHTING") returns this label; the tab item itself is
            // not registered.
            RegisterName(LIGHTING.Name, LIGHTING);
            LIGHTING.MouseLeftButtonDown += new MouseButtonEventHandler(TabItem_MouseLeftButtonDown);
            LIGHTING.MouseEnter += new MouseEventHandler(TabItem_MouseEnter);
            LIGHTING.MouseLeave += new MouseEventHandler(TabItem_MouseLeave);
            tabLighting.Header = LIGHTING;
            // Added second and not selected here, so the Lighting tab stays unselected after
            // construction.
            tbPluginSubMenu.Items.Add(tabLighting);

            StackPanel lightingContent = new StackPanel();
            // The lighting controls are stacked one below the other.
            tabLighting.Content = lightingContent;

            profileDropdownLighting = new ProfileDetails();
            lightingContent.Children.Add(profileDropdownLighting);

            BrightnessControl = new BrightnessUsercontrol.BrightnessControl();
            lightingContent.Children.Add(BrightnessControl);

            LightingControl = new LightingControl();
            // The only lighting control given a handler here; it reports changes of effect mode to
            // this class.
            LightingControl.EffectModeChanged += new EventHandler<EffectModeEventArgs>(AdvanceEffectWidget_EffectModeChanged);
            lightingContent.Children.Add(LightingControl);

            LightingEffects = new Ixtelin.Synapse3.CombinedLightingEffects.CombinedLightingEffects();
            lightingContent.Children.Add(LightingEffects);

            // The inter-device lighting effects: its own name scope holds the effect list
            // "cmbLightingEffects" that LightingViewModel.BindToView binds.
            IDLightingEffects = new UserControl();
            // A scope of its own keeps the name cmbLightingEffects out of the control's main
            // scope, so FindName on IDLightingEffects resolves it.
            NameScope.SetNameScope(IDLightingEffects, new NameScope());
            ComboBox cmbLightingEffects = new ComboBox();
            // RegisterName on the UserControl uses the scope just set on it.
            IDLightingEffects.RegisterName("cmbLightingEffects", cmbLightingEffects);
            IDLightingEffects.Content = cmbLightingEffects;
            lightingContent.Children.Add(IDLightingEffects);
            #endregion

            #region Popups
            popProfileNotSaved = new Popup();
            // A Popup in the grid takes no layout room, and its child shows only while IsOpen is
            // true, which it is not by default.
            MasterGrid.Children.Add(popProfileNotSaved);

            popButtonAssignmentDirtyChanges = new Popup();
            MasterGrid.Children.Add(popButtonAssignmentDirtyChanges);

            StackPanel dirtyChangesButtons = new StackPanel();
            // The buttons stack top to bottom in the order added: RETURN, DON'T SAVE, SAVE.
            popButtonAssignmentDirtyChanges.Child = dirtyChangesButtons;

            btnPopupReturn = new Button();
            btnPopupReturn.Content = "RETURN";
            btnPopupReturn.Click += new RoutedEventHandler(btnPopupReturn_Click);
            dirtyChangesButtons.Children.Add(btnPopupReturn);

            btnPopupDontSave = new Button();
            btnPopupDontSave.Content = "DON'T SAVE";
            btnPopupDontSave.Click += new RoutedEventHandler(btnPopupDontSave_Click);
            dirtyChangesButtons.Children.Add(btnPopupDontSave);

            btnPopupSave = new Button();
            btnPopupSave.Content = "SAVE";
            // A separate Click handler from the assignment panel's SAVE button, though both show
            // the same text.
            btnPopupSave.Click += new RoutedEventHandler(btnPopupSave_Click);
            dirtyChangesButtons.Children.Add(btnPopupSave);
            #endregion
        }

        /// <summary>
        /// Hides a first-run guide until its flag shows it, and gives it a caption, the host's
        /// text named <paramref name="captionKey"/>, that a click clears away.
        /// </summary>
        private static void SetUpGuide(Border guide, string captionKey)
        {
            guide.Visibility = Visibility.Collapsed;
            // The system brushes are read once here, not by resource key, so a guide keeps the
            // colours current at this call.
            guide.Background = SystemColors.InfoBrush;
            guide.BorderBrush = SystemColors.ActiveBorderBrush;
            guide.BorderThickness = new Thickness(1);
            // An 8-pixel padding on every side keeps the caption off the 1-pixel border.
            guide.Padding = new Thickness(8);
            // Wrapping lets a long caption break across lines within the guide's width.
            TextBlock caption = new TextBlock { TextWrapping = TextWrapping.Wrap };
            // The caption follows the named resource dynamically; with no resource by that key, it
            // shows no text.
            caption.SetResourceReference(TextBlock.TextProperty, captionKey);
            // The caption becomes the guide's only child, replacing any child it had.
            guide.Child = caption;
        }

        #endregion
    }
}
