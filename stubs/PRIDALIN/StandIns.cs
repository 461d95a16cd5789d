// Plain stand-ins for the PRIDALIN toolkit's ad, promotion, notification, exit popup, HUD and More
// button services (not the services): each records the call so the program that runs the game can
// show it, and does nothing else.
using UnityEngine;

namespace PRIDALIN
{
	public static class PRIDALINExitPopupInteraction
	{
		public static void HomeViewStarted() { Host.Record("call PRIDALINExitPopupInteraction.HomeViewStarted"); }
		public static void HomeViewEnded() { Host.Record("call PRIDALINExitPopupInteraction.HomeViewEnded"); }
	}

	public class PRIDALINAndroidNotification
	{
		public static readonly PRIDALINAndroidNotification Instance = new PRIDALINAndroidNotification();
		public void ScheduleLocalNotification(string title, string message) { Host.Record("call PRIDALINAndroidNotification.ScheduleLocalNotification: " + title + " | " + message); }
	}

	public class PRIDALINHud
	{
		public static readonly PRIDALINHud Instance = new PRIDALINHud();
		public void HideProcessingWithSuccess(string message) { Host.Record("call PRIDALINHud.HideProcessingWithSuccess: " + message); }
		public void HideProcessingWithError(string message) { Host.Record("call PRIDALINHud.HideProcessingWithError: " + message); }
	}

	public class MoreButtonManager
	{
		public static readonly MoreButtonManager instance = new MoreButtonManager();
		public void SetMoreButton(Renderer button) { Host.Record("call MoreButtonManager.SetMoreButton: " + button.name); }
	}
}

namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager
	{
		public static readonly PRIDALINAdmanager Instance = new PRIDALINAdmanager();
		public void StartInterstitial() { Host.Record("call PRIDALINAdmanager.StartInterstitial"); }
		public void LevelScreenWillLoad() { Host.Record("call PRIDALINAdmanager.LevelScreenWillLoad"); }
		public void LevelScreenWillClose() { Host.Record("call PRIDALINAdmanager.LevelScreenWillClose"); }
	}
}

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotion
	{
		public static readonly PRIDALINPromotion Instance = new PRIDALINPromotion();
		public void AtGameStart() { Host.Record("call PRIDALINPromotion.AtGameStart"); }
	}

	public class PRIDALINPromotionExtraConfig
	{
		public static readonly PRIDALINPromotionExtraConfig Instance = new PRIDALINPromotionExtraConfig();
		public void SetConfig(AudioClip clickSound, float volume) { Host.Record("call PRIDALINPromotionExtraConfig.SetConfig: " + (clickSound == null ? "none" : clickSound.name) + " " + volume); }
	}
}
