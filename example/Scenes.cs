using UnityEngine;

/// <summary>
/// Builds the objects of the game's two scenes, with the components and fields their scripts read,
/// as the Unity editor's scene files would. Sprite names here stand for the art.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("UIScene", BuildUIScene);
		Host.RegisterScene("GameScene", BuildGameScene);
	}

	private static GameObject Make(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		go.SetActive(active);
		return go;
	}

	private static T Sprite<T>(string name, string sprite, Transform parent, bool active = true) where T : tk2dBaseSprite
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<Renderer>();
		T component = go.AddComponent<T>();
		component.SetSprite(sprite);
		return component;
	}

	private static tk2dSprite Sprite(string name, string sprite, Transform parent, bool active = true)
	{
		return Sprite<tk2dSprite>(name, sprite, parent, active);
	}

	private static tk2dUIItem Button(string name, Transform parent)
	{
		return Sprite<tk2dSlicedSprite>(name, "btn2", parent).gameObject.AddComponent<tk2dUIItem>();
	}

	private static TextMesh Text(string name, Transform parent, string text = "")
	{
		TextMesh mesh = Make(name, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	private static void BuildUIScene()
	{
		UISceneMgr ui = Make("UIRoot", null).AddComponent<UISceneMgr>();
		Transform root = ui.transform;
		ui.ico = new Texture2D(64, 64);
		ui.nameSprite = Sprite("nameSprite", "gameName", root);
		ui.headSetSprite = Sprite("headSetSprite", "splash", root);
		ui.levelBtns = new tk2dUIItem[3];
		ui.levelSprites = new tk2dSprite[3];
		ui.levelLockSprites = new tk2dSlicedSprite[3];
		for (int i = 0; i < 3; i++)
		{
			ui.levelBtns[i] = Button("levelBtn" + (i + 1), root);
			ui.levelSprites[i] = Sprite("levelSprite" + (i + 1), "Stage", ui.levelBtns[i].transform);
			ui.levelLockSprites[i] = Sprite<tk2dSlicedSprite>("levelLock" + (i + 1), "lock", ui.levelBtns[i].transform);
		}
		ui.endlessBtn = Button("endlessBtn", root);
		ui.endlessSprite = Sprite("endlessSprite", "Endless", ui.endlessBtn.transform);
		ui.endlessLockSprite = Sprite<tk2dSlicedSprite>("endlessLock", "lock", ui.endlessBtn.transform);
		ui.endlessLockSprite.renderer.enabled = false;
		ui.quitBtn = Button("quitBtn", root);
		ui.quitSprite = Sprite("quitSprite", "Quit", ui.quitBtn.transform);
		ui.shareBtn = Button("shareBtn", root);
		ui.shareSprite = Sprite("shareSprite", "share", ui.shareBtn.transform);
		ui.rankBtn = Button("rankBtn", root);
		ui.rankSprite = Sprite("rankSprite", "rank", ui.rankBtn.transform);
		ui.shopBtn = Button("shopBtn", root);
		Sprite("shopSprite", "shop", ui.shopBtn.transform);
		ui.hintBG = Sprite("hintBG", "hintBG", root, false).gameObject;
		ui.hintSprite = Sprite("hintSprite", "hint", ui.hintBG.transform).gameObject;
		ui.hintTextSprite = Sprite("hintTextSprite", "hintText", ui.hintBG.transform).gameObject;
		ui.Mask = Sprite("Mask", "mask", root).gameObject;

		ShopMgr shop = Make("Shop", null).AddComponent<ShopMgr>();
		shop.shopPanel = Make("shopPanel", shop.transform, false).transform;
		shop.backBtn = Button("backBtn", shop.shopPanel);
		shop.shopItems = new tk2dUIItem[4];
		string[] prices = { "1", "2", "3", "6" };
		for (int i = 0; i < 4; i++)
		{
			shop.shopItems[i] = Button("shopItem" + (i + 1), shop.shopPanel);
			Sprite("Unit", "price", shop.shopItems[i].transform).transform.localPosition = new Vector3(-1f, 0f, 0f);
			Text("NumText", shop.shopItems[i].transform, prices[i]);
		}
		shop.mask = Sprite("shopMask", "mask", shop.shopPanel, false).gameObject;
		shop.buyResultPanel = Make("buyResultPanel", shop.shopPanel, false).transform;
		shop.buyResultSprite = Sprite("buyResultSprite", "BuyPay", shop.buyResultPanel);
		shop.buyResultConfirmBtn = Button("buyResultConfirmBtn", shop.buyResultPanel);
	}

	private static void BuildGameScene()
	{
		GameObject hero = Make("Hero", null);
		hero.tag = "Player";
		hero.AddComponent<Renderer>();
		hero.AddComponent<tk2dSprite>().SetSprite("hero");
		hero.AddComponent<Collider>();
		hero.AddComponent<HeroCtrl>();
		// The hero runs right; its controls are not part of these scripts.
		Rigidbody body = hero.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(5f, 0f, 0f);

		CameraMove_zh camera = Make("Camera", null).AddComponent<CameraMove_zh>();
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.mainCamera = camera.gameObject.AddComponent<tk2dCamera>();
		camera.character = hero.transform;
		camera.Mask = Sprite("Mask", "mask", camera.transform).gameObject;

		Make("Map", null).AddComponent<MapLoader>().mapEndPos = 100f;
		GameObject drop = Sprite("DropFloor", "floor", null).gameObject;
		drop.transform.position = new Vector3(10f, -2f, 0f);
		drop.AddComponent<Collider>();
		drop.AddComponent<Rigidbody>().useGravity = false;
		drop.AddComponent<FloorDrop>();
		GameObject move = Sprite("MoveFloor", "floor", null).gameObject;
		move.transform.position = new Vector3(20f, -1f, 0f);
		move.AddComponent<FloorMove>().moveDirction = MoveDirection.leftRight;
		string[] markers = { "Far", "Close", "Center", "Finish", "FinishJump" };
		for (int i = 0; i < markers.Length; i++)
		{
			GameObject marker = Make(markers[i] + "Marker", null);
			marker.tag = markers[i];
			marker.transform.position = new Vector3(20f * i, 2f, 0f);
			marker.AddComponent<Collider>();
		}
		GameObject dust = Make("Dust", null);
		dust.AddComponent<ParticleSystem>().duration = 0.5f;
		dust.AddComponent<ParticleDestroySelf>();
		Make("Sparks", dust.transform).AddComponent<ParticleSystem>().duration = 1.5f;

		GameUICtrl gameUI = Make("GameUI", null).AddComponent<GameUICtrl>();
		gameUI.gameObject.AddComponent<TimeCtrl>();
		gameUI.backBtn = Button("backBtn", gameUI.transform);
		gameUI.backSprite = Sprite("backSprite", "Back", gameUI.backBtn.transform);
		gameUI.timeSprite = Sprite("timeSprite", "Time", gameUI.transform);

		GamePanelMgr panels = Make("Panels", null).AddComponent<GamePanelMgr>();
		panels.revivePanel = Make("revivePanel", panels.transform, false).transform;
		panels.reviveTimesText = Text("reviveTimesText", panels.revivePanel);
		panels.reviveConfirmBtn = Button("reviveConfirmBtn", panels.revivePanel);
		panels.reviveCloseBtn = Button("reviveCloseBtn", panels.revivePanel);
		panels.reviveWatchAdBtn = Button("reviveWatchAdBtn", panels.revivePanel);
		panels.noAdText = Text("noAdText", panels.transform, "No ad now");
		panels.noAdText.color.a = 0f;
		panels.overPanel = Make("overPanel", panels.transform, false).transform;
		panels.endTitleText = Sprite("endTitleText", "levelText", panels.overPanel);
		panels.overRestartBtn = Button("overRestartBtn", panels.overPanel);
		panels.overShareBtn = Button("overShareBtn", panels.overPanel);
		panels.overBackAdBtn = Button("overBackAdBtn", panels.overPanel);
		panels.overobj = Make("overobj", panels.overPanel).transform;
		panels.overProgerssText = Text("overProgerssText", panels.overobj);
		panels.finishobj = Make("finishobj", panels.overPanel).transform;
		panels.finishTimeText = Text("finishTimeText", panels.finishobj);
		panels.hintPanel = Make("hintPanel", panels.transform, false).transform;
		panels.hintConfirmBtn = Button("hintConfirmBtn", panels.hintPanel);
	}
}
