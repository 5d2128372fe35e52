// The engine's part for one level, as its scene would have it: the level's objects with the game's
// scripts on them, then the frames and the events that a player's moves and taps would cause.
using System;
using UnityEngine;
using UnityEngine.UI;

var player = new GameObject("player");
player.AddComponent<Rigidbody>();
player.AddComponent<Animator>();
player.AddComponent<AudioSource>();

// The button starts hidden, with both Image and Button disabled; the player's thiefdetect shows it
// and hides it as the player enters and leaves a thief's range.
var button = new GameObject("attack button");
button.AddComponent<Image>().enabled = false;
button.AddComponent<Button>().enabled = false;
player.AddComponent<thiefdetect>().attackbtn = button;

// The attack script sits on the button object, and noofplayers matches the three thieves made
// below.
var attack = button.AddComponent<attacktheif>();
attack.noofplayers = 3;
attack.player = player;
attack.gunshoot = new AudioClip { name = "gunshoot" };
attack.dogbark = new AudioClip { name = "dogbark" };
attack.dogNormal = new GameObject("dog");
attack.dogAttack = new GameObject("attacking dog");
attack.dogAttack.AddComponent<AudioSource>();
attack.dogAttack.SetActive(false);
attack.levelcompleteGUI = new GameObject("level complete GUI");
attack.levelcompleteGUI.SetActive(false);

// Builds thief n at x = 10n (thief2 at (20, 0, 5)), chasing the player; the marker is its first
// child, and its blood object starts hidden.
GameObject Thief(int number, out GameObject blood)
{
	var thief = new GameObject("thief" + number);
	thief.tag = "theifmain";
	thief.transform.position = new Vector3(10 * number, 0, 5);
	thief.AddComponent<Collider>();
	thief.AddComponent<Animator>();
	thief.AddComponent<NavMeshAgent>();
	thief.AddComponent<FollowTarget>().target = player.transform;
	new GameObject("marker").transform.SetParent(thief.transform);
	blood = new GameObject("blood" + number);
	blood.SetActive(false);
	return thief;
}
var thieves = new[] { Thief(1, out attack.blood1), Thief(2, out attack.blood2), Thief(3, out attack.blood3) };
attack.player1 = thieves[0];
attack.player2 = thieves[1];
attack.player3 = thieves[2];

var dog = attack.dogNormal;
var doganim = dog.AddComponent<Animator>();
dog.AddComponent<NavMeshAgent>();
dog.AddComponent<FollowTarget>().target = player.transform;
dog.AddComponent<dogdetect>().theif = thieves[0];
// followenemy is added after FollowTarget, so its Update runs later in each frame, and whenever it
// sets a destination that one stands.
var chase = dog.AddComponent<followenemy>();
chase.player1 = thieves[0];
chase.player2 = thieves[1];
chase.player3 = thieves[2];
chase.my_player = thieves[0].transform;

var label = new GameObject("timer").AddComponent<Text>();
var timer = label.gameObject.AddComponent<timeleft>();
timer.timerLabel = label;
timer.time = 60;
timer.levelfailedtext = new GameObject("level failed text");
timer.levelfailedtext.SetActive(false);

// Steps seconds × 10 frames of 0.1 s each and prints the timer only when a frame changes it; once
// timeScale is 0 the frames still run but Time.time stops.
void Play(float seconds)
{
	for (int frame = 0; frame < seconds * 10; frame++)
	{
		var shown = label.text;
		Engine.Frame(0.1f);
		if (label.text != shown)
			Console.WriteLine("Timer " + label.text);
	}
}

Play(1);
for (int i = 0; i < thieves.Length; i++)
{
	var range = new GameObject("range" + (i + 1));
	range.tag = "theifRange" + (i + 1);
	Console.WriteLine("Player walks into " + range.tag);
	player.transform.position = thieves[i].transform.position;
	// Triggers are delivered by hand; the range tag ends in the thief's number, which thiefdetect
	// stores under playerinrange.
	player.SendMessage("OnTriggerEnter", range.AddComponent<Collider>());
	Play(1);
	Console.WriteLine("Attack button shown: " + button.GetComponent<Button>().enabled + "; dog heads for " + dog.GetComponent<NavMeshAgent>().destination);
	Console.WriteLine("Player taps attack");
	attack.OnAttack();
	Play(1);
	player.SendMessage("OnTriggerExit", range.GetComponent<Collider>());
	// Only thief1 is dogdetect's target, and its own collider carries the theifmain tag that the
	// dog reacts to.
	if (i == 0)
	{
		Console.WriteLine("Dog reaches thief1");
		dog.SendMessage("OnTriggerEnter", thieves[0].GetComponent<Collider>());
	}
	Play(2);
}
// Taps fall at 2, 6 and 10 s of game time; five more seconds reach 18 s, past the point about five
// seconds after the last tap when level complete shows and time stops.
Play(5);

foreach (var thief in thieves)
	Console.WriteLine(thief.name + " dead: " + thief.GetComponent<Animator>().GetBool("isdeath"));
Console.WriteLine("Dog eating: " + doganim.GetBool("iseat") + "; attacking dog shown: " + attack.dogAttack.activeSelf);
Console.WriteLine("Level complete GUI shown: " + attack.levelcompleteGUI.activeSelf + "; time scale " + Time.timeScale + "; audio paused: " + AudioListener.pause);
