/*
 * Checks demo and helper components in Level9 and Level2 through the GameTest harness. Each test
 * loads a scene, advances time with Run or single Engine steps, and injects key presses, held keys
 * or contacts. It then reads back positions, angles, animator floats, drawn GUI labels or emitted
 * particle values.
 */
using System;
using SWS;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	[Fact]
	public void CameraInputDemoWaitsForUpArrowAndShowsInfoOnlyWhileStill()
	{
		Load("Level9");
		var demo = Obj("DemoCamera").GetComponent<CameraInputDemo>();
		var move = Obj("DemoCamera").GetComponent<splineMove>();
		Run(1);
		Assert.False(move.tween.IsPlaying());
		Assert.Contains("Label " + demo.infoText, GUI.drawn);
		// The check comes two steps after the press; once the tween plays, no label may be drawn.
		Input.Press("up");
		Engine.Step();
		Engine.Step();
		Assert.True(move.tween.IsPlaying());
		Assert.Empty(GUI.drawn);
		demo.ShowInformation("Arrived");
		Run(4);
		Assert.Equal(10, Obj("DemoCamera").transform.position.z, 3);
		Assert.Contains("Label Arrived", GUI.drawn);
	}

	[Fact]
	public void PathInputDemoMovesWithHeldKeysWithinPathEnds()
	{
		Load("Level9");
		var walker = Obj("DemoWalker").transform;
		var animator = walker.GetComponent<Animator>();
		Input.Hold("right");
		Run(1);
		// Worked speeds: after 1 s of right the walker is near x 0 and reaches the path end at 5
		// within two more seconds; 0.5 s of left then brings it to 2.5, which is 5 units per
		// second and matches the Speed of 5.
		Assert.Equal(0, walker.position.x, 1);
		Assert.Equal(5, animator.GetFloat("Speed"));
		Assert.Equal(90, walker.eulerAngles.y, 3);
		Run(2);
		Assert.Equal(5, walker.position.x, 3);
		Assert.Equal(90, walker.eulerAngles.y, 3);
		// At the path end Speed must drop to 0 even though right is still held, while the facing
		// stays at 90 degrees.
		Assert.Equal(0, animator.GetFloat("Speed"));
		Input.Release("right");
		Input.Hold("left");
		Run(0.5f);
		Assert.Equal(2.5, walker.position.x, 1);
		Assert.Equal(270, walker.eulerAngles.y, 3);
		Run(2);
		Assert.Equal(-5, walker.position.x, 3);
		Input.Release("left");
		Engine.Step();
		Assert.Equal(0, animator.GetFloat("Speed"));
	}

	[Fact]
	public void EventCollisionTriggerFiresOnContactAndPushesNearbyBodies()
	{
		Load("Level9");
		var trigger = Obj("Barrier").GetComponent<EventCollisionTrigger>();
		// onTrigger is cleared before any contact; AICar touching the barrier must push nothing,
		// while Truck must push Barrel along +x and NavWalker along +z.
		trigger.onTrigger = false;
		Engine.Enter(Obj("AICar"), Obj("Barrier"));
		Assert.Equal(0, Obj("Barrel").GetComponent<Rigidbody>().velocity.magnitude);
		Engine.Enter(Obj("Truck"), Obj("Barrier"));
		Assert.True(Obj("Barrel").GetComponent<Rigidbody>().velocity.x > 0);
		var walker = Obj("NavWalker");
		Assert.True(walker.GetComponent<Rigidbody>().velocity.z > 0);
		// A pushed NavWalker must have its agent disabled and stopped and its collider no longer a
		// trigger.
		Assert.False(walker.GetComponent<NavMeshAgent>().enabled || walker.GetComponent<Collider>().isTrigger);
		Assert.True(walker.GetComponent<NavMeshAgent>().isStopped);
		Assert.Equal(0, Obj("Truck").GetComponent<Rigidbody>().velocity.magnitude);
	}

	[Fact]
	public void PathIndicatorEmitsEveryFifthOfASecondTurnedToObject()
	{
		Load("Level9");
		// One emission happens on load and then one every 0.2 s, so 1 s later there are 6; with
		// modRotation 90 the sixth carries PI/2, which is 90 degrees in radians.
		Obj("AICar").GetComponent<PathIndicator>().modRotation = 90;
		var particles = Obj("PathArrows").GetComponent<ParticleSystem>();
		Assert.Single(particles.emitted);
		Run(1);
		Assert.Equal(6, particles.emitted.Count);
		Assert.Equal(MathF.PI / 2, particles.emitted[5], 4);
		Run(6);
		Assert.Equal(MathF.PI, particles.emitted[^1], 4);
	}

	[Fact]
	public void RotateCameraCirclesItsTargetFacingIt()
	{
		Load("Level2");
		Script<Gameplay_Script_Handler>().change_camera_prespective();
		var camera = Obj("second_camera").transform;
		Run(1);
		Assert.Equal(1, camera.position.x, 1);
		var toTruck = (Obj("Truck").transform.position - camera.position).normalized;
		// The dot product of the unit vector to the truck with the camera's forward is 1 only when
		// the camera looks straight at it.
		Assert.Equal(1, toTruck.x * camera.forward.x + toTruck.y * camera.forward.y + toTruck.z * camera.forward.z, 2);
		Run(15);
		Assert.True(camera.position.z > 0);
	}

	[Fact]
	public void RotationHelperTurnsEvenlyAboutLocalX()
	{
		Load("Level2");
		var wheel = Obj("truck_wheel").transform;
		Run(0.5f);
		// 180 degrees after 0.5 s and 540 after 1.5 s give 360 degrees per second; the expected
		// value counts past a full turn.
		Assert.Equal(180, wheel.localEulerAngles.x, 1);
		Run(1);
		Assert.Equal(540, wheel.localEulerAngles.x, 1);
	}

	[Fact]
	public void ArrowFollowsItsMovingTarget()
	{
		Load("Level2");
		Assert.Equal(0, Obj("Arrow").transform.eulerAngles.y, 3);
		// Moving Bin onto the +x axis must swing the arrow to a yaw of 90 within one step.
		Obj("Bin").transform.position = new Vector3(30, 0, 0);
		Engine.Step();
		Assert.Equal(90, Obj("Arrow").transform.eulerAngles.y, 3);
	}
}
