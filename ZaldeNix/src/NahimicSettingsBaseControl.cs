using System.Windows.Controls;
using NahimicSettingsIPCLib;

namespace ZaldeNix
{
	/// <summary>
	/// Base of the settings controls. They share one settings service and hear its changes while
	/// subscribed.
	/// </summary>
	public class NahimicSettingsBaseControl : UserControl
	{
		public static readonly NahimicSettings s_NahimicSettings = new NahimicSettings();

		public bool IsAcceptAllSettings { get; set; }

		/// <summary>
		/// While set, changes do not reach Notify, e.g. those the control writes itself.
		/// </summary>
		public bool IsBlind { get; set; }

		protected void SubscribeToNSetting()
		{
			s_NahimicSettings.SettingChanged += NSetting_Changed;
		}

		protected void UnsubscribeFromNSetting()
		{
			s_NahimicSettings.SettingChanged -= NSetting_Changed;
		}

		void NSetting_Changed(ENahimicSetting eSetting)
		{
			if (IsAcceptAllSettings && !IsBlind)
			{
				Notify(eSetting);
			}
		}

		public virtual void Notify(ENahimicSetting eSetting)
		{
		}
	}
}
