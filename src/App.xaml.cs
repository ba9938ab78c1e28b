/*
 * Starts the Xamarin.Forms app on a login page and, on resume, returns to the page named by
 * Constants.ACTUAL_PAGE through a NavigationService when UserConf.Config is set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Melretix.Views;
using Melretix.Models;
using Melretix.AppCode;
using Melretix.Services;
using Melretix.Views.ContentViews;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Runtime.CompilerServices;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace Melretix
{
	public partial class App : Xamarin.Forms.Application
	{
		/// <summary>
		/// These static properties can be read anywhere but set only inside this assembly.
		/// </summary>
		public static NavigationPage Navigator { get; internal set; }
		public static MasterPage Master { get; internal set; }

		private NavigationService navigationService;

		public App ()
		{
			InitializeComponent();

			MainPage = new LoginPage();
			navigationService = new NavigationService();
		}

		protected override void OnStart ()
		{
		}

		protected override void OnSleep ()
		{
		}

		protected override async void OnResume ()
		{
			// With no configuration, the app stays on whatever page it was showing.
			if(UserConf.Config != null)
			{
				await navigationService.Navigate(Constants.ACTUAL_PAGE, null);
			}

		}
	}
}
