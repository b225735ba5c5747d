using System;
using System.Windows;

namespace PrivaTra
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>

	public partial class App : System.Windows.Application
	{
		// Data shared across the whole application:
		internal BCData data = new BCData();

		public App() : base()
		{
			// Keeps the app alive when the template dialogue closes, since at that moment no other
			// window is open.
			base.ShutdownMode = ShutdownMode.OnExplicitShutdown;
		}

		protected override void OnStartup (StartupEventArgs e)
		{
			// Template library dialogue shown on startup, before the main window.
			TemplateLibDlg dlg = new TemplateLibDlg();
			MainWindow mainWin = new MainWindow();

			bool? result = dlg.ShowDialog();

			if (result == true)
			{
				// Hand over the chosen design to the main window.
				mainWin.info = dlg.info;
			}

			// The main window opens even if the dialogue is cancelled, keeping its own default
			// info.
			mainWin.Show();

		}

		[STAThread]
		public static void Main() {
			SplashScreen s = new SplashScreen("resources/jbc2load.jpg");
			s.Show(true);
			App app = new App();
			app.InitializeComponent();
			app.Run();

		}
	}
}
