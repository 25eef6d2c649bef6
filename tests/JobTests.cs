using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene: the tests play it one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job a script does, each scene built in code and played through the engine stand-in.</summary>
public class JobTests {

	/// <summary>
	/// Without this, objects, coroutines, held input and a loaded level name from the previous test
	/// would carry into the next one.
	/// </summary>
	public JobTests() => Engine.Reset();

	/// <summary>
	/// The tag doubles as the name. The optional Collider has radius 0.5, so two such objects at
	/// one spot are 0 apart, within 0.5 + 0.5, and receive OnTriggerEnter and OnTriggerStay on the
	/// next frame.
	/// </summary>
	public static GameObject Make(string tag, float x = 0, float y = 0, float z = 0, bool collider = false) {
		GameObject thing = new GameObject(tag) { tag = tag };
		thing.transform.position = new Vector3(x, y, z);
		if (collider) thing.AddComponent<Collider>();
		return thing;
	}

	/// <summary>
	/// With the default step, four frames make one second: Play(4) takes Time.time from 0 to 1.0.
	/// </summary>
	public static void Play(int frames, float deltaTime = 0.25f) {
		for (int i = 0; i < frames; i++) Engine.Frame(deltaTime);
	}

	public static (GUIText yours, GUIText others) Speakers() {
		GameObject yours = Make("YourText"), others = Make("OtherText");
		yours.AddComponent<AutoText>();
		others.AddComponent<AutoText>();
		return (yours.AddComponent<GUIText>(), others.AddComponent<GUIText>());
	}

	public static EnemyAttack Attacked() {
		GameObject player = Make("Player", collider: true);
		EnemyAttack attack = player.AddComponent<EnemyAttack>();
		attack.myScore = player.AddComponent<Score>();
		// A large starting score lets the attack test read losses as differences: 10000 to 9750,
		// then to 8650.
		attack.myScore.myScore = 10000;
		attack.myAudio = player.AddComponent<AudioSource>();
		attack.myHurtSound = new AudioClip();
		attack.myHurtMark = Make("Untagged").AddComponent<GUITexture>();
		attack.myHurtMark.enabled = false;
		return attack;
	}

	public static GameObject Popup() {
		// As an asset the template stays out of Engine.objects, so FindWithTag("Popup") can only
		// return a copy made by Instantiate, which keeps the tag.
		GameObject popup = new GameObject("Popup", asset: true) { tag = "Popup" };
		// The "0" lets the item test prove that the copy, not the template, got the new text.
		popup.AddComponent<TextMesh>().text = "0";
		return popup;
	}

