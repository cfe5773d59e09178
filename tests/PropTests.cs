using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using Act = characterController.action;
using Obj = objectActivityController.objState;
using State = gameStates.player;

public class PropTests
{
	static Obj StateOf(GameObject go) { return go.GetComponent<objectActivityController>().curObjState; }

	/// <summary>The prop of that name (not the sound object of the same name).</summary>
	static GameObject Named(string name)
	{
		return Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().First(t => t.name == name && t.root.GetComponent<soundController>() == null).gameObject;
	}

	/// <summary>Taps a prop where the main camera shows it.</summary>
	static void TapOn(GameObject prop)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(prop.transform.position);
		Host.Tap(p.x, p.y);
	}

	/// <summary>A first run straight into a level (its first frame run).</summary>
	static void LoadLevel(string level)
	{
		Play.FirstRun();
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>The level loaded, its notes tapped away, the opening pan over.</summary>
	static void InLevel(string level)
	{
		LoadLevel(level);
		Type("tap 512 384", "tap 512 384");
		FramesWhile(() => gameStates.gameState != State.play);
		// s1lvl2's rocket tip shows in play and holds flicks until it is tapped.
		if (messageController.showingRocketTutorial) Type("wait 4", "tap 512 384");
		Play.Printed();
	}

	/// <summary>The rocket menu turned back to a rocket and accepted.</summary>
	static void Fit(int rocket)
	{
		Type("tap 250 718");
		for (int i = 0; i < (8 - rocket) % 8; i++) Type("swipe 400 384 800 384", "wait 0.5");
		Type("tap 919 60", "wait 0.5");
	}

	[Fact]
	public void P1_PigBurpPushesWheelIntoPadSheepJumpsAndSettlesMoundLaunchesHedgehog()
	{
		InLevel("s1lvl1");
		GameObject pig = Named("pig"), wheel = Named("wagonWheel"), sheep = Named("sheep"), hedgehog = Named("hedgehog");

		FramesWhile(() => !Sound("hedgehog").isPlaying, 120);
		Engine.Frame();
		Assert.InRange(hedgehog.rigidbody.velocity.y, 7, 8);

		// The sheep first: the fire cracker's shrapnel flies far.
		pushDirectionController jump = sheep.GetComponent<pushDirectionController>();
		float y = sheep.transform.position.y;
		TapOn(sheep);
		Assert.True(Sound("sheep").isPlaying && jump.isFanOn && sheep.animation.IsPlaying("sheepJump"));
		Assert.InRange(sheep.transform.position.y - y, 0.8f, 1);
		FramesWhile(() => jump.isFanOn, 60);
		Engine.Frame();
		Assert.True(sheep.animation.IsPlaying("sheepIdle"));
		Assert.True(sheep.transform.position.y <= y);

		TapOn(pig);
		Assert.True(Sound("burp").isPlaying && pig.animation.IsPlaying("pigBurp"));
		Assert.True(pig.transform.Find("burpParticles").particleEmitter.emit);
		Assert.False(wheel.rigidbody.isKinematic);
		Assert.True(wheel.rigidbody.velocity.y > 0 && wheel.rigidbody.velocity.x == 0);
		// Out of the stream into the pad, turned 90 degrees: 300 to the left for one 0.02 s step.
		FramesWhile(() => wheel.rigidbody.velocity.x == 0, 60);
		Assert.Equal(-6, wheel.rigidbody.velocity.x, 2);
		Type("wait 1.5");
		Assert.True(pig.animation.IsPlaying("pigIdle"));
		Assert.False(pig.transform.Find("burpParticles").particleEmitter.emit);
	}

	[Fact]
	public void P2_RopeBuildsBurnsByParticleAndByRocketSnapsFadesHidesAndDropsItsWeight()
	{
		InLevel("s1lvl1");
		ropeMaker rope = Named("ropeStarterNew").GetComponent<ropeMaker>();
		LineRenderer line = rope.GetComponent<LineRenderer>();
		Transform slider = Named("ropeSlider").transform;
		GameObject weight = Named("weight50");
		// 3.9 units at 1.5 a unit: 5 points, the anchor and four pieces, the last on the weight.
		ropeBurn[] pieces = rope.GetComponentsInChildren<ropeBurn>();
		Assert.Equal(5, line.positions.Length);
		Assert.Equal(4, pieces.Length);
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal("ropePiece", pieces[i].tag);
			Assert.Same(i == 0 ? rope.rigidbody : pieces[i - 1].rigidbody, pieces[i].GetComponent<CharacterJoint>().connectedBody);
			Assert.Equal(pieces[i].transform.position, line.positions[i + 1]);
		}
		Assert.Equal(weight.transform.position, pieces[3].transform.position);
		Assert.Same(pieces[3].rigidbody, weight.GetComponent<CharacterJoint>().connectedBody);
		float x = slider.position.x;
		Engine.Frame();
		Assert.NotEqual(x, slider.position.x);

		TapOn(Named("pigFire"));
		FramesWhile(() => !rope.burnNow, 60);
		Assert.True(Sound("ropeFlame").isPlaying && pieces.Any(p => p.burnClone.active));
		Assert.Equal(Obj.active, StateOf(rope.gameObject));
		FramesWhile(() => rope.burnNow, 15);
		Assert.True(rope.isSnapped);
		Type("wait 1");
		Assert.InRange(line.startColor.a, 0.3f, 0.7f);
		FramesWhile(() => rope.rope, 60);
		Engine.Frame();
		Assert.False(line.enabled);
		Assert.True(pieces.All(p => !p.gameObject.active && !p.burnClone.active));
		Assert.Equal(Obj.lose, StateOf(rope.gameObject));
		x = slider.position.x;
		FramesWhile(() => !Sound("heavyMetalSound").isPlaying, 30);
		Assert.Equal(x, slider.position.x);
		Assert.Null(weight.GetComponent<HingeJoint>());
		Assert.True(!weight.rigidbody.isKinematic && weight.rigidbody.velocity.y < 0);

		InLevel("s1lvl1");
		rope = Named("rope").GetComponent<ropeMaker>();
		weight = Named("weight");
		Type("swipe 512 384 262 634");
		FramesWhile(() => !rope.burnNow, 60);
		Assert.Equal(Act.flying, characterController.curAction);
		Assert.True(Sound("ropeFlame").isPlaying);
		FramesWhile(() => !Sound("hitMetalCageNoBreak").isPlaying, 200);
		Assert.InRange(weight.transform.position.y, -3, 0);
		Assert.True(weight.rigidbody.velocity.y < 0);

		// A chain to an end one unit away: the anchor and one piece, on the end.
		GameObject chain = new GameObject("chain");
		chain.active = false;
		chain.AddComponent<Rigidbody>().isKinematic = true;
		chain.AddComponent<LineRenderer>();
		chain.AddComponent<objectActivityController>();
		GameObject end = new GameObject("chainEnd");
		end.transform.position = new Vector3(0, -1, 0);
		end.AddComponent<Rigidbody>();
		ropeMaker maker = chain.AddComponent<ropeMaker>();
		maker.endTarget = end.transform;
		maker.isChain = true;
		maker.chainTexture = new Material();
		Play.Printed();
		chain.active = true;
		Engine.Frame();
		Assert.DoesNotContain("Exception", Play.Printed());
		Assert.Equal(2, chain.GetComponent<LineRenderer>().positions.Length);
		Assert.Equal(end.transform.position, end.GetComponent<CharacterJoint>().connectedBody.transform.position);
	}

	[Fact]
	public void P3_SliderDragsWithinItsLimitsMovesItsTargetAndComesBackAutoSliderSwings()
	{
		InLevel("s1lvl2");
		Transform bar = Named("sliderBar").transform, pad = Named("accelerator").transform, board = Named("swingBoard").transform;
		GameObject plank = Named("woodPlank");
		// A second slider below, with its own hit box, stays put while the first is dragged.
		GameObject other = (GameObject)Object.Instantiate(bar.gameObject, bar.position + new Vector3(0, -3, 0), Quaternion.identity);
		other.GetComponent<sliderControls>().sliderHitBox = (GameObject)Object.Instantiate(Named("sliderHitBox"));
		Object.Destroy(other.GetComponent<targetTransformController>());
		Engine.Frame();
		Vector3 p = Camera.main.WorldToScreenPoint(bar.position);
		Host.Swipe(p.x, p.y, p.x + 150, p.y);
		Assert.Equal(10.5f, other.transform.position.x);
		// 150 px is 3.9 units; the bar stops at 12.5 and the pad follows it by as much.
		Assert.Equal(12.5f, bar.position.x);
		Assert.Equal(22, pad.position.x, 3);
		Assert.True(bar.renderer.material.color.g > 0.9f);
		// The pad came over the plank and pushed it (acceleratorController) off its hinge
		// (woodPlankController: no collider once the joint breaks).
		Assert.Null(plank.GetComponent<HingeJoint>());
		Assert.False(plank.collider.enabled);
		Assert.True(plank.rigidbody.velocity.x > 1);
		Type("wait 1");
		Assert.Equal(Color.red, bar.renderer.material.color);
		Type("wait 1");
		Assert.Equal(10.5f, bar.position.x);
		Assert.Equal(20, pad.position.x, 3);

		float x = board.position.x;
		Type("wait 0.5");
		Assert.NotEqual(x, board.position.x);
		Assert.InRange(board.position.x, 18, 22);

		// A link on the scale of a child of a scaled parent: unchanged, it moves nothing.
		GameObject parent = new GameObject("scaledParent"), child = new GameObject("scaleLink"), target = new GameObject("linkTarget");
		parent.transform.localScale = new Vector3(2, 2, 2);
		child.transform.parent = parent.transform;
		targetTransformController link = child.AddComponent<targetTransformController>();
		link.thisTransform = targetTransformController.transformType.scale;
		link.targetTransformObj = target;
		link.targetTransformMin = -10;
		link.targetTransformMax = 10;
		link.magnitudeDivider = 1;
		link.axisDirection = 1;
		Type("wait 0.2");
		Assert.Equal(Vector3.zero, target.transform.position);
	}

	[Fact]
	public void P4_HittingTheCageFreesTheFriendWhoJumpsThenRunsAndCountsTheCageOff()
	{
		InLevel("s1lvl1");
		friendController friend = Play.Find<friendController>();
		Assert.Equal(1, cameraMain.totalCages);
		Type("swipe 512 384 814 686");
		FramesWhile(() => friend.transform.parent != null, 90);
		Assert.Equal(0, cameraMain.totalCages);
		Assert.Null(GameObject.Find("cage"));
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(friendController.friendAnimate.free, friend.curFriendAnim);
		Assert.True(friend.animation.IsPlaying("friendFree") && friend.collider.isTrigger);
		Assert.True(friend.rigidbody.velocity.y > 3);
		Assert.True(GameObject.Find("friendHappy(Clone)").particleEmitter.emit);
		Type("wait 1.5");
		Assert.Equal(friendController.friendAnimate.runAway, friend.curFriendAnim);
		Assert.True(friend.rigidbody.isKinematic && friend.animation.IsPlaying("friendRun"));
		Assert.Equal(-6, friend.transform.position.z);
		Assert.False(GameObject.Find("friendHappy(Clone)").particleEmitter.emit);
	}

	[Fact]
	public void P5_WeaselPullsTheSiloLeverCornPoursAndThePileGrowsThreeSecondsLaterUntilItStopsThePour()
	{
		InLevel("s1lvl2");
		GameObject silo = Named("silo");
		Transform pile = Named("cornPile").transform;
		Assert.Equal(Vector3.zero, pile.localScale);
		Assert.Equal(Obj.lose, StateOf(silo));
		Type("swipe 512 384 760 184");
		FramesWhile(() => !Sound("siloCornPour").isPlaying, 60);
		float poured = Time.time;
		Assert.True(Named("siloLever").animation.IsPlaying("leverPush"));
		Assert.True(GameObject.Find("siloCorn(Clone)").particleEmitter.emit);
		Engine.Frame();
		Assert.Equal(Obj.active, StateOf(silo));
		FramesWhile(() => pile.localScale == Vector3.zero, 150);
		Assert.InRange(Time.time - poured, 3, 3.1f);
		Type("wait 2");
		Assert.Equal(new Vector3(2, 1, 1), pile.localScale);
		// The full pile stops the pour; its sound ends once the last corn has gone.
		ParticleEmitter corn = GameObject.Find("siloCorn(Clone)").particleEmitter;
		Assert.False(corn.emit);
		Assert.True(Sound("siloCornPour").isPlaying);
		FramesWhile(() => Sound("siloCornPour").isPlaying, 150);
		Assert.Empty(corn.particles);
		Assert.False(Sound("siloCornPour").isPlaying);

		// The lever pulled again: its new pour takes the old one's place.
		Transform weasel = characterController.rocketWeasel.transform;
		weasel.rigidbody.isKinematic = true;
		weasel.position = silo.transform.position + new Vector3(0, 5, 0);
		Engine.Frame();
		weasel.position = silo.transform.position;
		Engine.Frame();
		Engine.Frame();
		Assert.True(Named("siloLever").animation.IsPlaying("leverPush"));
		Assert.Single(Object.FindObjectsOfType(typeof(ParticleEmitter)), e => e.name == "siloCorn(Clone)");
	}

	[Fact]
	public void P6_SeeSawCreaksWhileItTurnsButtonOpensClawAnvilPassesPlankAndLosesOnGrass()
	{
		LoadLevel("s1lvl1");
		GameObject plank = Named("seeSawPlank"), button = Named("button"), claw = Named("claw"), anvil = Named("anvil");
		// A second anvil, not held, stays where it is put.
		GameObject loose = (GameObject)Object.Instantiate(anvil, new Vector3(-5, 0, 0), Quaternion.identity);
		loose.GetComponent<anvilController>().anvilIsHeld = loose.GetComponent<anvilController>().heldByClaw = false;
		Engine.Frame();
		Assert.Equal(-5, loose.transform.position.x);
		Object.Destroy(loose);
		AudioSource creak = plank.GetComponent<seeSawScript>().seeSawSound.audio;
		// Set turning at the start (startingJoltController), it creaks, and stops once still.
		Assert.True(plank.transform.eulerAngles.z > 0 && creak.isPlaying);
		Type("tap 512 384");
		FramesWhile(() => gameStates.gameState != State.play);
		Assert.False(creak.isPlaying);

		// The rocket burns the rope, whose weight falls on the button.
		Type("swipe 512 384 290 600");
		FramesWhile(() => !button.animation.IsPlaying("buttonPressed"), 250);
		Assert.True(characterController.passedToNextLink);
		// The press clip ends by calling ActivateObject, which opens the claw.
		FramesWhile(() => !buttonController.isButtonHit, 40);
		Assert.True(button.GetComponent<buttonController>().buttonClick.audio.isPlaying);
		Engine.Frame();
		Assert.True(claw.animation.IsPlaying("clawOpen") && anvil.rigidbody.isKinematic);
		characterController.passedToNextLink = false;
		FramesWhile(() => clawController.held, 40);
		Assert.True(claw.GetComponent<clawController>().clawOpen.audio.isPlaying);
		FramesWhile(() => !characterController.passedToNextLink, 60);
		Assert.False(anvil.rigidbody.isKinematic);
		Assert.Equal(-1, anvil.transform.position.z);
		Assert.InRange(anvil.transform.position.y, 3, 4.5f);
		Assert.Equal(State.play, gameStates.gameState);
		FramesWhile(() => gameStates.gameState != State.lose, 60);
		Assert.Equal(State.lose, gameStates.gameState);
		Assert.InRange(anvil.transform.position.y, -3.5f, -1.5f);
	}

	[Fact]
	public void P7_PigCornerFireCrackerBurstsIntoShrapnelWheelsReportAndBounceTongueCatchesHedgehog()
	{
		InLevel("s1lvl1");
		GameObject wheel = Named("wagonWheel"), rubber = Named("wheelRubber"), hedgehog = Named("hedgehog");
		// The sheep's back bounces the rubber wheel (bounceController), which boings and wakes.
		Assert.Equal(Obj.lose, StateOf(rubber));
		TapOn(Named("sheep"));
		Assert.True(Sound("tireBoing").isPlaying);
		Assert.True(rubber.rigidbody.velocity.y > 0);
		Assert.Equal(Obj.active, StateOf(rubber));

		FramesWhile(() => hedgehog.transform.parent == null, 150);
		Assert.Equal("frogTongueTip", hedgehog.transform.parent.name);

		Assert.Equal(Obj.lose, StateOf(wheel));
		TapOn(Named("pig"));
		Assert.Equal(Obj.active, StateOf(wheel));
		// The push breaks the fire cracker's hinge (breakScript), it flies up into the ground and bursts.
		Assert.Contains("a joint has just been broken!", Play.Printed());
		FramesWhile(() => GameObject.Find("fireCracker"), 30);
		Assert.Null(GameObject.Find("fireCracker"));
		Engine.Frame();
		Rigidbody[] shrapnel = Object.FindObjectsOfType(typeof(shrapnelBlast)).Select(s => ((shrapnelBlast)s).rigidbody).ToArray();
		Assert.Equal(3, shrapnel.Length);
		Assert.True(shrapnel.All(s => s.velocity.y > 0.5f));
	}

	[Fact]
	public void P7_BurpAndFlameLightTimberAndLighterFlamesSwayAndTurnWithTheRocket()
	{
		InLevel("s1lvl1");
		GameObject timber = Named("timber"), lighter = Named("lighter");
		ParticleEmitter burp = Named("pigFire").transform.Find("burpParticles").particleEmitter;
		float sway = burp.localVelocity.x;
		Engine.Frame();
		Assert.NotEqual(sway, burp.localVelocity.x);
		TapOn(Named("pigFire"));
		FramesWhile(() => timber.active, 90);
		Assert.False(timber.active);
		Assert.Equal(Color.red, timber.renderer.material.color);

		Type("swipe 512 384 312 234", "wait 0.45");
		ParticleEmitter flame = GameObject.Find("flameRocket(Clone)").particleEmitter;
		Assert.True(flame.particleCount > 0);
		// Each particle turned with the flame (particleEffect02 then sways the flame a little).
		Assert.True(flame.particles.All(p => Mathf.Abs(Mathf.DeltaAngle(p.rotation, flame.transform.eulerAngles.z)) < 0.5f));
		Assert.Equal(Mathf.Cos(Time.time * 0.5f) * 0.5f, flame.localVelocity.x, 4);
		FramesWhile(() => StateOf(lighter) != Obj.active, 30);
		Assert.True(lighter.GetComponent<burnableObjectController>().lighterBurn.particleEmitter.emit);
		Type("wait 2.5");
		Assert.True(lighter.active);
		Type("wait 0.6");
		Assert.False(lighter.active);
	}

	[Fact]
	public void P7_CannonFiresAlongItsSwingingBarrelBallSendsGopherOffAndExpires()
	{
		InLevel("s1lvl2");
		GameObject cannon = Named("cannon"), gopher = Named("gopher");
		Transform barrel = Named("cannonPivot").transform;
		FramesWhile(() => barrel.eulerAngles.z != 0, 120);
		TapOn(cannon);
		GameObject ball = GameObject.Find("ball01(Clone)");
		Assert.Equal(0, ball.rigidbody.velocity.x);
		Assert.True(ball.rigidbody.velocity.y > 6);
		Assert.False(gopher.active);
		Assert.True(GameObject.Find("exitPuff(Clone)"));
		Type("wait 2");
		Assert.False(ball);

		FramesWhile(() => barrel.eulerAngles.z < 29.9f, 120);
		TapOn(cannon);
		Assert.Equal(-8 * Mathf.Sin(30 * Mathf.Deg2Rad), GameObject.Find("ball01(Clone)").rigidbody.velocity.x, 3);
		Type("wait 1.1");
		Assert.True(barrel.eulerAngles.z < 29.9f);

		// Turned at 1.5 degrees a second (under 0.1 a frame), it still leaves upright after its hold.
		FramesWhile(() => barrel.eulerAngles.z != 0, 60);
		barrel.GetComponent<pivotController>().pivotSpeed = 1.5f;
		Type("wait 2");
		Assert.InRange(barrel.eulerAngles.z, 0.5f, 3);
	}

	[Fact]
	public void P7_FlightDownPastBeehiveSpringAndOx()
	{
		InLevel("s1lvl2");
		GameObject swarm = Named("beehive").GetComponent<beehiveController>().beeHiveAnim;
		Transform spring = Named("spring").transform;
		Rigidbody top = Named("springTop").rigidbody;
		Assert.False(swarm.active);
		Assert.True(Sound("oxEating").isPlaying);
		Type("swipe 512 384 760 184");
		FramesWhile(() => spring.localScale == Vector3.one, 90);
		Assert.True(swarm.active && swarm.animation.IsPlaying("beeSwarm"));
		// Squashed: twice the clamped speed (1.5) wide, half of it high.
		Assert.Equal(new Vector3(3, 0.75f, 1), spring.localScale);
		FramesWhile(() => top.velocity.y < 10, 10);
		Assert.Equal(20, top.velocity.y, 0);
		FramesWhile(() => !Sound("oxHit").isPlaying, 30);
		Assert.True(Sound("oxHit").isPlaying);
		Assert.Equal(Vector3.one, spring.localScale);
		// Back down on the spring, the top is not sprung again: it falls on through (no collision response).
		FramesWhile(() => top.transform.position.y > spring.position.y, 200);
		Assert.True(top.transform.position.y < spring.position.y);
	}

	[Fact]
	public void P7_SquirrelSwingsVultureCirclesChickenBobsBalloonRisesPondLifts()
	{
		InLevel("s1lvl2");
		GameObject squirrel = Named("squirrel");
		TapOn(squirrel);
		Assert.True(squirrel.animation.IsPlaying("squirrelHammerSwing"));
		// The swing clip calls HammerSwingSound, then ReturnToIdle at its end.
		FramesWhile(() => squirrel.animation.IsPlaying("squirrelHammerSwing"), 40);
		Assert.True(Sound("squirrel").isPlaying);
		Assert.True(squirrel.animation.IsPlaying("squirrelHouseIdle"));

		Transform vulture = Named("vultureCollision").transform, chicken = Named("chickenFlying").transform, balloon = Named("balloon").transform;
		Vector3 at = vulture.position;
		float y = balloon.position.y;
		Type("wait 1");
		Assert.InRange(Vector3.Distance(vulture.position, new Vector3(24, -12, 0)), 1.9f, 2);
		Assert.NotEqual(at, vulture.position);
		Assert.True(Sound("vultureLaugh").isPlaying && Named("vulture").animation.IsPlaying("vultureFly"));
		Assert.Equal(-8 + 0.5f * Mathf.Sin(Mathf.PI * Time.time), chicken.position.y, 3);
		Assert.True(chicken.animation.IsPlaying("chickenFlyingFlap"));
		Assert.Equal(y + 2, balloon.position.y, 1);
		// The log has risen until it left the water (top at -19).
		Assert.InRange(Named("log").transform.position.y, -18.85f, -18.75f);
		// One lap of twenty points: between points the vulture stays within 2.5 cm of its circle.
		float nearest = 2;
		for (int i = 0; i < 75; i++)
		{
			Engine.Frame();
			nearest = System.Math.Min(nearest, Vector3.Distance(vulture.position, new Vector3(24, -12, 0)));
		}
		Assert.InRange(nearest, 1.97f, 2);
	}

	[Fact]
	public void P8_AnActiveLighterKeepsPlayAfterTheDartSticksThenNothingActiveLoses()
	{
		InLevel("s1lvl1");
		Fit(5);
		GameObject weasel = characterController.rocketWeasel, lighter = Named("lighter");
		Assert.Equal(Obj.active, StateOf(weasel));
		Assert.Equal(Obj.lose, StateOf(Named("rope")));
		Assert.Equal(Obj.lose, StateOf(lighter));
		// The flame lights the lighter on the way; the dart sticks in the ground.
		Type("swipe 512 384 312 234");
		FramesWhile(() => characterController.curAction != Act.grounded, 60);
		Assert.True(dartCollisionController.dartStuck);
		Assert.Equal(Obj.lose, StateOf(weasel));
		Assert.Equal(Obj.active, StateOf(lighter));
		Type("wait 2");
		Assert.Equal(State.play, gameStates.gameState);
		FramesWhile(() => lighter.active, 60);
		Engine.Frame();
		Assert.Equal(State.lose, gameStates.gameState);
	}
}
