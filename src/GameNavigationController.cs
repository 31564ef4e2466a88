using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Panels are prefabs under Resources/Panels, named after their state. A pushed panel sits over
/// the one below without hiding it, so popups show over their panel.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController> {

	public enum GameState {
		GDPRConsentPopup,
		GDPRConsentWithdrawal,
		MainMenu,
		ConversationPanel,
		ShowerPanel,
		ItemsCollectionPanel,
		DressupPanel,
		BacktoSchoolPanel,
		WatchVideoPopUp,
		CongratzPopup,
		Store,
		StoreCongratzPopup,
		RateUsPanel,
		DailyBonusPopup,
		PrivacyPolicyPanel,
		MiniGamePanel
	}

	public List<GameObject> panels = new List<GameObject>();

	public void PushPanel(GameState state) {
		GameObject panel = Instantiate(Resources.Load<GameObject>("Panels/" + state));
		panel.name = state.ToString();
		panel.SetActive(true);
		panels.Add(panel);
	}

	public void PopMenu() {
		GameObject top = panels[panels.Count - 1];
		panels.RemoveAt(panels.Count - 1);
		Destroy(top);
	}

	public void PopMenuToState(GameState state) {
		while (panels.Count > 0 && panels[panels.Count - 1].name != state.ToString()) {
			PopMenu();
		}
	}
}
