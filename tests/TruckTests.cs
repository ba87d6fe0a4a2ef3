/*
 * Checks the truck's collect, drop, reverse-parking and traffic interactions by firing contacts
 * with Engine.Enter and Exit. Buttons then start animations, and Expect checks when animations and
 * dialogs turn on or off. Frozen reads whether the truck's Rigidbody is kinematic, which the tests
 * treat as the truck being held in place.
 */
using SWS;
using UnityEngine;
using Xunit;

public class TruckTests : GameTest
{
	static GameObject Truck => Obj("Truck");
	static bool Frozen => Truck.GetComponent<Rigidbody>().isKinematic;

	[Fact]
	public void CollectInLevel1PlaysAnimationThenCompletes()
	{
		Load("Level1");
		Engine.Enter(Truck, Obj("Bin"));
		Assert.True(On("BinBtn"));
		Engine.Exit(Truck, Obj("Bin"));
		Assert.False(On("BinBtn"));
		Script<LevelComplete>().BinBtnClicked();
		Assert.True(Frozen && On("TruckAnim"));
		Assert.False(On("TruckBody"));
		// The completion animation starts 14 s after the click, and the dialog follows 7.9 s
		// later.
		Expect("level_complete_anim", true, 14);
		Expect("level_complete", true, 7.9f);
	}

	[Fact]
	public void CollectInLevel3DrivesOnToDropSite()
	{
		Load("Level3");
		Script<LevelComplete>().BinBtnClicked();
		// In Level3, collecting ends the animation after 14 s and hands the truck back, with the
		// pointer moved on to the drop site and no completion.
		Expect("TruckAnim", false, 14);
		Assert.False(Frozen || On("BinRedPointer"));
		Assert.True(On("GarbageDropRedPointer") && On("TruckBody"));
		Run(10);
		Assert.False(On("level_complete"));
	}

	[Fact]
	public void DropAtDumpingSitePlaysAnimationThenCompletes()
	{
		Load("Level2");
		Engine.Enter(Truck, Obj("DumpingSite"));
		Assert.True(On("DropBtn"));
		Engine.Exit(Truck, Obj("DumpingSite"));
		Assert.False(On("DropBtn"));
		Script<LevelComplete_garbageContainer>().DropBtnClicked();
		Assert.True(Frozen && On("GarbageDrop_Truck_animation"));
		Expect("level_complete_anim", true, 6);
		Expect("level_complete", true, 2.9f);
	}

	[Fact]
	public void ReverseParkingGuideShowsImagesInTurnThenFreesTruck()
	{
		Load("Level2");
		Engine.Enter(Truck, Obj("ReverseParkingCube"));
		Assert.True(Frozen && On("Image1"));
		// Images switch in turn: Image2 at 0.7 s and Image5 2 s later, and Image5 goes off after
		// 1.4 s more, freeing the truck.
		Expect("Image2", true, 0.7f);
		Assert.False(On("Image1"));
		Expect("Image5", true, 2);
		Assert.False(On("Image4"));
		Expect("Image5", false, 1.4f);
		Assert.False(On("ReverseParkingCube") || Frozen);
	}

	[Fact]
	public void TrafficCarStopsWhileTruckStaysAndDrivesOnASecondAfterItLeaves()
	{
		Load("Level9");
		var car = Obj("AICar");
		var other = new GameObject("OtherCar") { tag = "AICars" };
		other.AddComponent<Collider>();
		Run(1);
		Engine.Enter(Truck, car);
		// Another AICars-tagged car entering and leaving must not restart the car while the truck
		// stays.
		Engine.Enter(other, car);
		Engine.Exit(other, car);
		var stopped = car.transform.position;
		Run(2);
		Assert.Equal(stopped, car.transform.position);
		Assert.False(car.GetComponent<splineMove>().tween.IsPlaying());
		Engine.Exit(Truck, car);
		// The car resumes between 0.9 and 1.1 s after the truck leaves.
		Run(0.9f);
		Assert.Equal(stopped, car.transform.position);
		Run(0.2f);
		Assert.True(car.transform.position.z > stopped.z);
	}
}
