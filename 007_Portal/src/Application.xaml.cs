using System.Windows;

namespace Portal
{
	/// <summary>
	/// Логика взаимодействия для App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Startup opens the main portal window through StartupUri in the markup.
		/// </summary>
		public App()
		{
		}
    }
}
