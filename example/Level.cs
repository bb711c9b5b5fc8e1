/*
 * Builds in code the object trees that a level's scripts and the tests drive: a UI root with
 * hidden dialogs, the player, an enemy ninja, a soldier and animals. Each builder fills its
 * script's public fields with fixed numbers, named clips and bare prefab objects, then adds
 * children in a fixed order, because callers reach them by index. Player needs the UI root first,
 * since its buttons are made under it.
 */
using UnityEngine;
using UnityEngine.UI;

// What a level's scene holds, built as the scripts expect it (the child indexes are theirs).
// Each root is built at the origin; place it afterwards.
public static class Level
{
	// A child at its parent's origin; a tagged one is a trigger zone with a Collider.
	public static GameObject Child (Transform parent, string name, string tag = null)
	{
		GameObject child = new GameObject (name);
		// The parent setter keeps the world position, the origin, so the child meets its parent's
		// origin only because roots are still there while built.
		child.transform.parent = parent;
		if (tag != null) {
			child.tag = tag;
			child.AddComponent<Collider> ();
		}
		return child;
	}

	static Transform Hidden (Transform parent, string name)
	{
		GameObject child = Child (parent, name);
		// Inactive subtrees are skipped by GameObject.Find and by Host.Step until reactivated.
		child.SetActive (false);
		return child.transform;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static Transform Prefab (string name)
	{
		// A registered bare object serves as the prefab; its copies are named with (Clone), e.g.
		// Blood(Clone), which the tests find.
		return new GameObject (name).transform;
	}

	// A fighter's root: its script, an Animator and the AudioSource its sounds share.
	static T Fighter<T> (string name) where T : MonoBehaviour, new()
	{
		GameObject root = new GameObject (name);
		T script = root.AddComponent<T> ();
		root.AddComponent<Animator> ();
		root.AddComponent<AudioSource> ();
		return script;
	}

	public static UITriger UI (int killsInLevel)
	{
		UITriger ui = new GameObject ("UIController").AddComponent<UITriger> ();
		ui.killsInLevel = killsInLevel;
		ui.winDialog = Hidden (ui.transform, "WinDialog");
		ui.loseDialog = Hidden (ui.transform, "LoseDialog");
		return ui;
	}

	public static NinjaController Player (UITriger ui)
	{
		NinjaController ninja = Fighter<NinjaController> ("Player");
		GameObject root = ninja.gameObject;
		ninja.animator = root.GetComponent<Animator> ();
		root.AddComponent<Rigidbody> ().isKinematic = true;
		ninja.rotationSpeed = 90;
		ninja.forceUp = 5;
		ninja.playerHealth = 500;
		ninja.soldiers = new Transform[0];
		ninja.sowrdSwing = Clip ("swing");
		ninja.sowrdSlash = Clip ("slash");
		ninja.sowrdAnimalCombo = Clip ("combo");
		ninja.deathSound = Clip ("death");
		// Player children by index: 0 AimPoint, 1 Camera, 2 Sword, 3 PlayerHealth, 4
		// HealthDisplay, 5 Body; childCount - 2 is therefore HealthDisplay.
		Child (Child (root.transform, "AimPoint").transform, "AimTarget");
		Transform camera = Child (root.transform, "Camera").transform;
		camera.localPosition = new Vector3 (0, 2.4f, -3.38f);
		camera.localEulerAngles = new Vector3 (13, 0, 0);
		ReducePowerPlayer sword = Child (root.transform, "Sword").AddComponent<ReducePowerPlayer> ();
		Child (sword.transform, "BloodPoint");
		sword.powerReduce = 25;
		sword.bloodSplater = Prefab ("Blood");
		sword.clawEffect = Prefab ("Claw");
		sword.bloodSplaterBig = Prefab ("BigBlood");
		Child (root.transform, "PlayerHealth", "PlayerHealth");
		// The tests expect the Bar's localScale.x to show the share of health left, e.g. 0.5 once
		// health falls from 500 to 250.
		Child (Hidden (root.transform, "HealthDisplay"), "Bar");
		Child (root.transform, "Body");
		ninja.jumpButton = Child (ui.transform, "JumpButton").AddComponent<Button> ();
		ninja.attackButton = Hidden (ui.transform, "AttackButton").gameObject.AddComponent<Button> ();
		ninja.stabButton = Hidden (ui.transform, "StabButton").gameObject.AddComponent<Button> ();
		return ninja;
	}

	public static EnemyNinja Enemy ()
	{
		EnemyNinja enemy = Fighter<EnemyNinja> ("EnemyNinja");
		GameObject root = enemy.gameObject;
		enemy.enemyAnime = root.GetComponent<Animator> ();
		enemy.enemyHealth = 100;
		enemy.sowrdSwing = Clip ("swing");
		enemy.sowrdSlash = Clip ("slash");
		enemy.deathSound = Clip ("death");
		// Enemy children: 0 ninjaSense, 1 ninjaAttack, 2 EnemyHealth, 3 HealthBar, 4 Sword, 5
		// Body, 6 Shadow.
		Child (root.transform, "ninjaSense", "ninjaSense");
		Child (root.transform, "ninjaAttack", "ninjaAttack");
		Child (root.transform, "EnemyHealth", "EnemyHealth");
		Child (Hidden (root.transform, "HealthBar"), "Bar");
		ReducePowerEnemy sword = Child (root.transform, "Sword").AddComponent<ReducePowerEnemy> ();
		Child (sword.transform, "BloodPoint");
		sword.powerReduce = 50;
		sword.bloodSplater = Prefab ("Blood");
		Child (root.transform, "Body");
		Child (root.transform, "Shadow");
		return enemy;
	}

	public static SoldierAI Soldier ()
	{
		SoldierAI soldier = Fighter<SoldierAI> ("Soldier");
		GameObject root = soldier.gameObject;
		soldier.soldierAnime = root.GetComponent<Animator> ();
		soldier.bulletSound = Clip ("gunshot");
		soldier.deathSound = Clip ("death");
		Transform bone = root.transform;
		// Adds Bone children along this index path until each index exists and renames the node
		// reached AimBone; at index 2 on a fresh Bone, three are added and the third is taken. The
		// chain is child 0, then 1 BulletSpawn, 2 Gun, 5 Stab.
		foreach (int index in new [] { 0, 0, 0, 2, 0, 2, 0, 0, 0, 0, 0 }) {
			while (bone.childCount <= index)
				Child (bone, "Bone");
			bone = bone.GetChild (index);
		}
		bone.name = "AimBone";
		soldier.bulletSpawnPoint = Child (root.transform, "BulletSpawn").transform;
		Child (root.transform, "Gun");
		Child (root.transform, "SoldierView", "SoldierView");
		Child (root.transform, "SoldierBackStab", "SoldierBackStab");
		Child (root.transform, "Stab", "Stab");
		Hidden (root.transform, "HealthDisplay");
		Child (root.transform, "Body");
		// The template is its own root; the tests find each fired copy as the soldier's last
		// child.
		bulletMover bullet = new GameObject ("Bullet").AddComponent<bulletMover> ();
		bullet.powerReduce = 100;
		bullet.bloodSplater = Prefab ("Blood");
		soldier.bullet = bullet.transform;
		return soldier;
	}

	// name is LION, Gorilla, FOX or RHINOCEROS; every animal runs the Lion script.
	public static Lion Animal (string name)
	{
		GameObject root = new GameObject (name) { tag = "animal" };
		Lion lion = root.AddComponent<Lion> ();
		lion.lionAnime = root.AddComponent<Animator> ();
		// So layer 0 reports idle rather than Default, which an unplayed layer reports.
		lion.lionAnime.Play ("idle", 0);
		Child (root.transform, "HealthArea", "HealthArea");
		Child (root.transform, "AttackArea", "AttackArea");
		Child (root.transform, "senseArea", "senseArea");
		Child (root.transform, "Body");
		Child (root.transform, "Shadow");
		return lion;
	}
}
