/*
 * Drives fights between the player and an enemy ninja, a soldier and an animal by calling script
 * methods and sending trigger messages directly, then checks animator parameters, health, bar
 * scales, dialogs and cloned effects. The constructor builds a one-kill UI and the player; each
 * test adds its foes and sets the level name first, since whether a kill counts depends on it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : OnHost
{
	readonly UITriger ui;
	readonly NinjaController ninja;

	public FightTests ()
	{
		ui = Level.UI (1);
		ninja = Level.Player (ui);
	}

	bool Won { get { return Shown (ui.winDialog); } }
	bool Lost { get { return Shown (ui.loseDialog); } }

	[Fact]
	public void OnlyTheLevelsAnimalsCountTowardAWin ()
	{
		Application.LoadLevel ("Level3");
		Host.Step (0.1f);
		Level.Animal ("LION").StartDeath ();
		Assert.Equal (0, ReducePowerPlayer.killCounter);
		Assert.False (Won);
		// The Level3 kill counted nothing; in Level2 one kill, with the UI built for 1, is
		// expected to show the win dialog.
		Application.LoadLevel ("Level2");
		Level.Animal ("LION").StartDeath ();
		Assert.Equal (1, ReducePowerPlayer.killCounter);
		Assert.True (Won);
	}

	[Fact]
	public void EnemyAttacksOnlyInMain ()
	{
		EnemyNinja enemy = Level.Enemy ();
		Application.LoadLevel ("Level1");
		Host.Step (0.1f);
		// Outside Main a frame leaves RandomNumb at 0; in Main a frame sets it to 1 to 4.
		Assert.Equal (0, enemy.enemyAnime.GetInteger ("RandomNumb"));
		Application.LoadLevel ("Main");
		Host.Step (0.1f);
		Assert.InRange (enemy.enemyAnime.GetInteger ("RandomNumb"), 1, 4);
		HashSet<int> drawn = new HashSet<int> ();
		// With 200 draws, one of four values is missed with chance about 4 × 0.75^200, near 4e-25,
		// so the set comes out complete.
		for (int i = 0; i < 200; i++) {
			enemy.StartAttackingEnemy ();
			drawn.Add (enemy.enemyAnime.GetInteger ("RandomNumb"));
		}
		Assert.Equal (new [] { 1, 2, 3, 4 }, drawn.Order ());
	}

	[Fact]
	public void SoldierFiresFromItsSpawnPointAndIsGoneAfterDeath ()
	{
		SoldierAI soldier = Level.Soldier ();
		soldier.transform.position = new Vector3 (5, 0, 0);
		soldier.bulletSpawnPoint.localPosition = new Vector3 (0, 1, 1);
		Assert.Equal ("Soldier plays gunshot at pitch 1\n", Log (soldier.FireBullet));
		Transform bullet = soldier.transform.GetChild (soldier.transform.childCount - 1);
		Assert.Equal ("Bullet(Clone)", bullet.name);
		// Local (0, 1, 1) under a soldier at (5, 0, 0) is world (5, 1, 1).
		Near (new Vector3 (5, 1, 1), bullet.position);
		soldier.SoldierDeath ();
		Assert.True (soldier.soldierAnime.GetBool ("Death"));
		// The soldier must still be active after 3.4 s and hidden after 3.5 s.
		Host.Step (3.4f);
		Assert.True (soldier.gameObject.activeSelf);
		Host.Step (0.1f);
		Assert.False (soldier.gameObject.activeSelf);
	}

	[Fact]
	public void BulletsWoundAndKillThePlayerOnce ()
	{
		SoldierAI soldier = Level.Soldier ();
		// 250 against the player's 500: one hit leaves a half bar, the second kills, and a third
		// after clearing Death must not set it again.
		soldier.bullet.GetComponent<bulletMover> ().powerReduce = 250;
		soldier.FireBullet ();
		bulletMover bullet = soldier.transform.GetChild (soldier.transform.childCount - 1).GetComponent<bulletMover> ();
		Host.Step (0.1f);
		Near (new Vector3 (0, 0, 1), bullet.transform.position);
		Transform health = ninja.transform.GetChild (3), bar = ninja.transform.GetChild (ninja.transform.childCount - 2).GetChild (0);
		Send (bullet, "OnTriggerEnter", health);
		Assert.Equal (250, ninja.playerHealth);
		Assert.Equal (0.5f, bar.localScale.x);
		Assert.NotNull (GameObject.Find ("Blood(Clone)"));
		Assert.False (Lost);
		Send (bullet, "OnTriggerEnter", health);
		Assert.True (ninja.animator.GetBool ("Death"));
		// Soldier child 2 is its Gun, expected hidden once the player is dead.
		Assert.False (Shown (soldier.transform.GetChild (2)));
		Assert.True (Lost);
		Assert.False (Won);
		ninja.animator.SetBool ("Death", false);
		Send (bullet, "OnTriggerEnter", health);
		Assert.False (ninja.animator.GetBool ("Death"));
	}

	[Fact]
	public void EnemySwordWoundsAndKillsThePlayer ()
	{
		EnemyNinja enemy = Level.Enemy ();
		ReducePowerEnemy sword = enemy.transform.GetChild (4).GetComponent<ReducePowerEnemy> ();
		sword.powerReduce = 250;
		// The enemy's sword on its own EnemyHealth zone must spill blood without lowering that
		// enemy's health.
		Send (sword, "OnTriggerEnter", enemy.transform.GetChild (2));
		Assert.Equal (100, enemy.enemyHealth);
		Assert.NotNull (GameObject.Find ("Blood(Clone)"));
		enemy.StartAttackingEnemy ();
		Send (sword, "OnTriggerEnter", ninja.transform.GetChild (3));
		Send (sword, "OnTriggerEnter", ninja.transform.GetChild (3));
		Assert.Equal (0, ninja.transform.GetChild (ninja.transform.childCount - 2).GetChild (0).localScale.x);
		Assert.True (ninja.animator.GetBool ("Death"));
		Assert.Equal (0, enemy.enemyAnime.GetInteger ("RandomNumb"));
		Assert.False (Shown (sword.transform));
		Assert.True (Lost);
	}

	[Fact]
	public void PlayerSwordKillsTheEnemyAndWinsLevel2 ()
	{
		Application.LoadLevel ("Level2");
		EnemyNinja enemy = Level.Enemy ();
		Host.Step (0.1f);
		ReducePowerPlayer sword = ninja.transform.GetChild (2).GetComponent<ReducePowerPlayer> ();
		// 60 against 100: one hit leaves 40 and a 0.4 bar; the second would give -20, but the bar
		// must stop at 0.
		sword.powerReduce = 60;
		Send (ninja, "OnTriggerStay", enemy.transform.GetChild (1));
		Send (sword, "OnTriggerEnter", enemy.transform.GetChild (2));
		Assert.Equal (0.4f, enemy.transform.GetChild (3).GetChild (0).localScale.x, 3);
		Assert.False (Won);
		Send (sword, "OnTriggerEnter", enemy.transform.GetChild (2));
		Assert.Equal (0, enemy.transform.GetChild (3).GetChild (0).localScale.x);
		Assert.True (enemy.enemyAnime.GetBool ("Death"));
		// Children 3 to 6, HealthBar, Sword, Body and Shadow, must all be hidden.
		Assert.DoesNotContain (Enumerable.Range (3, 4), i => Shown (enemy.transform.GetChild (i)));
		Near (new Vector3 (0, 2.4f, -3.38f), ninja.transform.GetChild (1).localPosition);
		Assert.False (Shown (ninja.attackButton.transform));
		Assert.True (Won);
		Assert.False (Lost);
		Send (sword, "OnTriggerEnter", enemy.transform.GetChild (2));
		Assert.Equal (1, ReducePowerPlayer.killCounter);
		Host.Step (5);
		// After 5 s the enemy is destroyed, so the bool operator gives false.
		Assert.True (!enemy);
	}

	[Fact]
	public void KillsCountOnlyInTheirLevelsAndAStabKillsASoldier ()
	{
		Application.LoadLevel ("Level3");
		EnemyNinja enemy = Level.Enemy ();
		SoldierAI soldier = Level.Soldier ();
		Host.Step (0.1f);
		ReducePowerPlayer sword = ninja.transform.GetChild (2).GetComponent<ReducePowerPlayer> ();
		sword.powerReduce = 100;
		Send (sword, "OnTriggerEnter", enemy.transform.GetChild (2));
		Assert.True (enemy.enemyAnime.GetBool ("Death"));
		Assert.Equal (0, ReducePowerPlayer.killCounter);
		Application.LoadLevel ("Level1");
		ninja.stabButton.gameObject.SetActive (true);
		// Soldier child 5 is the Stab zone; with the stab button shown, one hit kills, spills big
		// blood and counts in Level1.
		Send (sword, "OnTriggerEnter", soldier.transform.GetChild (5));
		Assert.True (soldier.soldierAnime.GetBool ("Death"));
		Assert.NotNull (GameObject.Find ("BigBlood(Clone)"));
		Assert.False (Shown (ninja.stabButton.transform));
		Assert.Equal (1, ReducePowerPlayer.killCounter);
		Assert.True (Won);
		Send (sword, "OnTriggerEnter", Level.Animal ("LION").transform.GetChild (0));
		Assert.NotNull (GameObject.Find ("Claw(Clone)"));
	}
}
