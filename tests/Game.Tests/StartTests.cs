/*
 * Checks the first start on the agreement screen, and a click made while the blocker flag is set.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests : SceneTest
	{
		[Fact]
		public void BlockedClickOnlyToasts()
		{
			Accept();
			Printed();
			// The flag is static, so the finally block clears it even when an assertion fails.
			// While it is set, the store click only prints a notice.
			GUIClickEventReceiver.enableGameBlockerPopup = true;
			try
			{
				scene.Click("Store");
				Assert.Contains("Can't go back", Printed());
				Assert.Equal(GUIState.MainMenu, GUIManager.instance.guiState);
				Assert.False(GUIManager.instance.storePanel.activeSelf);
			}
			finally
			{
				GUIClickEventReceiver.enableGameBlockerPopup = false;
			}
		}

		[Fact]
		public void AcceptingTheAgreementOpensTheMainMenu()
		{
			Assert.False(PlayerPrefs.HasKey("EULA"));
			Assert.True(LegalAgreementManager.instance.gameObject.activeInHierarchy);
			Accept();
			Assert.Equal(1, PlayerPrefs.GetInt("EULA"));
			Assert.True(GUIManager.instance.mainMenuPanel.activeInHierarchy);
		}
	}
}