	public static GunFire Gunner() {
		GameObject player = Make("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		GunFire gun = player.AddComponent<GunFire>();
		gun.myScore = player.AddComponent<Score>();
		gun.myWalk = player.AddComponent<SimpleWalk>();
		gun.myCamera = Make("MainCamera");
		gun.myCamera.AddComponent<Camera>();
		gun.myMouseLook = gun.myCamera.AddComponent<MouseLook2>();
		gun.myGun = Make("Untagged", y: 0.5f).AddComponent<GUITexture>();
		gun.myFireText = new Texture2D();
		gun.myRegText = new Texture2D();
		gun.myGunSound = new AudioClip();
		gun.bulletHole = new GameObject("Hole", asset: true) { tag = "Hole" };
		// A pointer at the screen's centre gives a ray straight along the camera's forward axis,
		// +z at the start, and the left button is held from the first frame.
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Input.mouseButtons[0] = true;
		return gun;
	}

	[Fact]
	public void AnimatedTextureUV_ShowsTheTileThatTimePicks() {
		GameObject sheet = Make("Untagged");
		Material material = sheet.AddComponent<Renderer>().material;
		sheet.AddComponent<AnimatedTextureUV>();
		Play(4);
		Assert.Equal(new Vector2(0.25f, 0), material.offsets["_MainTex"]);
		Assert.Equal(new Vector2(0.25f, 1), material.scales["_MainTex"]);
	}

	[Fact]
	public void AutoText_TypesTheLineAgainLetterByLetter() {
		GameObject line = Make("Untagged");
		GUIText text = line.AddComponent<GUIText>();
		text.text = "Hey";
		AutoText typer = line.AddComponent<AutoText>();
		typer.letterPause = 0.25f;
		typer.sound = new AudioClip();
		typer.myPlayerAudio = line.AddComponent<AudioSource>();
		Play(1);
		// letterPause matches the 0.25 s step, so the test expects one letter and one sound per
		// frame: "H" after one frame, all three letters after three.
		Assert.Equal("H", text.text);
		Play(2);
		Assert.Equal("Hey", text.text);
		Assert.Equal(3, typer.myPlayerAudio.played.Count);
	}

	[Fact]
	public void CameraColour_OnlyThePlayerRecolours() {
		Camera camera = Make("MainCamera").AddComponent<Camera>();
		CameraColour zone = Make("Untagged", collider: true).AddComponent<CameraColour>();
		zone.myNewColour = new Color(1, 0, 0, 1);
		Make("Enemy", collider: true);
		// The enemy's collider overlaps the zone in this frame, yet the colour must stay the
		// default all-zero Color.
		Play(1);
		Assert.Equal(new Color(), camera.backgroundColor);
		Make("Player", collider: true);
		// The player, added afterwards, first overlaps in this frame and gets OnTriggerEnter.
		Play(1);
		Assert.Equal(zone.myNewColour, camera.backgroundColor);
	}

	[Fact]
	public void CarryToNewScene_SurvivesALevelLoad() {
		GameObject kept = Make("Untagged"), other = Make("Untagged");
		kept.AddComponent<CarryToNewScene>();
		Play(1);
		// LoadLevel destroys every object whose kept flag is clear, so kept must have been set
		// during the first frame's Awake or Start.
		Application.LoadLevel("Next");
		Assert.True(kept);
		Assert.False(other);
	}

	[Fact]
	public void ChangeMusic_AnyColliderSwapsAndPlaysTheSong() {
		GameObject box = Make("Untagged", collider: true);
		ChangeMusic music = box.AddComponent<ChangeMusic>();
		music.myNewSong = new AudioClip();
		music.myAudio = box.AddComponent<AudioSource>();
		Make("Enemy", collider: true);
		Play(1);
		Assert.Same(music.myNewSong, music.myAudio.clip);
		Assert.Equal(new[] { music.myNewSong }, music.myAudio.played);
	}

	[Fact]
	public void ConversationScreen_ThePlayerStartsTheDialogue() {
		var (yours, others) = Speakers();
		GameObject zone = Make("Untagged", collider: true);
		ConversationScreen talk = zone.AddComponent<ConversationScreen>();
		talk.myYourTextArray = new[] { "Hi", "" };
		talk.myOtherTextArray = new[] { "Yo", "Bye" };
		talk.myTimeLimit = 2;
		Make("Player", collider: true);
		// Twelve frames bring Time.time to 3.0 and eight more to 5.0; by then the test expects the
		// second lines, with the empty "your" line leaving "Hi" in place, and the zone destroyed.
		Play(12);
		Assert.Equal(("Hi", "Yo"), (yours.text, others.text));
		Play(8);
		Assert.Equal(("Hi", "Bye"), (yours.text, others.text));
		Assert.False(zone);
	}

	[Fact]
	public void ConvoOnDestroy_StartsWhenTheThingIsDestroyed() {
		var (yours, others) = Speakers();
		GameObject watched = Make("Untagged");
		ConvoOnDestroy talk = Make("Untagged").AddComponent<ConvoOnDestroy>();
		talk.myDestroyThing = watched;
		talk.myYourTextArray = new[] { "Hi" };
		talk.myOtherTextArray = new[] { "Yo" };
		Play(4);
		Assert.Equal("", yours.text);
		Object.Destroy(watched);
		Play(4);
		Assert.Equal(("Hi", "Yo"), (yours.text, others.text));
	}

	[Fact]
	public void CustomMouse_DrawsTheCursorCentredOnThePointer() {
		CustomMouse mouse = Make("Untagged").AddComponent<CustomMouse>();
		mouse.cursorImage = new Texture { width = 32, height = 16 };
		Input.mousePosition = new Vector3(100, 100, 0);
		Play(1);
		Assert.False(Screen.showCursor);
		// Worked: pointer (100, 100), image 32 by 16 and screen 800 by 600 give x = 100 − 16 = 84
		// and y = 600 − 100 − 8 = 492, since the GUI's y counts down from the top while
		// mousePosition counts up from the bottom.
		Assert.Equal((new Rect(84, 492, 32, 16), mouse.cursorImage), GUI.drawn.Single());
	}

	[Fact]
	public void CustomMouse2_HidesAndLocksTheCursor() {
		Make("Untagged").AddComponent<CustomMouse2>().myMouseLock = 1;
		Play(1);
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void DestroyAfterX_GoesWhenTheTimeIsUp() {
		GameObject thing = Make("Untagged");
		thing.AddComponent<DestroyAfterX>().myTimeLimit = 1;
		// Three frames reach 0.75 s, short of myTimeLimit 1; the fourth reaches 1.0.
		Play(3);
		Assert.True(thing);
		Play(1);
		Assert.False(thing);
	}

	[Fact]
	public void DoorChange_MovesThePlayer() {
		DoorChange door = Make("Untagged", collider: true).AddComponent<DoorChange>();
		door.myDestination = Make("Untagged", z: 20);
		GameObject player = Make("Player", collider: true);
		Play(1);
		// Door and player both sit at the origin with colliders, so they overlap in the first
		// frame.
		Assert.Equal(20, player.transform.position.z);
	}

	[Fact]
	public void DoorOneShot_MovesThePlayerAndGoes() {
		DoorOneShot door = Make("Untagged", collider: true).AddComponent<DoorOneShot>();
		door.myDestination = Make("Untagged", z: 20);
		GameObject player = Make("Player", collider: true);
		Play(1);
		Assert.Equal(20, player.transform.position.z);
		Assert.False(door.gameObject);
	}

	[Fact]
	public void DoorTimer_MovesThePlayerAfterItsTime() {
		DoorTimer door = Make("Untagged", collider: true).AddComponent<DoorTimer>();
		door.myDestination = Make("Untagged", z: 20);
		door.myTimeLimit = 1;
		GameObject player = Make("Player", collider: true);
		Play(3);
		// At 0.75 s the player must still be in place; at 1.0 s it must be moved and the door
		// gone.
		Assert.Equal(0, player.transform.position.z);
		Play(1);
		Assert.Equal(20, player.transform.position.z);
		Assert.False(door.gameObject);
	}

	[Fact]
	public void Ending_LoadsTheEndingSceneAfterTheThingGoes() {
		GameObject watched = Make("Untagged");
		Ending ending = Make("Untagged").AddComponent<Ending>();
		ending.myDestroyThing = watched;
		ending.myTimeLimit = 1;
		Play(4);
		Object.Destroy(watched);
		// The watched object goes at Time.time 1.0; the test expects no level at 1.75 and
		// EndingScene at 2.0, one myTimeLimit later.
		Play(3);
		Assert.Null(Application.loadedLevelName);
		Play(1);
		Assert.Equal("EndingScene", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyAttack_EnemiesDrainAndBulletsCost() {
		EnemyAttack attack = Attacked();
		GameObject enemy = Make("Enemy", collider: true);
		Play(2);
		// Two frames of contact, the first sending OnTriggerEnter and OnTriggerStay and the second
		// only OnTriggerStay, cost 250 and play two sounds.
		Assert.Equal(9750, attack.myScore.myScore);
		Assert.True(attack.myHurtMark.enabled);
		Assert.Equal(2, attack.myAudio.played.Count);
		// Destroy takes the enemy out of the scene at once, so only the bullet touches the player
		// next frame, costing 1100.
		Object.Destroy(enemy);
		GameObject bullet = Make("Bullet", collider: true);
		Play(1);
		Assert.Equal(8650, attack.myScore.myScore);
		Assert.False(bullet);
	}

	[Fact]
	public void EnemyDeath_AHitKillsAndDropsTheScore() {
		Score score = Make("Player").AddComponent<Score>();
		GameObject enemy = Make("Enemy", 5, 0, 5);
		EnemyDeath death = enemy.AddComponent<EnemyDeath>();
		death.myDeathDrop = new GameObject("Drop", asset: true) { tag = "Drop" };
		death.myScoreDrop = Popup();
		death.myHurtSwitch = 1;
		Play(1);
		Assert.False(enemy);
		// With myHurtSwitch set, one frame kills; the drop copy lands at the enemy's position and
		// the popup copy 3 units above it.
		Assert.Equal(new Vector3(5, 0, 5), GameObject.FindWithTag("Drop").transform.position);
		GameObject popup = GameObject.FindWithTag("Popup");
		Assert.Equal(new Vector3(5, 3, 5), popup.transform.position);
		Assert.Equal("100", ((TextMesh)popup.GetComponent("TextMesh")).text);
		Assert.Equal(100, score.myScore);
	}

	[Fact]
	public void EnemyMovement_ChasesThePlayerUpright() {
		GameObject enemy = Make("Enemy");
		enemy.AddComponent<CharacterController>();
		Material material = enemy.AddComponent<Renderer>().material;
		EnemyMovement movement = enemy.AddComponent<EnemyMovement>();
		movement.myAttackGraphic = new Texture2D();
		movement.myRegGraphic = new Texture2D();
		GameObject player = Make("Player", 10, 2, 0);
		Play(1, 0.5f);
		Assert.Equal(2.5f, enemy.transform.position.x, 3);
		Assert.Equal(-2.5f, enemy.transform.position.y, 3);
		Assert.Equal(0, enemy.transform.forward.y, 3);
		Assert.Same(movement.myRegGraphic, material.mainTexture);
		player.transform.position = enemy.transform.position + new Vector3(3, 0, 0);
		Play(1, 0.5f);
		Assert.Same(movement.myAttackGraphic, material.mainTexture);
	}

	[Fact]
	public void EnemyShoot_ShootsAtThePlayer() {
		GameObject shooter = Make("Enemy");
		// Turned a quarter about y, the shooter's own forward is +x; a shot landing at x 0, z 2.5
		// shows it heads for the player at z 10 instead.
		shooter.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		EnemyShoot shoot = shooter.AddComponent<EnemyShoot>();
		shoot.mySpawnPoint = Make("Untagged", y: 1);
		shoot.myTimeLimit = 0.5f;
		shoot.myShotSpeed = 40;
		shoot.myBullet = new GameObject("Bullet", asset: true) { tag = "Bullet" };
		shoot.myBullet.AddComponent<Rigidbody>();
		Make("Player", y: 1, z: 10);
		Play(2);
		Vector3 shot = GameObject.FindWithTag("Bullet").transform.position;
		Assert.Equal(0, shot.x, 3);
		Assert.Equal(2.5f, shot.z, 3);
	}

	[Fact]
	public void FaceCamera_TurnsToTheCameraUpright() {
		Make("MainCamera", 10, 5, 0);
		GameObject sign = Make("Untagged");
		sign.AddComponent<FaceCamera>();
		Play(1);
		Assert.Equal(1, sign.transform.forward.x, 3);
		// The camera is 5 higher, yet the sign's forward must stay level at (1, 0, 0).
		Assert.Equal(0, sign.transform.forward.y, 3);
	}

	[Fact]
	public void FireAtPlayer_PushesTheBodyTowardThePlayer() {
		GameObject body = Make("Untagged");
		body.AddComponent<Rigidbody>();
		body.AddComponent<FireAtPlayer>().mySpeed = 40;
		Make("Player", x: 10);
		Play(1);
		Assert.Equal(2.5f, body.transform.position.x, 3);
		Assert.Equal(0, body.transform.position.z, 3);
	}

	[Fact]
	public void GUIAnimate2_CyclesTheFourTextures() {
		GameObject image = Make("Untagged");
		GUIAnimate2 animate = image.AddComponent<GUIAnimate2>();
		animate.framesPerSecond = 4;
		animate.myTextures = new[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		GUITexture texture = image.AddComponent<GUITexture>();
		texture.texture = animate.myTextures[0];
		Play(1);
		// At 4 per second and 0.25 s a frame, each frame advances one texture, and four frames
		// wrap back to the first.
		Assert.Same(animate.myTextures[1], texture.texture);
		Play(3);
		Assert.Same(animate.myTextures[0], texture.texture);
	}

	[Fact]
	public void GunFire_HoldingFiresAtTheEnemy() {
		GunFire gun = Gunner();
		EnemyDeath enemy = Make("Enemy", z: 10, collider: true).AddComponent<EnemyDeath>();
		enemy.myHP = 5;
		Play(1);
		Assert.Equal(200, gun.myScore.myScore);
		Assert.Equal(new[] { gun.myGunSound }, gun.gameObject.audio.played);
		Assert.Same(gun.myFireText, gun.myGun.texture);
		Assert.NotEqual(0.5f, gun.myGun.transform.position.y);
		Assert.Equal(1, gun.myWalk.myStrafe);
		Assert.True(gun.myMouseLook.enabled);
		// Worked ray: from the camera at the origin along +z, the enemy sphere (centre z 10,
		// radius 0.5) gives along 10, gap 0.25 − 100 + 100 = 0.25 and reach 9.5. The player's own
		// controller, centred on the ray's origin, gives reach −0.5 and is skipped.
		Assert.Equal(9.5f, GameObject.FindWithTag("Hole").transform.position.z, 3);
		Assert.Equal(4, enemy.myHP);
	}

	[Fact]
	public void ItemCollect_ThePlayerCollectsTheScore() {
		GameObject item = Make("Untagged", collider: true);
		ItemCollect collect = item.AddComponent<ItemCollect>();
		collect.mySound = new AudioClip();
		collect.myScoreDrop = Popup();
		GameObject player = Make("Player", collider: true);
		Score score = player.AddComponent<Score>();
		AudioSource audio = player.AddComponent<AudioSource>();
		Play(1);
		Assert.Equal(800, score.myScore);
		Assert.Equal(new[] { collect.mySound }, audio.played);
		GameObject popup = GameObject.FindWithTag("Popup");
		Assert.Equal(new Vector3(0, 3, 0), popup.transform.position);
		Assert.Equal("800", ((TextMesh)popup.GetComponent("TextMesh")).text);
		// The template still reads "0", so the "800" was written to the copy.
		Assert.Equal("0", ((TextMesh)collect.myScoreDrop.GetComponent("TextMesh")).text);
		Assert.False(item);
	}

	[Fact]
	public void SimpleWalk_WalksTurnsAndStrafes() {
		GameObject player = Make("Player");
		player.AddComponent<CharacterController>();
		SimpleWalk walk = player.AddComponent<SimpleWalk>();
		Input.axes["Vertical"] = 1;
		Play(1, 0.5f);
		// Vertical 1 × mySpeed 6 × 0.5 s = 3 along z.
		Assert.Equal(3, player.transform.position.z, 3);
		Input.axes["Vertical"] = 0;
		Input.axes["Horizontal"] = 1;
		walk.myStrafe = 1;
		Play(1, 0.5f);
		// With myStrafe 1 the horizontal axis moves instead: 1 × 6 × 0.5 = 3 along x.
		Assert.Equal(3, player.transform.position.x, 3);
		walk.myStrafe = 0;
		Play(1, 0.5f);
		Assert.Equal(3, player.transform.position.x, 3);
		// With myStrafe 0 it turns 1 × 90 × 0.5 = 45 degrees instead, so x stays 3 and forward.x
		// is sin 45° ≈ 0.707.
		Assert.Equal(0.707f, player.transform.forward.x, 3);
	}

	[Fact]
	public void MouseLook2_TurnsTheCameraWhileEnabled() {
		GameObject camera = Make("MainCamera");
		MouseLook2 look = camera.AddComponent<MouseLook2>();
		Input.axes["Mouse X"] = 2;
		Play(1);
		// Mouse X 2 × mySensitivityX 15 = 30 degrees, so forward.x is sin 30° = 0.5.
		Assert.Equal(0.5f, camera.transform.forward.x, 3);
		look.enabled = false;
		// Engine.Frame sends Update only to enabled behaviours, so the disabled look leaves the
		// angle at 30 degrees.
		Play(1);
		Assert.Equal(0.5f, camera.transform.forward.x, 3);
	}
}
