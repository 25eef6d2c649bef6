// Does the engine's part: builds one small level from the project's scripts and plays its frames.
using System;
using UnityEngine;

GameObject player = new GameObject("Player") { tag = "Player" };
player.AddComponent<CharacterController>();
player.AddComponent<AudioSource>();
Score score = player.AddComponent<Score>();
SimpleWalk walk = player.AddComponent<SimpleWalk>();
EnemyAttack attack = player.AddComponent<EnemyAttack>();
GunFire gun = player.AddComponent<GunFire>();

GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
camera.transform.position = new Vector3(0, 1, 0);
camera.AddComponent<Camera>();
GameObject gunImage = new GameObject("Gun");
gunImage.transform.position = new Vector3(0.5f, 0.2f, 0);

GameObject enemy = new GameObject("Enemy") { tag = "Enemy" };
enemy.transform.position = new Vector3(0, 1, 15);
enemy.AddComponent<CharacterController>().radius = 1;
enemy.AddComponent<Renderer>();
enemy.AddComponent<EnemyMovement>().myRange = 10;
EnemyDeath death = enemy.AddComponent<EnemyDeath>();
death.myHP = 3;
death.myTimerLimit = 0.5f;
// asset: true keeps this popup out of Engine.objects, so it never plays itself; the pickup below
// reuses this same template.
death.myScoreDrop = new GameObject("Score popup", asset: true);
death.myScoreDrop.AddComponent<TextMesh>();

GameObject pickup = new GameObject("Pickup");
pickup.transform.position = new Vector3(0, 0, 6);
pickup.AddComponent<Collider>();
ItemCollect item = pickup.AddComponent<ItemCollect>();
item.myScoreDrop = death.myScoreDrop;

attack.myScore = score;
attack.myAudio = player.audio;
attack.myHurtMark = gunImage.AddComponent<GUITexture>();
gun.myGun = gunImage.AddComponent<GUITexture>();
gun.myWalk = walk;
gun.myMouseLook = camera.AddComponent<MouseLook2>();
gun.myCamera = camera;
gun.bulletHole = new GameObject("Bullet hole", asset: true);
gun.myScore = score;

// At the screen's centre ScreenPointToRay's offset is (0, 0, 1), so shots run along the camera's
// forward axis, straight at the enemy 15 units down +z at the start.
Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
for (int frame = 1; frame <= 40; frame++) {
	// Frames 1 to 20 hold the left button for two seconds; frames 21 to 40 release it and push
	// Vertical, which SimpleWalk turns into Vertical × mySpeed × deltaTime, 0.6 a frame at its
	// default speed of 6.
	Input.mouseButtons[0] = frame <= 20;
	Input.axes["Vertical"] = frame > 20 ? 1 : 0;
	Engine.Frame(0.1f);
	// Prints every fifth frame, eight lines from 0.5 s to 4.0 s; enemy and pickup test false once
	// destroyed, through Object's bool conversion.
	if (frame % 5 == 0) {
		Console.WriteLine($"{Time.time:0.0}s {(frame <= 20 ? "firing" : "walking")}: score {score.myScore}, enemy "
			+ (enemy ? $"HP {death.myHP} at z {enemy.transform.position.z:0.0}" : "destroyed")
			+ $", player at z {player.transform.position.z:0.0}, pickup " + (pickup ? "waiting" : "collected"));
	}
}
