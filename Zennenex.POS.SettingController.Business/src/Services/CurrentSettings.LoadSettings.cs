/*
 * Part of the static settings holder: it collects installed font names, keeps a discount card type
 * in step with the setting table, and runs startup loading. LoadSettings fetches the settings
 * service, copies the connection string, fills the setting table, calls each settings loader in
 * turn, then creates the current user.
 */
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Utility;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.SettingController.Business.Services
{
	/// <summary>
	/// provides access to settings
	/// </summary>
	public static partial class CurrentSettings
	{
		#region Fonts

		private static void PopulateFonts()
		{
			// The using block disposes the font collection after every family name is copied into
			// fonts.
			using (System.Drawing.Text.InstalledFontCollection col = new System.Drawing.Text.InstalledFontCollection())
			{
				foreach (System.Drawing.FontFamily fnt in col.Families)
				{
					fonts.Add(fnt.Name);
				}
			}
		}

		#endregion

		#region General

		/// <summary>
		/// gets or sets the discount type
		/// </summary>
		public static int DiscountCardType
		{
			get { return _discountCardType; }
			set
			{
				// The cached field changes only when SetValue reports success, so a failed write
				// leaves the getter returning the old value.
				if (SettingTableUtility.SetValue(119, value))
					_discountCardType = value;
			}
		}

		#endregion

		#region Load settings

		public static void LoadSettings(string ApplicationExecutablePath)
		{
            //read settings service
            _settingControllerService = Controller.GetService<ISettingControllerService>();

			//fix connection to work with entity
			ConnectionUtility.EntityConnectionString = ConnectionUtility.ConnectionString;

			LoadLocalSettings();

			//read data base settings
			SettingTableUtility.FillSettingDataTable(ConnectionUtility.ConnectionString);
			// The setting table is filled just before this call, so this and the later loaders run
			// after it holds data.
			LoadGlobalSettings();

			AccountingSettings.LoadAccountingSettings();

			CallerIdSettings.LoadSettings();

			LoadSmsSettings();

			connectToRRM();

			//initialize account settings
			CurrentUser = new UserClass();
			CurrentUser.unlock = false;
		}

		#endregion
	}
}
