using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The host's part of the engine: builds the game's scene in code, runs its frames and taps its
	/// buttons. The program and the tests build the scene through this class alike.
	/// </summary>
	public class Scene
	{
		public const float FrameTime = 1f / 30f;

		static readonly Assembly GameAssembly = typeof(GUIClickEventReceiver).Assembly;

		/// <summary>One object per manager; GameManager and LeaderBoardManager share one.</summary>
		static readonly string[][] Managers =
		{
			new[] { "GameManager", "LeaderBoardManager" },
			new[] { "DataManager" }, new[] { "AudioManager" }, new[] { "MissionManager" },
			new[] { "PowerUpManager" }, new[] { "SpecialPowerUpManager" }, new[] { "CharacterManager" },
			new[] { "StoreManager" }, new[] { "InfiniteObjectGenerator" }, new[] { "InfiniteObjectManager" },
			new[] { "FlyCoinsManager" }, new[] { "UpgradeData" }, new[] { "StoreData" }, new[] { "LevelUpManager" },
			new[] { "AchievementManager" }, new[] { "FirebaseAnalyticsManager" },
			new[] { "Default", "MarshMallowManager" }, new[] { "EnemyAI", "EnemyVFXManager" },
		};

		/// <summary>The world's objects that `touch` reaches, by name: component and its settings.</summary>
		static readonly (string name, string type, string field, string value)[] WorldObjects =
		{
			("Magnet", "PowerUpObject", "powerUpType", "CoinMagnet"),
			("Shield", "PowerUpObject", "powerUpType", "Invincibility"),
			("SpeedBoost", "PowerUpObject", "powerUpType", "SpeedIncrease"),
			("ScoreMultiplier", "PowerUpObject", "powerUpType", "ScoreMultiplier"),
			("Token", "PowerUpObject", "powerUpType", "Revive"),
			("CharacterToken", "PowerUpObject", "powerUpType", "CharacterToken"),
			("MysteryBox", "PowerUpObject", "powerUpType", "MysteryBox"),
			("MileStone", "PowerUpObject", "powerUpType", "MileStone"),
			("JetPack", "PowerUpObject", "powerUpType", "JetPack"),
			("Matki", "PowerUpObject", "powerUpType", "Matki"),
			("Modak", "PowerUpObject", "powerUpType", "Modak"),
			("FestivalItem", "FestivalItem", null, null),
			("RedProjectile", "EnemyProjectile", "projectileType", "SmallRed"),
			("GreenProjectile", "EnemyProjectile", "projectileType", "Green"),
			("Taunt", "TauntTrigger", null, null),
			("Curvature", "CurvatureController", null, null),
			("Follower", "KrishnaSinghamFollower", null, null),
			("Bike", "BikeDummy", null, null),
			("EnvironmentAudio", "EnvironmentAudioController", null, null),
			("DelayedAnimator", "EnableAnimatorWithDelay", null, null),
			("MovingObstacle", "MovingObstacleTrigger", null, null),
			("Letter", "DailyChallengeLetter", null, null),
		};

		readonly Dictionary<Type, Component> singletons = new Dictionary<Type, Component>();
		public GameObject Root { get; private set; }
		public GameObject GuiRoot { get; private set; }
		public GameObject World { get; private set; }
		public GameObject Player { get; private set; }

		/// <summary>
		/// Builds a fresh scene; PlayerPrefs come from prefsPath when given, and the leaderboard server's
		/// scores from leaderboard.json beside it, else both start empty.
		/// </summary>
		public static Scene Build(string prefsPath = null)
		{
			EngineLoop.Reset();
			if (prefsPath != null)
				PlayerPrefs.Load(prefsPath);
			IAPManager.Reset();
			FacebookSDKManager.Reset();
			LeaderboardServer.Reset();
			if (prefsPath != null)
				LeaderboardServer.Load(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(prefsPath)), "leaderboard.json"));
			LeaderboardServer.Register();
			var scene = new Scene();
			scene.Create();
			return scene;
		}

		void Create()
		{
			// Built inactive and woken at once, the way a scene loads: managers first, then the GUI and world.
			Root = new GameObject("Scene");
			Root.SetActive(false);
			foreach (var group in Managers)
			{
				var types = group.Select(Find).Where(t => t != null).ToArray();
				if (types.Length == 0)
					continue;
				var go = Child(Root, group[0]);
				foreach (var t in types)
					singletons[t] = go.AddComponent(t);
			}
			Player = Child(Root, "Player");
			Player.layer = LayerMask.NameToLayer("Player");
			Player.AddComponent<BoxCollider>();
			singletons[typeof(PlayerController)] = Player.AddComponent<PlayerController>();

			GuiRoot = Child(Root, "GUI");
			singletons[typeof(GUIManager)] = GuiRoot.AddComponent<GUIManager>();

			World = Child(Root, "World");
			foreach (var w in WorldObjects)
			{
				var t = Find(w.type);
				var go = Child(World, w.name);
				// Each stands ahead of the runner, where the world brings it on.
				go.transform.position = new Vector3(0f, 0f, 10f);
				go.AddComponent<MeshRenderer>();
				go.AddComponent<Animator>();
				go.AddComponent<AudioSource>();
				var c = go.AddComponent(t);
				if (w.field != null)
				{
					var f = t.GetField(w.field);
					f.SetValue(c, Enum.Parse(f.FieldType, w.value));
				}
			}

			// The GUI first, so that managers that hold a panel point at the GUI's own one.
			Wire(singletons[typeof(GUIManager)], 0);
			foreach (var c in singletons.Values.ToList())
				Wire(c, 0);
			foreach (var c in World.GetComponentsInChildren<MonoBehaviour>(true))
				Wire(c, 0);
			var gui = (GUIManager)Single(typeof(GUIManager));
			foreach (var name in OnHud)
			{
				var f = typeof(GUIManager).GetField(name);
				var value = f == null ? null : f.GetValue(gui);
				var widget = value as GameObject ?? (value as Component)?.gameObject;
				if (widget != null)
					widget.transform.SetParent(gui.hudPanel.transform);
			}
			gui.Feedback_Conf_Text.transform.SetParent(gui.feedbackConfirmationPopup.transform);
			foreach (var label in new[] { gui.endGameScore, gui.endGameCoins, gui.endGameTokens })
				label.transform.SetParent(gui.endGamePanel.transform);
			// The right panel's count labels stand on their buttons.
			var right = gui.hudPanel.GetComponentInChildren<InGameRightPanel>(true);
			right.shieldcount.transform.SetParent(right.shieldbtn.transform);
			right.magnetcount.transform.SetParent(right.magnetbtn.transform);
			right.speedboostcount.transform.SetParent(right.speedboostbtn.transform);
			right.doublecoincount.transform.SetParent(right.doublecoinbtn.transform);
			right.hoverBoardCount.transform.SetParent(right.hoverBoardButton.transform);
			// The start-up buttons that GUIManager shows and hides are the right panel's own.
			gui.inGameRightPanel_HeadStart = right.BtnHeadStart.gameObject;
			gui.inGameRightPanel_MegaHeadStart = right.BtnMegaHeadStart.gameObject;
			gui.inGameRightPanel_ScoreBooster = right.BtnScoreBooster.gameObject;
			foreach (var b in Buttons)
			{
				var panel = FieldObject(b.field);
				foreach (var click in b.clicks.Split(' '))
				{
					var button = Child(panel, click);
					SetClick(button, click);
					Decorate(button);
					foreach (var p in PopupTexts.Where(p => p.click == click))
					{
						var texts = typeof(StoreEventListener).GetField(p.texts).GetValue(button.GetComponent<StoreEventListener>());
						foreach (var label in texts.GetType().GetFields())
							((Component)label.GetValue(texts)).transform.SetParent(FieldObject(p.popup).transform);
					}
				}
			}
			foreach (var i in Inside)
				FieldObject(i.type + "." + i.field).transform.SetParent(FieldObject(i.type + "." + i.holder).transform);
			foreach (var c in ClickTypes)
				SetClick(FieldObject(c.type + "." + c.field), c.click);
			foreach (var h in Hooks)
			{
				var button = FieldObject(h.type + "." + h.field);
				(button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>()).onClick.Add(new EventDelegate((MonoBehaviour)Single(Find(h.type)), h.method));
			}
			foreach (var v in Values)
			{
				var owner = Single(Find(v.type));
				owner.GetType().GetField(v.field).SetValue(owner, v.value);
			}
			// The licence popup is saved closed: the legal screen's document buttons open it.
			FieldObject("LegalAgreementManager.popup_Eula").SetActive(false);
			FillPlayerDummies();
			FillBikes();
			FillArt();
			FillIAPItems();

			// The scene holds its panels active, so each wakes at load, managers first and the store's
			// panel before the screens that read it; the end screen and the leaderboard, whose instances
			// nothing reads before they open, are held inactive until then.
			// Then they are hidden and GUIManager opens the first screen.
			var panels = Panels().OrderBy(p => p.GetComponent<StorePanel>() == null).ToList();
			foreach (var panel in panels)
				panel.SetActive(false);
			Root.SetActive(true);
			foreach (var panel in panels.Where(p => p.GetComponent<EndGamePanel>() == null && p.GetComponent<LeaderBoardPanel>() == null))
				panel.SetActive(true);
			foreach (var panel in panels)
				panel.SetActive(false);
		}

		/// <summary>The object that a GUIManager field names, or "Type.field" on that type's one component.</summary>
		GameObject FieldObject(string path)
		{
			var dot = path.IndexOf('.');
			var owner = dot < 0 ? Single(typeof(GUIManager)) : Single(Find(path.Substring(0, dot)));
			var value = owner.GetType().GetField(path.Substring(dot + 1)).GetValue(owner);
			return value as GameObject ?? ((Component)value).gameObject;
		}

		/// <summary>Gives the button the receiver of that ClickType, or the listener of that StoreEventType with its popup texts.</summary>
		void SetClick(GameObject button, string click)
		{
			ClickType clickType;
			var listener = button.GetComponent<StoreEventListener>();
			if (listener == null && Enum.TryParse(click, out clickType))
			{
				(button.GetComponent<GUIClickEventReceiver>() ?? button.AddComponent<GUIClickEventReceiver>()).clickType = clickType;
				return;
			}
			if (listener == null)
			{
				listener = button.AddComponent<StoreEventListener>();
				// Past the depth limit, only its serializable texts are filled.
				Wire(listener, 4);
			}
			listener.clickType = (StoreEventType)Enum.Parse(typeof(StoreEventType), click);
		}

		static Type Find(string name)
		{
			return GameAssembly.GetType(name) ?? typeof(WWW).Assembly.GetType("UnityEngine." + name);
		}

		static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			return go;
		}

		static IEnumerable<FieldInfo> InspectorFields(Type t)
		{
			for (; t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)
						yield return f;
		}

		/// <summary>
		/// Gives each inspector field of type GameObject or Component that was left unwired a child
		/// object of its own, the way an editor-built scene gives it one: a GameObject field gets the
		/// component whose class bears the field's name, a Component field its own type (so do the
		/// Component fields of a serializable class); a field whose type is a manager points at that manager.
		/// </summary>
		void Wire(Component owner, int depth)
		{
			foreach (var f in InspectorFields(owner.GetType()))
			{
				var current = f.GetValue(owner);
				if (current as UnityEngine.Object != null)
					continue;
				var value = current == null ? Serialized(f.FieldType) : null;
				if (value != null)
				{
					foreach (var g in value.GetType().GetFields().Where(g => typeof(Component).IsAssignableFrom(g.FieldType)))
						g.SetValue(value, Child(owner.gameObject, f.Name + "." + g.Name).AddComponent(g.FieldType));
					f.SetValue(owner, value);
					continue;
				}
				Component existing;
				if (singletons.TryGetValue(f.FieldType, out existing))
				{
					f.SetValue(owner, existing);
					continue;
				}
				if (depth > 3)
					continue;
				if (f.FieldType == typeof(GameObject))
				{
					var go = Child(owner.gameObject, f.Name);
					var t = ComponentNamed(f.Name);
					if (t != null && Single(t) == null && (owner is GUIManager || !Screens.Contains(t)))
						Wire(Register(go.AddComponent(t)), depth + 1);
					foreach (var extra in Extras.Where(e => e.field == f.Name))
						Wire(Register(go.AddComponent(Find(extra.type))), depth + 1);
					foreach (var sub in SubPanels.Where(e => e.field == f.Name))
						Wire(Register(Child(go, sub.type).AddComponent(Find(sub.type))), depth + 1);
					if (owner is GUIManager && go.GetComponent<GUIClickEventReceiver>() == null)
						go.AddComponent<GUIClickEventReceiver>();
					Decorate(go);
					f.SetValue(owner, go);
				}
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != typeof(Transform))
				{
					var go = Child(owner.gameObject, f.Name);
					var c = Register(go.AddComponent(f.FieldType));
					foreach (var extra in Extras.Where(e => e.field == f.Name))
						Wire(Register(go.AddComponent(Find(extra.type))), depth + 1);
					Decorate(go);
					Wire(c, depth + 1);
					f.SetValue(owner, c);
				}
			}
		}

		/// <summary>Components that a panel's code finds beside the one its field names.</summary>
		static readonly (string field, string type)[] Extras =
		{
			("TimerMysteryBox", "MysteryBoxTimer"),
			("storeClothsPanel", "StoreViewCustomCharacter"),
			("storeClothsPanel", "CharacterCustomization"),
			("mainMenuPanel", "FreeCoinsMenuManager"),
			("mainMenuPanel", "HUDPanel"),
			("hoverBoardButton", "BoxCollider"),
			("DailyChallengePanelObj", "DailyChallengeReward"),
			("missionCompletedPanel", "MissionCompletePanel"),
			("missionsPanel", "MissionCompletePanel"),
			("loadingPanel", "Animation"),
			("profileObject", "LeaderBoardProfile"),
		};

		/// <summary>
		/// The buttons that the scene gives a screen or popup whose own code sets none: a GUIManager field
		/// or "Type.field" of a panel, and its buttons' ClickTypes or StoreEventTypes.
		/// </summary>
		static readonly (string field, string clicks)[] Buttons =
		{
			("mainMenuPanel", "PlaceholderTutorial Store Missions Upgrades CharacterSelection Settings Leaderboards Achievements GPGSPanelOpen FreeCoins OnClickFreeSpin DailyChallengeClick WeeklyChallengeFacebookPopup MainMemuLeft QuitMenuPopUp OnClickSpecialPowerUpPanel OnClickMoreGames"),
			("hudPanel", "Pause"),
			("pausePanel", "Resume MainMenuPopUp Pause_Settings"),
			("revivePanel", "Revive ReviveWatchVideo ReviveNo"),
			("revivePopup", "ReviveYes ReviveNo"),
			("MainMenuPopUp", "MainMenuRestart MainmenupopupNo"),
			("quitPopup", "QuitGame DisablePopup"),
			("RateusPanel", "RateUs NeverRate BackFromRateUsPanel"),
			("settingsPanel", "About Feedback BackFromSettings"),
			("AboutUsPanel", "Credits ToggleAboutUsToSettings BackFromAbout"),
			("creditsPanel", "MYSIncreditsClicked BackFromAbout"),
			("statsPanel", "BackFromProfile"),
			("mainMenuLeftPanel", "Stats BackFromMainMenuLeft"),
			("upgradesPanel", "Upgrade1 Upgrade2 Upgrade3 Upgrade4 Upgrade5 BackFromUpgrades"),
			("badgeUnlockPanel", "BadgeUnlockNext"),
			("achievementsPanel", "BackFromAchievements"),
			("weeklyChallengePanel", "BackFromWeeklyChallenge"),
			("leaderboardPanel", "BackFromLeaderboard"),
			("faceBookRewardsPopup", "FreeFaceBookRewardOk_btn FreeFaceBookRewardClose_btn"),
			("feedbackTextPopup", "Feedback_Text_ok Feedback_No"),
			("feedbackConfirmationPopup", "FeedbackConf_No"),
			("mysteryBoxTimerPopup", "mysteryBoxTimerPopupDisable"),
			("buyMoreCoinsPopup", "PopUpToStoreNaans DisablePopup"),
			("buyMoreCurrencyPopup", "DisablePopup"),
			("mysteryBoxRewardPanel", "CloseMysteryBoxReward"),
			("storePowerUpsPanel", "BuyHoverBoards"),
			("storeFreeCoinsPanel", "PopupCoinPack4"),
			("IAPPopup", "BuyCoinPack1 DisablePopup"),
			("StorePanel.starterpackobj", "BuyStarterpack"),
			("MainMenuPanel.starterPack", "BuyStarterpack"),
			("LegalAgreementManager.popup_Eula", "OnClick_EulaOkBtn OnClick_AgreementBack"),
		};

		/// <summary>Store buttons whose listener's popup texts stand inside the popup that it opens: click type, texts field, popup.</summary>
		static readonly (string click, string texts, string popup)[] PopupTexts =
		{
			("PopupCoinPack4", "storeDialogPopup", "IAPPopup"),
		};

		/// <summary>The click types set in the scene on a panel's own buttons: panel type, button field, ClickType or StoreEventType.</summary>
		static readonly (string type, string field, string click)[] ClickTypes =
		{
			("LegalAgreementManager", "accept_btn", "OnClick_Accept"),
			("InGameRightPanel", "hoverBoardButton", "ActivateHoverBoard"),
			("EndGamePanel", "FBLogin_Btn", "FacebookLogin"),
			("StorePanel", "BuyRevive", "BuyRevive"),
			("StorePanel", "VideoAd", "VideoAd"),
		};

		/// <summary>NGUI buttons whose On Click list runs a method of their panel: panel type, button field, method.</summary>
		static readonly (string type, string field, string method)[] Hooks =
		{
			("StorePanel", "WatchVideo_Btn", "WatchAd"),
			("LeaderBoardPanel", "friendsTab_Tex", "FacebookLeaderboardTab"),
			("LeaderBoardPanel", "globalTab_Tex", "GlobalLeaderboardTab"),
			("LeaderBoardPanel", "weeklyTab_Tex", "WeeklyLeaderboardTab"),
		};

		/// <summary>Texts set in the inspector: type, field, value (the share link is the store page that RateUs opens).</summary>
		static readonly (string type, string field, string value)[] Values =
		{
			("GameManager", "FShareLink", "market://details?id=" + LeaderBoardManager.packageName),
			("GameManager", "FShareImage", "https://www.publisher.example/icon.png"),
		};

		/// <summary>Widgets that stand inside another object of their panel: panel type, widget field, holder field.</summary>
		static readonly (string type, string field, string holder)[] Inside =
		{
			("FreeSpinPanel", "rewardLabel", "rewardPanel"), ("FreeSpinPanel", "rewardContinueButton", "rewardPanel"),
			("MysteryBox", "rewardLabel", "rewardPanel"), ("MysteryBox", "closeButton", "rewardPanel"), ("MysteryBox", "openButton", "closedBox"),
			("StorePanel", "FbLoginbtn", "FbLogin"),
			("LeaderBoardPanel", "friendList_Grid", "friendsLeaderboard"), ("LeaderBoardPanel", "globalList_Grid", "globalLeaderboard"),
			("LeaderBoardPanel", "weeklyList_Grid", "weeklyLeaderboard"),
		};

		/// <summary>GUIManager's in-game widgets stand on the HUD.</summary>
		static readonly string[] OnHud = { "inGameScore", "inGameDistance", "missionNotificationText", "inGameRightPanel_Hoverboard" };

		/// <summary>Panels that stand as children of a screen: the screen's field and the panel's component.</summary>
		static readonly (string field, string type)[] SubPanels =
		{
			("hudPanel", "InGameRightPanel"),
			("hudPanel", "LapPercentage"),
			("mainMenuPanel", "DailyRewardPanel"),
			("mainMenuPanel", "FBTopRunPanel"),
			("settingsPanel", "MusicSwitch"),
			("settingsPanel", "SFXSwitch"),
		};

		/// <summary>Panels and managers hold a static instance of their own type: there is one of each.</summary>
		Component Register(Component c)
		{
			var t = c.GetType();
			if (IsSingle(t) && !singletons.ContainsKey(t))
				singletons[t] = c;
			return c;
		}

		static bool IsSingle(Type t)
		{
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Any(f => f.FieldType == t && (f.Name == "instance" || f.Name == "Instance"));
		}

		Component Single(Type t)
		{
			Component c;
			return singletons.TryGetValue(t, out c) ? c : null;
		}

		/// <summary>As the engine's serializer leaves them: empty strings and arrays, fresh serializable classes.</summary>
		static object Serialized(Type t)
		{
			if (t == typeof(string))
				return "";
			if (t.IsArray)
				return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(UnityEngine.Object).IsAssignableFrom(t)
				&& t.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(t))
				return Activator.CreateInstance(t);
			return null;
		}

		/// <summary>The screens' components: only GUIManager's field of that name gets one (a card's MysteryBox art stays bare).</summary>
		static readonly HashSet<Type> Screens = new HashSet<Type>(InspectorFields(typeof(GUIManager)).Select(f => ComponentNamed(f.Name)).Where(t => t != null));

		static Type ComponentNamed(string field)
		{
			string name = field.TrimStart('_');
			foreach (var suffix in new[] { "Obj", "_obj", "Object" })
				if (name.EndsWith(suffix))
					name = name.Substring(0, name.Length - suffix.Length);
			return GameAssembly.GetTypes().FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract
				&& string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Buttons carry a sprite with an icon under it, as panels read GetChild(0).GetChild(0).</summary>
		static void Decorate(GameObject go)
		{
			if (go.GetComponent<GUIClickEventReceiver>() == null && go.GetComponent<UIButton>() == null && go.GetComponent<StoreEventListener>() == null)
				return;
			if (go.GetComponent<UISprite>() == null)
				go.AddComponent<UISprite>();
			var label = Child(go, "Label");
			label.AddComponent<UISprite>();
			label.AddComponent<UILabel>();
			label.AddComponent<Fix3dTextCS>();
			Child(label, "Icon").AddComponent<UISprite>();
		}

		/// <summary>The coins tab's ten IAP slots in StorePanel's order, each with an offer ribbon and three quantity labels.</summary>
		void FillIAPItems()
		{
			var store = GuiRoot.GetComponentInChildren<StorePanel>(true);
			var tab = ((GUIManager)Single(typeof(GUIManager))).storeFreeCoinsPanel;
			store.IAPItems = new[] { "STARTER_PACK", "REMOVE_ADS", "CHEST_OF_GEMS", "HEAP_OF_GEMS", "BUNCH_OF_GEMS", "FREE_GEMS",
				"CHEST_OF_COINS", "PILE_OF_COINS", "STACK_OF_COINS", "FB_REWARD" }.Select(name => new StorePanel.StoreIAPItem
			{
				name = name,
				offerLabel = Child(tab, name + " Offer").AddComponent<UILabel>(),
				offerImage = Child(tab, name + " Ribbon").AddComponent<UISprite>(),
				additionalLabels = new UILabel[0],
				quantityLabels = Enumerable.Range(1, 3).Select(i => Child(tab, name + " Quantity" + i).AddComponent<UILabel>()).ToArray(),
			}).ToArray();
		}

		void FillPlayerDummies()
		{
			var panel = GuiRoot.GetComponentsInChildren<EndGamePanel>(true).FirstOrDefault();
			if (panel == null)
				return;
			var dummies = new List<PlayerDummy>();
			for (var type = CharacterType.NONE + 1; type < CharacterType.MAX; type++)
			{
				var d = Child(panel.gameObject, "Dummy_" + type).AddComponent<PlayerDummy>();
				d.characterType = type;
				dummies.Add(d);
			}
			panel.playerDummies = dummies.ToArray();
		}

		/// <summary>The runner's bikes, one per BikeType, each with one object, off, in every booster group.</summary>
		void FillBikes()
		{
			var bikes = new List<BikeDummy>();
			for (var type = BikeType.NONE + 1; type < BikeType.MAX; type++)
			{
				var bike = Child(Player, "Bike_" + type).AddComponent<BikeDummy>();
				bike.bikeType = type;
				Func<string, GameObject[]> group = name => { var g = Child(bike.gameObject, name); g.SetActive(false); return new[] { g }; };
				bike.drones = group("Drone");
				bike.speedBoosters = group("SpeedBooster");
				bike.headStartBoosters = group("HeadStartBooster");
				bike.megaHeadStartBoosters = group("MegaHeadStartBooster");
				bikes.Add(bike);
			}
			((PlayerController)Single(typeof(PlayerController))).bikes = bikes.ToArray();
		}

		/// <summary>Missing art is a blank placeholder; the world's curves and the enemy's hit particles are the scene's settings.</summary>
		void FillArt()
		{
			var vfx = (EnemyVFXManager)Single(typeof(EnemyVFXManager));
			vfx.particleSystems = new[] { vfx.hitEffect.AddComponent<ParticleSystem>() };
			var tokens = ((GameManager)Single(typeof(GameManager))).characterTokenTextures;
			for (int i = 0; i < tokens.Length; i++)
				tokens[i] = tokens[i] ?? new Texture2D(64, 64);
			var end = GuiRoot.GetComponentInChildren<EndGamePanel>(true);
			end.leaderboardGrid.AddComponent<UIGrid>();
			foreach (var part in new[] { "friendName", "friendScore", "friendRank" })
				Child(end.Friends_gameObject, part).AddComponent<UILabel>();
			Child(end.Friends_gameObject, "friendPicture").AddComponent<UITexture>();
			Child(end.Friends_gameObject, "friendHighlight").AddComponent<UISprite>();
			var row = GuiRoot.GetComponentInChildren<LeaderBoardProfile>(true);
			row.baseColorStlyes = new[] { new Color(1f, 0.8f, 0f, 1f), new Color(0.75f, 0.75f, 0.75f, 1f), new Color(0.8f, 0.5f, 0.2f, 1f), Color.white };
			row.medalSpriteName = new[] { "medal_gold", "medal_silver", "medal_bronze" };
			row.highlightedSpriteNames = new[] { "highlight_1", "highlight_2", "highlight_3", "highlight" };
			var curves = World.GetComponentInChildren<CurvatureController>(true);
			curves.staticCurve = false;
			for (var type = (CurveTypes)0; Enum.IsDefined(typeof(CurveTypes), type); type++)
			{
				float side = type.ToString().StartsWith("Right") ? 1f : -1f;
				float height = type.ToString().EndsWith("Top") ? 1f : -1f;
				curves.curveConfigs.Add(new CurveConfig { name = type.ToString(), nearCurve = new Vector4(side * 2f, height, 0f, 0f), farCurve = new Vector4(side * 4f, height * 2f, 0f, 0f) });
			}
		}

		/// <summary>The panel objects that GUIManager holds.</summary>
		public IEnumerable<GameObject> Panels()
		{
			var gui = (GUIManager)Single(typeof(GUIManager));
			return InspectorFields(typeof(GUIManager)).Where(f => f.FieldType == typeof(GameObject))
				.Select(f => f.GetValue(gui) as GameObject).Where(g => g != null && g != gui.gameObject).Distinct();
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				EngineLoop.Step(FrameTime);
		}

		public void Wait(float seconds)
		{
			Frames(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
		}

		/// <summary>
		/// Taps a button of the given ClickType or StoreEventType: an active one first, else one set to it.
		/// Any other name taps the active object of that name. Returns false when nothing matches.
		/// </summary>
		public bool Click(string type)
		{
			ClickType click;
			StoreEventType storeEvent;
			MonoBehaviour button = null;
			if (Enum.TryParse(type, out click))
			{
				var all = Objects<GUIClickEventReceiver>().Where(r => r.clickType == click).ToList();
				button = all.FirstOrDefault(r => r.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
				if (button == null)
					button = Child(GuiRoot, type).AddComponent<GUIClickEventReceiver>();
				((GUIClickEventReceiver)button).clickType = click;
			}
			else if (Enum.TryParse(type, out storeEvent))
			{
				var all = Objects<StoreEventListener>().Where(r => r.clickType == storeEvent).ToList();
				button = all.FirstOrDefault(r => r.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
				if (button == null)
				{
					button = Child(GuiRoot, type).AddComponent<StoreEventListener>();
					((StoreEventListener)button).clickType = storeEvent;
					// Past the depth limit, only its serializable texts are filled.
					Wire(button, 4);
				}
			}
			else
				button = EngineLoop.AllObjects.Where(g => g.name == type && g.activeInHierarchy).Select(g => g.GetComponent<MonoBehaviour>()).FirstOrDefault(b => b != null);
			if (button == null)
				return false;
			button.SendMessage("OnClick");
			Frames(1);
			return true;
		}

		/// <summary>The named object reaches the runner (out of the pool if it went back) and the current player's collider enters its trigger.</summary>
		public bool Touch(string name)
		{
			var target = World.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
			if (target == null)
				return false;
			// The current runner: a character change builds a new one.
			var player = PlayerController.instance.gameObject;
			target.transform.position = player.transform.position + Vector3.forward;
			target.SetActive(true);
			target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
			Frames(1);
			return true;
		}

		static IEnumerable<T> Objects<T>() where T : Component
		{
			return EngineLoop.AllObjects.SelectMany(g => g.GetComponents<T>());
		}

		/// <summary>Whether the object stands inside one of the panels, so that panel shows it.</summary>
		static bool Within(GameObject go, List<GameObject> panels)
		{
			for (var t = go.transform.parent; t != null; t = t.parent)
				if (panels.Contains(t.gameObject))
					return true;
			return false;
		}

		/// <summary>The renderer's part: each active panel with its visible labels and sprites, and its buttons (hooked NGUI buttons by name).</summary>
		public string Show()
		{
			var sb = new StringBuilder();
			var panels = Panels().ToList();
			foreach (var panel in panels.Where(p => p.activeInHierarchy && !Within(p, panels)))
			{
				sb.AppendLine("[" + panel.name + "]");
				foreach (var w in panel.GetComponentsInChildren<UIWidget>(false))
				{
					var label = w as UILabel;
					var sprite = w as UISprite;
					if (label != null && !string.IsNullOrEmpty(label.text))
						sb.AppendLine("  " + w.name + ": " + label.text);
					else if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
						sb.AppendLine("  " + w.name + " (sprite " + sprite.spriteName + ")");
				}
				var buttons = panel.GetComponentsInChildren<GUIClickEventReceiver>(false).Where(b => b.clickType != ClickType.NONE).Select(b => b.clickType.ToString())
					.Concat(panel.GetComponentsInChildren<StoreEventListener>(false).Where(b => b.clickType != StoreEventType.None).Select(b => b.clickType.ToString()))
					.Concat(panel.GetComponentsInChildren<UIButton>(false).Where(b => b.onClick.Count > 0).Select(b => b.name)).Distinct();
				if (buttons.Any())
					sb.AppendLine("  buttons: " + string.Join(", ", buttons));
			}
			return sb.ToString();
		}
	}
}
