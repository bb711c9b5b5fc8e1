/*
 * Exercises the player's ninja controller on a step-driven host: each test sets input axes,
 * animator values or trigger messages by hand, advances time with Host.Step and checks animator
 * parameters, transforms, velocity and time scale. Delayed effects, such as cleared flags,
 * restored time scale and deaths, show up only through those steps.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class NinjaTests : OnHost
{
	readonly NinjaController ninja;

	public NinjaTests ()
	{
		// The base constructor resets the host before this body runs, and xUnit makes a new
		// instance for each test, so each test gets a fresh player.
		ninja = Level.Player (Level.UI (1));
	}

	[Fact]
	public void StickRunsTurnsAndCarriesTheNinja ()
	{
		CrossPlatformInputManager.SetAxis ("Vertical", 0.8f);
		Host.Step (0.5f);
		// A stick value of 0.8 is expected to read as a full 1, while 0.3 below reads back
		// unchanged and -0.8 reads as -1.
		Assert.Equal (1, ninja.animator.GetFloat ("Run"));
		Assert.True (ninja.animator.GetBool ("Motion"));
		Assert.False (ninja.animator.GetBool ("SwimingMove"));
		CrossPlatformInputManager.SetAxis ("Vertical", 0.3f);
		CrossPlatformInputManager.SetAxis ("Horizontal", -1);
		ninja.animator.SetBool ("Swiming", true);
		ninja.animator.SetFloat ("Speed", 4);
		Host.Step (0.5f);
		Assert.Equal (0.3f, ninja.animator.GetFloat ("Run"));
		Assert.True (ninja.animator.GetBool ("SwimingMove"));
		// Forward 0.3 with horizontal -1 gives a 315-degree heading, and (-1.414, 0, 1.414) is a
		// move of length 2 along it.
		Assert.Equal (315, ninja.transform.eulerAngles.y, 2);
		Near (new Vector3 (-1.414f, 0, 1.414f), ninja.transform.position);
		// Mid-attack the ninja neither turns nor moves.
		ninja.animator.Play ("Attack1", 2);
		CrossPlatformInputManager.SetAxis ("Vertical", -0.8f);
		Host.Step (0.5f);
		Assert.Equal (-1, ninja.animator.GetFloat ("Run"));
		Assert.Equal (315, ninja.transform.eulerAngles.y, 2);
		Near (new Vector3 (-1.414f, 0, 1.414f), ninja.transform.position);
		CrossPlatformInputManager.SetAxis ("Vertical", 0);
		Host.Step (0.5f);
		Assert.False (ninja.animator.GetBool ("SwimingMove"));
	}

	[Fact]
	public void JumpsUpAndForwardOrPushesBack ()
	{
		Rigidbody body = ninja.GetComponent<Rigidbody> ();
		CrossPlatformInputManager.SetAxis ("Vertical", 0.5f);
		ninja.StartJumping ();
		Assert.True (ninja.animator.GetBool ("jumping"));
		Assert.Equal (1, ninja.animator.GetLayerWeight (1));
		// Vertical 0.5 gives 5 up and 2.5 forward, while the negative stick below gives 5
		// backwards with no lift.
		Near (new Vector3 (0, 5, 2.5f), body.velocity);
		Host.Step (0.1f);
		Assert.False (ninja.animator.GetBool ("jumping"));
		body.velocity = new Vector3 ();
		CrossPlatformInputManager.SetAxis ("Vertical", -1);
		ninja.StartJumping ();
		Assert.True (ninja.animator.GetBool ("jumpBack"));
		Near (new Vector3 (0, 0, -5), body.velocity);
		Host.Step (0.1f);
		Assert.False (ninja.animator.GetBool ("jumpBack"));
		// A Busy state on layer 1 or on layer 2 blocks the jump, leaving jumpBack off and the (0,
		// 0, -5) velocity unchanged.
		foreach (int layer in new [] { 1, 2 }) {
			ninja.animator.Play ("Busy", layer);
			ninja.StartJumping ();
			ninja.animator.Play ("Default", layer);
		}
		Assert.False (ninja.animator.GetBool ("jumpBack"));
		Near (new Vector3 (0, 0, -5), body.velocity);
	}

	[Fact]
	public void AttackPressesCycleTheCombo ()
	{
		// Presses cycle 1 to 4 and then wrap to 1, and each 0.1 step clears the number to 0. A
		// press during Attack1 is ignored.
		foreach (int number in new [] { 1, 2, 3, 4, 1 }) {
			ninja.StartAttacking ();
			Assert.Equal (number, ninja.animator.GetInteger ("RandomNumb"));
			Assert.Equal (1, ninja.animator.GetLayerWeight (2));
			Host.Step (0.1f);
			Assert.Equal (0, ninja.animator.GetInteger ("RandomNumb"));
		}
		ninja.animator.Play ("Attack1", 2);
		ninja.StartAttacking ();
		Assert.Equal (0, ninja.animator.GetInteger ("RandomNumb"));
	}

	[Fact]
	public void BackstabSlowsTimeForOneScaledSecond ()
	{
		SoldierAI soldier = Level.Soldier ();
		ninja.soldiers = new [] { soldier.transform };
		// Display and camera are found by child index: the soldier's second-to-last child and the
		// ninja's child 1.
		Transform display = soldier.transform.GetChild (soldier.transform.childCount - 2), camera = ninja.transform.GetChild (1);
		ninja.StartStabing ();
		Assert.Equal (0.3f, Time.timeScale);
		Assert.True (Shown (display));
		Assert.True (ninja.animator.GetBool ("Stab"));
		Near (new Vector3 (3.4f, 2, 0.5f), camera.localPosition);
		Near (new Vector3 (13, 270, 0), camera.localEulerAngles);
		// Stab clears after 1, but time stays slowed. After 1 + 2.4 = 3.4, which at a scale of 0.3
		// is just over one scaled second (1.02), the scale and camera are restored.
		Host.Step (1);
		Assert.False (ninja.animator.GetBool ("Stab"));
		Assert.Equal (0.3f, Time.timeScale);
		Host.Step (2.4f);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown (display));
		Near (new Vector3 (0, 2.4f, -3.38f), camera.localPosition);
		Near (new Vector3 (13, 0, 0), camera.localEulerAngles);
	}

	[Fact]
	public void WaterSwitchesSwimmingAndTheJumpButton ()
	{
		Transform water = Level.Child (null, "Lake", "water").transform;
		// Entering water turns swimming on and disables jump, and a repeated enter does not switch
		// the swim-move flag back on.
		Send (ninja, "OnTriggerEnter", water);
		Assert.True (ninja.animator.GetBool ("Swiming"));
		Assert.False (ninja.jumpButton.interactable);
		ninja.animator.SetBool ("SwimingMove", false);
		Send (ninja, "OnTriggerEnter", water);
		Assert.False (ninja.animator.GetBool ("SwimingMove"));
		Send (ninja, "OnTriggerExit", water);
		Assert.False (ninja.animator.GetBool ("Swiming"));
		Assert.True (ninja.jumpButton.interactable);
	}

	[Fact]
	public void ZonesTurnEnemiesAndShowTheButtons ()
	{
		EnemyNinja enemy = Level.Enemy ();
		enemy.transform.position = new Vector3 (0, 0, 10);
		Transform bar = enemy.transform.GetChild (enemy.transform.childCount - 4), display = ninja.transform.GetChild (ninja.transform.childCount - 2);
		// Enemy child 0 is the turning zone: placed at z = 10, the enemy is expected to face -z,
		// toward the ninja.
		Send (ninja, "OnTriggerStay", enemy.transform.GetChild (0));
		Near (new Vector3 (0, 0, -1), enemy.transform.forward);
		// Child 1 is the fight zone: staying in it shows the attack button, bar and display and
		// picks an attack number from 1 to 4.
		Send (ninja, "OnTriggerStay", enemy.transform.GetChild (1));
		Assert.True (Shown (ninja.attackButton.transform) && Shown (bar) && Shown (display));
		Assert.InRange (enemy.enemyAnime.GetInteger ("RandomNumb"), 1, 4);
		Send (ninja, "OnTriggerExit", enemy.transform.GetChild (1));
		Assert.False (Shown (ninja.attackButton.transform) || Shown (bar) || Shown (display));

		SoldierAI soldier = Level.Soldier ();
		soldier.transform.position = new Vector3 (10, 0, 0);
		// The aim target is lifted 10 up, so from the soldier, 10 away along x, the aim bone
		// points 45 degrees up toward -x.
		ninja.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (0, 10, 0);
		Send (ninja, "OnTriggerStay", soldier.transform.GetChild (3));
		Assert.True (soldier.soldierAnime.GetBool ("Fire"));
		Near (new Vector3 (-1, 0, 0), soldier.transform.forward);
		Near (new Vector3 (-0.7071f, 0.7071f, 0), GameObject.Find ("AimBone").transform.forward);
		Send (ninja, "OnTriggerStay", soldier.transform.GetChild (4));
		Assert.True (Shown (ninja.stabButton.transform));
		Send (ninja, "OnTriggerExit", soldier.transform.GetChild (4));
		Assert.False (Shown (ninja.stabButton.transform));
	}

	[Fact]
	public void AnimalDiesFiveSecondsAfterTheComboOncePerEightSeconds ()
	{
		Lion lion = Level.Animal ("LION"), fox = Level.Animal ("FOX");
		// The lion attacks while the ninja stays in its child 1 zone, but not while it plays run.
		Send (ninja, "OnTriggerStay", lion.transform.GetChild (1));
		Assert.True (lion.lionAnime.GetBool ("Attack"));
		Send (ninja, "OnTriggerExit", lion.transform.GetChild (1));
		Assert.False (lion.lionAnime.GetBool ("Attack"));
		lion.lionAnime.Play ("run", 0);
		Send (ninja, "OnTriggerStay", lion.transform.GetChild (1));
		Assert.False (lion.lionAnime.GetBool ("Attack"));

		// The combo kills the lion only at 5 seconds (4.9 + 0.1) and hides children 2 to 4. Three
		// seconds later the lion is destroyed, which !lion detects.
		Send (ninja, "OnTriggerEnter", lion.transform.GetChild (0));
		Assert.True (ninja.animator.GetBool ("attackAnimal"));
		Host.Step (4.9f);
		Assert.False (ninja.animator.GetBool ("attackAnimal"));
		Assert.False (lion.lionAnime.GetBool ("Death"));
		// The fox combo starts inside the eight-second window after the lion's, so 5.1 seconds
		// later the fox is still alive.
		Send (ninja, "OnTriggerEnter", fox.transform.GetChild (0));
		Host.Step (0.1f);
		Assert.True (lion.lionAnime.GetBool ("Death"));
		Assert.False (Shown (lion.transform.GetChild (2)) || Shown (lion.transform.GetChild (3)) || Shown (lion.transform.GetChild (4)));
		Host.Step (3);
		Assert.True (!lion);
		Host.Step (2);
		Assert.False (fox.lionAnime.GetBool ("Death"));
	}

	[Fact]
	public void SwingPlaysHighAndTheNextSlashAtNormalPitch ()
	{
		EnemyNinja enemy = Level.Enemy ();
		// Each swing is expected at pitch 1.5, and the slash after it at pitch 1.
		Assert.Equal ("Player plays swing at pitch 1.5\nPlayer plays slash at pitch 1\nEnemyNinja plays swing at pitch 1.5\nEnemyNinja plays slash at pitch 1\n", Log (() => {
			ninja.PlaySwordSwingSound ();
			ninja.PlaySwordSlashSound ();
			enemy.PlaySwordSwingSound ();
			enemy.PlaySwordSlashSound ();
		}));
		ninja.FalseKinematics ();
		Assert.False (ninja.GetComponent<Rigidbody> ().isKinematic);
	}
}
