/*
 * Covers the edge cases of the game components. Each test builds objects with the helpers imported
 * from JobTests and sets component fields directly. It steps the simulation with Play, then
 * asserts on fields, positions, textures or the Engine object list. Engine, Input, GUI.drawn and
 * Screen.lockCursor are shared static state, which is why every test starts from a reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests {

	/// <summary>
	/// xUnit builds a fresh instance for each fact, so this reset runs before every test and stops
	/// objects or input from one test leaking into the next.
	/// </summary>
	public RuleTests() => Engine.Reset();

	[Fact]
	public void EnemyDeath_WaitsOutTheCooldown_AndInvulnerableLives() {
		EnemyDeath death = Make("Enemy").AddComponent<EnemyDeath>();
		death.myHP = 2;
		death.myHurtSwitch = 1;
		Play(1);
		// The second hit comes during the cooldown, so after three more steps HP is still 1. It
		// reaches 0 only on the following step.
		death.myHurtSwitch = 1;
		Play(3);
		Assert.Equal(1, death.myHP);
		Play(1);
		Assert.Equal(0, death.myHP);
		EnemyDeath invulnerable = Make("Enemy").AddComponent<EnemyDeath>();
		invulnerable.myHP = 0;
		invulnerable.myInvulnerable = 1;
		Play(1);
		// A destroyed GameObject converts to false in Unity, so this shows that an invulnerable
		// enemy at zero HP survives.
		Assert.True(invulnerable.gameObject);
	}

	[Fact]
	public void ConversationScreen_WaitsForThePlayerAndTheTypers_KeepsTheTriggerWhenAsked() {
		var (yours, others) = Speakers();
		AutoText typing = (AutoText)yours.GetComponent("AutoText");
		GameObject zone = Make("Untagged", collider: true);
		ConversationScreen talk = zone.AddComponent<ConversationScreen>();
		talk.myYourTextArray = new[] { "Hi" };
		talk.myOtherTextArray = new[] { "Yo" };
		talk.myTimeLimit = 0;
		talk.myTextDestroy = 0;
		// Only a Player starts the conversation, so an Enemy in the zone leaves the counter at 0.
		Make("Enemy", collider: true);
		Play(2);
		Assert.Equal(0, talk.myTextCounter);
		Make("Player", collider: true);
		// Even with the player present, a disabled typer holds the counter at 0.
		typing.enabled = false;
		typing.myTextSwitch = 1;
		Play(2);
		Assert.Equal(0, talk.myTextCounter);
		typing.enabled = true;
		Play(2);
		Assert.Equal(1, talk.myTextCounter);
		// Setting myTextDestroy to 0 keeps the trigger object alive after the line advances.
		Assert.True(zone);
	}

	[Fact]
	public void ConversationScreen_ALineIsTypedInFullBeforeTheNextStarts() {
		var (yours, others) = Speakers();
		ConversationScreen talk = Make("Untagged", collider: true).AddComponent<ConversationScreen>();
		talk.myYourTextArray = new[] { "", "" };
		talk.myOtherTextArray = new[] { "Hello", "Bye" };
		talk.myTimeLimit = 0;
		Make("Player", collider: true);
		// The other speaker ending on "Bye" shows that the second line replaced the first only
		// after it was typed out.
		Play(16);
		Assert.Equal("Bye", others.text);
	}

	[Fact]
	public void Doors_AnInactiveDoorMovesNobody_TheTimerKeepsItsTimeAcrossVisits() {
		DoorChange inactive = Make("Untagged", collider: true).AddComponent<DoorChange>();
		// The destination sits at z 20, so any move shows up as a change in the player's z.
		inactive.myDestination = Make("Untagged", z: 20);
		inactive.myDoorActive = 0;
		DoorTimer timer = Make("Untagged", x: 50, collider: true).AddComponent<DoorTimer>();
		timer.myDestination = inactive.myDestination;
		timer.myTimeLimit = 1;
		GameObject player = Make("Player", collider: true);
		Play(1);
		Assert.Equal(0, player.transform.position.z);
		// Two steps at the timer door, two away at x 80, then two more back at it. The move at the
		// end proves that time from the first visit was kept.
		foreach (float x in new[] { 50f, 80f, 50f }) {
			player.transform.position = new Vector3(x, 0, 0);
			Play(2);
		}
		Assert.Equal(20, player.transform.position.z);
	}

	[Fact]
	public void EnemyAttack_NoDrainWhenSwitchedOff_AnythingElseHidesTheMark() {
		EnemyAttack attack = Attacked();
		attack.myScore.myScoreSwitch = 0;
		GameObject enemy = Make("Enemy", collider: true);
		Play(1);
		// With the drain switched off, the score stays at the value Attacked set up.
		Assert.Equal(10000, attack.myScore.myScore);
		Assert.False(attack.myHurtMark.enabled);
		Object.Destroy(enemy);
		attack.myHurtMark.enabled = true;
		Make("Untagged", collider: true);
		Play(1);
		Assert.False(attack.myHurtMark.enabled);
	}

	[Fact]
	public void EnemyMovementAndShoot_ActOnlyInRange_ShotsWaitTheirTime() {
		GameObject enemy = Make("Enemy");
		enemy.AddComponent<CharacterController>();
		enemy.AddComponent<EnemyMovement>();
		EnemyShoot shoot = enemy.AddComponent<EnemyShoot>();
		shoot.mySpawnPoint = enemy;
		shoot.myTimeLimit = 0.5f;
		shoot.myBullet = new GameObject("Bullet", asset: true) { tag = "Bullet" };
		shoot.myBullet.AddComponent<Rigidbody>();
		GameObject player = Make("Player", z: 100);
		Play(2);
		Assert.Equal(Vector3.zero, enemy.transform.position);
		Assert.Null(GameObject.FindWithTag("Bullet"));
		player.transform.position = new Vector3(0, 0, 20);
		// In range at z 20 with a 0.5 limit, four steps yield exactly two bullets.
		Play(4);
		Assert.Equal(2, Engine.objects.Count(o => o.tag == "Bullet"));
	}

	[Fact]
	public void GUIAnimate2_LeavesAForeignTextureAlone() {
		GameObject image = Make("Untagged");
		image.AddComponent<GUIAnimate2>().myTextures = new[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		GUITexture texture = image.AddComponent<GUITexture>();
		// This texture is not one of the four in myTextures, so GUIAnimate2 must not replace it.
		Texture foreign = texture.texture = new Texture2D();
		Play(2);
		Assert.Same(foreign, texture.texture);
	}

	[Fact]
	public void GunFire_AMissLeavesNoHole_ReleasingPutsEverythingBack() {
		GunFire gun = Gunner();
		Make("Enemy", z: 250, collider: true);
		Input.axes["Mouse X"] = 1;
		Play(2);
		Assert.Null(GameObject.FindWithTag("Hole"));
		Assert.NotEqual(0, gun.myCamera.transform.rotation.y);
		// Releasing the left button should reset the gun's height and texture, the strafe,
		// MouseLook and the camera rotation.
		Input.mouseButtons[0] = false;
		Play(1);
		Assert.Equal(0.5f, gun.myGun.transform.position.y);
		Assert.Same(gun.myRegText, gun.myGun.texture);
		Assert.Equal(0, gun.myWalk.myStrafe);
		Assert.False(gun.myMouseLook.enabled);
		Assert.Equal(0, gun.myCamera.transform.rotation.y);
	}

	[Fact]
	public void CustomMouse_LockedDrawsNothingAndLocks() {
		Make("Untagged").AddComponent<CustomMouse>().myMouseLock = 1;
		Play(1);
		Assert.Empty(GUI.drawn);
		Assert.True(Screen.lockCursor);
	}
}
