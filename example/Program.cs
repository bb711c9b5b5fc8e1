/*
 * Runs one scripted play-through as a console program: it seeds saved values, steps frames until
 * the loaded level is Main, then builds Level2 with the player and one enemy four units ahead. The
 * program itself supplies input, physics and animation: it sets the stick, sends trigger messages
 * and plays attack states, stepping the host after each. It prints the state after every step and
 * exits with 0 when the win dialog shows, otherwise 1.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// The host's part, as Unity would do it: load the scenes, step the frames, send the stick, the
// buttons, the animation events and the trigger messages. What it prints is read off the game.
PlayerPrefs.SetInt ("LevelCB", 3);
PlayerPrefs.SetInt ("CBGameOver", 1);
new GameObject ("Splash").AddComponent<splash> ();
// Half-second frames; this loops forever if nothing ever loads Main.
while (Application.loadedLevelName != "Main")
	Host.Step (0.5f);
System.Console.WriteLine ($"{Time.time} s: level {Application.loadedLevelName}, LevelCB {PlayerPrefs.GetInt ("LevelCB")}, CBGameOver {PlayerPrefs.GetInt ("CBGameOver")}");

Application.LoadLevel ("Level2");
UITriger ui = Level.UI (1);
NinjaController player = Level.Player (ui);
EnemyNinja enemy = Level.Enemy ();
enemy.transform.position = new Vector3 (0, 0, 4);
// By Level's build order: enemy child 1 is ninjaAttack, 2 EnemyHealth; player child 2 is the
// sword.
Collider attackZone = enemy.transform.GetChild (1).GetComponent<Collider> ();
Collider enemyHealth = enemy.transform.GetChild (2).GetComponent<Collider> ();
GameObject sword = player.transform.GetChild (2).gameObject;
void Show (string step)
{
	string dialog = ui.winDialog.gameObject.activeSelf ? "win" : ui.loseDialog.gameObject.activeSelf ? "lose" : "none";
	System.Console.WriteLine ($"{step}: level {Application.loadedLevelName}, player at {player.transform.position}, enemy health {enemy.enemyHealth}, attack button {player.attackButton.gameObject.activeSelf}, dialog {dialog}");
}

CrossPlatformInputManager.SetAxis ("Vertical", 1);
while ((enemy.transform.position - player.transform.position).magnitude > 1.5f) {
	// The run clip's curve: Speed follows Run.
	player.animator.SetFloat ("Speed", 4 * player.animator.GetFloat ("Run"));
	Host.Step (0.1f);
	Show ("run");
}
CrossPlatformInputManager.SetAxis ("Vertical", 0);
player.animator.SetFloat ("Speed", 0);
player.gameObject.SendMessage ("OnTriggerStay", attackZone);
Host.Step (0.1f);
Show ("in the enemy's attack zone");

while (enemy.enemyHealth > 0) {
	player.StartAttacking ();
	player.animator.Play ("Attack" + player.animator.GetInteger ("RandomNumb"), 2);
	player.PlaySwordSwingSound ();
	sword.SendMessage ("OnTriggerEnter", enemyHealth);
	Host.Step (0.1f);
	player.animator.Play ("Default", 2);
	Show ("attack");
}
Host.Step (5);
Show (enemy ? "5 s later, the enemy is still there" : "5 s later, the enemy is gone");
return ui.winDialog.gameObject.activeSelf ? 0 : 1;
