#pragma warning disable 1591

namespace PrivaTra {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 54 "..\..\MainWindow.xaml"
        internal PrivaTra.MainWindow PrivaTra;
        
        #line default
        #line hidden
        
        
        #line 200 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid Grid;
        
        #line default
        #line hidden
        
        
        #line 201 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Backward_Btn;
        
        #line default
        #line hidden
        
        
        #line 202 "..\..\MainWindow.xaml"
        internal PrivaTra.LayoutRibbon Choose_Layout_Ribbon;
        
        #line default
        #line hidden
        
        
        #line 211 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout1;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout2;
        
        #line default
        #line hidden
        
        
        #line 221 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout3;
        
        #line default
        #line hidden
        
        
        #line 226 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout4;
        
        #line default
        #line hidden
        
        
        #line 231 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout5;
        
        #line default
        #line hidden
        
        
        #line 236 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout6;
        
        #line default
        #line hidden
        
        
        #line 241 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout7;
        
        #line default
        #line hidden
        
        
        #line 246 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout8;
        
        #line default
        #line hidden
        
        
        #line 251 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout9;
        
        #line default
        #line hidden
        
        
        #line 256 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Layout10;
        
        #line default
        #line hidden
        
        
        #line 261 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Viewbox View_box;
        
        #line default
        #line hidden
        
        
        #line 268 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Canvas BCCanvas;
        
        #line default
        #line hidden
        
        
        #line 276 "..\..\MainWindow.xaml"
        internal PrivaTra.TilePanel BGTile;
        
        #line default
        #line hidden
        
        
        #line 278 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid HSL_Grid;
        
        #line default
        #line hidden
        
        
        #line 279 "..\..\MainWindow.xaml"
        internal ColourSliderLibrary.ColourSlider picker;
        
        #line default
        #line hidden
        
        
        #line 282 "..\..\MainWindow.xaml"
        internal ColourSliderLibrary.SatSlider spicker;
        
        #line default
        #line hidden
        
        
        #line 285 "..\..\MainWindow.xaml"
        internal ColourSliderLibrary.LightnessSlider lpicker;
        
        #line default
        #line hidden
        
        
        #line 290 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button BG_Opt_Btn;
        
        #line default
        #line hidden
        
        
        #line 291 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button Forward_Btn;
        
        #line default
        #line hidden
        
        
        #line 299 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Menu MainMenu;
        
        #line default
        #line hidden
        
        
        #line 301 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem NewBlankProject;
        
        #line default
        #line hidden
        
        
        #line 303 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem OpenProject;
        
        #line default
        #line hidden
        
        
        #line 305 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem SaveProject;
        
        #line default
        #line hidden
        
        
        #line 311 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem Menu_Export;
        
        #line default
        #line hidden
        
        
        #line 317 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem Exit;
        
        #line default
        #line hidden
        
        
        #line 320 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem Edit;
        
        #line default
        #line hidden
        
        
        #line 322 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem Undo;
        
        #line default
        #line hidden
        
        
        #line 324 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem Redo;
        
        #line default
        #line hidden
        
        
        #line 328 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem InsertPhoto;
        
        #line default
        #line hidden
        
        
        #line 330 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem DeletePhoto;
        
        #line default
        #line hidden
        
        
        #line 332 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem InsertLogo;
        
        #line default
        #line hidden
        
        
        #line 334 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem DeleteLogo;
        
        #line default
        #line hidden
        
        
        #line 337 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem TextColors;
        
        #line default
        #line hidden
        
        
        #line 339 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem TextOptions;
        
        #line default
        #line hidden
        
        
        #line 341 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem FrameColors;
        
        #line default
        #line hidden
        
        
        #line 343 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem BackgroundOptions;
        
        #line default
        #line hidden
        
        
        #line 346 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem NewTemplate;
        
        #line default
        #line hidden
        
        
        #line 348 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem SaveTemplate;
        
        #line default
        #line hidden
        
        
        #line 353 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem PrivaTraHelp;
        
        #line default
        #line hidden
        
        
        #line 355 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem PrivaTraAgreement;
        
        #line default
        #line hidden
        
        
        #line 357 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem PrivaTraHome;
        
