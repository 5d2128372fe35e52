/*
 * Exercises the game's scripts on the UnityEngine types defined for them. Each test builds only
 * the objects a script reads, steps game time with Engine.Frame, delivers trigger and click events
 * with SendMessage, and then checks animator flags, active objects, PlayerPrefs, time scale and
 * printed output. Because the engine's state is static, the constructor clears it before each
 * test. Printed reads back the sound, URL and level-load lines that the engine writes to the
 * console.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit creates a new instance for each test, so the constructor below resets the engine and
/// captures output before every test.
/// </summary>
public class GameTests
{
	StringWriter output = new StringWriter();

	public GameTests()
	{
		Engine.Reset();
		Console.SetOut(output);
	}

	/// <summary>
	/// Counts how often the text appears anywhere in the captured output by splitting on it: two
	/// gunshoot lines give three pieces, so the result is 2.
	/// </summary>
	int Printed(string line) { return output.ToString().Split(line).Length - 1; }

	/// <summary>
	/// Makes a new object whose name and tag are both the given tag; the scripts receive its
	/// Collider as the other side of a trigger event.
	/// </summary>
	static Collider Trigger(string tag)
	{
		var other = new GameObject(tag);
		other.tag = tag;
		return other.AddComponent<Collider>();
	}

	static GameObject AttackButton(bool shown)
	{
		var button = new GameObject("attack");
		button.AddComponent<Image>().enabled = shown;
		button.AddComponent<Button>().enabled = shown;
		return button;
	}

	static string Shown(GameObject button) { return button.GetComponent<Image>().enabled + " " + button.GetComponent<Button>().enabled; }

	static GameObject Player()
	{
		var player = new GameObject("player");
		player.AddComponent<thiefdetect>().attackbtn = AttackButton(false);
		Engine.Frame(0.1f);
		return player;
	}

	[Fact]
	public void ThiefRangeShowsAttackButtonAndStoresItsNumber()
	{
		// Time is frozen and audio paused before the player's first frame, and the asserts below
		// expect thiefdetect's Start to undo both.
		Time.timeScale = 0;
		AudioListener.pause = true;
		var player = Player();
		var button = player.GetComponent<thiefdetect>().attackbtn;
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		var range = Trigger("theifRange3");
		player.SendMessage("OnTriggerEnter", range);
		Assert.Equal("True True", Shown(button));
		Assert.Equal(3, PlayerPrefs.GetInt("playerinrange"));
		// Leaving the range hides the button again but keeps the stored range number.
		player.SendMessage("OnTriggerExit", range);
		Assert.Equal("False False", Shown(button));
		Assert.Equal(3, PlayerPrefs.GetInt("playerinrange"));
	}

	[Fact]
	public void OtherTagLeavesAttackButtonAndRangeAlone()
	{
		var player = Player();
		var button = player.GetComponent<thiefdetect>().attackbtn;
		// A thief's own tag and a stay event must neither show the button nor store a number, and
		// an exit from an obs object must not hide the button.
		player.SendMessage("OnTriggerEnter", Trigger("theifmain"));
		player.SendMessage("OnTriggerStay", Trigger("theifmain"));
		Assert.Equal("False False", Shown(button));
		Assert.Equal(0, PlayerPrefs.GetInt("playerinrange"));
		player.SendMessage("OnTriggerEnter", Trigger("theifRange1"));
		player.SendMessage("OnTriggerExit", Trigger("obs"));
		Assert.Equal("True True", Shown(button));
	}

	/// <summary>Thief 2 is in range and the attack button is tapped.</summary>
	static attacktheif ShootThief(int noofplayers)
	{
		// Of the thieves, only thief 2 and blood2 are built, because playerinrange is set to 2
		// below and the other thief fields stay null.
		var attack = AttackButton(true).AddComponent<attacktheif>();
		attack.noofplayers = noofplayers;
		attack.player = new GameObject("player");
		attack.player.AddComponent<Animator>();
		attack.player.AddComponent<AudioSource>();
		attack.player2 = new GameObject("thief2");
		attack.player2.AddComponent<Animator>();
		attack.player2.AddComponent<NavMeshAgent>();
		attack.player2.AddComponent<FollowTarget>().target = attack.player.transform;
		new GameObject("marker").transform.SetParent(attack.player2.transform);
		attack.blood2 = new GameObject("blood2");
		attack.blood2.SetActive(false);
		attack.dogNormal = new GameObject("dog");
		attack.dogAttack = new GameObject("attacking dog");
		attack.dogAttack.AddComponent<AudioSource>();
		attack.dogAttack.SetActive(false);
		attack.levelcompleteGUI = new GameObject("level complete");
		attack.levelcompleteGUI.SetActive(false);
		attack.gunshoot = new AudioClip { name = "gunshoot" };
		attack.dogbark = new AudioClip { name = "dogbark" };
		PlayerPrefs.SetInt("playerinrange", 2);
		// Runs each Start and sets Time.time to 0.25, so the calls that OnAttack schedules fall
		// due relative to 0.25.
		Engine.Frame(0.25f);
		attack.OnAttack();
		return attack;
	}

	[Fact]
	public void AttackShootsThiefInRangeAndItDies()
	{
		var attack = ShootThief(2);
		// Still in range, the button shows again and is tapped: the same thief isn't counted twice.
		attack.OnAttack();
		var thief = attack.player2;
		var playeranim = attack.player.GetComponent<Animator>();
		Assert.Equal("False False", Shown(attack.gameObject));
		Assert.False(thief.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(playeranim.GetBool("isshoot"));
		Assert.False(thief.GetComponent<FollowTarget>().enabled);
		Assert.True(attack.blood2.activeSelf);
		// Two taps give only one shot sound right away; the second sound comes with the death, in
		// the frame that reaches 1.0.
		Assert.Equal(1, Printed("plays gunshoot"));
		// Time reaches 0.75 and the blood still shows; the next frame takes time to 1.0, when the
		// delayed calls have run.
		Engine.Frame(0.5f);
		Assert.True(attack.blood2.activeSelf);
		Engine.Frame(0.25f);
		Assert.Equal(2, Printed("plays gunshoot"));
		Assert.False(attack.blood2.activeSelf);
		Assert.Equal(1, Printed("attacking dog plays dogbark"));
		Assert.True(thief.GetComponent<Animator>().GetBool("isdeath"));
		Assert.False(playeranim.GetBool("isshoot"));
		// With noofplayers 2 and one thief shot, the normal dog is back and the attacking dog is
		// hidden.
		Assert.True(attack.dogNormal.activeSelf);
		Assert.False(attack.dogAttack.activeSelf);
	}

	[Fact]
	public void LastThiefBringsAttackDogAndLevelComplete()
	{
		var attack = ShootThief(1);
		// One shot thief meets noofplayers 1, so by time 1.25 the attacking dog has replaced the
		// normal one.
		Engine.Frame(1);
		Assert.False(attack.dogNormal.activeSelf);
		Assert.True(attack.dogAttack.activeSelf);
		// At 4.75 the GUI is still hidden; at 5.25 it shows, and time and audio are stopped.
		Engine.Frame(3.5f);
		Assert.False(attack.levelcompleteGUI.activeSelf);
		Engine.Frame(0.5f);
		Assert.True(attack.levelcompleteGUI.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
	}

	static followenemy Dog()
	{
		var dog = new GameObject("dog");
		dog.AddComponent<NavMeshAgent>();
		var follow = dog.AddComponent<followenemy>();
		follow.player4 = new GameObject("thief4");
		follow.player4.transform.position = new Vector3(1, 0, 2);
		PlayerPrefs.SetInt("playerinrange", 4);
		Engine.Frame(0.1f);
		return follow;
	}

	[Fact]
	public void DogHeadsForThiefInRangeAndFollowsIt()
	{
		var follow = Dog();
		Assert.Equal(new Vector3(1, 0, 2), follow.GetComponent<NavMeshAgent>().destination);
		// Moving the thief changes the destination only on the next frame, when Update reads the
		// position again.
		follow.player4.transform.Translate(0, 0, 3);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(1, 0, 5), follow.GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void RangeOutsideOneToFiveKeepsDogsTarget()
	{
		var follow = Dog();
		// Range 6 is outside one to five, so the destination set for thief 4 stays.
		PlayerPrefs.SetInt("playerinrange", 6);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(1, 0, 2), follow.GetComponent<NavMeshAgent>().destination);
	}

	static FollowTarget Follower(GameObject target)
	{
		var follower = new GameObject("follower");
		follower.AddComponent<NavMeshAgent>();
		var follow = follower.AddComponent<FollowTarget>();
		follow.target = target.transform;
		Engine.Frame(0.1f);
		return follow;
	}

	[Fact]
	public void FollowerSendsItsAgentToTarget()
	{
		var target = new GameObject("target");
		var follow = Follower(target);
		target.transform.Translate(2, 0, 1);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(2, 0, 1), follow.GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void DisabledFollowerKeepsDestination()
	{
		var target = new GameObject("target");
		var follow = Follower(target);
		// Engine.Frame skips disabled behaviours, so the destination stays at the origin even
		// after the target moves.
		follow.enabled = false;
		target.transform.Translate(2, 0, 1);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(0, 0, 0), follow.GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void DogReachingThiefEatsAndStops()
	{
		var dog = new GameObject("dog");
		var anim = dog.AddComponent<Animator>();
		dog.AddComponent<NavMeshAgent>();
		var follow = dog.AddComponent<FollowTarget>();
		var detect = dog.AddComponent<dogdetect>();
		detect.theif = new GameObject("thief");
		detect.theif.AddComponent<Animator>();
		follow.target = detect.theif.transform;
		Engine.Frame(0.1f);
		// A trigger tagged as a thief makes the dog start eating and stop following.
		dog.SendMessage("OnTriggerEnter", Trigger("theifmain"));
		Assert.True(anim.GetBool("iseat"));
		Assert.False(follow.enabled);
	}

	/// <summary>The detector's trigger, the dog, and an opponent that can walk into the trigger.</summary>
	static enemydetect Detector()
	{
		// The opponent is itself the trigger object, so its tag is Opponent and its collider is
		// what enters the detector.
		var detect = new GameObject("detector").AddComponent<enemydetect>();
		detect.dog = new GameObject("dog");
		detect.dog.AddComponent<Animator>();
		detect.opponent = Trigger("Opponent").gameObject;
		detect.opponent.AddComponent<Animator>();
		Engine.Frame(0.1f);
		return detect;
	}

	static bool Attacked(enemydetect detect)
	{
		// An attack counts only when the dog's attack flag and the opponent's death flag are both
		// set.
		return detect.dog.GetComponent<Animator>().GetBool("attack") && detect.opponent.GetComponent<Animator>().GetBool("isdeath");
	}

	[Fact]
	public void OpponentEnteringIsAttackedByDog()
	{
		var detect = Detector();
		detect.gameObject.SendMessage("OnTriggerEnter", detect.opponent.GetComponent<Collider>());
		Assert.True(Attacked(detect));
		Assert.Equal(1, Printed("Oppenent detect"));
	}

	[Fact]
	public void OpponentInsideIsNotAttackedAgainUntilItLeaves()
	{
		var detect = Detector();
		var opponent = detect.opponent.GetComponent<Collider>();
		// After a stay event, an enter does not attack; only after an exit does the next enter
		// attack.
		detect.gameObject.SendMessage("OnTriggerStay", opponent);
		detect.gameObject.SendMessage("OnTriggerEnter", opponent);
		Assert.False(Attacked(detect));
		detect.gameObject.SendMessage("OnTriggerExit", opponent);
		detect.gameObject.SendMessage("OnTriggerEnter", opponent);
		Assert.True(Attacked(detect));
	}

	[Fact]
	public void TimerCountsDownAndFailsPastZero()
	{
		var label = new GameObject("timer").AddComponent<Text>();
		var timer = label.gameObject.AddComponent<timeleft>();
		timer.timerLabel = label;
		timer.levelfailedtext = new GameObject("level failed");
		timer.levelfailedtext.SetActive(false);
		// The label is checked after three 1 s frames, then 59 s more, then 1 s more; only that
		// last frame shows the failed text and stops time and audio.
		timer.time = 62;
		Engine.Frame(1);
		Engine.Frame(1);
		Engine.Frame(1);
		Assert.Equal("1:00", label.text);
		Engine.Frame(59);
		Assert.Equal("0:59", label.text);
		Assert.False(timer.levelfailedtext.activeSelf);
		Engine.Frame(1);
		Assert.True(timer.levelfailedtext.activeSelf);
		Assert.True(AudioListener.pause);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LoadingLoadsStoredLevelAfterTwoSeconds()
	{
		PlayerPrefs.SetString("leveltoload", "level2");
		new GameObject("loading").AddComponent<loadingscript>();
		// Time reaches 0.5, then 2.0 with nothing loaded, then 2.5 with the stored level loaded.
		Engine.Frame(0.5f);
		Engine.Frame(1.5f);
		Assert.Equal(0, Printed("Loading level"));
		Engine.Frame(0.5f);
		Assert.Equal(1, Printed("Loading level level2"));
	}

	[Fact]
	public void FeedbackClickOpensStorePage()
	{
		new GameObject("feedback").AddComponent<feedback>().gameObject.SendMessage("OnMouseDown");
		Assert.Equal(1, Printed("Opening URL https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void LightBlinksEveryHalfSecond()
	{
		var lamp = new GameObject("lamp");
		var light = lamp.AddComponent<Light>();
		lamp.AddComponent<BlinkLights>();
		// Time reaches 0.25 and 0.5 with the light off, 0.75 with it on, and 1.25 with it off
		// again.
		Engine.Frame(0.25f);
		Assert.False(light.enabled);
		Engine.Frame(0.25f);
		Assert.False(light.enabled);
		Engine.Frame(0.25f);
		Assert.True(light.enabled);
		Engine.Frame(0.5f);
		Assert.False(light.enabled);
	}

	[Fact]
	public void ArrowMovesDownThenTurnsAtUpAndDownTriggers()
	{
		var arrow = new GameObject("arrow");
		arrow.AddComponent<movearoow>();
		// One 0.1 s frame moves the arrow to z -0.09, and the output holds one (0.0, 0.0, 0.0)
		// line in Vector3's one-decimal format.
		Engine.Frame(0.1f);
		Assert.Equal(-0.09f, arrow.transform.position.z, 4);
		Assert.Equal(1, Printed("(0.0, 0.0, 0.0)"));
		// After the up trigger, two frames add 0.18, so the arrow moves the other way at the same
		// pace; the down trigger's frame brings it back to 0.
		arrow.SendMessage("OnTriggerEnter", Trigger("up"));
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Assert.Equal(0.09f, arrow.transform.position.z, 4);
		arrow.SendMessage("OnTriggerEnter", Trigger("down"));
		Engine.Frame(0.1f);
		Assert.Equal(0f, arrow.transform.position.z, 4);
	}

	[Fact]
	public void IdleFlagFollowsPlayerSpeedAndObstaclesPushBack()
	{
		var player = new GameObject("player");
		var body = player.AddComponent<Rigidbody>();
		var anim = player.AddComponent<Animator>();
		player.AddComponent<playerspeed>().player = player;
		Engine.Frame(0.1f);
		Assert.True(anim.GetBool("Isidle"));
		// Isidle follows the body's velocity: true at rest, false once it moves.
		body.velocity = new Vector3(0, 0, 2);
		Engine.Frame(0.1f);
		Assert.False(anim.GetBool("Isidle"));
		// Together, the obs enter and stay events leave the player at z -2.
		player.SendMessage("OnTriggerEnter", Trigger("obs"));
		player.SendMessage("OnTriggerStay", Trigger("obs"));
		Assert.Equal(new Vector3(0, 0, -2), player.transform.position);
	}
}