        #line default
        #line hidden
        
        
        #line 359 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem PrivaTraDownload;
        
        #line default
        #line hidden
        
        
        #line 361 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.MenuItem AboutPrivaTra;
        
        #line default
        #line hidden
        
        
        #line 374 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ScrollViewer ScrollViewer;
        
        #line default
        #line hidden
        
        
        #line 380 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.GroupBox Current_Text_GroupBox;
        
        #line default
        #line hidden
        
        
        #line 383 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox Text_TextBox;
        
        #line default
        #line hidden
        
        
        #line 388 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Font_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 391 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Size_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 394 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Style_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 397 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Color_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 400 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox Size_ComboBox;
        
        #line default
        #line hidden
        
        
        #line 404 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox Font_ComboBox;
        
        #line default
        #line hidden
        
        
        #line 409 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox Style_ComboBox;
        
        #line default
        #line hidden
        
        
        #line 412 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Align_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 414 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox Align_ComboBox;
        
        #line default
        #line hidden
        
        
        #line 419 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.ColorPicker Color_ColorPicker;
        
        #line default
        #line hidden
        
        
        #line 424 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Angle_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 426 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown TextAngle;
        
        #line default
        #line hidden
        
        
        #line 429 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock PosX_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 431 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown TextPosX;
        
        #line default
        #line hidden
        
        
        #line 434 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock PosY_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 436 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown TextPosY;
        
        #line default
        #line hidden
        
        
        #line 442 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Position_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 445 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox Position_ComboBox;
        
        #line default
        #line hidden
        
        
        #line 451 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock FSize_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 454 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox FSize_ComboBox;
        
        #line default
        #line hidden
        
        
        #line 457 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock FColor_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 459 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.ColorPicker FColor_ColorPicker;
        
        #line default
        #line hidden
        
        
        #line 468 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button PhotoImport_Btn;
        
        #line default
        #line hidden
        
        
        #line 471 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button PhotoDelete_Btn;
        
        #line default
        #line hidden
        
        
        #line 481 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Photo_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 485 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock PhScale_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 489 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock PhRotate_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 490 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider PhotoScale_Slider;
        
        #line default
        #line hidden
        
        
        #line 495 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown PhotoRotate_DoubleUpDown;
        
        #line default
        #line hidden
        
        
        #line 511 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock TrimLeft_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 515 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock TrimTop_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 519 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock TrimRight_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 523 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock TrimBottom_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 527 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider TrimLeft_Slider;
        
        #line default
        #line hidden
        
        
        #line 530 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider TrimTop_Slider;
        
        #line default
        #line hidden
        
        
        #line 533 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider TrimRight_Slider;
        
        #line default
        #line hidden
        
        
        #line 536 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider TrimBottom_Slider;
        
        #line default
        #line hidden
        
        
        #line 542 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button LogoImport_Btn;
        
        #line default
        #line hidden
        
        
        #line 545 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button LogoDelete_Btn;
        
        #line default
        #line hidden
        
        
        #line 555 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock Logo_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 559 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock LgScale_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 563 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock LgRotate_TextBlock;
        
        #line default
        #line hidden
        
        
        #line 564 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider LogoScale_Slider;
        
        #line default
        #line hidden
        
        
        #line 569 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown LogoRotate_DoubleUpDown;
        
        #line default
        #line hidden
        
        
        #line 575 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button GoHomeBtn;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/PrivaTra;component/mainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\MainWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated code.")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.PrivaTra = ((PrivaTra.MainWindow)(target));
            
            #line 54 "..\..\MainWindow.xaml"
            this.PrivaTra.SizeChanged += new System.Windows.SizeChangedEventHandler(this.PrivaTra_SizeChanged);
            
            #line default
            #line hidden
            
            #line 54 "..\..\MainWindow.xaml"
            this.PrivaTra.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.PrivaTra_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 54 "..\..\MainWindow.xaml"
            this.PrivaTra.Closing += new System.ComponentModel.CancelEventHandler(this.PrivaTra_Closing);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 177 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.UndoCommand_Executed);
            
            #line default
            #line hidden
            return;
            case 3:
            
            #line 186 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.RedoCommand_Executed);
            
            #line default
            #line hidden
            return;
            case 4:
            
            #line 147 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.OpenProjectCommand_Executed);
            
            #line default
            #line hidden
            return;
            case 5:
            
            #line 160 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.SaveProjectCommand_Executed);
            
            #line default
            #line hidden
            return;
            case 6:
            
            #line 169 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.NewProjectCommand_Executed);
            
            #line default
            #line hidden
            return;
            case 7:
            
            #line 195 "..\..\MainWindow.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.PrintCommand_Executed);
            
            #line default
            #line hidden
            return;
            case 8:
            this.Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 9:
            this.Backward_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 201 "..\..\MainWindow.xaml"
            this.Backward_Btn.Click += new System.Windows.RoutedEventHandler(this.Backward_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 10:
            this.Choose_Layout_Ribbon = ((PrivaTra.LayoutRibbon)(target));
            return;
            case 11:
            this.Layout1 = ((System.Windows.Controls.Button)(target));
            return;
            case 12:
            this.Layout2 = ((System.Windows.Controls.Button)(target));
            return;
            case 13:
            this.Layout3 = ((System.Windows.Controls.Button)(target));
            return;
            case 14:
            this.Layout4 = ((System.Windows.Controls.Button)(target));
            return;
            case 15:
            this.Layout5 = ((System.Windows.Controls.Button)(target));
            return;
            case 16:
            this.Layout6 = ((System.Windows.Controls.Button)(target));
            return;
            case 17:
            this.Layout7 = ((System.Windows.Controls.Button)(target));
            return;
            case 18:
            this.Layout8 = ((System.Windows.Controls.Button)(target));
            return;
            case 19:
            this.Layout9 = ((System.Windows.Controls.Button)(target));
            return;
            case 20:
            this.Layout10 = ((System.Windows.Controls.Button)(target));
            return;
            case 21:
            this.View_box = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 22:
            this.BCCanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 23:
            this.BGTile = ((PrivaTra.TilePanel)(target));
            return;
            case 24:
            this.HSL_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 25:
            this.picker = ((ColourSliderLibrary.ColourSlider)(target));
            
            #line 279 "..\..\MainWindow.xaml"
            this.picker.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.picker_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 279 "..\..\MainWindow.xaml"
            this.picker.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.picker_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 26:
            this.spicker = ((ColourSliderLibrary.SatSlider)(target));
            
            #line 282 "..\..\MainWindow.xaml"
            this.spicker.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.spicker_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 282 "..\..\MainWindow.xaml"
            this.spicker.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.spicker_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 27:
            this.lpicker = ((ColourSliderLibrary.LightnessSlider)(target));
            
            #line 285 "..\..\MainWindow.xaml"
            this.lpicker.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.lpicker_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 285 "..\..\MainWindow.xaml"
            this.lpicker.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.lpicker_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 28:
            this.BG_Opt_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 290 "..\..\MainWindow.xaml"
            this.BG_Opt_Btn.Click += new System.Windows.RoutedEventHandler(this.BG_Opt_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 29:
            this.Forward_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 291 "..\..\MainWindow.xaml"
            this.Forward_Btn.Click += new System.Windows.RoutedEventHandler(this.Forward_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 30:
            this.MainMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 31:
            this.NewBlankProject = ((System.Windows.Controls.MenuItem)(target));
            
            #line 301 "..\..\MainWindow.xaml"
            this.NewBlankProject.Click += new System.Windows.RoutedEventHandler(this.NewBlankProject_Click);
            
            #line default
            #line hidden
            return;
            case 32:
            this.OpenProject = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 33:
            this.SaveProject = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 34:
            
            #line 307 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.BGImport);
            
            #line default
            #line hidden
            return;
            case 35:
            this.Menu_Export = ((System.Windows.Controls.MenuItem)(target));
            
            #line 311 "..\..\MainWindow.xaml"
            this.Menu_Export.Click += new System.Windows.RoutedEventHandler(this.Menu_Export_Click);
            
            #line default
            #line hidden
            return;
            case 36:
            this.Exit = ((System.Windows.Controls.MenuItem)(target));
            
            #line 317 "..\..\MainWindow.xaml"
            this.Exit.Click += new System.Windows.RoutedEventHandler(this.Exit_Click);
            
            #line default
            #line hidden
            return;
            case 37:
            this.Edit = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 38:
            this.Undo = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 39:
            this.Redo = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 40:
            this.InsertPhoto = ((System.Windows.Controls.MenuItem)(target));
            
            #line 328 "..\..\MainWindow.xaml"
            this.InsertPhoto.Click += new System.Windows.RoutedEventHandler(this.PhotoImport_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 41:
            this.DeletePhoto = ((System.Windows.Controls.MenuItem)(target));
            
            #line 330 "..\..\MainWindow.xaml"
            this.DeletePhoto.Click += new System.Windows.RoutedEventHandler(this.PhotoDelete_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 42:
            this.InsertLogo = ((System.Windows.Controls.MenuItem)(target));
            
            #line 332 "..\..\MainWindow.xaml"
            this.InsertLogo.Click += new System.Windows.RoutedEventHandler(this.LogoImport_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 43:
            this.DeleteLogo = ((System.Windows.Controls.MenuItem)(target));
            
            #line 334 "..\..\MainWindow.xaml"
            this.DeleteLogo.Click += new System.Windows.RoutedEventHandler(this.LogoDelete_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 44:
            this.TextColors = ((System.Windows.Controls.MenuItem)(target));
            
            #line 337 "..\..\MainWindow.xaml"
            this.TextColors.Click += new System.Windows.RoutedEventHandler(this.TextColors_Click);
            
            #line default
            #line hidden
            return;
            case 45:
            this.TextOptions = ((System.Windows.Controls.MenuItem)(target));
            
            #line 339 "..\..\MainWindow.xaml"
            this.TextOptions.Click += new System.Windows.RoutedEventHandler(this.TextOptions_Click);
            
            #line default
            #line hidden
            return;
            case 46:
            this.FrameColors = ((System.Windows.Controls.MenuItem)(target));
            
            #line 341 "..\..\MainWindow.xaml"
            this.FrameColors.Click += new System.Windows.RoutedEventHandler(this.FrameColors_Click);
            
            #line default
            #line hidden
            return;
            case 47:
            this.BackgroundOptions = ((System.Windows.Controls.MenuItem)(target));
            
            #line 343 "..\..\MainWindow.xaml"
            this.BackgroundOptions.Click += new System.Windows.RoutedEventHandler(this.BG_Opt_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 48:
            this.NewTemplate = ((System.Windows.Controls.MenuItem)(target));
            
            #line 346 "..\..\MainWindow.xaml"
            this.NewTemplate.Click += new System.Windows.RoutedEventHandler(this.NewTemplate_Click);
            
            #line default
            #line hidden
            return;
            case 49:
            this.SaveTemplate = ((System.Windows.Controls.MenuItem)(target));
            
            #line 348 "..\..\MainWindow.xaml"
            this.SaveTemplate.Click += new System.Windows.RoutedEventHandler(this.SaveTemplate_Click);
            
            #line default
            #line hidden
            return;
            case 50:
            this.PrivaTraHelp = ((System.Windows.Controls.MenuItem)(target));
            
            #line 353 "..\..\MainWindow.xaml"
            this.PrivaTraHelp.Click += new System.Windows.RoutedEventHandler(this.PrivaTraHelp_Click);
            
            #line default
            #line hidden
            return;
            case 51:
            this.PrivaTraAgreement = ((System.Windows.Controls.MenuItem)(target));
            
            #line 355 "..\..\MainWindow.xaml"
            this.PrivaTraAgreement.Click += new System.Windows.RoutedEventHandler(this.PrivaTraAgreement_Click);
            
            #line default
            #line hidden
            return;
            case 52:
            this.PrivaTraHome = ((System.Windows.Controls.MenuItem)(target));
            
            #line 357 "..\..\MainWindow.xaml"
            this.PrivaTraHome.Click += new System.Windows.RoutedEventHandler(this.GoHomeBtn_Click);
            
            #line default
            #line hidden
            return;
            case 53:
            this.PrivaTraDownload = ((System.Windows.Controls.MenuItem)(target));
            
            #line 359 "..\..\MainWindow.xaml"
            this.PrivaTraDownload.Click += new System.Windows.RoutedEventHandler(this.PrivaTraDownload_Click);
            
            #line default
            #line hidden
            return;
            case 54:
            this.AboutPrivaTra = ((System.Windows.Controls.MenuItem)(target));
            
            #line 361 "..\..\MainWindow.xaml"
            this.AboutPrivaTra.Click += new System.Windows.RoutedEventHandler(this.AboutPrivaTra_Click);
            
            #line default
            #line hidden
            return;
            case 55:
            this.ScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 56:
            this.Current_Text_GroupBox = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 57:
            this.Text_TextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 383 "..\..\MainWindow.xaml"
            this.Text_TextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.Text_TextBox_TextChanged);
            
            #line default
            #line hidden
            
            #line 383 "..\..\MainWindow.xaml"
            this.Text_TextBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Text_TextBox_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 58:
            this.Font_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 59:
            this.Size_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 60:
            this.Style_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 61:
            this.Color_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 62:
            this.Size_ComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 400 "..\..\MainWindow.xaml"
            this.Size_ComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Size_ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 400 "..\..\MainWindow.xaml"
            this.Size_ComboBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Size_ComboBox_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 63:
            this.Font_ComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 404 "..\..\MainWindow.xaml"
            this.Font_ComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Font_ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 404 "..\..\MainWindow.xaml"
            this.Font_ComboBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Font_ComboBox_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 64:
            this.Style_ComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 409 "..\..\MainWindow.xaml"
            this.Style_ComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Style_ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 409 "..\..\MainWindow.xaml"
            this.Style_ComboBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Style_ComboBox_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 65:
            this.Align_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 66:
            this.Align_ComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 414 "..\..\MainWindow.xaml"
            this.Align_ComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Align_ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 414 "..\..\MainWindow.xaml"
            this.Align_ComboBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Align_ComboBox_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 67:
            this.Color_ColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 419 "..\..\MainWindow.xaml"
            this.Color_ColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(this.Color_ColorPicker_SelectedColorChanged);
            
            #line default
            #line hidden
            
            #line 419 "..\..\MainWindow.xaml"
            this.Color_ColorPicker.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Color_ColorPicker_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 68:
            this.Angle_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 69:
            this.TextAngle = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 426 "..\..\MainWindow.xaml"
            this.TextAngle.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.TextAngle_ValueChanged);
            
            #line default
            #line hidden
            
            #line 426 "..\..\MainWindow.xaml"
            this.TextAngle.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.TextAngle_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 70:
            this.PosX_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 71:
            this.TextPosX = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 431 "..\..\MainWindow.xaml"
            this.TextPosX.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.TextPosX_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 72:
            this.PosY_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 73:
            this.TextPosY = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 436 "..\..\MainWindow.xaml"
            this.TextPosY.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.TextPosY_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 74:
            this.Position_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 75:
            this.Position_ComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 445 "..\..\MainWindow.xaml"
            this.Position_ComboBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.Position_ComboBox_SourceUpdated);
            
            #line default
            #line hidden
            
            #line 445 "..\..\MainWindow.xaml"
            this.Position_ComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Position_ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 76:
            this.FSize_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 77:
            this.FSize_ComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 454 "..\..\MainWindow.xaml"
            this.FSize_ComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.FSize_ComboBox_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 454 "..\..\MainWindow.xaml"
            this.FSize_ComboBox.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.FSize_ComboBox_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 78:
            this.FColor_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 79:
            this.FColor_ColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 459 "..\..\MainWindow.xaml"
            this.FColor_ColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Windows.Media.Color>(this.FColor_ColorPicker_SelectedColorChanged);
            
            #line default
            #line hidden
            
            #line 459 "..\..\MainWindow.xaml"
            this.FColor_ColorPicker.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.FColor_ColorPicker_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 80:
            this.PhotoImport_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 468 "..\..\MainWindow.xaml"
            this.PhotoImport_Btn.Click += new System.Windows.RoutedEventHandler(this.PhotoImport_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 81:
            this.PhotoDelete_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 471 "..\..\MainWindow.xaml"
            this.PhotoDelete_Btn.Click += new System.Windows.RoutedEventHandler(this.PhotoDelete_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 82:
            this.Photo_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 83:
            this.PhScale_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 84:
            this.PhRotate_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 85:
            this.PhotoScale_Slider = ((System.Windows.Controls.Slider)(target));
            
            #line 490 "..\..\MainWindow.xaml"
            this.PhotoScale_Slider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.PhotoScale_Slider_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 490 "..\..\MainWindow.xaml"
            this.PhotoScale_Slider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.PhotoScale_Slider_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 86:
            this.PhotoRotate_DoubleUpDown = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 495 "..\..\MainWindow.xaml"
            this.PhotoRotate_DoubleUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.PhotoRotate_DoubleUpDown_ValueChanged);
            
            #line default
            #line hidden
            
            #line 495 "..\..\MainWindow.xaml"
            this.PhotoRotate_DoubleUpDown.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.PhotoRotate_DoubleUpDown_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 87:
            this.TrimLeft_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 88:
            this.TrimTop_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 89:
            this.TrimRight_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 90:
            this.TrimBottom_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 91:
            this.TrimLeft_Slider = ((System.Windows.Controls.Slider)(target));
            
            #line 527 "..\..\MainWindow.xaml"
            this.TrimLeft_Slider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 527 "..\..\MainWindow.xaml"
            this.TrimLeft_Slider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 92:
            this.TrimTop_Slider = ((System.Windows.Controls.Slider)(target));
            
            #line 530 "..\..\MainWindow.xaml"
            this.TrimTop_Slider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 530 "..\..\MainWindow.xaml"
            this.TrimTop_Slider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 93:
            this.TrimRight_Slider = ((System.Windows.Controls.Slider)(target));
            
            #line 533 "..\..\MainWindow.xaml"
            this.TrimRight_Slider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 533 "..\..\MainWindow.xaml"
            this.TrimRight_Slider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            return;
            case 94:
            this.TrimBottom_Slider = ((System.Windows.Controls.Slider)(target));
            
            #line 536 "..\..\MainWindow.xaml"
            this.TrimBottom_Slider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 536 "..\..\MainWindow.xaml"
            this.TrimBottom_Slider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Photo_Slider_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 95:
            this.LogoImport_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 542 "..\..\MainWindow.xaml"
            this.LogoImport_Btn.Click += new System.Windows.RoutedEventHandler(this.LogoImport_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 96:
            this.LogoDelete_Btn = ((System.Windows.Controls.Button)(target));
            
            #line 545 "..\..\MainWindow.xaml"
            this.LogoDelete_Btn.Click += new System.Windows.RoutedEventHandler(this.LogoDelete_Btn_Click);
            
            #line default
            #line hidden
            return;
            case 97:
            this.Logo_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 98:
            this.LgScale_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 99:
            this.LgRotate_TextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 100:
            this.LogoScale_Slider = ((System.Windows.Controls.Slider)(target));
            
            #line 564 "..\..\MainWindow.xaml"
            this.LogoScale_Slider.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.LogoScale_Slider_PreviewMouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 564 "..\..\MainWindow.xaml"
            this.LogoScale_Slider.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.LogoScale_Slider_PreviewMouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 101:
            this.LogoRotate_DoubleUpDown = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 569 "..\..\MainWindow.xaml"
            this.LogoRotate_DoubleUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.LogoRotate_DoubleUpDown_ValueChanged);
            
            #line default
            #line hidden
            
            #line 569 "..\..\MainWindow.xaml"
            this.LogoRotate_DoubleUpDown.SourceUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.LogoRotate_DoubleUpDown_SourceUpdated);
            
            #line default
            #line hidden
            return;
            case 102:
            this.GoHomeBtn = ((System.Windows.Controls.Button)(target));
            
            #line 575 "..\..\MainWindow.xaml"
            this.GoHomeBtn.Click += new System.Windows.RoutedEventHandler(this.GoHomeBtn_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
